/*
 * Reads AdditionalMaterialEntity rows through NHibernate HQL, adding two lookups to the generic
 * BaseDAO: one by a receive-date window and one by the id of the linked Material. Each method
 * opens its own session from createSession, builds and runs one query, and returns the list. An
 * ADOException is passed to CheckDisConnection and whatever that returns is thrown. Every other
 * failure closes the session and becomes a CommonException carrying ADO_DATA_READ_CANNOT.
 */
using System;
using HibernateDAO.Base;
using System.Collections.Generic;
using NHibernate;
using AppcationExceptions;
using ExceptionTranslator;
using DAOInterfaces;
using NHibernate.Criterion;
using Entities;

namespace HibernateDAO
{
    #region AdditionalMaterialDAO
    /// <summary>
    /// HibernateDAO : AdditionalMaterialDAO
    /// EntityType   : AdditionalMaterialEntity
    /// PrimaryType  : Int32
    /// </summary>
    public class AdditionalMaterialDAO
        : BaseDAO<AdditionalMaterialEntity, int>, IAdditionalMaterialDAO
    {
        public IList<AdditionalMaterialEntity> SelectAllAdditionalByDateTime(DateTime fromDate, DateTime toDate)
        {
            ISession s = createSession();

            try
            {
                string hql = "FROM AdditionalMaterialEntity as entity WHERE entity.DateReceive >= :fromDate AND entity.DateReceive < :toDate";
                IQuery q = s.CreateQuery(hql);
                // Both bounds drop the time of day, and the upper one moves to the next midnight
                // with a strict <, so the window covers whole days. A call from day D at 15:00 to
                // day E at 09:00 matches DateReceive from midnight of D up to, but not including,
                // midnight of E+1.
                q.SetDateTime("fromDate", fromDate.Date);
                q.SetDateTime("toDate", toDate.Date.AddDays(1));
                return q.List<AdditionalMaterialEntity>();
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

        public IList<AdditionalMaterialEntity> SelectAllByIdMaterial(int idMaterial)
        {
            ISession s = createSession();
            try
            {
                // The inner join walks the Material association, so entries without a Material
                // never appear; the single ? is filled by index 0 below.
                string hql = "Select additionalMaterial From AdditionalMaterialEntity as additionalMaterial " +
                                " inner join additionalMaterial.Material as  material Where (material.Id=?)";
                IQuery q = s.CreateQuery(hql);
                q.SetInt32(0, idMaterial);
                return q.List<AdditionalMaterialEntity>();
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
