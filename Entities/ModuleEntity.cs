namespace Entities
{
    /// <summary>
    /// A module of the application, grouping functions.
    /// </summary>
    public class ModuleEntity
    {
        public ModuleEntity()
        {
        }

        public virtual string Id { get; set; }
        public virtual int Displayed { get; set; }
        public virtual int DisplayOrder { get; set; }
    }
}
