/*
 * Extends the int-keyed base DAO for ProfessionEntity with a list lookup by name.
 */
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for ProfessionEntity.</summary>
    public interface IProfessionDAO : IBaseDAO<ProfessionEntity, int>
    {
        IList<ProfessionEntity> SelectProfessionByName(string name);
    }
}
