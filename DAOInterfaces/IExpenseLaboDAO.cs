/*
 * Extends the Int32-keyed base DAO for ExpenseLaboEntity with many list queries, each combining
 * some of labo id, material id, expense code, patient, employee and a fromDate and toDate range.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for ExpenseLaboEntity.</summary>
    public interface IExpenseLaboDAO : IBaseDAO<ExpenseLaboEntity, Int32>
    {
        /// <summary>
        /// Takes only the fromDate and toDate pair, with no id.
        /// </summary>
        IList<ExpenseLaboEntity> SelectAllExpenseLaboByDateTime(DateTime fromDate, DateTime toDate);
        IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdLabo(int idLabo);
        IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByExpenseCode(string ExpenseCode);
        IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByPatientID(int PatientID);
        IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByEmployeeID(int EmployeeID);
        IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByPatientName(string PatientName);
        /// <summary>
        /// Takes two int ids, labo first and material second, with no dates.
        /// </summary>
        IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdLaboAndIdMaterial(int idLabo, int idMaterialLabo);
        IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdMaterialLabo(int idMaterialLabo);
        /// <summary>
        /// This method and the next two each pair one int id with fromDate and toDate.
        /// </summary>
        IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdDateTimeLabo(int idLabo, DateTime fromDate, DateTime toDate);
        IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdDateTimeEmployeeID(int EmployeeID, DateTime fromDate, DateTime toDate);
        IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdDateTimeMaterialLabo(int idMaterialLabo, DateTime fromDate, DateTime toDate);
        /// <summary>
        /// Takes both ids and the date range, in the order idLabo, idMaterialLabo, fromDate,
        /// toDate.
        /// </summary>
        IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByDateTimeIdLaboIdMaterial(int idLabo, int idMaterialLabo, DateTime fromDate, DateTime toDate);
    }
}
