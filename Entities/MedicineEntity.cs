/*
 * Holds one medicine as an integer id, a name and a separate code string.
 */
namespace Entities
{
    /// <summary>
    /// A medicine.
    /// </summary>
    public class MedicineEntity
    {
        public MedicineEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual string MedicineName { get; set; }
        public virtual string MedicineCode { get; set; }
    }
}
