/*
 * Extends the int-keyed base DAO for InsuranceBranchEntity with a list lookup by name.
 */
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for InsuranceBranchEntity.</summary>
    public interface IInsuranceBranchDAO : IBaseDAO<InsuranceBranchEntity, int>
    {
        IList<InsuranceBranchEntity> SelectInsuranceBranchByName(string name);
    }
}
