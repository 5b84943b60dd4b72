using Entities.PrimaryKeys;

namespace Entities
{
    /// <summary>
    /// A clinical record of a patient.
    /// </summary>
    public class Patient_ClinicalRecordEntity
    {
        public Patient_ClinicalRecordEntity()
        {
        }

        public virtual Patient_ClinicalRecordPK Id { get; set; }
    }
}
