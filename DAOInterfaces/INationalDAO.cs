/*
 * Extends the int-keyed base DAO for NationalEntity with a list lookup by name.
 */
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for NationalEntity.</summary>
    public interface INationalDAO : IBaseDAO<NationalEntity, int>
    {
        IList<NationalEntity> SelectNationalByName(string name);
    }
}
