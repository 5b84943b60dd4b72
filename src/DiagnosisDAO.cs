/*
 * Finds diagnoses whose Name contains a given text, using one HQL LIKE query in a session it opens
 * and closes itself.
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
    public class DiagnosisDAO : BaseDAO<DiagnosisEntity, int>, IDiagnosisDAO
    {
        public IList<DiagnosisEntity> SelectDiagnosisByName(string name)
        {
            ISession session = createSession();
            try
            {
                string sql = "FROM DiagnosisEntity as entity WHERE entity.Name LIKE :name ";
                IQuery query = session.CreateQuery(sql);
                // Wrapping the text in % makes this a substring match, so "flu" matches
                // "influenza". A null or empty name gives "%%" and matches every row. Any % or _
                // in the input acts as a wildcard.
                query.SetString("name", "%" + name + "%");
                IList<DiagnosisEntity> list = query.List<DiagnosisEntity>();
                // The session is closed before returning, so lazy associations on the returned
                // entities cannot be loaded afterwards.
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
