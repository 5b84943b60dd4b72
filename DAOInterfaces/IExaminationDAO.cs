/*
 * Extends the int-keyed base DAO for ExaminationEntity with patient-based lists and a
 * multi-criteria search.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for ExaminationEntity.</summary>
    public interface IExaminationDAO : IBaseDAO<ExaminationEntity, int>
    {
        /// <summary>
        /// Overload taking the whole PatientEntity; the next one takes the bare int id.
        /// </summary>
        IList<ExaminationEntity> SelectAllByPatientID(Entities.PatientEntity entity);
        IList<ExaminationEntity> SelectAllByPatientID(int patientId);
        /// <summary>
        /// Takes patient, employee, examination and examine type criteria plus a date range, with
        /// the Boolean checkTime as the last argument.
        /// </summary>
        IList<ExaminationEntity> SearchForExamination(int patientID, string patientFirstName, string patientLastName, int employeeID, string employeeFirstName, string employeeLastName, int examinationID, int examineTypeID, DateTime startDate, DateTime endDate, Boolean checkTime);
    }
}
