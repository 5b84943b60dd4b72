/*
 * Extends the int-keyed base DAO for SupplierEntity with name lookups and a labo filter.
 */
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for SupplierEntity.</summary>
    public interface ISupplierDAO : IBaseDAO<SupplierEntity, int>
    {
        IList<SupplierEntity> SelectSupplierByName(string name);
        IList<SupplierEntity> SelectSupplierByName(string name, bool lazyState);
        /// <summary>
        /// isLabo is passed as an int, not a bool.
        /// </summary>
        IList<SupplierEntity> SelectAllSupplierByIsLabo(int isLabo);
    }
}
