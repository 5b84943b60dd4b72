/*
 * Overrides both BaseDAO SelectAll variants for ModuleEntity so that modules come back sorted
 * through an NHibernate Criteria query. Each call opens a session, lists all modules in ascending
 * order, closes the session and returns the list. Errors go through CheckDisConnection or become a
 * CommonException with ADO_DATA_READ_CANNOT.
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
    #region ModuleDAO
    /// <summary>
    /// HibernateDAO : ModuleDAO
    /// EntityType   : ModuleEntity
    /// PrimaryType  : String
    /// </summary>
    public class ModuleDAO
        : BaseDAO<ModuleEntity, string>, IModuleDAO
    {
        public override IList<ModuleEntity> SelectAll()
        {
            ISession s = createSession();

            try
            {
                ICriteria cr = s.CreateCriteria(typeof(ModuleEntity));
                // This overload sorts on the Displayed property, while the lazyState overload
                // below sorts on DisplayOrder, so the two can return modules in different orders.
                cr.AddOrder(Order.Asc("Displayed"));
                IList<ModuleEntity> list = cr.List<ModuleEntity>();
                s.Close();
                return list;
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

        public override IList<ModuleEntity> SelectAll(bool lazyState)
        {
            ISession s = createSession();
            try
            {
                ICriteria cr = s.CreateCriteria(typeof(ModuleEntity));
                cr.AddOrder(Order.Asc("DisplayOrder"));
                IList<ModuleEntity> lstModulePer = cr.List<ModuleEntity>();
                // When lazyState is false, each loaded module is passed to s.Persist while the
                // session is still open; when it is true, the list is returned as loaded. In both
                // cases the session is closed before returning.
                if (!lazyState)
                {
                    for (int i = 0; i < lstModulePer.Count; i++)
                    {
                        s.Persist(lstModulePer[i]);
                    }
                }
                s.Close();

                return lstModulePer;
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
