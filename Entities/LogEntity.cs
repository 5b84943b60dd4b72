/*
 * Holds one log record as an integer id and the date and time logged.
 */
using System;

namespace Entities
{
    /// <summary>
    /// A log record.
    /// </summary>
    public class LogEntity
    {
        public LogEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual DateTime Log_datetime { get; set; }
    }
}
