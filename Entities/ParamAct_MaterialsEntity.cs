using Entities.PrimaryKeys;

namespace Entities
{
    /// <summary>
    /// A material used by a kind of act.
    /// </summary>
    public class ParamAct_MaterialsEntity
    {
        public ParamAct_MaterialsEntity()
        {
        }

        public virtual ParamAct_MaterialsPK Id { get; set; }
    }
}
