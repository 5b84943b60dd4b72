/*
 * Handles three UserEntity lookups beyond BaseDAO: finding the user with a given user name and
 * password, listing a group's users as objects built from their Id alone, and counting distinct
 * client hosts among the server's current connections. The first two run NHibernate queries on a
 * session they close themselves. The third sends a raw MySQL statement over the session's ADO.NET
 * connection. Errors go through CheckDisConnection or are turned into a CommonException with
 * ADO_DATA_READ_CANNOT.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using HibernateDAO.Base;
using DAOInterfaces;
using Entities;
using NHibernate;
using NHibernate.Criterion;
using System.Data;
using System.Data.Odbc;
using AppcationExceptions;
using ExceptionTranslator;

namespace HibernateDAO
{
    #region UserDAO
    /// <summary>
    /// HibernateDAO : UserDAO
    /// EntityType   : UserEntity
    /// PrimaryType  : Int32
    /// </summary>
    public class UserDAO : BaseDAO<UserEntity, int>, IUserDAO
    {
        public UserEntity LogIn(string username, string password)
        {
            ISession s = createSession();
            try
            {
                ICriteria query = s.CreateCriteria(typeof(UserEntity));
                // The two restrictions are combined with AND, and each compares for equality with
                // the stored value exactly as passed. UniqueResult returns null when no user
                // matches. More than one matching row raises an NHibernate exception that falls
                // into the generic CommonException branch.
                query.Add(Restrictions.Eq("UserName", username));
                query.Add(Restrictions.Eq("Password", password));
                UserEntity user = query.UniqueResult<UserEntity>();
                s.Close();
                return user;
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

        public IList<UserEntity> SelectUserWithIdByGroupID(int groupID)
        {
            ISession s = createSession();
            try
            {
                // select new calls a UserEntity constructor with just the Id, so the returned
                // objects are instances built from that one value rather than fully loaded
                // entities.
                string hql = "SELECT new UserEntity(entity.Id) FROM UserEntity as entity WHERE entity.Group.Id = ?";
                IQuery query = s.CreateQuery(hql);
                query.SetInt32(0, groupID);
                IList<UserEntity> list = query.List<UserEntity>();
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
        public int SelectCountCurrentConnection()
        {
            ISession s = createSession();
            try
            {
                IDbCommand cmd = s.Connection.CreateCommand();
                // show processlist is a MySQL statement whose third column, read as index 2 below,
                // holds the client host, usually written as host:port.
                cmd.CommandText = "show processlist";
                IDataReader reader = cmd.ExecuteReader();
                ArrayList hosts = new ArrayList();
                while (reader.Read())
                {
                    string host = reader.GetString(2);
                    // Cutting at the last ':' keeps only the host part, so connections from "h:1"
                    // and "h:2" both become "h". A value with no ':', or with ':' only at position
                    // 0, is kept unchanged.
                    hosts.Add(host.LastIndexOf(':') > 0 ? host.Substring(0, host.LastIndexOf(':')) : host);
                }
                reader.Close();
                s.Connection.Close();
                s.Close();

                int count = 0;
                for (int i = 0; i < hosts.Count; i++)
                {
                    // An entry is counted only at its first position in the list, so the result is
                    // the number of distinct hosts. For [h, k, h], indexes 0 and 1 count and index
                    // 2 does not, giving 2.
                    if (hosts.IndexOf(hosts[i]) == i)
                        count++;
                }
                return count;
            }
            catch (NHibernate.ADOException ex)
            {
                s.Connection.Close();
                throw CheckDisConnection(ex);
                
            }
            catch
            {
                s.Connection.Close();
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
