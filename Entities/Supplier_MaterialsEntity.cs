using Entities.PrimaryKeys;

namespace Entities
{
    /// <summary>
    /// A material sold by a supplier.
    /// </summary>
    public class Supplier_MaterialsEntity
    {
        public Supplier_MaterialsEntity()
        {
        }

        public virtual Supplier_MaterialsPK Id { get; set; }
        public virtual SupplierEntity Supplier { get; set; }
    }
}
