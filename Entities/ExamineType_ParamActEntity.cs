using Entities.PrimaryKeys;

namespace Entities
{
    /// <summary>
    /// An act that belongs to a type of examination.
    /// </summary>
    public class ExamineType_ParamActEntity
    {
        public ExamineType_ParamActEntity()
        {
        }

        public virtual ExamineType_ParamActPK Id { get; set; }
    }
}
