/*
 * Extends the int-keyed base DAO for PatientEntity with birthday, profession and search queries,
 * variants that leave out the picture, and a summary query.
 */
using System.Collections.Generic;
using Entities;
using Entities.TOs;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for PatientEntity.</summary>
    public interface IPatientDAO : IBaseDAO<PatientEntity, int>
    {
        IList<PatientEntity> SelectAllNotPicture();
        /// <summary>
        /// Returns a single int rather than an entity.
        /// </summary>
        int SelectMaxPatient();
        IList<PatientEntity> SelectAllPatientByBirthDay(int day, int month, int year);
        IList<PatientEntity> SelectAllPatientByProfesionalID(int ProfesionalID);
        IList<PatientEntity> SelectAllNotPictureByResulftMax(int max, bool lazyState);
        /// <summary>
        /// Returns PatientSummaryEntity objects from Entities.TOs, not PatientEntity.
        /// </summary>
        IList<PatientSummaryEntity> getPatientSummary();
        PatientEntity SelectByIdWithNOPicture(int id);
        PatientEntity SelectAllNotPictureContainInsuranceByIdPatient(int id);
        /// <summary>
        /// Same search as the next method, plus an int id as the first criterion.
        /// </summary>
        IList<PatientEntity> SelectPatientWithNoPicture(int id, string lastname, string firstname, string idcard);
        IList<PatientEntity> SelectPatientWithNoPictureByInfo(string lastname, string firstname, string idcard);
    }
}
