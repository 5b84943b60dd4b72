/*
 * Composite key of a medicine id and a prescription template id. Equality and hash both use these
 * two ids, medicine first.
 */
using System;

namespace Entities.PrimaryKeys
{
    /// <summary>
    /// Key of ParamPrescription_MedicineEntity.
    /// </summary>
    [Serializable]
    public class ParamPrescription_MedicinePK
    {
        public ParamPrescription_MedicinePK()
        {
        }

        public virtual int MedicineID { get; set; }
        public virtual int ParamPrescriptionID { get; set; }

        public override bool Equals(object obj)
        {
            ParamPrescription_MedicinePK other = obj as ParamPrescription_MedicinePK;
            if (other == null)
            {
                return false;
            }
            return MedicineID == other.MedicineID
                && ParamPrescriptionID == other.ParamPrescriptionID;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Medicine 6 in template 2 gives 17*31+6=533, then 533*31+2=16525. Swapping the
                // two values gives 16405 instead.
                int hash = 17;
                hash = hash * 31 + MedicineID.GetHashCode();
                hash = hash * 31 + ParamPrescriptionID.GetHashCode();
                return hash;
            }
        }
    }
}
