/*
 * Generic NHibernate data access for one entity type. Each read or single write opens a session
 * through PersistentObject, runs one criteria query or one Save/Update/SaveOrUpdate/Delete, and
 * closes the session before returning. The TransactionState overloads instead share the session
 * that PersistentObject holds as current, so several calls can form one transaction: a
 * TransactionStart call opens it and a TransctionEnded call commits it. Every failure path calls
 * CloseSession, which rolls back any active transaction, and then rethrows. An ADOException goes
 * through CheckDisConnection, and anything else becomes a CommonException. Sorting for the list
 * queries comes from the overridable OrderProperty.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlTypes;
using System.Resources;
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

namespace HibernateDAO.Base
{
	/// <summary>
	/// EntityType is the mapped class passed to CreateCriteria and Get, and IdType is the key type
	/// handed to Get. Subclasses add their own HQL queries and reuse createSession, CloseSession
	/// and CheckDisConnection with the same try/catch shape.
	/// </summary>
	public class BaseDAO<EntityType, IdType>
	{
        #region Properties

        /// <summary>
        /// Column order in table
        /// </summary>
        public virtual string OrderProperty
        {
            // SelectAll, SelectAllByResulftMax, SelectPropertyValueLike and both
            // SelectPropertyValueEqual overloads sort by this property, so an override changes all
            // of them at once. It must name a mapped property of EntityType, or building the
            // criteria fails and the caller gets the select CommonException.
            get
            {
                return "Id";
            }
        }

        #endregion

        #region Session region

        /// <summary>
        /// Opens a new session from PersistentObject without making it current, and the caller then
        /// owns it and must close it. An ADOException becomes whatever CheckDisConnection returns,
        /// and any other failure becomes a CommonException labelled CreateSession.
        /// </summary>
        public ISession createSession()
        {
            try
            {
                PersistentObject persistentObj = PersistentObject.getPersistentObject();
                return persistentObj.createSession();
            }
            catch (ADOException ex)
            {
                throw CheckDisConnection(ex);
            }
            catch
            {
                throw new CommonException("Khong the tao ra Session!", "BaseDAO", "CreateSession");
            }
        }

        /// <summary>
        /// Create a new session (to set after transaction) for posibilities of reading and writinng
        /// at same time so that it's must balance with  each 
        /// </summary>
        public ISession createNewAndSetCurrentSession()
        {
            // Only the TransactionStart branches of Save, Update, SaveOrUpdate and Delete call
            // this. The session it returns is therefore the one that every later TransactionState
            // step picks up through getCurrentSession.
            try
            {
                PersistentObject persistentObj = PersistentObject.getPersistentObject();
                return persistentObj.createNewAndSetCurrentSession();
            }
            catch (ADOException ex)
            {
                throw CheckDisConnection(ex);
            }
            catch
            {
                throw new CommonException("Khong the tao ra Session!", "BaseDAO", "createNewAndSetCurrentSession");
            }
        }

        /// <summary>
        /// Unlike the other session helpers it has no try/catch, so whatever PersistentObject
        /// throws reaches the caller unchanged.
        /// </summary>
        public void setCurrentSession(ISession session)
        {
            PersistentObject persistentObj = PersistentObject.getPersistentObject();
            persistentObj.setCurrentSession(session);
        }

        /// <summary>
        /// Returns the session that PersistentObject holds as current. The TransactionState
        /// overloads use it for every step after TransactionStart, so a TransactionStart call must
        /// come first in a unit of work.
        /// </summary>
        public ISession getCurrentSession()
        {
            try
            {
                PersistentObject persistentObj = PersistentObject.getPersistentObject();
                return persistentObj.getCurrentSession();
            }
            catch (ADOException ex)
            {
                throw CheckDisConnection(ex);
            }
            catch
            {
                throw new CommonException("Khong the tao ra Session!", "BaseDAO", "getCurrentSession");
            }
        }

        /// <summary>
        /// Cleanup used on every failure path. A null session is ignored, which covers the
        /// TransactionState overloads failing before any session was obtained. An active
        /// transaction is rolled back before Close, so pending changes are not committed.
        /// </summary>
        protected void CloseSession(ISession sess)
        {
            if (sess == null)
                return;

            try
            {
                if (sess.Transaction.IsActive)
                    sess.Transaction.Rollback();
                sess.Close();
                // Restart runs only if rollback and Close did not throw, since an earlier failure
                // jumps straight to the empty catch. That catch swallows cleanup errors so that
                // the caller's own rethrow is what propagates.
                PersistentObject.getPersistentObject().Restart();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Opens its own session through createSession and returns a criteria bound to it. That
        /// session is not closed here.
        /// </summary>
        protected ICriteria getCriteria(Type typeEntity)
        {
            ISession sess = createSession();
            return sess.CreateCriteria(typeEntity);
        }
        #endregion

        #region SELECT region

        /// <summary>
        /// Select method the default is lazyState is in   
        /// </summary>
        public virtual EntityType SelectById(IdType id)
        {
            // Get returns null when no row has the id, so a missing entity gives null (the default
            // for EntityType) rather than an exception. The session closes before returning, so
            // the entity comes back detached, and lazy associations not loaded by then cannot be
            // loaded later.
            ISession sess = createSession();
            try
            {
                EntityType temp = (EntityType)sess.Get(typeof(EntityType), id);
                sess.Close();
                return temp;
            }
            catch (ADOException e)
            {
                // ADOException is caught first so that database errors reach CheckDisConnection,
                // and the general catch below handles every other exception type.
                CloseSession(sess);
                throw CheckDisConnection(e);
            }
            catch
            {
                this.CloseSession(sess);
                // Every select in this class reports a non-ADO failure with ErrorSqlSelect and the
                // same fixed message and label.
                CommonException exp = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "SelectAll");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw exp;
            }
        }
        /// <summary>
        /// Performs the same lookup as SelectById(id). When lazyState is false and a row was found,
        /// the entity is also passed to Persist before the session closes, and a null result skips
        /// that call.
        /// </summary>
        public virtual EntityType SelectById(IdType id, bool lazyState)
        {
            ISession sess = createSession();
            try
            {
                EntityType temp = (EntityType)sess.Get(typeof(EntityType), id);

                if (!lazyState && temp != null)
                    sess.Persist(temp);
                sess.Close();

                return temp;
            }
            catch (ADOException e)
            {
                CloseSession(sess);
                throw CheckDisConnection(e);
            }
            catch
            {
                this.CloseSession(sess);
                CommonException exp = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "SelectAll");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw exp;
            }
        }
        /// <summary>
        /// Select all method the default is lazyState is in   
        /// </summary>
        public virtual IList<EntityType> SelectAll()
        {
            // Loads every row of EntityType in one query, in ascending OrderProperty order. For
            // example, stored ids 3, 1, 2 come back as 1, 2, 3 under the default Id, and an empty
            // table gives an empty list.
            ISession sess = createSession();
            try
            {
                ICriteria criteria = sess.CreateCriteria(typeof(EntityType));
                criteria.AddOrder(Order.Asc(OrderProperty));

                IList<EntityType> listResult = criteria.List<EntityType>();

                sess.Close();

                return listResult;
            }
            catch (ADOException e)
            {
                CloseSession(sess);
                throw CheckDisConnection(e);
            }
            catch
            {
                this.CloseSession(sess);
                CommonException exp = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "SelectAll");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw exp;
            }
        }
        /// <summary>
        /// Runs the same query as SelectAll(). With lazyState false, each loaded entity is passed
        /// to Persist one by one before Close, and with lazyState true the list is returned as
        /// loaded.
        /// </summary>
        public virtual IList<EntityType> SelectAll(bool lazyState)
        {
            ISession sess = createSession();
            try
            {
                ICriteria criteria = sess.CreateCriteria(typeof(EntityType));
                criteria.AddOrder(Order.Asc(OrderProperty));
                
                IList<EntityType> listResult = criteria.List<EntityType>();

                if (!lazyState)
                    for (int i = 0; i < listResult.Count; i++)
                        sess.Persist(listResult[i]);
                sess.Close();

                return listResult;
            }
            catch (ADOException e)
            {
                CloseSession(sess);
                throw CheckDisConnection(e);
            }
            catch
            {
                this.CloseSession(sess);
                CommonException exp = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "SelectAll");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw exp;
            }
        }

        /// <summary>
        /// Returns at most max rows in descending OrderProperty order, which picks the highest
        /// values. With ids 1 to 50 and max 10, the result is 50 down to 41, and a table with fewer
        /// than max rows returns all of them.
        /// </summary>
        public virtual IList<EntityType> SelectAllByResulftMax(bool lazyState, int max)
        {
            ISession sess = createSession();
            try
            {
                ICriteria criteria = sess.CreateCriteria(typeof(EntityType));

                //ADD SORT COLUMN 
                criteria.AddOrder(Order.Desc(OrderProperty));
                
                //ADD LIMIT RESULT
                criteria.SetMaxResults(max);

                IList<EntityType> listResult = criteria.List<EntityType>();

                if (!lazyState)
                    for (int i = 0; i < listResult.Count; i++)
                        sess.Persist(listResult[i]);
                sess.Close();

                return listResult;
            }
            catch (ADOException e)
            {
                CloseSession(sess);
                throw CheckDisConnection(e);
            }
            catch
            {
                this.CloseSession(sess);
                CommonException exp = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "SelectAll");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw exp;
            }
        }

        /// <summary>
        /// The value goes to Restrictions.Like unchanged, so the caller supplies any wildcards. For
        /// example, "%an%" matches every value containing an, while "an" alone matches only that
        /// exact text.
        /// </summary>
        public IList<EntityType> SelectPropertyValueLike(string PropertyName, object like_Value, bool lazyState)
        {
            ISession sess = createSession();
            try
            {
                ICriteria criteria = sess.CreateCriteria(typeof(EntityType));

                criteria.AddOrder(Order.Asc (OrderProperty));
                
                ICriterion exp = Restrictions.Like(PropertyName, like_Value);
                criteria.Add(exp);
                IList<EntityType> listResult = criteria.List<EntityType>();

                if (!lazyState)
                    for (int i = 0; i < listResult.Count; i++)
                        sess.Persist(listResult[i]);
                sess.Close();

                return listResult;
            }
            catch (ADOException e)
            {
                CloseSession(sess);
                throw CheckDisConnection(e);
            }
            catch
            {
                this.CloseSession(sess);
                CommonException exp = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "SelectAll");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw exp;
            }
        }
        /// <summary>
        /// Eq means equal
        /// </summary>
        public IList<EntityType> SelectPropertyValueEqual(string PropertyName, object eq_Value)
        {
            // Returns every row whose PropertyName equals eq_Value, sorted by OrderProperty. The
            // order of the Add and AddOrder calls does not change the query, and unlike the
            // lazyState overload there is no Persist pass.
            ISession sess = createSession();
            try
            {
                ICriteria criteria = sess.CreateCriteria(typeof(EntityType));

                ICriterion exp = Restrictions.Eq(PropertyName, eq_Value);
                criteria.Add(exp);
                criteria.AddOrder(Order.Asc (OrderProperty));

                IList<EntityType> listResult = criteria.List<EntityType>();

                sess.Close();

                return listResult;
            }
            catch (ADOException e)
            {
                CloseSession(sess);
                throw CheckDisConnection(e);
            }
            catch
            {
                this.CloseSession(sess);
                CommonException exp = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "SelectAll");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw exp;
            }
        }

        /// <summary>
        /// Runs the same equality query as the two-argument overload. With lazyState false it adds
        /// the Persist pass over the results, as SelectAll(bool) does.
        /// </summary>
        public IList<EntityType> SelectPropertyValueEqual(string PropertyName, object eq_Value, bool lazyState)
        {
            ISession sess = createSession();
            try
            {
                ICriteria criteria = sess.CreateCriteria(typeof(EntityType));

                ICriterion exp = Restrictions.Eq(PropertyName, eq_Value);
                criteria.AddOrder(Order.Asc (OrderProperty));
                criteria.Add(exp);
                IList<EntityType> listResult = criteria.List<EntityType>();

                if (!lazyState)
                    for (int i = 0; i < listResult.Count; i++)
                        sess.Persist(listResult[i]);
                sess.Close();

                return listResult;
            }
            catch (ADOException e)
            {
                CloseSession(sess);
                throw CheckDisConnection(e);
            }
            catch
            {
                this.CloseSession(sess);
                CommonException exp = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "SelectAll");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw exp;
            }
        }

        /// <summary>
        /// Restrictions.Between is inclusive at both ends, so low 10 and hi 20 match 10, 15 and 20.
        /// No order is added, so rows come back in whatever order the database returns them.
        /// </summary>
        public IList<EntityType> SelectPropertyValueBetween(string PropertyName, object low, object hi)
        {
            ISession sess = createSession();
            try
            {
                ICriteria criteria = sess.CreateCriteria(typeof(EntityType));

                ICriterion exp = Restrictions.Between (PropertyName, low , hi );
                criteria.Add(exp);
                IList<EntityType> listResult = criteria.List<EntityType>();
                
                sess.Close();

                return listResult;
            }
            catch (ADOException e)
            {
                CloseSession(sess);
                throw CheckDisConnection(e);
            }
            catch
            {
                this.CloseSession(sess);
                CommonException exp = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "SelectAll");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw exp;
            }
        }


        #endregion

        #region SAVE REGION

        /// <summary>
        /// Inserts the entity in its own transaction on a new session: Commit flushes the insert,
        /// and then the session closes. If Save or Commit throws, CloseSession rolls back the
        /// still-active transaction.
        /// </summary>
        public void Save(EntityType entity)
        {
            ISession sess = createSession();
            try
            {
                // Begin has to come before Save so that the insert flushed at Commit runs inside a
                // transaction that CloseSession can roll back.
                sess.Transaction.Begin();

                sess.Save(entity);

                sess.Transaction.Commit();

                sess.Close();
            }
            catch (ADOException e)
            {
                CloseSession(sess);
                throw CheckDisConnection(e);
            }
            catch
            {
                this.CloseSession(sess);
                CommonException exp = new CommonException("Khong the luu du lieu!", "BaseDAO", "Save(EntityType entity, TransactionState state)");
                // Non-ADO failures of an insert are reported as ErrorSqlInsert.
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlInsert;
                throw exp;
            }
        }

        /// <summary>
        /// Performs one step of a transaction driven by the caller. TransactionStart opens a new
        /// current session and begins the transaction, any other state reuses the current session,
        /// and TransctionEnded also commits. For example, Save(a, TransactionStart), Update(b,
        /// another state) and Delete(c, TransctionEnded) write a, b and c in one transaction
        /// committed by the Delete call.
        /// </summary>
        public void Save(EntityType entity, DAOInterfaces.TransactionState state)
        {
            // Starts as null so that the catch blocks can pass it to CloseSession even when
            // getting the session throws; CloseSession returns at once on null.
            ISession sess = null;
            try
            {
                if (state == TransactionState.TransactionStart)
                {
                    sess = createNewAndSetCurrentSession();
                    sess.Transaction.Begin();
                }
                else
                    sess = getCurrentSession();
                
                // No Close is called in this method, so the session stays open after every middle
                // step and after the commit.
                sess.Save(entity);


                if (state == TransactionState.TransctionEnded)
                {
                    // Commit writes everything queued in the shared session since
                    // TransactionStart, not only this entity.
                    sess.Transaction.Commit();
                }
            }
            catch (ADOException e)
            {
                // A failure at any step rolls back the whole shared transaction through
                // CloseSession, including entities added by earlier calls in the same unit of
                // work.
                CloseSession(sess);
                throw CheckDisConnection(e);
            }
            catch
            {
                this.CloseSession(sess);
                CommonException exp = new CommonException("Khong the luu du lieu!", "BaseDAO", "Save(EntityType entity, TransactionState state)");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlInsert;
                throw exp;
            }

        }

        /// <summary>
        /// Reattaches the entity to a new session with Update and writes it in its own transaction,
        /// where Commit issues the UPDATE. The session closes only after a successful commit.
        /// </summary>
        public void Update(EntityType entity)
        {
            ISession sess = createSession();
            try
            {
                sess.Transaction.Begin();

                sess.Update(entity);

                sess.Transaction.Commit();

                sess.Close();
            }
            catch (ADOException e)
            {
                CloseSession(sess);
                throw CheckDisConnection(e);
            }
            catch (NHibernate.StaleStateException )
            {
                // NHibernate raises StaleStateException when the UPDATE matches no row, for
                // example because another session deleted or changed it under versioning. That
                // case is reported as ErrorSqlExitEdit instead of the generic ErrorSqlUpdate.
                this.CloseSession(sess);
                CommonException exp = new CommonException("Khong the luu du lieu!", "BaseDAO", "Update(EntityType entity)");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlExitEdit;
                throw exp;

            }
            catch
            {
                this.CloseSession(sess);
                CommonException exp = new CommonException("Khong the luu du lieu!", "BaseDAO", "Update(EntityType entity)");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlUpdate;
                throw exp;
            }
        }

        /// <summary>
        /// Follows the same session and commit rules as Save(entity, state). One unit of work can
        /// mix Save, Update, SaveOrUpdate and Delete steps because they all share the current
        /// session.
        /// </summary>
        public void Update(EntityType entity, DAOInterfaces.TransactionState state)
        {
            ISession sess = null;
            try
            {
                if (state == TransactionState.TransactionStart)
                {
                    sess = createNewAndSetCurrentSession();
                    sess.Transaction.Begin();
                }
                else
                    sess = getCurrentSession();
                sess.Update(entity);


                if (state == TransactionState.TransctionEnded)
                {
                    sess.Transaction.Commit();
                }

            }
            catch (ADOException e)
            {
                CloseSession(sess);
                throw CheckDisConnection(e);
            }
            catch (NHibernate.StaleStateException )
            {
                // A stale row in any step ends the whole unit, since CloseSession rolls back the
                // shared transaction before ErrorSqlExitEdit is thrown.
                this.CloseSession(sess);
                CommonException exp = new CommonException("Khong the luu du lieu!", "BaseDAO", "Update(EntityType entity)");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlExitEdit;
                throw exp;
            }
            catch
            {
                this.CloseSession(sess);
                CommonException exp = new CommonException("Khong the luu du lieu!", "BaseDAO", "Update(EntityType entity, TransactionState state)");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlUpdate;
                throw exp;
            }
        }

        /// <summary>
        /// This overload never begins or commits a transaction; the change is flushed before Close,
        /// since Close alone does not flush.
        /// </summary>
        public void SaveOrUpdate(EntityType entity)
        {
            ISession sess = createSession();
            try
            {

                // SaveOrUpdate inserts when NHibernate treats the entity as new, judged by its
                // unsaved identifier value, and updates it otherwise.
                sess.SaveOrUpdate(entity);
                sess.Flush();
                sess.Close();
            }
            catch (ADOException e)
            {
                CloseSession(sess);
                throw CheckDisConnection(e);
            }
            catch (NHibernate.StaleStateException)
            {
                this.CloseSession(sess);
                CommonException exp = new CommonException("Khong the luu du lieu!", "BaseDAO", "Update(EntityType entity)");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlExitEdit;
                throw exp;

            }
            catch
            {
                this.CloseSession(sess);
                CommonException exp = new CommonException("Khong the luu du lieu!", "BaseDAO", "SaveOrUpdate(EntityType entity)");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlUpdate;
                throw exp;
            }
        }
        /// <summary>
        /// Transaction-state version of SaveOrUpdate. It begins on TransactionStart and commits on
        /// TransctionEnded, exactly as Save(entity, state) does.
        /// </summary>
        public void SaveOrUpdate(EntityType entity, DAOInterfaces.TransactionState state)
        {
            ISession sess = null;
            try
            {
                if (state == TransactionState.TransactionStart)
                {
                    sess = createNewAndSetCurrentSession();
                    sess.Transaction.Begin();
                }
                else
                    sess = getCurrentSession();

                // Whether this step becomes an insert or an update is decided per entity, so one
                // unit can add new rows and change existing ones.
                sess.SaveOrUpdate(entity);


                if (state == TransactionState.TransctionEnded)
                {
                    sess.Transaction.Commit();
                }
            }
            catch (ADOException e)
            {
                this.CloseSession(sess);
                throw CheckDisConnection(e);
            }
            catch (NHibernate.StaleStateException )
            {
                this.CloseSession(sess);
                CommonException exp = new CommonException("Khong the luu du lieu!", "BaseDAO", "Update(EntityType entity)");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlExitEdit;
                throw exp;
            }
            catch
            {
                this.CloseSession(sess);
                throw new CommonException("Khong the luu du lieu!", "BaseDAO", "SaveOrUpdate(EntityType entity,TransactionState state)");
            }
        }
        #endregion

        #region Delete region

        /// <summary>
        /// Session creation is inside the try here, so a createSession failure also passes through
        /// these catch blocks, where CloseSession sees null and returns.
        /// </summary>
        public void Delete(EntityType entity)
        {
            ISession sess = null;
            try
            {
                sess = createSession();
                sess.Transaction.Begin();

                // The DELETE is queued here and only reaches the database when Commit flushes,
                // which is why a stale row shows up at Commit.
                sess.Delete(entity);

                sess.Transaction.Commit();

                sess.Close();
            }
            catch (ADOException e)
            {
                CloseSession(sess);
                throw CheckDisConnection(e);
            }
            catch (NHibernate.StaleStateException )
            {
                this.CloseSession(sess);
                CommonException exp = new CommonException("Khong the luu du lieu!", "BaseDAO", "Update(EntityType entity)");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlExitEdit;
                throw exp;
            }
            catch
            {
                this.CloseSession(sess);
                CommonException exp = new CommonException("Khong the xoa du lieu!", "BaseDAO", "Delete(EntityType entity)");
                // Non-ADO delete failures are reported as ErrorSqlDelete, while stale rows keep
                // ErrorSqlExitEdit from the catch above.
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlDelete;
                throw exp;
            }
        }

        /// <summary>
        /// Delete step in a transaction driven by the caller, following the same TransactionStart
        /// and TransctionEnded rules as Save(entity, state).
        /// </summary>
        public void Delete(EntityType entity, DAOInterfaces.TransactionState state)
        {
            ISession sess = null;
            try
            {
                if (state == TransactionState.TransactionStart)
                {
                    sess = createNewAndSetCurrentSession();
                    sess.Transaction.Begin();
                }
                else
                    sess = getCurrentSession();

                // The deletion joins whatever earlier steps queued in the shared session and is
                // committed with them.
                sess.Delete(entity);


                if (state == TransactionState.TransctionEnded)
                {
                    sess.Transaction.Commit();
                }
            }
            catch (ADOException e)
            {
                CloseSession(sess);
                throw CheckDisConnection(e);
            }
            catch (NHibernate.StaleStateException )
            {
                this.CloseSession(sess);
                CommonException exp = new CommonException("Khong the luu du lieu!", "BaseDAO", "Update(EntityType entity)");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlExitEdit;
                throw exp;
            }
            catch
            {
                this.CloseSession(sess);
                CommonException exp = new CommonException("Khong the xoa du lieu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlDelete;
                throw exp;
            }
        }
        #endregion
        #region CHECK  DB CONNECTION

        /// <summary>
        /// The single place where every catch in this class and its subclasses maps an
        /// ADOException. It only returns the exception built by AbstractTranslator.ThrowException,
        /// and each caller writes throw CheckDisConnection(e), so every catch visibly ends in a
        /// throw.
        /// </summary>
        protected Exception CheckDisConnection(ADOException e)
        {
            return AbstractTranslator.ThrowException(e);
        }
        #endregion

    }
}
