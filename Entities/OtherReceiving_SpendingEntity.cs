using System;

namespace Entities
{
    /// <summary>
    /// A receiving (IsReceive 0) or a spending (IsReceive 1) not tied to an examination.
    /// </summary>
    public class OtherReceiving_SpendingEntity
    {
        public OtherReceiving_SpendingEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual string Name { get; set; }
        public virtual int IsReceive { get; set; }
        public virtual DateTime DateReceiving { get; set; }
        public virtual Receipt_ExpenseEntity Receipt_Expense { get; set; }
        public virtual int ExpenseOtherID { get; set; }
        public virtual int ReceiveOtherID { get; set; }
    }
}
