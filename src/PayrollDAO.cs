/*
 * Payroll queries per employee over BaseDAO, keyed by the composite PayrollPK. Each method opens
 * its own session, runs one HQL query filtered by the employee's Id, and closes the session after
 * reading. Failures close the session and are translated: an ADOException goes through
 * CheckDisConnection, and other errors become a CommonException with ErrorSqlSelect.
 */
using System;
using System.Collections.Generic;
using DAOInterfaces;
using HibernateDAO.Base;
using Entities;
using NHibernate;
using Entities.PrimaryKeys;
using HibernateDAO.Transactions;

namespace HibernateDAO
{
    public class PayrollDAO : BaseDAO<PayrollEntity, PayrollPK>, IPayrollDAO
    {
        /// <summary>
        /// The argument order is month, year, entity, unlike SumPayroll, which takes the entity
        /// first. A null entity throws inside the try and ends as a CommonException.
        /// </summary>
        public bool CheckIsPayOfPayRoll(int month, int year, EmployeeEntity entity)
        {
            ISession session = this.createSession();
            try
            {
                String hql = "SELECT entity.IsPay FROM PayrollEntity as entity WHERE entity.Employee.Id = :Id AND entity.MonthPayroll = :month AND entity.YearPayroll = :year";

                IQuery query = session.CreateQuery(hql);

                query.SetInt32("Id", entity.Id);
                query.SetInt32("month", month);
                query.SetInt32("year", year);

                // UniqueResult returns the IsPay value of the single matching row, or null when
                // there is none. More than one match throws and becomes a CommonException.
                Object obj = query.UniqueResult();
                session.Close();
                // Convert.ToBoolean maps null to false, so a month with no payroll row reads as
                // unpaid.
                return Convert.ToBoolean(obj);
            }
            catch (ADOException e)
            {
                this.CloseSession(session);
                throw base.CheckDisConnection(e);
            }
            catch
            {
                this.CloseSession(session);
                AppcationExceptions.CommonException exception = new AppcationExceptions.CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                exception.ErrorCode = (int)AppcationExceptions.ExceptionCode.ErrorSqlSelect;
                throw exception;
            }
        }

        /// <summary>
        /// Adds up Amount over every payroll row of the employee in that month and year. For
        /// example, rows of 100 and 250 give 350.
        /// </summary>
        public decimal SumPayroll(EmployeeEntity entity, int month, int year)
        {
            ISession session = this.createSession();
            try
            {
                string hql = "SELECT sum(entity.Amount) FROM PayrollEntity as entity WHERE entity.Employee.Id = :Id AND entity.YearPayroll = :year AND entity.MonthPayroll = :month ";

                IQuery query = session.CreateQuery(hql);

                query.SetInt32("Id", entity.Id);
                query.SetInt32("year", year);
                query.SetInt32("month", month);

                // An SQL sum over no rows yields null, which Convert.ToDecimal turns into 0.
                decimal sum = Convert.ToDecimal(query.UniqueResult());
                session.Close();
                return sum;
            }
            catch (ADOException e)
            {
                this.CloseSession(session);
                throw base.CheckDisConnection(e);
            }
            catch
            {
                this.CloseSession(session);
                AppcationExceptions.CommonException exception = new AppcationExceptions.CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                exception.ErrorCode = (int)AppcationExceptions.ExceptionCode.ErrorSqlSelect;
                throw exception;
            }
        }

        /// <summary>
        /// Returns every payroll row of the employee across all months. An employee with none gets
        /// an empty list.
        /// </summary>
        public IList<PayrollEntity> SelectAllPayrollOfEmployee(EmployeeEntity entity)
        {
            ISession session = this.createSession();
            try
            {
                string hql = "FROM PayrollEntity as entity WHERE entity.Employee.Id = :Id ";

                IQuery query = session.CreateQuery(hql);

                query.SetInt32("Id", entity.Id);

                IList<PayrollEntity> list = query.List<PayrollEntity>();
                session.Close();
                return list;
            }
            catch (ADOException e)
            {
                this.CloseSession(session);
                throw base.CheckDisConnection(e);
            }
            catch
            {
                this.CloseSession(session);
                AppcationExceptions.CommonException exception = new AppcationExceptions.CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                exception.ErrorCode = (int)AppcationExceptions.ExceptionCode.ErrorSqlSelect;
                throw exception;
            }
        }
    }
}
