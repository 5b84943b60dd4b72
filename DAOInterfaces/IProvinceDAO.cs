/*
 * Extends the int-keyed base DAO for ProvinceEntity with a list by national id and a single
 * lookup.
 */
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for ProvinceEntity.</summary>
    public interface IProvinceDAO : IBaseDAO<ProvinceEntity, int>
    {
        IList<ProvinceEntity> SelectAllProvinceByIdNational(int idNational);
        /// <summary>
        /// Returns one ProvinceEntity, not a list.
        /// </summary>
        ProvinceEntity SelectAllProvinceById(int id);
    }
}
