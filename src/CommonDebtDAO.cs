/*
 * Fetches the common debt records tied to one patient, on top of the generic data access inherited
 * from BaseDAO. The single method opens a session with createSession and binds the patient Id to a
 * positional HQL parameter. It returns the list the query yields. Database errors go through
 * CheckDisConnection, and other errors become a CommonException coded as a select error.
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
    public class CommonDebtDAO : BaseDAO<CommonDebtEntity, Int32>, ICommonDebtDAO
    {
        #region ICommonDebtDAO Members

        public IList<CommonDebtEntity> SelectAllCommonDebtByIdPatient(int idPatient)
        {
            ISession session = createSession();
            try
            {
                string hql = "FROM CommonDebtEntity as entity WHERE entity.Patient.Id = ? ";
                IQuery queryObj = session.CreateQuery(hql);
                // Index 0 is the only ? in the query. A patient with no debts gives an empty list,
                // not null.
                queryObj.SetInt32(0, idPatient);
                return queryObj.List<CommonDebtEntity>();

            }
            catch (ADOException ex)
            {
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

        #endregion
    }
}
