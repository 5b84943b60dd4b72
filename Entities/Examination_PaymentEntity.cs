/*
 * Links one payment record to one examination under a key of type Examination_PaymentPK; every
 * member is virtual, so a proxy subclass can override it.
 */
using Entities.PrimaryKeys;

namespace Entities
{
    /// <summary>
    /// A payment made for an examination.
    /// </summary>
    public class Examination_PaymentEntity
    {
        public Examination_PaymentEntity()
        {
        }

        public virtual Examination_PaymentPK Id { get; set; }
        public virtual PaymentRecordEntity PaymentRecord { get; set; }
        public virtual ExaminationEntity Examination { get; set; }
    }
}
