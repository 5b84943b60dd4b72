/*
 * Extends the base DAO for Supplier_MaterialsEntity, keyed by the composite Supplier_MaterialsPK,
 * with a list query by int supplier id.
 */
using System.Collections.Generic;
using Entities;
using Entities.PrimaryKeys;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for Supplier_MaterialsEntity.</summary>
    public interface ISupplier_MaterialsDAO : IBaseDAO<Supplier_MaterialsEntity, Supplier_MaterialsPK>
    {
        IList<Supplier_MaterialsEntity> SelectSupplier_MaterialsByIdSupplier(int idSupplier);
    }
}
