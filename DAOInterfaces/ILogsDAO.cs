/*
 * Extends the int-keyed base DAO for LogEntity with a list query over a fromDate and toDate pair.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for LogEntity.</summary>
    public interface ILogsDAO : IBaseDAO<LogEntity, int>
    {
        IList<LogEntity> SelectAllLogByFromDateToDate(DateTime fromDate, DateTime toDate);
    }
}
