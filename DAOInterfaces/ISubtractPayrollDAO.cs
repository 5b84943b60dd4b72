/*
 * Extends the int-keyed base DAO for SubtractPayrollEntity with month and year queries, with or
 * without one employee.
 */
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for SubtractPayrollEntity.</summary>
    public interface ISubtractPayrollDAO : IBaseDAO<SubtractPayrollEntity, int>
    {
        IList<SubtractPayrollEntity> SelectAllSubtractPayrollByDatetime(int month, int year);
        IList<SubtractPayrollEntity> SelectAllSubtractPayrollByEmployeeAndDatetime(EmployeeEntity entity, int month, int year);
        /// <summary>
        /// Returns a single decimal for one employee and one month and year, not a list.
        /// </summary>
        decimal SumSubtractPayroll(EmployeeEntity entity, int month, int year);
    }
}
