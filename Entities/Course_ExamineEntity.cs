namespace Entities
{
    /// <summary>
    /// A course of examinations.
    /// </summary>
    public class Course_ExamineEntity
    {
        public Course_ExamineEntity()
        {
        }

        public virtual int Id { get; set; }
    }
}
