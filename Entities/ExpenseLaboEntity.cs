/*
 * Holds one laboratory expense: its date and code, plus references to the supplier, material,
 * patient and employee it concerns.
 */
using System;

namespace Entities
{
    /// <summary>
    /// An expense for a laboratory.
    /// </summary>
    public class ExpenseLaboEntity
    {
        public ExpenseLaboEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual DateTime Expense_Date { get; set; }
        public virtual string Expense_Labo_Code { get; set; }
        /// <summary>
        /// These four links hold full entities, not ids.
        /// </summary>
        public virtual SupplierEntity SupplierEntity { get; set; }
        public virtual MaterialsEntity MaterialEntity { get; set; }
        public virtual PatientEntity PatientEntity { get; set; }
        public virtual EmployeeEntity EmployeeEntity { get; set; }
    }
}
