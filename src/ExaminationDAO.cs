/*
 * Reads examinations with HQL on top of the generic BaseDAO, keyed by int. Each method opens its
 * own session with createSession, builds and runs one query, and returns the loaded list. On
 * failure the session is closed through CloseSession. An ADOException is passed through
 * CheckDisConnection and rethrown, and any other error becomes a CommonException carrying
 * ErrorSqlSelect.
 */
using System;
using System.Collections.Generic;
using DAOInterfaces;
using Entities;
using NHibernate;
using HibernateDAO.Base;

namespace HibernateDAO
{
    public class ExaminationDAO : BaseDAO<ExaminationEntity, int>, IExaminationDAO
    {
        /// <summary>
        /// Filters through the Patient association's Id, so only the entity's Id is read. A null
        /// entity throws inside the try and comes out as the CommonException below.
        /// </summary>
        public IList<ExaminationEntity> SelectAllByPatientID(Entities.PatientEntity entity)
        {
            ISession session = this.createSession();
            try
            {
                String hql = "FROM ExaminationEntity as entity WHERE entity.Patient.Id = ?";

                IQuery query = session.CreateQuery(hql);

                query.SetInt32(0, entity.Id);

                return query.List<ExaminationEntity>();
            }

            catch (ADOException e)
            {
                this.CloseSession(session);
                throw base.CheckDisConnection(e);
            }
            catch
            {
                this.CloseSession(session);
                AppcationExceptions.CommonException exception = new AppcationExceptions.CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                exception.ErrorCode = (int)AppcationExceptions.ExceptionCode.ErrorSqlSelect;
                throw exception;
            }
        }

        /// <summary>
        /// Gives the same kind of result as the overload above but matches on the PatientID
        /// property directly, so a caller with only an id needs no PatientEntity.
        /// </summary>
        public IList<ExaminationEntity> SelectAllByPatientID(int patientId)
        {
            ISession session = this.createSession();
            try
            {
                String hql = "FROM ExaminationEntity as entity WHERE entity.PatientID = ? ";

                IQuery query = session.CreateQuery(hql);

                query.SetInt32(0, patientId);

                return query.List<ExaminationEntity>();
            }

            catch (ADOException e)
            {
                this.CloseSession(session);
                throw base.CheckDisConnection(e);
            }
            catch
            {
                this.CloseSession(session);
                AppcationExceptions.CommonException exception = new AppcationExceptions.CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                exception.ErrorCode = (int)AppcationExceptions.ExceptionCode.ErrorSqlSelect;
                throw exception;
            }

        }

        /// <summary>
        /// Builds one HQL string from a fixed base plus optional clauses. The four name filters
        /// always apply as substring LIKE matches. Each id filter is added only when its value is
        /// above zero, and the date window only when checkTime is true.
        /// </summary>
        public IList<ExaminationEntity> SearchForExamination(int patientID, string patientFirstName, string patientLastName, int employeeID, string employeeFirstName, string employeeLastName, int examinationID, int examineTypeID, DateTime startDate, DateTime endDate, Boolean checkTime)
        {
            ISession session = this.createSession();
            try
            {
                string hql;
                IQuery query;
                hql = "SELECT entity FROM ExaminationEntity as entity WHERE entity.Patient.FirstName like :patientFirstName AND entity.Patient.Name like :patientLastName AND entity.PersonSetting.FirstName like :employeeFirstName AND entity.PersonSetting.Name like :employeeLastName ";

                // A zero or negative id means no filter. For example, examinationID 0 adds
                // nothing, while examinationID 17 adds the Id clause.
                if (examinationID > 0) hql += "AND entity.Id = :examinationId ";
                if (employeeID > 0) hql += "AND entity.PersonSetting.Id = :employeeId ";
                if (patientID > 0) hql += "AND entity.Patient.Id = :patientId ";
                if (examineTypeID > 0) hql += "AND entity.ExamineType.Id = :examineTypeId ";

                // Keeps only examinations lying wholly inside the window: they start on or after
                // startDate and end on or before endDate.
                if (checkTime) hql += "AND entity.StartDate >= :startDate AND entity.EndDate <= :endDate ";

                query = session.CreateQuery(hql);

                // Each name is wrapped in %, so an empty or null name becomes %% and matches any
                // non-null value. A row whose name column is null fails LIKE and is dropped.
                query.SetString("patientFirstName", "%" + patientFirstName + "%");
                query.SetString("patientLastName", "%" + patientLastName + "%");
                query.SetString("employeeFirstName", "%" + employeeFirstName + "%");
                query.SetString("employeeLastName", "%" + employeeLastName + "%");

                // These guards repeat the ones that built the HQL, so a named parameter is bound
                // only when its clause exists. Keep both sets in step when adding a filter.
                if (patientID > 0) query.SetInt32("patientId", patientID);
                if (examinationID > 0) query.SetInt32("examinationId", examinationID);
                if (examineTypeID > 0) query.SetInt32("examineTypeId", examineTypeID);
                if (employeeID > 0) query.SetInt32("employeeId", employeeID);

                if (checkTime)
                {
                    query.SetDateTime("startDate", startDate);
                    query.SetDateTime("endDate", endDate);
                }

                return query.List<ExaminationEntity>();
            }

            catch (ADOException e)
            {
                this.CloseSession(session);
                throw base.CheckDisConnection(e);
            }
            catch
            {
                this.CloseSession(session);
                AppcationExceptions.CommonException exception = new AppcationExceptions.CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                exception.ErrorCode = (int)AppcationExceptions.ExceptionCode.ErrorSqlSelect;
                throw exception;
            }
        }
    }
}
