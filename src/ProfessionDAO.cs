/*
 * Provides data access for professions. It overrides the inherited ordering property and adds a
 * substring search on ProfessionName.
 */
using System.Collections.Generic;

using Entities;

using NHibernate;
using log4net;

using DAOInterfaces.Base;
using DAOInterfaces;

using HibernateDAO.Base;

namespace HibernateDAO
{
    public class ProfessionDAO : BaseDAO<ProfessionEntity, int>, IProfessionDAO
    {
        /// <summary>
        /// Overrides the ordering property inherited from BaseDAO so that it names
        /// ProfessionIDCode.
        /// </summary>
        public override string OrderProperty
        {
            get
            {
                return "ProfessionIDCode";
            }
        }
        public IList<ProfessionEntity> SelectProfessionByName(string name)
        {
            ISession session = createSession();
            try
            {
                string sql = "FROM ProfessionEntity as entity WHERE entity.ProfessionName LIKE :name ";
                IQuery query = session.CreateQuery(sql);
                // As in the diagnosis search, a null or empty name becomes "%%" and returns every
                // profession.
                query.SetString("name", "%" + name + "%");
                IList<ProfessionEntity> list = query.List<ProfessionEntity>();
                // The session is closed before the list is returned, so the entities are detached
                // when the caller receives them.
                session.Close();
                return list;
            }
            catch (ADOException adoEx)
            {
                CloseSession(session);
                throw CheckDisConnection(adoEx);
            }
            catch
            {
                CloseSession(session);
                AppcationExceptions.CommonException ex = new AppcationExceptions.CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                ex.ErrorCode = (int)AppcationExceptions.ExceptionCode.ErrorSqlSelect;
                throw ex;
            }
        }
    }
}
