/*
 * Composite key pairing an act kind id with a material id, compared and hashed over both fields.
 */
using System;

namespace Entities.PrimaryKeys
{
    /// <summary>
    /// Key of ParamAct_MaterialsEntity.
    /// </summary>
    [Serializable]
    public class ParamAct_MaterialsPK
    {
        public ParamAct_MaterialsPK()
        {
        }

        public virtual int ParamActID { get; set; }
        public virtual int MaterialID { get; set; }

        public override bool Equals(object obj)
        {
            // Anything not of this type, including null, compares unequal.
            ParamAct_MaterialsPK other = obj as ParamAct_MaterialsPK;
            if (other == null)
            {
                return false;
            }
            return ParamActID == other.ParamActID
                && MaterialID == other.MaterialID;
        }

        /// <summary>
        /// Ids 3 and 4 give 17*31+3=530, then 530*31+4=16434. The unchecked block wraps rather than
        /// throws on large ids.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + ParamActID.GetHashCode();
                hash = hash * 31 + MaterialID.GetHashCode();
                return hash;
            }
        }
    }
}
