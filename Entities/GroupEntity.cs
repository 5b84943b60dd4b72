namespace Entities
{
    /// <summary>
    /// A user group.
    /// </summary>
    public class GroupEntity
    {
        public GroupEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual int GroupState { get; set; }
    }
}
