namespace Entities
{
    /// <summary>
    /// A kind of other receiving.
    /// </summary>
    public class ReceiveOtherEntity
    {
        public ReceiveOtherEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual string ReceiveOtherName { get; set; }
    }
}
