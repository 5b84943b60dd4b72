/*
 * Extends the base DAO for Examination_PaymentEntity, keyed by Examination_PaymentPK, with a sum
 * and a lookup by payment record.
 */
using System.Collections.Generic;
using Entities;
using Entities.PrimaryKeys;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for Examination_PaymentEntity.</summary>
    public interface IExamination_PaymentDAO : IBaseDAO<Examination_PaymentEntity, Examination_PaymentPK>
    {
        /// <summary>
        /// Returns an int, not a decimal, for one examination id.
        /// </summary>
        int SumMoneyPaymentOfExamination(int axaminationID);
        IList<Examination_PaymentEntity> SelectByPaymentRecordId(int PaymentRecordId);
    }
}
