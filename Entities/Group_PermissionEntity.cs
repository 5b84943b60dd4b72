using Entities.PrimaryKeys;

namespace Entities
{
    /// <summary>
    /// A function granted to a group.
    /// </summary>
    public class Group_PermissionEntity
    {
        public Group_PermissionEntity()
        {
        }

        public virtual Group_PermissionPK Id { get; set; }
    }
}
