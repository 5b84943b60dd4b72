/*
 * Holds one appointment with references to the doctor, the patient and the employee who set it,
 * plus start and end times and a numeric state.
 */
using System;

namespace Entities
{
    /// <summary>
    /// An appointment of a patient with a doctor.
    /// </summary>
    public class AppointmentEntity
    {
        public AppointmentEntity()
        {
        }

        /// <summary>
        /// Builds each related entity as a new stub carrying only its id, so its other properties
        /// stay at defaults. Doctor and PersonSetting are separate objects even when the two ids
        /// match.
        /// </summary>
        public AppointmentEntity(int id, string content, DateTime startTime, DateTime endTime,
            int doctorId, int patientId, int personSettingId, int state)
        {
            Id = id;
            Content = content;
            StartTime = startTime;
            EndTime = endTime;
            Doctor = new EmployeeEntity();
            Doctor.Id = doctorId;
            Patient = new PatientEntity();
            Patient.Id = patientId;
            PersonSetting = new EmployeeEntity();
            PersonSetting.Id = personSettingId;
            State = state;
        }

        public virtual int Id { get; set; }
        public virtual string Content { get; set; }
        public virtual DateTime StartTime { get; set; }
        public virtual DateTime EndTime { get; set; }
        public virtual EmployeeEntity Doctor { get; set; }
        public virtual PatientEntity Patient { get; set; }
        public virtual EmployeeEntity PersonSetting { get; set; }
        public virtual int State { get; set; }
    }
}
