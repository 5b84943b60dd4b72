/*
 * Holds one act done in an examination. It links to the act kind by reference but to the
 * examination only by its integer id.
 */
using System;

namespace Entities
{
    /// <summary>
    /// An act done during an examination.
    /// </summary>
    public class Examination_ActEntity
    {
        public Examination_ActEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual int ExaminationID { get; set; }
        public virtual ParamActEntity ParamAct { get; set; }
        public virtual DateTime StartTime { get; set; }
        public virtual int State { get; set; }
        public virtual int IsCommonAct { get; set; }
    }
}
