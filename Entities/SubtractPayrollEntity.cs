namespace Entities
{
    /// <summary>
    /// An amount subtracted from the payroll of an employee for one month.
    /// </summary>
    public class SubtractPayrollEntity
    {
        public SubtractPayrollEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual EmployeeEntity Employee { get; set; }
        public virtual int MonthPayroll { get; set; }
        public virtual int YearPayroll { get; set; }
        public virtual decimal SubtractAmount { get; set; }
    }
}
