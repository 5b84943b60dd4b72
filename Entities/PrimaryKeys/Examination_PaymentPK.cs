/*
 * Composite key of an examination id and a payment record id. Two keys are equal when both ids
 * match, and the hash is built from the same two fields.
 */
using System;

namespace Entities.PrimaryKeys
{
    /// <summary>
    /// Key of Examination_PaymentEntity.
    /// </summary>
    [Serializable]
    public class Examination_PaymentPK
    {
        public Examination_PaymentPK()
        {
        }

        public virtual int ExaminationID { get; set; }
        public virtual int PaymentRecordID { get; set; }

        public override bool Equals(object obj)
        {
            Examination_PaymentPK other = obj as Examination_PaymentPK;
            if (other == null)
            {
                return false;
            }
            return ExaminationID == other.ExaminationID
                && PaymentRecordID == other.PaymentRecordID;
        }

        /// <summary>
        /// Field order matters: (4, 9) gives 17*31+4=531, then 531*31+9=16470, while (9, 4) gives
        /// 536*31+4=16620.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + ExaminationID.GetHashCode();
                hash = hash * 31 + PaymentRecordID.GetHashCode();
                return hash;
            }
        }
    }
}
