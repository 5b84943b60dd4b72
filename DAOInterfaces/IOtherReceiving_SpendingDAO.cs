/*
 * Extends the Int32-keyed base DAO for OtherReceiving_SpendingEntity with searches split into IN
 * and OUT variants, plus lookups by receipt expense, expense-other and receive-other ids.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for OtherReceiving_SpendingEntity.</summary>
    public interface IOtherReceiving_SpendingDAO : IBaseDAO<OtherReceiving_SpendingEntity, Int32>
    {
        /// <summary>
        /// The four searches form IN and OUT pairs, each with one version that takes a startDate
        /// and endDate range and one version without it.
        /// </summary>
        IList<OtherReceiving_SpendingEntity> SearchByNameDateIN(String name, DateTime startDate, DateTime endDate);
        IList<OtherReceiving_SpendingEntity> SearchByNameIN(String name);
        IList<OtherReceiving_SpendingEntity> SearchByNameDateOUT(String name, DateTime startDate, DateTime endDate);
        IList<OtherReceiving_SpendingEntity> SearchByNameOUT(String name);
        /// <summary>
        /// The two receipt expense queries take the same int id and differ only by IN or OUT.
        /// </summary>
        IList<OtherReceiving_SpendingEntity> SelectAllOtherReceving_SpendingINbyReceiptExpenseId(int id);
        IList<OtherReceiving_SpendingEntity> SelectAllOtherReceving_SpendingOUTbyReceiptExpenseId(int id);
        /// <summary>
        /// Takes an int id tied to ExpenseOther, while the next method's id is tied to
        /// ReceiveOther.
        /// </summary>
        IList<OtherReceiving_SpendingEntity> SelectAllOtherReceiving_SpendingByIdExpenseOther(int id);
        IList<OtherReceiving_SpendingEntity> SelectAllOtherReceiving_SpendingByIdReceiveOther(int id);
    }
}
