/*
 * Extends the Int32-keyed base DAO for AppointmentEntity with list queries by date, date range,
 * employee, patient and doctor.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for AppointmentEntity.</summary>
    public interface IAppointmentDAO : IBaseDAO<AppointmentEntity, Int32>
    {
        IList<AppointmentEntity> SelectAppointmentByDate(DateTime date);
        /// <summary>
        /// Overload of the single-date query that takes a startDate and endDate pair instead.
        /// </summary>
        IList<AppointmentEntity> SelectAppointmentByDate(DateTime startDate, DateTime endDate);
        IList<AppointmentEntity> SelectAppointmentByDateWithEmployeeAndPatient(DateTime startDate, DateTime endDate);
        IList<AppointmentEntity> SelectPatientByDate(DateTime startDate, DateTime endDate);
        /// <summary>
        /// Adds an int DoctorId to the startDate and endDate pair of SelectPatientByDate.
        /// </summary>
        IList<AppointmentEntity> SelectPatientByDateAndDoctor(DateTime startDate, DateTime endDate, int DoctorId);
        IList<AppointmentEntity> SelectAppointmentByEmployeeID(int employeeId);
        IList<AppointmentEntity> SelectAppointmentByPatientId(int patientId);
        IList<AppointmentEntity> SelectAllAppointmentWithNotCommponent();
        /// <summary>
        /// Combines a patient id with one DateTime rather than a range.
        /// </summary>
        IList<AppointmentEntity> SelectAppointmentByPatientIDandDate(int PatientID, DateTime dateNow);
    }
}
