using System;

namespace Entities
{
    /// <summary>
    /// A receipt or an expense.
    /// </summary>
    public class Receipt_ExpenseEntity
    {
        public Receipt_ExpenseEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual DateTime OccurringDate { get; set; }
        public virtual PatientEntity Patient { get; set; }
    }
}
