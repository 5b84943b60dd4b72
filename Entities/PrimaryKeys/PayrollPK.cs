/*
 * Composite key of an employee id with a payroll month and year. Equality needs all three fields
 * to match.
 */
using System;

namespace Entities.PrimaryKeys
{
    /// <summary>
    /// Key of PayrollEntity.
    /// </summary>
    [Serializable]
    public class PayrollPK
    {
        public PayrollPK()
        {
        }

        public virtual int EmployeeID { get; set; }
        public virtual int MonthPayroll { get; set; }
        public virtual int YearPayroll { get; set; }

        public override bool Equals(object obj)
        {
            PayrollPK other = obj as PayrollPK;
            if (other == null)
            {
                return false;
            }
            // Entries for the same employee in different months or years compare unequal.
            return EmployeeID == other.EmployeeID
                && MonthPayroll == other.MonthPayroll
                && YearPayroll == other.YearPayroll;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Folds in the three fields in order: employee 1, month 2, year 3 give
                // 17*31+1=528, then 528*31+2=16370, then 16370*31+3=507473.
                int hash = 17;
                hash = hash * 31 + EmployeeID.GetHashCode();
                hash = hash * 31 + MonthPayroll.GetHashCode();
                hash = hash * 31 + YearPayroll.GetHashCode();
                return hash;
            }
        }
    }
}
