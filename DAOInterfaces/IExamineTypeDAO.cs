/*
 * Extends the Int32-keyed base DAO for ExamineTypeEntity with a list lookup by name.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for ExamineTypeEntity.</summary>
    public interface IExamineTypeDAO : IBaseDAO<ExamineTypeEntity, Int32>
    {
        IList<ExamineTypeEntity> SelectExamineTypeByName(string name);
    }
}
