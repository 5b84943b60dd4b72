/*
 * Looks up RelativeParamActeEntity records whose Name contains the given text, through one HQL
 * LIKE query on a session opened by createSession and closed after the list is read. Failures are
 * mapped through CheckDisConnection or to a CommonException with ADO_DATA_READ_CANNOT.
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
    #region RelativeParamActeDAO
    /// <summary>
    /// HibernateDAO : RelativeParamActeDAO
    /// EntityType   : RelativeParamActeEntity
    /// PrimaryType  : Int32
    /// </summary>
    public class RelativeParamActeDAO
        : BaseDAO<RelativeParamActeEntity, int>, IRelativeParamActeDAO
    {
        public IList<RelativeParamActeEntity> SelectRelativeParamByName(string name)
        {
            ISession s = createSession();

            try
            {
                string hql = "FROM RelativeParamActeEntity as entity WHERE entity.Name LIKE :name ";
                IQuery q = s.CreateQuery(hql);
                // The bound value is "%" + name + "%", so "x" matches any Name containing x. A
                // null name gives "%%", which matches every non-null Name, and % or _ inside name
                // keep their LIKE meaning.
                q.SetString("name", "%" + name + "%");
                IList<RelativeParamActeEntity> listRelativeParamEntity = q.List<RelativeParamActeEntity>();
                s.Close();
                return listRelativeParamEntity;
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
