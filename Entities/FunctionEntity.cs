namespace Entities
{
    /// <summary>
    /// A function of the application, belonging to a module.
    /// </summary>
    public class FunctionEntity
    {
        public FunctionEntity()
        {
        }

        public virtual string Id { get; set; }
        public virtual int DisplayOrder { get; set; }
        public virtual ModuleEntity Module { get; set; }
    }
}
