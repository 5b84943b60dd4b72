using System;

namespace Entities
{
    /// <summary>
    /// A payment made for an act of an examination.
    /// </summary>
    public class Payment_ExaminationActEntity
    {
        public Payment_ExaminationActEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual Examination_ActEntity Examination_ActEntity { get; set; }
        public virtual int ExaminationID { get; set; }
        public virtual DateTime PaymentDate { get; set; }
        public virtual Receipt_ExpenseEntity Receipt_ExpenseEntity { get; set; }
    }
}
