/*
 * Holds one nation, identified by an integer id, with its name.
 */
namespace Entities
{
    /// <summary>
    /// A nation.
    /// </summary>
    public class NationalEntity
    {
        public NationalEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual string NationalName { get; set; }
    }
}
