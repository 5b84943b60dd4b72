namespace Entities
{
    /// <summary>
    /// A kind of other expense.
    /// </summary>
    public class ExpenseOtherEntity
    {
        public ExpenseOtherEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual string ExpenseOtherName { get; set; }
    }
}
