namespace Entities
{
    /// <summary>
    /// A salary of an employee, from a start month on.
    /// </summary>
    public class SalaryEntity
    {
        public SalaryEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual EmployeeEntity Employee { get; set; }
        public virtual int StartMonth { get; set; }
        public virtual int StartYear { get; set; }
    }
}
