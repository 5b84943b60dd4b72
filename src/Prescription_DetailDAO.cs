/*
 * Lists the detail lines of one prescription with a single HQL query on PrescriptionID, adding it
 * to the generic BaseDAO operations for Prescription_DetailEntity.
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
    public class Prescription_DetailDAO : BaseDAO<Prescription_DetailEntity, int>, IPrescription_DetailDAO
    {
        public IList<Prescription_DetailEntity> SelectByPrescriptionId(PrescriptionEntity entity)
        {
            // Only entity.Id is read, and a null entity fails inside the try, which gives the
            // select CommonException.
            ISession session = createSession();
            try
            {
                
                string strHql = "FROM Prescription_DetailEntity as entity " +
                                "WHERE entity.PrescriptionID = ?";
                IQuery query = session.CreateQuery(strHql);
                query.SetInt32(0 , entity.Id);

                // On success the list is returned straight from the query with no Close call, so
                // the session opened above stays open.
                return query.List<Prescription_DetailEntity>();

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
