/*
 * Extends the int-keyed base DAO for AdditionalPayrollEntity with queries taking month and year as
 * separate ints.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for AdditionalPayrollEntity.</summary>
    public interface IAdditionalPayrollDAO : IBaseDAO<AdditionalPayrollEntity, int>
    {
        IList<AdditionalPayrollEntity> SelectAllAdditionalPayrollByDatetime(int month, int year);
        IList<AdditionalPayrollEntity> SelectAllAdditionalPayrollByEmployeeAndDatetime(EmployeeEntity entity, int month, int year);
        /// <summary>
        /// Returns a single Decimal for one employee and one month and year, not a list of rows.
        /// </summary>
        Decimal SumAdditionalPayroll(EmployeeEntity entity, int month, int year);
    }
}
