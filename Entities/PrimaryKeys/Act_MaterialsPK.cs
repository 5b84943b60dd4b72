/*
 * Composite key pairing an examination act id with a material id. Two keys are equal when both ids
 * match, and equal keys give equal hashes.
 */
using System;

namespace Entities.PrimaryKeys
{
    /// <summary>
    /// Key of Act_MaterialsEntity.
    /// </summary>
    [Serializable]
    public class Act_MaterialsPK
    {
        public Act_MaterialsPK()
        {
        }

        public virtual int ExaminationActID { get; set; }
        public virtual int MaterialID { get; set; }

        public override bool Equals(object obj)
        {
            Act_MaterialsPK other = obj as Act_MaterialsPK;
            if (other == null)
            {
                return false;
            }
            return ExaminationActID == other.ExaminationActID
                && MaterialID == other.MaterialID;
        }

        /// <summary>
        /// Seeds 17 and folds in each id with a factor of 31, wrapping on overflow. Ids 2 and 5
        /// give 17*31+2=529, then 529*31+5=16404.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + ExaminationActID.GetHashCode();
                hash = hash * 31 + MaterialID.GetHashCode();
                return hash;
            }
        }
    }
}
