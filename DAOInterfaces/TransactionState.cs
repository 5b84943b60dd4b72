namespace DAOInterfaces
{
    /// <summary>Step of a multi-call transaction passed to the state-based DAO writes.</summary>
    public enum TransactionState
    {
        TransactionStart,
        TransctionEnded,
        ManualBeginTransaction,
        ManualCommit
    }
}
