/*
 * Returns LogEntity rows whose Log_datetime lies in a range of whole days, using one HQL query on
 * its own session that is closed after the list is read. ADO errors go through CheckDisConnection,
 * and other errors become a CommonException with ADO_DATA_READ_CANNOT.
 */
using System;
using HibernateDAO.Base;
using System.Collections.Generic;
using NHibernate;
using AppcationExceptions;
using ExceptionTranslator;
using DAOInterfaces;
using NHibernate.Criterion;
using Entities; 

namespace HibernateDAO
{
    #region LogsDAO
    /// <summary>
    /// HibernateDAO : LogsDAO
    /// EntityType   : LogEntity
    /// PrimaryType  : Int32
    /// </summary>
    public class LogsDAO
        : BaseDAO<LogEntity, int>, ILogsDAO
    {
        public IList<LogEntity> SelectAllLogByFromDateToDate(DateTime fromDate, DateTime toDate)
        {
            ISession s = createSession();

            try
            {
                string hql = "FROM LogEntity as entity WHERE entity.Log_datetime >= :fromDate AND entity.Log_datetime < :toDate";
                IQuery q = s.CreateQuery(hql);
                // The lower bound is fromDate at midnight and the upper bound is the midnight
                // after toDate, compared with <. A call with the same day for both therefore
                // returns that day's full 24 hours of entries.
                q.SetDateTime("fromDate", fromDate.Date);
                q.SetDateTime("toDate", toDate.Date.AddDays(1));
                IList<LogEntity> list = q.List<LogEntity>();
                s.Close();
                return list;
            }
            catch (NHibernate.ADOException ex)
            {
                CloseSession(s);
                throw CheckDisConnection(ex);
            }
            catch
            {
                CloseSession(s);
                CommonException exceptionError = new CommonException("Không thể đọc được dữ liệu!",
                        "BaseDAO",
                        "Delete(EntityType entity,TransactionState state)");

                exceptionError.ErrorCode = (int)ErrorCodes.ADO_DATA_READ_CANNOT;
                throw exceptionError;
            }
        }
    }

    #endregion
}
