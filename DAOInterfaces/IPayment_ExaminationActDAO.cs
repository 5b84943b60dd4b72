/*
 * Extends the int-keyed base DAO for Payment_ExaminationActEntity with lookups by examination act,
 * examination, date range and receipt expense id.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for Payment_ExaminationActEntity.</summary>
    public interface IPayment_ExaminationActDAO : IBaseDAO<Payment_ExaminationActEntity, int>
    {
        IList<Payment_ExaminationActEntity> SelectAllPayment_ExaminationActByExamActId(int ExaminationActID);
        /// <summary>
        /// Takes the examination act id first and the examination id second.
        /// </summary>
        IList<Payment_ExaminationActEntity> SelectAllPayment_ExaminationActByExamActId_And_ExaminationID(int ExaminationActID, int idExamination);
        /// <summary>
        /// Takes a startDay and endDay pair, with no id.
        /// </summary>
        IList<Payment_ExaminationActEntity> GetListPayment_ExaminationActByDate(DateTime startDay, DateTime endDay);
        IList<Payment_ExaminationActEntity> SelectAllPayment_ExaminationActReceiptExpenseId(int idReceiptExpense);
    }
}
