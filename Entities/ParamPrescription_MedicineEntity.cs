using Entities.PrimaryKeys;

namespace Entities
{
    /// <summary>
    /// A medicine of a prescription template.
    /// </summary>
    public class ParamPrescription_MedicineEntity
    {
        public ParamPrescription_MedicineEntity()
        {
        }

        public virtual ParamPrescription_MedicinePK Id { get; set; }
        public virtual MedicineEntity Medicine { get; set; }
    }
}
