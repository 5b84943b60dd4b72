using Entities.PrimaryKeys;

namespace Entities
{
    /// <summary>
    /// A material used by an act of an examination.
    /// </summary>
    public class Act_MaterialsEntity
    {
        public Act_MaterialsEntity()
        {
        }

        public virtual Act_MaterialsPK Id { get; set; }
        public virtual MaterialsEntity Material { get; set; }
    }
}
