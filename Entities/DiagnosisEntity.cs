/*
 * Holds one diagnosis, identified by an integer id, with its name.
 */
namespace Entities
{
    /// <summary>
    /// A diagnosis.
    /// </summary>
    public class DiagnosisEntity
    {
        public DiagnosisEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual string Name { get; set; }
    }
}
