/*
 * Searches other-expense records by a substring of ExpenseOtherName, extending the generic BaseDAO
 * access for ExpenseOtherEntity. Each call opens a session with createSession and uses it for one
 * query. The session is closed on success, or by CloseSession in either catch before the error is
 * rethrown.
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
    public class ExpenseOtherDAO : BaseDAO<ExpenseOtherEntity, Int32>, IExpenseOtherDAO
    {
        #region IExpenseOtherDAO Members

        public IList<ExpenseOtherEntity> SelectExpenseOtherByName(string name)
        {
            ISession session = createSession();
            try
            {
                string hql = "FROM ExpenseOtherEntity as entity WHERE entity.ExpenseOtherName LIKE :name ";
                IQuery queryObj = session.CreateQuery(hql);
                // The named :name parameter gets the text between % signs, so "ta" matches any
                // name containing ta. Null or empty text becomes "%%" and matches every non-null
                // name.
                queryObj.SetString("name", "%" + name + "%");
                IList<ExpenseOtherEntity> list = queryObj.List<ExpenseOtherEntity>();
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
                // A non-database failure is replaced by a CommonException with the ErrorSqlSelect
                // code, and the caught exception is not attached to it.
                CommonException except = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                except.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw except;
            }
        }

        #endregion
    }
}
