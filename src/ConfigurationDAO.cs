/*
 * Stores and reads named configuration values, where one ConfigurationName may have several rows.
 * Lookups either use the base helper SelectPropertyValueEqual or an HQL query ordered by Id.
 * Replacing a value deletes every row with that name, then saves one new row. DeleteLicenseKey
 * runs in a session chosen by the caller's TransactionState. ManualBeginTransaction opens a new
 * current session and begins a transaction, ManualCommit commits on the current session, and any
 * other state does neither.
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
    public class ConfigurationDAO : BaseDAO<ConfigurationEntity, int>, IConfigurationDAO
    {
        /// <summary>
        /// Returns the first row with the given name, or null when there is none. When names are
        /// duplicated, the row returned depends on the order SelectPropertyValueEqual gives.
        /// </summary>
        public ConfigurationEntity SelectByName(string name)
        {
            try
            {
                IList<ConfigurationEntity> list = SelectPropertyValueEqual("ConfigurationName", name);
                if (list != null && list.Count > 0)
                    return list[0];
                return null;
            }
            catch (ADOException adoEx)
            {
                throw CheckDisConnection(adoEx);
            }
            catch
            {
                AppcationExceptions.CommonException ex = new AppcationExceptions.CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                ex.ErrorCode = (int)AppcationExceptions.ExceptionCode.ErrorSqlSelect;
                throw ex;
            }
        }

        /// <summary>
        /// Deletes every row named configName and then saves one new row holding value, so
        /// duplicate rows are collapsed into one.
        /// </summary>
        public void DeleteAndUpdateConfigurationByConfigName(string configName, string value)
        {
            try
            {
                IList<ConfigurationEntity> list = SelectPropertyValueEqual("ConfigurationName", configName);
                // The loop runs zero times when no row has the name, and the method then acts as a
                // plain insert.
                for (int i = 0; i < list.Count; i++)
                {
                    Delete(list[i]);
                }

                // A new entity is created even when a row already existed, so the old row is
                // removed rather than edited.
                ConfigurationEntity entity = new ConfigurationEntity();
                entity.ConfigurationName = configName;
                entity.ConfigurationValue = value;
                Save(entity);
            }
            catch (ADOException adoEx)
            {
                throw CheckDisConnection(adoEx);
            }
            catch
            {
                AppcationExceptions.CommonException ex = new AppcationExceptions.CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                ex.ErrorCode = (int)AppcationExceptions.ExceptionCode.ErrorSqlSelect;
                throw ex;
            }
        }
        /// <summary>
        /// Unlike SelectByName, this returns every row with the name, ordered by ascending Id so
        /// the sequence is the same on each call.
        /// </summary>
        public IList<ConfigurationEntity> SelectAllPartLicenseKey(string licensekey_name)
        {
            ISession session = createSession();
            try
            {
                string sql = "SELECT entity FROM ConfigurationEntity as entity WHERE (entity.ConfigurationName = ?)  ORDER BY entity.Id ASC ";
                IQuery query = session.CreateQuery(sql);
                query.SetString(0, licensekey_name);
                return query.List<ConfigurationEntity>();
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
                ex.ErrorCode = 5;
                throw ex;
            }
        }
        public void DeleteLicenseKey(string name, DAOInterfaces.TransactionState state)
        {
            // The session starts as null so the catch blocks can refer to it even if getting a
            // session throws.
            ISession session = null;
            try
            {
                // ManualBeginTransaction gets a new session, makes it current and begins its
                // transaction. Every other state reuses the current session and whatever
                // transaction it already has.
                if (state == TransactionState.ManualBeginTransaction)
                {
                    session = createNewAndSetCurrentSession();
                    session.Transaction.Begin();
                }
                else
                {
                    session = getCurrentSession();
                }
                string sql = "SELECT entity FROM ConfigurationEntity AS entity "
                           + "WHERE entity.ConfigurationName=?";
                IQuery query = session.CreateQuery(sql);
                query.SetString(0, name);
                // The rows are loaded into this session first because session.Delete takes entity
                // instances, not a name.
                IList<ConfigurationEntity> list = query.List<ConfigurationEntity>();
                for (int i = 0; i < list.Count; i++)
                {
                    session.Delete(list[i]);
                }

                // Only ManualCommit commits. With ManualBeginTransaction the deletes stay pending
                // until a later call commits the current session.
                if (state == TransactionState.ManualCommit)
                {
                    session.Transaction.Commit();
                }

            }
            catch (ADOException adoEx)
            {
                CloseSession(session);
                throw CheckDisConnection(adoEx);
            }
            catch (StaleStateException)
            {
                // StaleStateException means the database affected a different number of rows than
                // expected, for example a row already removed elsewhere. It gets its own code,
                // separate from other failures.
                CloseSession(session);
                AppcationExceptions.CommonException ex = new global::AppcationExceptions.CommonException("Khong the luu du lieu!", "BaseDAO", "Update(EntityType entity)");
                ex.ErrorCode = 7;
                throw ex;
            }

            catch
            {
                CloseSession(session);
                AppcationExceptions.CommonException ex = new global::AppcationExceptions.CommonException("Khong the xoa du lieu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                ex.ErrorCode = 2;
                throw ex;
            }
        }

    }
}
