using System;

namespace Entities.TOs
{
    /// <summary>
    /// Totals of the examinations of one patient, with the patient's contact fields. Not mapped.
    /// </summary>
    public class PatientSummaryEntity
    {
        public PatientSummaryEntity()
        {
        }

        public virtual int PatientID { get; set; }
        public virtual double Total { get; set; }
        public virtual double Paymented { get; set; }
        public virtual double Promotion { get; set; }
        public virtual DateTime FirstTime { get; set; }
        public virtual DateTime EndTime { get; set; }
        public virtual string Address { get; set; }
        public virtual string FirstName { get; set; }
        public virtual string LastName { get; set; }
        public virtual string PhoneNumber { get; set; }
    }
}
