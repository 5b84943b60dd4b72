/*
 * Supplier row with a name and an int flag, Is_Supplier_Labo, that the tests set to 1 for labs.
 */
namespace Entities
{
    /// <summary>
    /// A supplier.
    /// </summary>
    public class SupplierEntity
    {
        public SupplierEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual string Supplier_Name { get; set; }
        public virtual int Is_Supplier_Labo { get; set; }
    }
}
