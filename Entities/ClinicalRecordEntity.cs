namespace Entities
{
    /// <summary>
    /// A kind of clinical record.
    /// </summary>
    public class ClinicalRecordEntity
    {
        public ClinicalRecordEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual string ClinicalRecordName { get; set; }
    }
}
