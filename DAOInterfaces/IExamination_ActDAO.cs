/*
 * Extends the int-keyed base DAO for Examination_ActEntity with lookups by examination, ParamAct
 * id, date range and int status.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for Examination_ActEntity.</summary>
    public interface IExamination_ActDAO : IBaseDAO<Examination_ActEntity, int>
    {
        /// <summary>
        /// Returns a single entity for an examination id, not a list.
        /// </summary>
        Examination_ActEntity SelectCommonActByExaminationId(int id);
        IList<Examination_ActEntity> GetListExamine_Act(DateTime startDay, DateTime endDay);
        IList<Examination_ActEntity> SelectAllExamination_ActByParamActId(int id);
        /// <summary>
        /// Pairs a ParamAct id with an int status code.
        /// </summary>
        IList<Examination_ActEntity> SelectAllExamination_ActByParamActIdStatus(int id, int status);
        IList<Examination_ActEntity> GetListExamine_Act_ByDateStatus(DateTime startDay, DateTime endDay, int status);
        /// <summary>
        /// Takes the date range, a status and a ParamAct id together.
        /// </summary>
        IList<Examination_ActEntity> GetListExamine_Act_ByDateStatusParamActId(DateTime startDay, DateTime endDay, int status, int idPramAct);
        IList<Examination_ActEntity> GetListExamine_ActbyStatus(int status);
        /// <summary>
        /// Takes the same startDay and endDay pair as GetListExamine_Act.
        /// </summary>
        IList<Examination_ActEntity> GetListExamine_ActEmployee(DateTime startDay, DateTime endDay);
    }
}
