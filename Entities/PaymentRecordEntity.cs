/*
 * Holds one payment as a double amount with a Receipt_Expense reference.
 */
namespace Entities
{
    /// <summary>
    /// A payment.
    /// </summary>
    public class PaymentRecordEntity
    {
        public PaymentRecordEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual double Amount { get; set; }
        public virtual Receipt_ExpenseEntity Receipt_Expense { get; set; }
    }
}
