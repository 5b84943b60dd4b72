/*
 * Reads payroll deduction rows for one month and year, either for all employees or for one
 * employee, and totals one employee's deductions. Each call opens its own session and closes it on
 * both the result and the error paths; database errors go through CheckDisConnection, and others
 * become a CommonException coded ErrorSqlSelect.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using NHibernate;
using NHibernate.Type;
using NHibernate.Criterion;

using log4net;

using Entities;
using Entities.TOs;
using Entities.Commons;

using DAOInterfaces;

using HibernateDAO.Base;
using AppcationExceptions;

namespace HibernateDAO
{
    /// <summary>
    /// Payroll deduction queries by month and year.
    /// </summary>
    public class SubtractPayrollDAO : BaseDAO<SubtractPayrollEntity, int>, ISubtractPayrollDAO
    {
        public IList<SubtractPayrollEntity> SelectAllSubtractPayrollByDatetime(int month, int year)
        {
            ISession session = createSession();
            try
            {
                // Month and year are compared with the stored MonthPayroll and YearPayroll fields,
                // so month 13 finds no rows unless such a value is stored.
                string HQL = "FROM SubtractPayrollEntity as entity WHERE entity.YearPayroll = :year AND entity.MonthPayroll = :month ";

                IQuery query = session.CreateQuery(HQL);

                // Named parameters bind by name, so the order of the SetInt32 calls does not
                // matter.
                query.SetInt32("year", year);
                query.SetInt32("month", month);

                IList<SubtractPayrollEntity> list = query.List<SubtractPayrollEntity>();
                session.Close();
                return list;
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }
        }

        /// <summary>
        /// Returns one employee's deductions for the month and year, or an empty list when entity
        /// is null.
        /// </summary>
        public IList<SubtractPayrollEntity> SelectAllSubtractPayrollByEmployeeAndDatetime(EmployeeEntity entity, int month, int year)
        {
            ISession session = createSession();
            try
            {
                // A null employee skips the query entirely, and control falls out of the try to
                // the close and the empty list below.
                if (entity != null)
                {
                    string HQL = "FROM SubtractPayrollEntity as entity WHERE entity.Employee.Id = :Id AND entity.YearPayroll = :year AND entity.MonthPayroll = :month ";

                    IQuery query = session.CreateQuery(HQL);
                    // entity.Id is the employee's Id, compared with the Employee association's Id.
                    query.SetInt32("Id", entity.Id);
                    query.SetInt32("year", year);
                    query.SetInt32("month", month);

                    IList<SubtractPayrollEntity> list = query.List<SubtractPayrollEntity>();
                    session.Close();
                    return list;
                }
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }

            // Reached only for a null employee, because the query path has already returned.
            session.Close();
            return new List<SubtractPayrollEntity>();
        }

        /// <summary>
        /// Totals SubtractAmount for one employee, month and year; a null employee returns 0
        /// without querying.
        /// </summary>
        public decimal SumSubtractPayroll(EmployeeEntity entity, int month, int year)
        {
            ISession session = createSession();
            try
            {
                if (entity != null)
                {
                    string HQL = "SELECT sum(entity.SubtractAmount) FROM SubtractPayrollEntity as entity WHERE entity.Employee.Id = :Id AND entity.YearPayroll = :year AND entity.MonthPayroll = :month ";

                    IQuery query = session.CreateQuery(HQL);
                    query.SetInt32("Id", entity.Id);
                    query.SetInt32("year", year);
                    query.SetInt32("month", month);

                    // sum over no rows is null, and Convert.ToDecimal(null) gives 0, so a month
                    // without deductions returns 0; deductions of 100 and 250 return 350.
                    decimal sum = Convert.ToDecimal(query.UniqueResult());
                    session.Close();
                    return sum;
                }
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }

            // Only a null employee reaches this default.
            session.Close();
            return 0;
        }
    }
}
