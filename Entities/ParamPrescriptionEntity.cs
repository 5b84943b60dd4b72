/*
 * Holds one prescription template, identified by an integer id, with a code and a name string.
 */
namespace Entities
{
    /// <summary>
    /// A prescription template.
    /// </summary>
    public class ParamPrescriptionEntity
    {
        public ParamPrescriptionEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual string ParamPrescriptionCode { get; set; }
        public virtual string ParamPrescriptionName { get; set; }
    }
}
