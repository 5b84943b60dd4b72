namespace Entities
{
    /// <summary>
    /// An access level.
    /// </summary>
    public class Access_LevelEntity
    {
        public Access_LevelEntity()
        {
        }

        public virtual int Id { get; set; }
    }
}
