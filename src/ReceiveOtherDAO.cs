/*
 * Searches ReceiveOtherEntity records by part of ReceiveOtherName with one HQL LIKE query run on a
 * new session, which is closed once the list is read. ADO errors go through CheckDisConnection,
 * and other failures become a CommonException with ADO_DATA_READ_CANNOT.
 */
using System;
using System.Collections.Generic;
using HibernateDAO.Base;
using DAOInterfaces;
using Entities;
using NHibernate;
using NHibernate.Criterion;
using System.Data.Odbc;
using AppcationExceptions;
using ExceptionTranslator;

namespace HibernateDAO
{
    #region ReceiveOtherDAO
    /// <summary>
    /// HibernateDAO : ReceiveOtherDAO
    /// EntityType   : ReceiveOtherEntity
    /// PrimaryType  : Int32
    /// </summary>
    public class ReceiveOtherDAO
        : BaseDAO<ReceiveOtherEntity, int>, IReceiveOtherDAO
    {
        public IList<ReceiveOtherEntity> SelectReceiveOtherByName(string name)
        {
            ISession s = createSession();

            try
            {
                string hql = "FROM ReceiveOtherEntity as entity WHERE entity.ReceiveOtherName LIKE :name ";
                IQuery q = s.CreateQuery(hql);
                // Surrounding the name with % makes this a contains match, so "abc" becomes
                // "%abc%". A null name turns into "%%" and matches every non-null
                // ReceiveOtherName.
                q.SetString("name", "%" + name + "%");
                IList<ReceiveOtherEntity> listReceiveOtherEntity = q.List<ReceiveOtherEntity>();
                s.Close();
                return listReceiveOtherEntity;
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
