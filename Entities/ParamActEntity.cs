/*
 * Holds one kind of act with a code, a name and a RelativeParamActeEntity reference.
 */
namespace Entities
{
    /// <summary>
    /// A kind of act.
    /// </summary>
    public class ParamActEntity
    {
        public ParamActEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual string ParamActCode { get; set; }
        public virtual string ParamActName { get; set; }
        public virtual RelativeParamActeEntity RelativeParamAct { get; set; }
    }
}
