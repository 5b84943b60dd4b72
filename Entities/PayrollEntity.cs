using Entities.PrimaryKeys;

namespace Entities
{
    /// <summary>
    /// The payroll of an employee for one month.
    /// </summary>
    public class PayrollEntity
    {
        public PayrollEntity()
        {
        }

        public virtual PayrollPK Id { get; set; }
        public virtual EmployeeEntity Employee { get; set; }
        public virtual int MonthPayroll { get; set; }
        public virtual int YearPayroll { get; set; }
        public virtual bool IsPay { get; set; }
        public virtual decimal Amount { get; set; }
    }
}
