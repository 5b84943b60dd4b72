/*
 * Composite key pairing a supplier id with a material id. Both must match for equality, and the
 * hash combines them in that order.
 */
using System;

namespace Entities.PrimaryKeys
{
    /// <summary>
    /// Key of Supplier_MaterialsEntity.
    /// </summary>
    [Serializable]
    public class Supplier_MaterialsPK
    {
        public Supplier_MaterialsPK()
        {
        }

        public virtual int SupplierID { get; set; }
        public virtual int MaterialID { get; set; }

        public override bool Equals(object obj)
        {
            Supplier_MaterialsPK other = obj as Supplier_MaterialsPK;
            if (other == null)
            {
                return false;
            }
            return SupplierID == other.SupplierID
                && MaterialID == other.MaterialID;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Supplier 5 with material 1 gives 17*31+5=532, then 532*31+1=16493. The unchecked
                // block wraps on overflow.
                int hash = 17;
                hash = hash * 31 + SupplierID.GetHashCode();
                hash = hash * 31 + MaterialID.GetHashCode();
                return hash;
            }
        }
    }
}
