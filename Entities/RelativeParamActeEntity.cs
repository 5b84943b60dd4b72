namespace Entities
{
    /// <summary>
    /// A group of related acts.
    /// </summary>
    public class RelativeParamActeEntity
    {
        public RelativeParamActeEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual string Name { get; set; }
    }
}
