/*
 * Reads appointment rows through NHibernate HQL queries. Each method opens its own session with
 * createSession from BaseDAO, binds its parameters and returns the list. Most queries use a
 * "select new" constructor projection that builds an AppointmentEntity from the appointment's own
 * columns plus only the ids of its doctor, patient and person setting.
 * SelectAppointmentByDateWithEmployeeAndPatient returns the mapped entities themselves instead.
 * Date filters use half-open ranges from midnight of the first day to midnight after the last day.
 * On failure the session is closed and either the result of CheckDisConnection or a
 * CommonException coded ErrorSqlSelect is thrown.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Cfg;
using DAOInterfaces;
using Entities;
using System.Collections;
using HibernateDAO.Base;
using AppcationExceptions ;
using ExceptionTranslator;

namespace HibernateDAO
{
    /// <summary>
    /// Binds BaseDAO to AppointmentEntity with an Int32 type argument. The session and error
    /// helpers used below (createSession, CloseSession, CheckDisConnection) are inherited from it.
    /// </summary>
    public class AppointmentDAO :BaseDAO<AppointmentEntity, Int32> , IAppointmentDAO
    {
        #region IAppointmentDAO Members

        /// <summary>
        /// Returns appointments that lie wholly inside one calendar day. StartTime must be at or
        /// after that day's midnight and EndTime strictly before the next midnight, so an
        /// appointment ending past midnight is left out.
        /// </summary>
        public IList<AppointmentEntity> SelectAppointmentByDate(DateTime date)
        {
            ISession session = createSession();
            try
            {
                // The time of day is dropped, so any moment of the day selects the same range. For
                // a date at 15:30 the bounds become 00:00 that day and 00:00 the next day.
                DateTime dateFrom = date.Date;
                DateTime dateTo = date.Date.AddDays(1);

                // The constructor projection passes only the ids of the doctor, patient and person
                // setting, so this query reads none of their other fields.
                string queryString = "SELECT new AppointmentEntity(appointment.Id,appointment.Content,appointment.StartTime,appointment.EndTime,appointment.Doctor.Id,appointment.Patient.Id,appointment.PersonSetting.Id,appointment.State) "+
                                     " FROM AppointmentEntity AS appointment " +
                                     " WHERE (appointment.StartTime>=?) AND (appointment.EndTime<?) " ;
                IQuery query = session.CreateQuery(queryString);

                // Positional "?" parameters are bound by zero-based index, in the order they
                // appear in the query text.
                query.SetDateTime(0, dateFrom);
                query.SetDateTime(1, dateTo);
           
                // On this path the session is not closed. It is closed only in the catch blocks.
                return query.List<AppointmentEntity>();
            }
            catch (ADOException e)
            {
                // The session is closed before the translated exception is thrown, so a failed
                // query does not leave it open.
                CloseSession(session);
                // Database failures wrapped in ADOException go through CheckDisConnection, and the
                // exception it returns is the one thrown.
                throw CheckDisConnection(e);
            }
            catch
            {
                // Any other failure is replaced by a CommonException with a fixed message and the
                // ErrorSqlSelect code. The original exception is not attached to it.
                CloseSession(session);
                CommonException Exception = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                Exception.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw Exception;
            }
        }

        /// <summary>
        /// In this range overload both dates are truncated, and the upper bound is midnight after
        /// endDate, so both end days count in full. With startDate 09:00 on day A and endDate 08:00
        /// on day B, the range runs from A 00:00 up to but excluding (B+1) 00:00. If endDate is
        /// before startDate the range is empty and no rows come back. As with the single-day
        /// overload, EndTime must also fall before the upper bound.
        /// </summary>
        public IList<AppointmentEntity> SelectAppointmentByDate(DateTime startDate ,DateTime endDate)
        {
            ISession session = createSession();
            try
            {
                DateTime dateFrom = startDate.Date;
                DateTime dateTo = endDate.Date.AddDays(1);

                string queryString = "SELECT new AppointmentEntity(appointment.Id,appointment.Content,appointment.StartTime,appointment.EndTime,appointment.Doctor.Id,appointment.Patient.Id,appointment.PersonSetting.Id,appointment.State) " +
                                     " FROM AppointmentEntity AS appointment " +
                                     " WHERE (appointment.StartTime>=?) AND (appointment.EndTime<?) ";
                IQuery query = session.CreateQuery(queryString);

                query.SetDateTime(0, dateFrom);
                query.SetDateTime(1, dateTo);

                return query.List<AppointmentEntity>();
            }
            catch (ADOException e)
            {
                CloseSession(session);
                throw CheckDisConnection(e);
            }
            catch
            {
                CloseSession(session);
                CommonException Exception = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                Exception.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw Exception;
            }
        }
        /// <summary>
        /// Uses the same range and filter as the projecting overload, but selects the appointment
        /// itself. The results are therefore mapped entities, with doctor, patient and other
        /// associations available as the mapping defines them rather than as bare ids.
        /// </summary>
        public IList<AppointmentEntity> SelectAppointmentByDateWithEmployeeAndPatient(DateTime startDate, DateTime endDate)
        {
            ISession session = createSession();
            try
            {
                DateTime dateFrom = startDate.Date;
                DateTime dateTo = endDate.Date.AddDays(1);

                string queryString = "SELECT appointment "+
                                     " FROM AppointmentEntity AS appointment " +
                                     " WHERE (appointment.StartTime>=?) AND (appointment.EndTime<?) ";
                IQuery query = session.CreateQuery(queryString);

                query.SetDateTime(0, dateFrom);
                query.SetDateTime(1, dateTo);

                return query.List<AppointmentEntity>();
            }
            catch (ADOException e)
            {
                CloseSession(session);
                throw CheckDisConnection(e);
            }
            catch
            {
                CloseSession(session);
                CommonException Exception = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                Exception.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw Exception;
            }
        }
        /// <summary>
        /// Unlike the methods above, only StartTime is tested against both bounds. An appointment
        /// that starts inside the range but ends after it is still returned.
        /// </summary>
        public IList<AppointmentEntity> SelectPatientByDate(DateTime startDate, DateTime endDate)
        {
            ISession session = createSession();
            try
            {
                DateTime dateFrom = startDate.Date;
                DateTime dateTo = endDate.Date.AddDays(1);

                string queryString = "SELECT  new AppointmentEntity(appointment.Id,appointment.Content,appointment.StartTime,appointment.EndTime,appointment.Doctor.Id,appointment.Patient.Id,appointment.PersonSetting.Id,appointment.State) "+
                                     "FROM AppointmentEntity AS appointment " +
                                     " WHERE (appointment.StartTime>=?) AND (appointment.StartTime<?) ";
                IQuery query = session.CreateQuery(queryString);

                query.SetDateTime(0, dateFrom);
                query.SetDateTime(1, dateTo);

                return query.List<AppointmentEntity>();
            }
            catch (ADOException e)
            {
                CloseSession(session);
                throw CheckDisConnection(e);
            }
            catch
            {
                CloseSession(session);
                CommonException Exception = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                Exception.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw Exception;
            }
        }
        /// <summary>
        /// Uses the same StartTime-only range as SelectPatientByDate, narrowed to appointments
        /// whose doctor id equals DoctorId.
        /// </summary>
        public IList<AppointmentEntity> SelectPatientByDateAndDoctor(DateTime startDate, DateTime endDate,int DoctorId)
        {
            ISession session = createSession();
            try
            {
                DateTime dateFrom = startDate.Date;
                DateTime dateTo = endDate.Date.AddDays(1);

                string queryString = "SELECT  new AppointmentEntity(appointment.Id,appointment.Content,appointment.StartTime,appointment.EndTime,appointment.Doctor.Id,appointment.Patient.Id,appointment.PersonSetting.Id,appointment.State) " +
                                     "FROM AppointmentEntity AS appointment " +
                                     " WHERE (appointment.StartTime>=?) AND (appointment.StartTime<?) AND (appointment.Doctor.Id=?)";
                IQuery query = session.CreateQuery(queryString);

                query.SetDateTime(0, dateFrom);
                query.SetDateTime(1, dateTo);
                // The doctor id is the third "?", so it takes index 2 after the two date bounds.
                query.SetInt32(2, DoctorId);

                return query.List<AppointmentEntity>();
            }
            catch (ADOException e)
            {
                CloseSession(session);
                throw CheckDisConnection(e);
            }
            catch
            {
                CloseSession(session);
                CommonException Exception = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                Exception.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw Exception;
            }
        }
        #endregion

        #region IAppointmentDAO Members


        /// <summary>
        /// Has no date filter: it returns every appointment whose doctor id matches employeeId, in
        /// projected form.
        /// </summary>
        public IList<AppointmentEntity> SelectAppointmentByEmployeeID(int employeeId)
        {
            ISession session = createSession();
            try
            {
                string queryString = "SELECT new AppointmentEntity(appointment.Id,appointment.Content,appointment.StartTime,appointment.EndTime,appointment.Doctor.Id,appointment.Patient.Id,appointment.PersonSetting.Id,appointment.State) "+
                                     " FROM AppointmentEntity AS appointment " +
                                     " WHERE (appointment.Doctor.Id=?)";
                IQuery query = session.CreateQuery(queryString);

                query.SetInt32(0,employeeId );

                return query.List<AppointmentEntity>();
            }
            catch (ADOException e)
            {
                CloseSession(session);
                throw CheckDisConnection(e);
            }
            catch
            {
                CloseSession(session);
                CommonException Exception = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                Exception.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw Exception;
            }
        }

        /// <summary>
        /// Returns every appointment of one patient, matched on Patient.Id, with no date or state
        /// filter.
        /// </summary>
        public IList<AppointmentEntity> SelectAppointmentByPatientId(int patientId)
        {
            ISession session = createSession();
            try
            {
                string queryString = "SELECT new AppointmentEntity(appointment.Id,appointment.Content,appointment.StartTime,appointment.EndTime,appointment.Doctor.Id,appointment.Patient.Id,appointment.PersonSetting.Id,appointment.State) " +
                                     " FROM AppointmentEntity AS appointment " +
                                     " WHERE (appointment.Patient.Id=?)";
                IQuery query = session.CreateQuery(queryString);

                query.SetInt32(0, patientId);

                return query.List<AppointmentEntity>();
            }
            catch (ADOException e)
            {
                CloseSession(session);
                throw CheckDisConnection(e);
            }
            catch
            {
                CloseSession(session);
                CommonException Exception = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                Exception.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw Exception;
            }
        }

        /// <summary>
        /// Reads the whole appointment table with no WHERE clause, projected so that associated
        /// records are not loaded as objects.
        /// </summary>
        public IList<AppointmentEntity> SelectAllAppointmentWithNotCommponent()
        {
            ISession session = createSession();
            try
            {
                string queryString = "SELECT new AppointmentEntity(appointment.Id,appointment.Content,appointment.StartTime,appointment.EndTime,appointment.Doctor.Id,appointment.Patient.Id,appointment.PersonSetting.Id,appointment.State) "+
                                     " FROM AppointmentEntity AS appointment ";
                IQuery query = session.CreateQuery(queryString);
                return query.List<AppointmentEntity>();
            }
            catch (ADOException e)
            {
                CloseSession(session);
                throw CheckDisConnection(e);
            }
            catch
            {
                CloseSession(session);
                CommonException Exception = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                Exception.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw Exception;
            }
        }


        /// <summary>
        /// Returns a patient's appointments that start at or after dateNow and whose State equals
        /// 1.
        /// </summary>
        public IList<AppointmentEntity> SelectAppointmentByPatientIDandDate(int PatientID, DateTime dateNow)
        {
            ISession session = createSession();
            try
            {
                string queryString = "SELECT new AppointmentEntity(appointment.Id,appointment.Content,appointment.StartTime,appointment.EndTime,appointment.Doctor.Id,appointment.Patient.Id,appointment.PersonSetting.Id,appointment.State) " +
                                     " FROM AppointmentEntity AS appointment " +
                                     " WHERE (appointment.Patient.Id = ?) AND (appointment.StartTime >= ?) AND (appointment.State = 1 )";
                IQuery query = session.CreateQuery(queryString);

                query.SetInt32(0, PatientID);
                // Unlike the date methods above, dateNow is bound without truncation, so its full
                // time of day counts. With dateNow at 14:00, an appointment starting at 13:30 the
                // same day is excluded.
                query.SetDateTime(1, dateNow);

                return query.List<AppointmentEntity>();
            }
            catch (ADOException e)
            {
                CloseSession(session);
                throw CheckDisConnection(e);
            }
            catch
            {
                CloseSession(session);
                CommonException Exception = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                Exception.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw Exception;
            }
        }

        #endregion
    }
}
