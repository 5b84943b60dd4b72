/*
 * Reads ProvinceEntity rows through HQL: either all provinces with a given NationalID, or the
 * single province with a given Id. Each method opens its own session from createSession and binds
 * one int at index 0. An ADOException is passed to CheckDisConnection and its result thrown. Any
 * other error closes the session and is rethrown as a CommonException with ADO_DATA_READ_CANNOT.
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
    #region ProvinceDAO
    /// <summary>
    /// HibernateDAO : ProvinceDAO
    /// EntityType   : ProvinceEntity
    /// PrimaryType  : Int32
    /// </summary>
    public class ProvinceDAO
        : BaseDAO<ProvinceEntity, int>, IProvinceDAO
    {
        public IList<ProvinceEntity> SelectAllProvinceByIdNational(int idNational)
        {
            ISession s = createSession();

            try
            {
                // Filters on the NationalID property; when nothing matches, List yields an empty
                // list, not null.
                string hql = "FROM ProvinceEntity as entity WHERE entity.NationalID = ? ";
                IQuery q = s.CreateQuery(hql);
                q.SetInt32(0, idNational);

                return q.List<ProvinceEntity>();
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
        public ProvinceEntity SelectAllProvinceById(int id)
        {
            ISession s = createSession();

            try
            {
                string hql = "FROM ProvinceEntity as entity WHERE entity.Id = ? ";
                IQuery q = s.CreateQuery(hql);
                q.SetInt32(0, id);
                // The query uses List rather than UniqueResult and returns the first element when
                // there is one. A missing Id therefore gives null, and duplicate rows raise no
                // error. The session is closed before the element is picked.
                IList<ProvinceEntity> list = q.List<ProvinceEntity>();
                s.Close();
                if (list != null && list.Count > 0)
                    return list[0];
                return null;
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
