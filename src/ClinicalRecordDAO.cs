/*
 * Looks up clinical records whose name contains a given text, adding one HQL query to the generic
 * data access inherited from BaseDAO. The method opens its own session through createSession, runs
 * the query, closes the session and returns the list. On failure it closes the session with
 * CloseSession and rethrows through the base class's error handling.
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
    public class ClinicalRecordDAO : BaseDAO<ClinicalRecordEntity, Int32>, IClinicalRecordDAO
    {
        #region IClinicalRecordDAO Members

        public IList<ClinicalRecordEntity> SelectClinicalRecordByName(string name)
        {
            ISession session = createSession();
            try
            {
                string hql = "FROM ClinicalRecordEntity as entity WHERE entity.ClinicalRecordName LIKE :name ";
                IQuery queryObj = session.CreateQuery(hql);
                // The text is wrapped in % on both sides, so "flu" matches any name containing
                // flu. A null or empty name becomes "%%", which matches every non-null name.
                queryObj.SetString("name", "%" + name + "%");
                IList<ClinicalRecordEntity> list = queryObj.List<ClinicalRecordEntity>();
                session.Close();
                return list;

            }
            catch (ADOException ex)
            {
                // The session is closed before rethrowing. What gets thrown is whatever
                // CheckDisConnection returns for the ADOException.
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
    }
        #endregion
}
