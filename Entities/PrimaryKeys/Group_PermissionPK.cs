/*
 * Composite key of a group id and a function id string. Keys with the same group and the same
 * function text are equal.
 */
using System;

namespace Entities.PrimaryKeys
{
    /// <summary>
    /// Key of Group_PermissionEntity.
    /// </summary>
    [Serializable]
    public class Group_PermissionPK
    {
        public Group_PermissionPK()
        {
        }

        public virtual int GroupID { get; set; }
        public virtual string FunctionID { get; set; }

        public override bool Equals(object obj)
        {
            Group_PermissionPK other = obj as Group_PermissionPK;
            if (other == null)
            {
                return false;
            }
            return GroupID == other.GroupID
                && FunctionID == other.FunctionID;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + GroupID.GetHashCode();
                // Null function ids hash as 0, consistent with two nulls being equal. Group 2 with
                // a null function id gives 529*31=16399.
                hash = hash * 31 + (FunctionID == null ? 0 : FunctionID.GetHashCode());
                return hash;
            }
        }
    }
}
