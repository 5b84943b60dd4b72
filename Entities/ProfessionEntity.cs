/*
 * Profession row holding an Id, a name and a short code, which patients point to through
 * Profession.
 */
namespace Entities
{
    /// <summary>
    /// A profession of patients.
    /// </summary>
    public class ProfessionEntity
    {
        public ProfessionEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual string ProfessionName { get; set; }
        public virtual string ProfessionIDCode { get; set; }
    }
}
