/*
 * Composite key of a patient id and a clinical record id. Two keys match only when both ids do,
 * and equal keys hash alike.
 */
using System;

namespace Entities.PrimaryKeys
{
    /// <summary>
    /// Key of Patient_ClinicalRecordEntity.
    /// </summary>
    [Serializable]
    public class Patient_ClinicalRecordPK
    {
        public Patient_ClinicalRecordPK()
        {
        }

        public virtual int PatientID { get; set; }
        public virtual int ClinicalRecordID { get; set; }

        public override bool Equals(object obj)
        {
            Patient_ClinicalRecordPK other = obj as Patient_ClinicalRecordPK;
            if (other == null)
            {
                return false;
            }
            return PatientID == other.PatientID
                && ClinicalRecordID == other.ClinicalRecordID;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // A default key with both ids 0 hashes to 17*31=527, then 527*31=16337. Overflow
                // on large ids wraps inside unchecked.
                int hash = 17;
                hash = hash * 31 + PatientID.GetHashCode();
                hash = hash * 31 + ClinicalRecordID.GetHashCode();
                return hash;
            }
        }
    }
}
