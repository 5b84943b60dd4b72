namespace Entities
{
    /// <summary>
    /// A line of a prescription.
    /// </summary>
    public class Prescription_DetailEntity
    {
        public Prescription_DetailEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual int PrescriptionID { get; set; }
    }
}
