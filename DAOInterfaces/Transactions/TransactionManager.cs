namespace DAOInterfaces.Transactions
{
    /// <summary>Shared transaction control; an implementation sets _Handle when it is initialised.</summary>
    public abstract class TransactionManager
    {
        protected static TransactionManager _Handle;

        public static TransactionManager getTransactionManager()
        {
            return _Handle;
        }

        public abstract void BeginTransaction();

        public abstract void CommitTransaction();

        public abstract void RollbackTransaction();
    }
}
