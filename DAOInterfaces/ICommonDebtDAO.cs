/*
 * Extends the Int32-keyed base DAO for CommonDebtEntity with a list query by patient id.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for CommonDebtEntity.</summary>
    public interface ICommonDebtDAO : IBaseDAO<CommonDebtEntity, Int32>
    {
        IList<CommonDebtEntity> SelectAllCommonDebtByIdPatient(int idPatient);
    }
}
