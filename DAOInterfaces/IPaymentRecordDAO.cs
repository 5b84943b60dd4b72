/*
 * Extends the int-keyed base DAO for PaymentRecordEntity with lookups by examination and by
 * receipt expense id.
 */
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for PaymentRecordEntity.</summary>
    public interface IPaymentRecordDAO : IBaseDAO<PaymentRecordEntity, int>
    {
        /// <summary>
        /// Overload taking a whole ExaminationEntity; the next one takes the int id.
        /// </summary>
        System.Collections.Generic.IList<PaymentRecordEntity> SelectAllByExaminationID(ExaminationEntity entity);
        System.Collections.Generic.IList<PaymentRecordEntity> SelectAllByExaminationID(int i);
        IList<PaymentRecordEntity> SelectAllPaymentRecordByReceipt_expenseID(int i);
    }
}
