/*
 * Extends the base DAO for PayrollEntity, keyed by the composite PayrollPK, with a pay check, a
 * sum and a per-employee list.
 */
using System.Collections.Generic;
using Entities;
using Entities.PrimaryKeys;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for PayrollEntity.</summary>
    public interface IPayrollDAO : IBaseDAO<PayrollEntity, PayrollPK>
    {
        /// <summary>
        /// Argument order is month, year, employee, while SumPayroll takes employee, month, year;
        /// callers must match each order.
        /// </summary>
        bool CheckIsPayOfPayRoll(int month, int year, EmployeeEntity entity);
        decimal SumPayroll(EmployeeEntity entity, int month, int year);
        IList<PayrollEntity> SelectAllPayrollOfEmployee(EmployeeEntity entity);
    }
}
