/*
 * Holds one material, identified by an integer id, with its name string.
 */
namespace Entities
{
    /// <summary>
    /// A material.
    /// </summary>
    public class MaterialsEntity
    {
        public MaterialsEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual string MaterialsName { get; set; }
    }
}
