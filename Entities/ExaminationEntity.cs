/*
 * Holds one examination of a patient: who set it, its type, its start and end dates, and three
 * double amounts.
 */
using System;

namespace Entities
{
    /// <summary>
    /// An examination of a patient.
    /// </summary>
    public class ExaminationEntity
    {
        public ExaminationEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual PatientEntity Patient { get; set; }
        /// <summary>
        /// The patient id is kept apart from Patient. Nothing here ties the two together, so each
        /// is set on its own.
        /// </summary>
        public virtual int PatientID { get; set; }
        public virtual EmployeeEntity PersonSetting { get; set; }
        public virtual ExamineTypeEntity ExamineType { get; set; }
        public virtual DateTime StartDate { get; set; }
        public virtual DateTime EndDate { get; set; }
        public virtual double Amount { get; set; }
        public virtual double CurrentAmount { get; set; }
        public virtual double Promotion { get; set; }
    }
}
