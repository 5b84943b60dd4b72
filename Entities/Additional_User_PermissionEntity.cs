using Entities.PrimaryKeys;

namespace Entities
{
    /// <summary>
    /// A function granted to one user in addition to the user's group.
    /// </summary>
    public class Additional_User_PermissionEntity
    {
        public Additional_User_PermissionEntity()
        {
        }

        public virtual Additional_User_PermissionPK Id { get; set; }
    }
}
