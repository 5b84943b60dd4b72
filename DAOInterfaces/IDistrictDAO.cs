/*
 * Extends the int-keyed base DAO for DistrictEntity with district lookups by national and province
 * id.
 */
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for DistrictEntity.</summary>
    public interface IDistrictDAO : IBaseDAO<DistrictEntity, int>
    {
        IList<DistrictEntity> SelectAllDistrictByIdNationalandIDProvince(int idNational, int idProvince);
        /// <summary>
        /// Returns one DistrictEntity, not a list, despite the SelectAll prefix.
        /// </summary>
        DistrictEntity SelectAllDistrictById(int id);
    }
}
