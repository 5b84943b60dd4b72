/*
 * Loads the ExamineType_ParamActEntity rows that belong to one examine type, using a session from
 * createSession for a single HQL query that is closed after the list is read. An ADOException is
 * passed to CheckDisConnection and its result thrown; any other failure becomes a CommonException
 * coded ErrorSqlSelect.
 */
using System.Collections;
using System.Collections.Generic;

using NHibernate;
using NHibernate.Type;
using NHibernate.Criterion;

using log4net;

using Entities;
using Entities.PrimaryKeys;
using Entities.TOs;
using Entities.Commons;

using DAOInterfaces;

using HibernateDAO.Base;
using AppcationExceptions;

namespace HibernateDAO
{
    public class ExamineType_ParamActDAO : BaseDAO<ExamineType_ParamActEntity, ExamineType_ParamActPK>, IExamineType_ParamActDAO
    {
        public IList<ExamineType_ParamActEntity> SelectByExamineType(ExamineTypeEntity entity)
        {
            ISession session = createSession();
            try
            {
                string HQL = "FROM ExamineType_ParamActEntity as entity WHERE entity.Id.ExamineTypeID = ?";

                IQuery query = session.CreateQuery(HQL);                
                    // The type's Id is matched against the ExamineTypeID part of the composite
                    // key; a null entity fails here and surfaces as the CommonException, not as a
                    // NullReferenceException.
                    query.SetInt32(0, entity.Id);

                IList<ExamineType_ParamActEntity> list = query.List<ExamineType_ParamActEntity>();
                session.Close();
                return list;
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }
        }
    }
}
