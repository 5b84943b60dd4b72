/*
 * Queries OtherReceiving_Spending records by name, by date window, by the linked Receipt_Expense,
 * or by ExpenseOtherID and ReceiveOtherID. The name searches come in pairs that differ only in the
 * IsReceive value they require: the IN methods ask for 0 and the OUT methods for 1. Each pair has
 * one variant that also limits DateReceiving. Each call opens a session with createSession, runs
 * one HQL query, closes the session on success and returns the list. Failures close the session
 * with CloseSession and surface either through CheckDisConnection or as a CommonException coded
 * ErrorSqlSelect.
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
   public class OtherReceiving_SpendingDAO: BaseDAO<OtherReceiving_SpendingEntity, Int32>, IOtherReceiving_SpendingDAO
    {
       /// <summary>
       /// Matches a name substring, restricted to IsReceive = 0 and to a DateReceiving within the
       /// whole days from startDate through endDate.
       /// </summary>
       public IList<OtherReceiving_SpendingEntity> SearchByNameDateIN(String name, DateTime startDate, DateTime endDate)
       {
           ISession session = createSession();
           try
           {
               string hql = "FROM OtherReceiving_SpendingEntity as entity WHERE entity.Name like :name AND entity.IsReceive = 0 ";
               // The lower bound is inclusive and the upper bound exclusive. Because the upper
               // bound is pushed to the next midnight below, every time on the end day is covered.
               hql = hql + "AND entity.DateReceiving >= :startDate AND entity.DateReceiving < :endDate";
               IQuery queryObj = session.CreateQuery(hql);
               queryObj.SetString("name", "%" + name + "%");
               // The time of day is cut from both arguments. A start at 14:00 becomes midnight of
               // that day, and an end at 09:30 becomes midnight of the following day, so the end
               // day counts in full. If endDate falls before startDate, the window is empty and so
               // is the list.
               queryObj.SetDateTime("startDate", startDate.Date);
               queryObj.SetDateTime("endDate", endDate.Date.AddDays(1));
               IList<OtherReceiving_SpendingEntity> list = queryObj.List<OtherReceiving_SpendingEntity>();
               session.Close();
               return list;

           }
           catch (ADOException ex)
           {
               // Database-level failures arrive as ADOException and leave through whatever
               // CheckDisConnection returns. The session is closed first.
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
       /// Applies the same name filter with IsReceive = 0, but with no date limit.
       /// </summary>
       public IList<OtherReceiving_SpendingEntity> SearchByNameIN(String name)
       {
           ISession session = createSession();
           try
           {
               string hql = "FROM OtherReceiving_SpendingEntity as entity WHERE entity.Name like :name AND entity.IsReceive = 0 ";
               IQuery queryObj = session.CreateQuery(hql);
               queryObj.SetString("name", "%" + name + "%");
               IList<OtherReceiving_SpendingEntity> list = queryObj.List<OtherReceiving_SpendingEntity>();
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
       /// Works like SearchByNameDateIN but for IsReceive = 1, using the same half-open window from
       /// startDate.Date to the midnight after endDate.
       /// </summary>
       public IList<OtherReceiving_SpendingEntity> SearchByNameDateOUT(String name, DateTime startDate, DateTime endDate)
       {
           ISession session = createSession();
           try
           {
               string hql = "FROM OtherReceiving_SpendingEntity as entity WHERE entity.Name like :name AND entity.IsReceive = 1 ";
               hql = hql + "AND entity.DateReceiving >= :startDate AND entity.DateReceiving < :endDate";
               IQuery queryObj = session.CreateQuery(hql);
               queryObj.SetString("name", "%" + name + "%");
               queryObj.SetDateTime("startDate", startDate.Date);
               // This runs inside the try, so an endDate whose next day cannot be represented
               // makes AddDays throw ArgumentOutOfRangeException. That exception leaves as a
               // CommonException from the general catch.
               queryObj.SetDateTime("endDate", endDate.Date.AddDays(1));
               IList<OtherReceiving_SpendingEntity> list = queryObj.List<OtherReceiving_SpendingEntity>();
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
       /// Matches a name substring with IsReceive = 1 and no date limit.
       /// </summary>
       public IList<OtherReceiving_SpendingEntity> SearchByNameOUT(String name)
       {
           ISession session = createSession();
           try
           {
               string hql = "FROM OtherReceiving_SpendingEntity as entity WHERE entity.Name like :name AND entity.IsReceive = 1 ";
               IQuery queryObj = session.CreateQuery(hql);
               queryObj.SetString("name", "%" + name + "%");
               IList<OtherReceiving_SpendingEntity> list = queryObj.List<OtherReceiving_SpendingEntity>();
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
       /// Returns every record whose Receipt_Expense has the given Id. The query has no IsReceive
       /// condition.
       /// </summary>
       public IList<OtherReceiving_SpendingEntity> SelectAllOtherReceving_SpendingINbyReceiptExpenseId(int id)
        {
            ISession session = createSession();
            try
            {
                string hql = "FROM OtherReceiving_SpendingEntity as entity WHERE entity.Receipt_Expense.Id = ? ";
                IQuery queryObj = session.CreateQuery(hql);
                // The single positional ? takes index 0. An Id with no records gives an empty
                // list.
                queryObj.SetInt32(0, id);
                IList<OtherReceiving_SpendingEntity> list = queryObj.List<OtherReceiving_SpendingEntity>();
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
        /// Filters on Receipt_Expense.Id only, with no IsReceive condition, bound at positional
        /// index 0.
        /// </summary>
        public IList<OtherReceiving_SpendingEntity> SelectAllOtherReceving_SpendingOUTbyReceiptExpenseId(int id)
        {
            ISession session = createSession();
            try
            {
                string hql = "FROM OtherReceiving_SpendingEntity as entity WHERE entity.Receipt_Expense.Id = ? ";
                IQuery queryObj = session.CreateQuery(hql);
                queryObj.SetInt32(0, id);
                IList<OtherReceiving_SpendingEntity> list = queryObj.List<OtherReceiving_SpendingEntity>();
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
        /// Returns records whose ExpenseOtherID equals the given value, compared as a plain
        /// property rather than through an association path.
        /// </summary>
        public IList<OtherReceiving_SpendingEntity> SelectAllOtherReceiving_SpendingByIdExpenseOther(int id)
        {
            ISession session = createSession();
            try
            {
                string hql = "FROM OtherReceiving_SpendingEntity as entity WHERE entity.ExpenseOtherID = ? ";
                IQuery queryObj = session.CreateQuery(hql);
                queryObj.SetInt32(0, id);
                IList<OtherReceiving_SpendingEntity> list = queryObj.List<OtherReceiving_SpendingEntity>();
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
        /// Returns records whose ReceiveOtherID equals the given value, compared as a plain
        /// property.
        /// </summary>
        public IList<OtherReceiving_SpendingEntity> SelectAllOtherReceiving_SpendingByIdReceiveOther(int id)
        {
            ISession session = createSession();
            try
            {
                string hql = "FROM OtherReceiving_SpendingEntity as entity WHERE entity.ReceiveOtherID = ? ";
                IQuery queryObj = session.CreateQuery(hql);
                queryObj.SetInt32(0, id);
                IList<OtherReceiving_SpendingEntity> list = queryObj.List<OtherReceiving_SpendingEntity>();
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
                // Any non-database exception, including one from a bad argument, is replaced by a
                // CommonException carrying the select error code.
                CommonException except = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                except.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw except;
            }
        }
    }
}
