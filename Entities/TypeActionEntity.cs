namespace Entities
{
    /// <summary>
    /// A type of action.
    /// </summary>
    public class TypeActionEntity
    {
        public TypeActionEntity()
        {
        }

        public virtual int Id { get; set; }
    }
}
