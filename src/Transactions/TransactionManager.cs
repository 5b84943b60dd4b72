/*
 * Manages a current NHibernate session for the shared PersistentObject. BeginTransaction creates
 * that session and starts a transaction, and CommitTransaction or RollbackTransaction later
 * finishes the transaction and closes the session.
 */
using System;
using DAOInterfaces.Transactions;
using NHibernate;
using ExceptionTranslator;

namespace HibernateDAO.Transactions
{
    public class TransactionManager : DAOInterfaces.Transactions.TransactionManager
    {
        /// <summary>
        /// Installs this class as the static _Handle inherited from the base manager, as
        /// DAOFactory.InitFactory does after persistence setup.
        /// </summary>
        public static void Init()
        {
            _Handle = new TransactionManager();
        }

        public override void BeginTransaction()
        {
            PersistentObject persistent = PersistentObject.getPersistentObject();
            ISession session = persistent.createNewAndSetCurrentSession();
            try
            {
                session.Transaction.Begin();
            }
            catch (HibernateException e)
            {
                // A failed Begin is never swallowed, because CheckDisConnection always throws for
                // a non-null error.
                CheckDisConnection(e);
            }
        }

        public override void CommitTransaction()
        {
            PersistentObject persistent = PersistentObject.getPersistentObject();
            ISession session = persistent.getCurrentSession();
            // With no current session there is nothing to commit, and the call does nothing.
            if (session != null)
            {
                try
                {
                    if (session.Transaction.IsActive)
                        session.Transaction.Commit();
                }
                catch (Exception e)
                {
                    // A failed commit is rolled back and rethrown. The Close below is reached only
                    // after a successful or skipped commit.
                    session.Transaction.Rollback();
                    throw e;
                }
                session.Close();
            }
        }

        public override void RollbackTransaction()
        {
            // Every error here, whether from the lookup, the rollback or the Close, is swallowed,
            // so RollbackTransaction never throws to its caller.
            try
            {
                PersistentObject persistent = PersistentObject.getPersistentObject();
                ISession session = persistent.getCurrentSession();

                if (session != null)
                {
                    try
                    {
                        if (session.Transaction.IsActive)
                            session.Transaction.Rollback();
                    }
                    catch (Exception) { }
                }
                session.Close();
            }
            catch { }
        }

        /// <summary>
        /// Connection failures are the errors the translator reports as DBConnectionException.
        /// Every other error becomes a generic CommonException.
        /// </summary>
        private void CheckDisConnection(HibernateException e)
        {
            if (e == null) return;
            if (AbstractTranslator.ThrowException(e) is AppcationExceptions.ConnectionException.DBConnectionException)
            {
                throw new AppcationExceptions.ConnectionException.DBConnectionException();
            }
            throw new AppcationExceptions.CommonException("", "", "");
        }
    }
}
