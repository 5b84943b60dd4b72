/*
 * Composite key of an examination type id and an act kind id. Equals compares both ids, and the
 * hash mixes the same two.
 */
using System;

namespace Entities.PrimaryKeys
{
    /// <summary>
    /// Key of ExamineType_ParamActEntity.
    /// </summary>
    [Serializable]
    public class ExamineType_ParamActPK
    {
        public ExamineType_ParamActPK()
        {
        }

        public virtual int ExamineTypeID { get; set; }
        public virtual int ParamActID { get; set; }

        public override bool Equals(object obj)
        {
            // A null argument or an object of another type yields false.
            ExamineType_ParamActPK other = obj as ExamineType_ParamActPK;
            if (other == null)
            {
                return false;
            }
            return ExamineTypeID == other.ExamineTypeID
                && ParamActID == other.ParamActID;
        }

        public override int GetHashCode()
        {
            // unchecked lets hash*31 wrap instead of throwing when the ids are large.
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + ExamineTypeID.GetHashCode();
                hash = hash * 31 + ParamActID.GetHashCode();
                return hash;
            }
        }
    }
}
