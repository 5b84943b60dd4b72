/*
 * Extends the Int32-keyed base DAO for Receipt_ExpenseEntity with date-range and patient queries.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for Receipt_ExpenseEntity.</summary>
    public interface IReceipt_ExpenseDAO : IBaseDAO<Receipt_ExpenseEntity, Int32>
    {
        /// <summary>
        /// Takes fromDate, toDate and the patient id, in that order.
        /// </summary>
        IList<Receipt_ExpenseEntity> SelectAllReceipt_ExpenseByDateTimePatientId(DateTime fromDate, DateTime toDate, int PatientId);
        IList<Receipt_ExpenseEntity> SelectAllReceipt_ExpenseByDateTime(DateTime fromDate, DateTime toDate);
        IList<Receipt_ExpenseEntity> SelectAllReceipt_Expense_ByIdPatient(int idPatient);
    }
}
