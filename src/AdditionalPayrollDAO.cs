/*
 * Reads additional payroll entries for one pay period and totals one employee's additional amounts
 * for that period. The period can be read for everyone or for a single employee. Each method opens
 * its own session through the base class and runs an HQL query with named year and month
 * parameters. On failure it closes the session and rethrows a translated exception. The two
 * employee-scoped methods skip the query when given no employee, returning an empty list or zero.
 */
using System;
using System.Collections.Generic;

using Entities;

using NHibernate;
using log4net;

using DAOInterfaces.Base;
using DAOInterfaces;

using HibernateDAO.Base;

namespace HibernateDAO
{
    public class AdditionalPayrollDAO : BaseDAO<AdditionalPayrollEntity, int>, IAdditionalPayrollDAO
    {
        /// <summary>
        /// Month and year are compared exactly with MonthPayroll and YearPayroll, with no range
        /// check, so a month of 13 simply matches nothing.
        /// </summary>
        public IList<AdditionalPayrollEntity> SelectAllAdditionalPayrollByDatetime(int month, int year)
        {
            ISession session = createSession();
            try
            {
                string sql = "FROM AdditionalPayrollEntity as entity WHERE entity.YearPayroll = :year AND entity.MonthPayroll = :month ";
                IQuery query = session.CreateQuery(sql);
                // The parameters are bound by name, so the order of these Set calls does not
                // matter.
                query.SetInt32("year", year);
                query.SetInt32("month", month);
                return query.List<AdditionalPayrollEntity>();
            }
            catch (ADOException adoEx)
            {
                CloseSession(session);
                throw CheckDisConnection(adoEx);
            }
            catch
            {
                CloseSession(session);
                AppcationExceptions.CommonException ex = new AppcationExceptions.CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                ex.ErrorCode = (int)AppcationExceptions.ExceptionCode.ErrorSqlSelect;
                throw ex;
            }
        }

        /// <summary>
        /// A null employee skips the query and falls through to the empty list at the end.
        /// </summary>
        public IList<AdditionalPayrollEntity> SelectAllAdditionalPayrollByEmployeeAndDatetime(EmployeeEntity entity, int month, int year)
        {
            ISession session = createSession();
            try
            {
                if (entity != null)
                {
                    string sql = "FROM AdditionalPayrollEntity as entity WHERE entity.YearPayroll = :year AND entity.Employee.Id = :Id AND entity.MonthPayroll = :month ";
                    IQuery query = session.CreateQuery(sql);
                    // Only the employee's Id is read, so the passed entity just needs its Id set.
                    query.SetInt32("Id", entity.Id);
                    query.SetInt32("year", year);
                    query.SetInt32("month", month);
                    return query.List<AdditionalPayrollEntity>();
                }
            }
            catch (ADOException adoEx)
            {
                CloseSession(session);
                throw CheckDisConnection(adoEx);
            }
            catch
            {
                CloseSession(session);
                AppcationExceptions.CommonException ex = new AppcationExceptions.CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                ex.ErrorCode = (int)AppcationExceptions.ExceptionCode.ErrorSqlSelect;
                throw ex;
            }

            // This line is reached only when entity is null; exceptions leave through the catch
            // blocks instead.
            return new List<AdditionalPayrollEntity>();
        }

        /// <summary>
        /// Totals AdditionalAmount for one employee in one month and year.
        /// </summary>
        public Decimal SumAdditionalPayroll(EmployeeEntity entity, int month, int year)
        {
            ISession session = createSession();
            try
            {
                if (entity != null)
                {
                    // In SQL, a sum over no matching rows is null, not zero.
                    string sql = "SELECT sum(entity.AdditionalAmount) FROM AdditionalPayrollEntity as entity WHERE entity.Employee.Id = :Id AND entity.YearPayroll = :year AND entity.MonthPayroll = :month ";
                    IQuery query = session.CreateQuery(sql);
                    query.SetInt32("Id", entity.Id);
                    query.SetInt32("year", year);
                    query.SetInt32("month", month);
                    // Convert.ToDecimal turns a null result into 0, so an employee with no entries
                    // for month 3 of some year gets 0 instead of an exception.
                    return Convert.ToDecimal(query.UniqueResult());
                }
            }
            catch (ADOException adoEx)
            {
                CloseSession(session);
                throw CheckDisConnection(adoEx);
            }
            catch
            {
                CloseSession(session);
                AppcationExceptions.CommonException ex = new AppcationExceptions.CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                ex.ErrorCode = (int)AppcationExceptions.ExceptionCode.ErrorSqlSelect;
                throw ex;
            }
            // This zero is returned only for a null employee, which matches the result for an
            // employee who has no rows.
            return new Decimal(0);
        }
    }
}
