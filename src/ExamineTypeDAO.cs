/*
 * Searches examine types by a name fragment with an HQL LIKE query and returns the matching
 * entities after closing the session.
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
    public class ExamineTypeDAO : BaseDAO<ExamineTypeEntity, Int32>, IExamineTypeDAO
    {
        #region IExamineTypeDAO Members

        /// <summary>
        /// Does a substring search on ExamineTypeName. An empty or null name becomes "%%", because
        /// concatenating null yields an empty string, and then every non-null name matches. A "%"
        /// or "_" inside name acts as a LIKE wildcard.
        /// </summary>
        public IList<ExamineTypeEntity> SelectExamineTypeByName(string name)
        {
            ISession session = createSession();
            try
            {
                string queryString = "FROM ExamineTypeEntity as entity WHERE entity.ExamineTypeName LIKE :name ";
                IQuery query = session.CreateQuery(queryString);
                // The named parameter "name" gets its surrounding wildcards here, not in the query
                // text.
                query.SetString("name", "%" + name + "%");
                IList<ExamineTypeEntity> listResult = query.List<ExamineTypeEntity>();
                if (listResult != null)
                {
                    for (int i = 0; i < listResult.Count; i++)
                    {
                        session.Persist(listResult[i]);
                    }
                }
                // The session is closed on success, so lazy properties of the returned entities
                // cannot be loaded afterwards.
                session.Close();
                return listResult;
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
