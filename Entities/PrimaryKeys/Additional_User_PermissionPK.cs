/*
 * Composite key of a user id and a function id string. Equality compares both by value.
 */
using System;

namespace Entities.PrimaryKeys
{
    /// <summary>
    /// Key of Additional_User_PermissionEntity.
    /// </summary>
    [Serializable]
    public class Additional_User_PermissionPK
    {
        public Additional_User_PermissionPK()
        {
        }

        public virtual int UserID { get; set; }
        public virtual string FunctionID { get; set; }

        public override bool Equals(object obj)
        {
            Additional_User_PermissionPK other = obj as Additional_User_PermissionPK;
            if (other == null)
            {
                return false;
            }
            // String == compares contents, so two null function ids count as equal.
            return UserID == other.UserID
                && FunctionID == other.FunctionID;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + UserID.GetHashCode();
                // A null function id adds 0, which matches Equals. User 3 with a null function id
                // gives 17*31+3=530, then 530*31=16430.
                hash = hash * 31 + (FunctionID == null ? 0 : FunctionID.GetHashCode());
                return hash;
            }
        }
    }
}
