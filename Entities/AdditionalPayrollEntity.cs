namespace Entities
{
    /// <summary>
    /// An amount added to the payroll of an employee for one month.
    /// </summary>
    public class AdditionalPayrollEntity
    {
        public AdditionalPayrollEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual EmployeeEntity Employee { get; set; }
        public virtual int MonthPayroll { get; set; }
        public virtual int YearPayroll { get; set; }
        public virtual decimal AdditionalAmount { get; set; }
    }
}
