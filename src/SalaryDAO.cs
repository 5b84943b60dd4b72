/*
 * Reads salary records, each placed in time by a StartYear and StartMonth pair, for all employees
 * or for one. Month-and-year conditions are written as comparisons on that pair. A record counts
 * as on or before a point when its year is earlier, or when its year is equal and its month is not
 * later. Each method opens a session with createSession, binds named or positional parameters,
 * closes the session and returns the list. On failure it closes the session via CloseSession and
 * rethrows through CheckDisConnection or as a CommonException.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DAOInterfaces;
using DAOInterfaces.Base;
using NHibernate;
using Entities;
using HibernateDAO.Base;
using AppcationExceptions;

namespace HibernateDAO
{
    public class SalaryDAO : BaseDAO<SalaryEntity, Int32>, ISalaryDAO
    {

        #region Implementation of ISalaryDAO
        /// <summary>
        /// Returns every salary record of any employee that started on or before the given month
        /// and year. With month 3 of year Y, records starting in month 12 of year Y-1 or month 3 of
        /// Y match, while one starting in month 4 of Y does not.
        /// </summary>
        public IList<SalaryEntity> SelectAllSalaryOfEmployeeByDateTime(int month, int year)
        {
            ISession session = createSession();
            try
            {
                string hql = "FROM SalaryEntity as entity WHERE ((entity.StartYear < :year) OR (entity.StartYear = :year AND entity.StartMonth <= :month)) ";
                IQuery queryObj = session.CreateQuery(hql);
                // The named parameter :year appears twice in the HQL, and one SetInt32 call binds
                // both uses.
                queryObj.SetInt32("year", year);
                queryObj.SetInt32("month", month);
                IList<SalaryEntity> list = queryObj.List<SalaryEntity>();
                session.Close();
                return list;
            }
            catch (ADOException ex)
            {
                CloseSession(session);
                throw CheckDisConnection(ex);
            }
            catch (Exception ex)
            {
                CloseSession(session);
                CommonException except = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                except.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw except;
            }
        }

        /// <summary>
        /// Applies the same cut-off as SelectAllSalaryOfEmployeeByDateTime, narrowed to the
        /// employee whose Id is taken from the argument. The HQL alias entity is unrelated to the
        /// C# parameter of the same name.
        /// </summary>
        public IList<SalaryEntity> SelectAllSalaryOfEmployeeByEmployeeAndDateTime(EmployeeEntity entity, int month, int year)
        {
            ISession session = createSession();
            try
            {
                string hql = "FROM SalaryEntity as entity WHERE ((entity.StartYear < :year) OR (entity.StartYear = :year AND entity.StartMonth <= :month)) AND entity.Employee.Id = :Id ";
                IQuery queryObj = session.CreateQuery(hql);
                // entity.Id is read inside the try, so a null argument throws
                // NullReferenceException there and comes out as a CommonException.
                queryObj.SetInt32("Id", entity.Id);
                queryObj.SetInt32("year", year);
                queryObj.SetInt32("month", month);
                IList<SalaryEntity> list = queryObj.List<SalaryEntity>();
                session.Close();
                return list;
            }
            catch (ADOException ex)
            {
                CloseSession(session);
                throw CheckDisConnection(ex);
            }
            catch (Exception ex)
            {
                CloseSession(session);
                CommonException except = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                except.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw except;
            }
        }

        /// <summary>
        /// Returns salary records of one employee that started by the current month, taking the
        /// year and month from DateTime.Now on the local clock.
        /// </summary>
        public IList<SalaryEntity> SalaryCurrentOfEmployee(EmployeeEntity entity)
        {
            ISession session = createSession();
            try
            {
                string hql = "FROM SalaryEntity as entity WHERE ((entity.StartYear < :year) OR (entity.StartYear = :year AND entity.StartMonth <= :month)) AND entity.Employee.Id = :Id ";
                IQuery queryObj = session.CreateQuery(hql);
                queryObj.SetInt32("Id", entity.Id);
                // Only the year and month of the current time are used; the day and time of day
                // play no part.
                queryObj.SetInt32("year", DateTime.Now.Year);
                queryObj.SetInt32("month", DateTime.Now.Month);
                IList<SalaryEntity> list = queryObj.List<SalaryEntity>();
                session.Close();
                return list;
            }
            catch (ADOException ex)
            {
                CloseSession(session);
                throw CheckDisConnection(ex);
            }
            catch (Exception ex)
            {
                CloseSession(session);
                CommonException except = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                except.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw except;
            }
        }
        /// <summary>
        /// Returns records of one employee whose start falls inside an inclusive range of months.
        /// For a range from month 11 of year Y to month 2 of Y+1, a start in month 12 of Y passes
        /// both halves, month 10 of Y fails the lower bound, and month 3 of Y+1 fails the upper
        /// one. A start point later than the end point lets no record pass both halves, so the list
        /// is empty.
        /// </summary>
        public IList<SalaryEntity> SelectAllSalaryOfEmployeeByTime(EmployeeEntity entity, int month_start, int year_start, int month_end, int year_end)
        {
            ISession session = createSession();
            try
            {
                string hql = "FROM SalaryEntity as entity WHERE ((entity.StartYear > :year_start) OR (entity.StartYear = :year_start AND entity.StartMonth >= :month_start)) AND ((entity.StartYear < :year_end) OR (entity.StartYear = :year_end AND entity.StartMonth <= :month_end)) AND entity.Employee.Id = :Id ";
                IQuery queryObj = session.CreateQuery(hql);
                queryObj.SetInt32("Id", entity.Id);
                queryObj.SetInt32("month_start", month_start);
                queryObj.SetInt32("year_start", year_start);
                queryObj.SetInt32("month_end", month_end);
                queryObj.SetInt32("year_end", year_end);
                IList<SalaryEntity> list = queryObj.List<SalaryEntity>();
                session.Close();
                return list;
            }
            catch (ADOException ex)
            {
                CloseSession(session);
                throw CheckDisConnection(ex);
            }
            catch (Exception ex)
            {
                CloseSession(session);
                CommonException except = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                except.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw except;
            }
        }
        /// <summary>
        /// Returns all salary records of one employee with no time condition, bound through
        /// positional index 0.
        /// </summary>
        public IList<SalaryEntity> SelectAllSalaryOfEmployee(int id)
        {
            ISession session = createSession();
            try
            {
                string hql = "SELECT entity FROM SalaryEntity as entity WHERE entity.Employee.Id = ? ";
                IList<SalaryEntity> lstSalary = session.CreateQuery(hql).SetInt32(0, id).List<SalaryEntity>();
                session.Close();
                return lstSalary;
            }
            catch (ADOException ex)
            {
                CloseSession(session);
                throw CheckDisConnection(ex);
            }
            catch (Exception ex)
            {
                CloseSession(session);
                CommonException except = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                except.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw except;
            }
        }
        /// <summary>
        /// Returns records of one employee whose start is exactly the given month and year. An
        /// empty list means none starts then.
        /// </summary>
        public IList<SalaryEntity> CheckSalaryOfEmployeeByDateTime(EmployeeEntity entity, int month, int year)
        {
            ISession session = createSession();
            try
            {
                string hql = "FROM SalaryEntity as entity WHERE entity.StartYear = :year AND entity.StartMonth = :month AND entity.Employee.Id = :Id ";
                IQuery queryObj = session.CreateQuery(hql);
                queryObj.SetInt32("Id", entity.Id);
                queryObj.SetInt32("year", year);
                queryObj.SetInt32("month", month);
                IList<SalaryEntity> list = queryObj.List<SalaryEntity>();
                session.Close();
                return list;
            }
            catch (ADOException ex)
            {
                CloseSession(session);
                throw CheckDisConnection(ex);
            }
            catch (Exception ex)
            {
                CloseSession(session);
                CommonException except = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                except.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw except;
            }
        }
        #endregion
    }
}
