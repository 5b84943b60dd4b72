namespace Entities
{
    /// <summary>
    /// A dental chair.
    /// </summary>
    public class ChairEntity
    {
        public ChairEntity()
        {
        }

        public virtual int Id { get; set; }
    }
}
