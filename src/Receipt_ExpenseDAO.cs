/*
 * Reads Receipt_ExpenseEntity records by OccurringDate range, by patient, or both, using HQL with
 * positional parameters. Date ranges are truncated to whole days and include the end day, and the
 * patient filters match on Patient.Id. Each call opens its own session and closes it only on
 * failure. An ADOException is passed through CheckDisConnection, and any other failure becomes a
 * CommonException coded ErrorSqlSelect.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Cfg;
using DAOInterfaces;
using Entities;
using System.Collections;
using HibernateDAO.Base;
using AppcationExceptions ;
using ExceptionTranslator;

namespace HibernateDAO
{
    public class Receipt_ExpenseDAO : BaseDAO<Receipt_ExpenseEntity, Int32>, IReceipt_ExpenseDAO
    {
        /// <summary>
        /// Returns receipts and expenses for one patient whose OccurringDate lies from fromDate
        /// 00:00 up to, but not including, midnight after toDate. For a single day, pass the same
        /// date twice.
        /// </summary>
        public IList<Receipt_ExpenseEntity> SelectAllReceipt_ExpenseByDateTimePatientId(DateTime fromDate, DateTime toDate, int PatientId)
        {
            ISession session = createSession();
            try
            {
                
                string queryString = "FROM Receipt_ExpenseEntity as entity " +
                                     "WHERE entity.OccurringDate >= ? " +
                                     "AND entity.OccurringDate < ? " +
                                     "AND entity.Patient.Id = ? ";
                IQuery query = session.CreateQuery(queryString);
                // Indexes follow the order of the markers: 0 and 1 are the date bounds and 2 is
                // the patient id.
                query.SetDateTime(0, fromDate.Date);
                query.SetDateTime(1, toDate.Date.AddDays(1));
                query.SetInt32(2, PatientId);

                return query.List<Receipt_ExpenseEntity>();
            }
            catch (ADOException e)
            {
                // The session is closed before rethrowing, so a failed read does not leave it
                // open.
                CloseSession(session);
                throw CheckDisConnection(e);
            }
            catch
            {
                CloseSession(session);
                CommonException Exception = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                Exception.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw Exception;
            }
        }
        #region IReceipt_ExpenseDAO Members

        /// <summary>
        /// Applies the same inclusive day range to all patients. A fromDate of 18:00 on day A still
        /// starts the range at A 00:00.
        /// </summary>
        public IList<Receipt_ExpenseEntity> SelectAllReceipt_ExpenseByDateTime(DateTime fromDate, DateTime toDate)
        {
            ISession session = createSession();
            try
            {

                string queryString = "FROM Receipt_ExpenseEntity as entity " +
                                     "WHERE entity.OccurringDate >= ? " +
                                     "AND entity.OccurringDate < ?";
                IQuery query = session.CreateQuery(queryString);
                query.SetDateTime(0, fromDate.Date);
                query.SetDateTime(1, toDate.Date.AddDays(1));

                return query.List<Receipt_ExpenseEntity>();
            }
            catch (ADOException e)
            {
                CloseSession(session);
                throw CheckDisConnection(e);
            }
            catch
            {
                CloseSession(session);
                CommonException Exception = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                Exception.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw Exception;
            }
        }

        #endregion

        #region IReceipt_ExpenseDAO Members

        /// <summary>
        /// Returns every record for one patient, with no date limit. The inner join excludes
        /// records whose Patient is null, and the SELECT keeps each result as a
        /// Receipt_ExpenseEntity rather than a pair with the joined patient.
        /// </summary>
        public IList<Receipt_ExpenseEntity> SelectAllReceipt_Expense_ByIdPatient(int idPatient)
        {
            ISession session = createSession();
            try
            {
                string queryString = "SELECT entity FROM Receipt_ExpenseEntity as entity " +
                                     "inner join entity.Patient as entityPatient WHERE " +
                                     "entityPatient.Id = ? ";
                IQuery query = session.CreateQuery(queryString);
                query.SetInt32(0, idPatient);
                return query.List<Receipt_ExpenseEntity>();
            }
            catch (ADOException e)
            {
                CloseSession(session);
                throw CheckDisConnection(e);
            }
            catch
            {
                CloseSession(session);
                CommonException Exception = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                Exception.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw Exception;
            }
        }

        #endregion
    }
}
