namespace Entities
{
    /// <summary>
    /// A time of examination.
    /// </summary>
    public class Time_ExamineEntity
    {
        public Time_ExamineEntity()
        {
        }

        public virtual int Id { get; set; }
    }
}
