/*
 * Holds one prescription, carrying only its integer id.
 */
namespace Entities
{
    /// <summary>
    /// A prescription.
    /// </summary>
    public class PrescriptionEntity
    {
        public PrescriptionEntity()
        {
        }

        public virtual int Id { get; set; }
    }
}
