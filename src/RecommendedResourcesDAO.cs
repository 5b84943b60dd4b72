/*
 * Adds a substring search by name for RecommendedResourcesEntity to the generic BaseDAO
 * operations.
 */
using System.Data.OleDb;

using System.Collections.Generic;
using Entities;
using ExceptionTranslator;
using DAOInterfaces;
using DAOInterfaces.Base;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Type;
using NHibernate.Criterion;
using log4net;
using AppcationExceptions;
using HibernateDAO.Base;

namespace HibernateDAO
{
    public class RecommendedResourcesDAO : BaseDAO<RecommendedResourcesEntity, int>, IRecommendedResourcesDAO
    {
        public IList<RecommendedResourcesEntity> SelectRecommendedResourcesByName(string name)
        {
            ISession session = createSession();
            try
            {
                string strHQL = "FROM RecommendedResourcesEntity as entity " +
                                "WHERE entity.Name LIKE :name ";
                
                IQuery query =  session.CreateQuery (strHQL);
                // The name is wrapped in % on both sides, so "abc" becomes "%abc%" and matches any
                // name containing abc. A null name concatenates as empty, giving "%%", which
                // matches every non-null name. Using the named :name parameter keeps the text out
                // of the HQL string.
                query.SetString("name", "%" + name + "%");
                IList<RecommendedResourcesEntity> listEntity = query.List<RecommendedResourcesEntity>();
                session.Close();
                return listEntity;
            }
            catch (ADOException e)
            {
                CloseSession(session);
                throw CheckDisConnection(e);
            }
            catch
            {
                this.CloseSession(session);
                CommonException exp = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw exp;
            }
        }

        
    }
}
