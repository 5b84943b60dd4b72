/*
 * Extends the Int32-keyed base DAO for SalaryEntity with queries by month and year, by employee,
 * and across a period.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for SalaryEntity.</summary>
    public interface ISalaryDAO : IBaseDAO<SalaryEntity, Int32>
    {
        IList<SalaryEntity> SelectAllSalaryOfEmployeeByDateTime(int month, int year);
        IList<SalaryEntity> SelectAllSalaryOfEmployeeByEmployeeAndDateTime(EmployeeEntity entity, int month, int year);
        IList<SalaryEntity> SalaryCurrentOfEmployee(EmployeeEntity entity);
        /// <summary>
        /// Takes the period as two month and year pairs, start first and end second.
        /// </summary>
        IList<SalaryEntity> SelectAllSalaryOfEmployeeByTime(EmployeeEntity entity, int month_start, int year_start, int month_end, int year_end);
        IList<SalaryEntity> SelectAllSalaryOfEmployee(int id);
        /// <summary>
        /// Despite the Check prefix, it returns a list of SalaryEntity, not a bool.
        /// </summary>
        IList<SalaryEntity> CheckSalaryOfEmployeeByDateTime(EmployeeEntity entity, int month, int year);
    }
}
