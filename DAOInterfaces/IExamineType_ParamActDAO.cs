/*
 * Extends the base DAO for ExamineType_ParamActEntity, keyed by ExamineType_ParamActPK, with one
 * query that takes a whole ExamineTypeEntity.
 */
using System.Collections.Generic;
using Entities;
using Entities.PrimaryKeys;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for ExamineType_ParamActEntity.</summary>
    public interface IExamineType_ParamActDAO : IBaseDAO<ExamineType_ParamActEntity, ExamineType_ParamActPK>
    {
        IList<ExamineType_ParamActEntity> SelectByExamineType(ExamineTypeEntity entity);
    }
}
