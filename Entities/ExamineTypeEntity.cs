/*
 * Holds one examination type with its name and a reference to the prescription template tied to
 * it.
 */
namespace Entities
{
    /// <summary>
    /// A type of examination.
    /// </summary>
    public class ExamineTypeEntity
    {
        public ExamineTypeEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual string ExamineTypeName { get; set; }
        public virtual ParamPrescriptionEntity ParamPrescription { get; set; }
    }
}
