/*
 * Reads patients and per-patient billing summaries with HQL. Most queries use a SELECT new
 * PatientEntity(...) projection listing the columns to copy, instead of loading whole entities, in
 * three shapes: 11 arguments for basic contact data, 17 adding profession, date parts, insurance
 * number and branch, and 18 adding Age. Every method opens its own session through createSession
 * and closes it after reading; on failure it closes the session, passes an ADOException through
 * CheckDisConnection and turns anything else into a CommonException coded ErrorSqlSelect.
 * getPatientSummary drives fillSummaryInfo, which in turn calls SelectByIdWithNOPicture, so each
 * summary row costs two more sessions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using NHibernate;
using NHibernate.Type;
using NHibernate.Criterion;

using log4net;

using Entities;
using Entities.TOs;
using Entities.Commons;

using DAOInterfaces;

using HibernateDAO.Base;

using AppcationExceptions;

namespace HibernateDAO
{
    public class PatientDAO : BaseDAO<PatientEntity, int>, IPatientDAO
    {
        /// <summary>
        /// Returns every patient as an 18-argument projection including Age, in database order,
        /// since the query has no ORDER BY.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Hoa added")]
        public IList<PatientEntity> SelectAllNotPicture()
        {
            ISession session = createSession();
            try
            {
                // The constructor arguments must match a PatientEntity constructor in count, order
                // and type, or the query fails.
                string HQL = "SELECT new PatientEntity(entity.Id,entity.FirstName,entity.Name,entity.Birthday,entity.Sex,entity.Address,entity.IdentityCard,entity.Phone,entity.MobiPhone,entity.Email,entity.Note," +
                        "entity.Profession.Id, entity.Day, entity.Month, entity.Year, entity.Number_Insurance, entity.InsuranceBranchEntity.Id, entity.Age ) FROM PatientEntity as entity";

                IQuery query = session.CreateQuery(HQL);

                IList<PatientEntity> list = query.List<PatientEntity>();

                //Select and close session, this work is over
                session.Close();
                // The list holds objects built by the constructor rather than session-managed
                // entities, so they stay usable after the session is closed.
                return list;
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                // Any non-ADO failure, such as a bad HQL string or a cast error, ends here as a
                // CommonException with code ErrorSqlSelect.
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }
        }

        /// <summary>
        /// Returns the highest patient Id, or 0 when there are no patients.
        /// </summary>
        public int SelectMaxPatient()
        {            
            int maxResult = 0;
            ISession session = createSession();
            try
            {                
                string HQL = "SELECT max(entity.Id)FROM PatientEntity as entity";
                
                IQuery query = session.CreateQuery(HQL);                
                
                // The untyped List is used because the query returns one scalar value, not
                // entities.
                IList list = query.List();
                //Select and close session, this work is over
                session.Close();
                // max over no rows yields a single null element, so an empty table returns 0
                // instead of failing at the cast; the null and count checks cover a missing result
                // too.
                if (list == null || list.Count <= 0 || list[0] == null) return maxResult;

                // The unboxing cast needs the value to arrive as an Int32; for Ids 3, 7 and 12
                // this returns 12.
                maxResult = (int)list[0];
                return maxResult;
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }
        }
        /// <summary>
        /// Returns patients whose stored Day, Month and Year fields all equal the arguments,
        /// highest Id first, as 17-argument projections without Age.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Hoa added")]
        public IList<PatientEntity> SelectAllPatientByBirthDay(int day, int month, int year)
        {
            ISession session = createSession();
            try
            {
                string HQL = "SELECT new PatientEntity(entity.Id,entity.FirstName,entity.Name,entity.Birthday,entity.Sex,entity.Address,entity.IdentityCard,entity.Phone,entity.MobiPhone,entity.Email,entity.Note," +
                        "entity.Profession.Id, entity.Day, entity.Month, entity.Year, entity.Number_Insurance, entity.InsuranceBranchEntity.Id ) " +
                        "FROM PatientEntity as entity WHERE entity.Day = ? AND entity.Month = ? AND entity.Year = ? ORDER BY entity.Id DESC";

                IQuery query = session.CreateQuery(HQL);
                    // Positional parameters bind in the order the ? marks appear: 0 day, 1 month,
                    // 2 year; for 5, 3, 1990 only patients stored with exactly those three parts
                    // match.
                    query.SetInt32(0, day );
                    query.SetInt32(1, month);
                    query.SetInt32(2, year);
                
                IList<PatientEntity> list = query.List<PatientEntity>();
                //Select and close session, this work is over
                session.Close();
                return list;
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }
        }
        /// <summary>
        /// Returns 17-argument patient projections with the given profession Id, or every patient
        /// when the Id is 0, highest Id first.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Hoa added")]
        public IList<PatientEntity> SelectAllPatientByProfesionalID(int ProfesionalID)
        {
            ISession session = createSession();
            try
            {
                
                // 0 is the no-filter value: it drops the WHERE clause instead of looking for
                // profession 0.
                if (ProfesionalID != 0)
                {
                    string HQL = "SELECT new PatientEntity(entity.Id,entity.FirstName,entity.Name,entity.Birthday,entity.Sex,entity.Address,entity.IdentityCard,entity.Phone,entity.MobiPhone,entity.Email,entity.Note," +
                   "entity.Profession.Id, entity.Day, entity.Month, entity.Year, entity.Number_Insurance, entity.InsuranceBranchEntity.Id ) " +
                   "FROM PatientEntity as entity WHERE entity.Profession.Id = ? ORDER BY entity.Id DESC";

                    IQuery query = session.CreateQuery(HQL);
                    query.SetInt32(0, ProfesionalID);

                    IList<PatientEntity> list = query.List<PatientEntity>();
                    //Select and close session, this work is over
                    session.Close();
                    return list;
                }
                else
                {
                    string HQL = "SELECT new PatientEntity(entity.Id,entity.FirstName,entity.Name,entity.Birthday,entity.Sex,entity.Address,entity.IdentityCard,entity.Phone,entity.MobiPhone,entity.Email,entity.Note," +
                   "entity.Profession.Id, entity.Day, entity.Month, entity.Year, entity.Number_Insurance, entity.InsuranceBranchEntity.Id ) " +
                   "FROM PatientEntity as entity ORDER BY entity.Id DESC";

                    IQuery query = session.CreateQuery(HQL);

                    IList<PatientEntity> list = query.List<PatientEntity>();
                    //Select and close session, this work is over
                    session.Close();
                    return list;
                }                
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }
        }
        /// <summary>
        /// Returns at most max patients as 18-argument projections, taken from the highest Ids
        /// downward.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Hoa added")]
        public IList<PatientEntity> SelectAllNotPictureByResulftMax(int max, bool lazyState)
        {
            ISession session = createSession();
            try
            {
                string HQL = "SELECT new PatientEntity(entity.Id,entity.FirstName,entity.Name,entity.Birthday,entity.Sex,entity.Address,entity.IdentityCard,entity.Phone,entity.MobiPhone,entity.Email,entity.Note," +
                        "entity.Profession.Id, entity.Day, entity.Month, entity.Year, entity.Number_Insurance, entity.InsuranceBranchEntity.Id,entity.Age ) FROM PatientEntity as entity ORDER BY entity.Id DESC";

                IQuery query = session.CreateQuery(HQL);
                
                // Because ORDER BY entity.Id DESC applies before the limit, max = 20 yields the 20
                // largest Ids, not an arbitrary 20.
                query.SetMaxResults(max);

                IList<PatientEntity> list = query.List<PatientEntity>();
                // The projected rows are new objects, not entities of this session, so lazyState
                // has nothing to load here (persisting them would fail as detached entities).

                //Select and close session, this work is over
                session.Close();
                return list;
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }
        }
        /// <summary>
        /// Builds one PatientSummaryEntity per PatientID found in examinations, with amounts summed
        /// over that patient's examinations and dates and contact fields added by fillSummaryInfo.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Hoa added")]
        public IList<PatientSummaryEntity> getPatientSummary()
        {
            ISession session = createSession();
            try
            {
                
                // Grouping by PatientID gives one row per patient; a patient with two examinations
                // of Amount 100 and 50 gets Total 150. Patients with no examination do not appear
                // at all.
                string HQL = "SELECT examination.PatientID, SUM(examination.Amount),SUM(examination.CurrentAmount), SUM(examination.Promotion) "+
                             "FROM ExaminationEntity as examination " +
                             " GROUP BY examination.PatientID ";

                IQuery query = session.CreateQuery(HQL);
                // The summaries go into a new list handed to the caller; an empty examination
                // table gives an empty list.
                List<PatientSummaryEntity> patientSummaries = new List<PatientSummaryEntity>();
                PatientSummaryEntity entity=null;
                // Each element is an object[] holding the four selected values in SELECT order.
                IList result = query.List();
                object[] arr=null;
                for (int i = 0; i < result.Count; i++)
                {
                    arr = (object[]) result[i];
                    entity = new PatientSummaryEntity();
                    entity.PatientID =Convert.ToInt32( arr[0]);
                    entity.Total =Convert.ToDouble( arr[1]);
                    entity.Paymented = Convert.ToDouble(arr[2]);
                    entity.Promotion = Convert.ToDouble(arr[3]);
                    // fillSummaryInfo opens further sessions while this one is still open, so N
                    // patients mean 2N extra queries on top of this one.
                    entity=fillSummaryInfo(entity);
                    patientSummaries.Add(entity);
                }
                session.Close();
                return patientSummaries;
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }
        }
        /// <summary>
        /// Adds first and last visit dates and contact fields to a summary row.
        /// </summary>
        private PatientSummaryEntity fillSummaryInfo(PatientSummaryEntity entity)
        {
            ISession session = createSession();
            try
            {

                // The HAVING clause keeps only the group for this PatientID, so the query returns
                // at most one row, which UniqueResult accepts; ORDER BY has a single row to sort.
                string HQL = "SELECT examination.PatientID, MIN(examination.StartDate),MAX(examination.StartDate)  "+
                                " FROM ExaminationEntity AS examination "+
                                " GROUP BY examination.PatientID "+
                                " HAVING (examination.PatientID=?) "+
                                " ORDER BY MIN(examination.StartDate) ASC ;";

                IQuery query = session.CreateQuery(HQL);
                // The PatientID comes from the outer summary row, so each call targets one patient
                // already known to have examinations.
                query.SetInt32(0, entity.PatientID);

                // UniqueResult returns null when no row matches, and otherwise an object[] in
                // SELECT order.
                object[] objEnt = (object[])query.UniqueResult();
                session.Close();

                // With no row, the dates keep whatever values the entity already had.
                if (objEnt != null)
                {
                    // FirstTime takes the MIN at index 1, EndTime the MAX at index 2.
                    entity.FirstTime = Convert.ToDateTime(objEnt[1]);
                    entity.EndTime = Convert.ToDateTime(objEnt[2]);
                }

                // This session is already closed here; SelectByIdWithNOPicture opens its own, and
                // a missing patient leaves the contact fields unchanged.
                PatientEntity pe = SelectByIdWithNOPicture(entity.PatientID);
                if (pe != null)
                {
                    entity.Address = pe.Address;
                    entity.FirstName = pe.FirstName;
                    // LastName is filled from the patient's Name field.
                    entity.LastName = pe.Name;
                    entity.PhoneNumber = pe.Phone;
                }
                return entity;
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }
        }

        /// <summary>
        /// Returns the 11-argument projection of the patient with this Id, or null when none
        /// exists.
        /// </summary>
        public PatientEntity SelectByIdWithNOPicture(int id)
        {
            ISession session = createSession();
            try
            {
                // The 11-argument form carries the FirstName, Name, Address and Phone values that
                // fillSummaryInfo reads.
                string HQL = "SELECT new PatientEntity(entity.Id,entity.FirstName,entity.Name,entity.Birthday,entity.Sex,entity.Address,entity.IdentityCard,entity.Phone,entity.MobiPhone,entity.Email,entity.Note) FROM PatientEntity as entity WHERE entity.Id=?";
                IQuery query = session.CreateQuery(HQL);                
                query.SetInt32(0, id);
                
                IList<PatientEntity> list = query.List<PatientEntity>();
                //Select and close session, this work is over
                session.Close();
                // Id is the entity identifier, so the list has zero or one element, and list[0] is
                // the match.
                if (list == null || list.Count <= 0) return null;
                return list[0];
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }
        }

        /// <summary>
        /// Same lookup as SelectByIdWithNOPicture but with the 17-argument projection, adding
        /// profession, date parts and insurance fields; null when no patient has this Id.
        /// </summary>
        public PatientEntity SelectAllNotPictureContainInsuranceByIdPatient(int id)
        {
            ISession session = createSession();
            try
            {
                string HQL = "SELECT new PatientEntity(entity.Id,entity.FirstName,entity.Name,entity.Birthday,entity.Sex,entity.Address,entity.IdentityCard,entity.Phone,entity.MobiPhone,entity.Email,entity.Note," +
                        "entity.Profession.Id, entity.Day, entity.Month, entity.Year, entity.Number_Insurance, entity.InsuranceBranchEntity.Id ) FROM PatientEntity as entity WHERE entity.Id=? ";
                IQuery query = session.CreateQuery(HQL);
                query.SetInt32(0, id);

                IList<PatientEntity> list = query.List<PatientEntity>();
                //Select and close session, this work is over
                session.Close();
                if (list == null || list.Count <= 0) return null;
                return list[0];
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }
        }

        /// <summary>
        /// Returns 11-argument projections of the patient with exactly this Id whose first name,
        /// name and identity card each contain the given texts.
        /// </summary>
        public IList<PatientEntity> SelectPatientWithNoPicture(int id, string lastname, string firstname, string idcard)
        {
            ISession session = createSession();
            try
            {
                string HQL = "SELECT new PatientEntity(entity.Id,entity.FirstName,entity.Name,entity.Birthday,entity.Sex,entity.Address,entity.IdentityCard,entity.Phone,entity.MobiPhone,entity.Email,entity.Note) FROM PatientEntity as entity" +
                       "  WHERE (entity.Id=?) AND (entity.FirstName LIKE ?) AND (entity.Name LIKE ?) AND (entity.IdentityCard LIKE ?)";
                IQuery query = session.CreateQuery(HQL);
                query.SetInt32(0, id);
                // The setters are written out of order but bind by position: 1 is FirstName, 2 is
                // Name, 3 is IdentityCard, so lastname filters Name and firstname filters
                // FirstName.
                query.SetString(2, "%" + lastname + "%");
                query.SetString(1, "%" + firstname + "%");
                // A null text concatenates to "%%", which places no limit on that column apart
                // from excluding null values.
                query.SetString(3, "%" + idcard + "%");

                IList<PatientEntity> list = query.List<PatientEntity>();
                //Select and close session, this work is over
                session.Close();
                return list;
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }
        }

        /// <summary>
        /// Same search as SelectPatientWithNoPicture without the Id condition, so it can return
        /// several patients.
        /// </summary>
        public IList<PatientEntity> SelectPatientWithNoPictureByInfo(string lastname, string firstname, string idcard)
        {
            ISession session = createSession();
            try
            {
                string HQL = "SELECT new PatientEntity(entity.Id,entity.FirstName,entity.Name,entity.Birthday,entity.Sex,entity.Address,entity.IdentityCard,entity.Phone,entity.MobiPhone,entity.Email,entity.Note) FROM PatientEntity as entity" +
                       "  WHERE (entity.FirstName LIKE ?) AND (entity.Name LIKE ?) AND (entity.IdentityCard LIKE ?)";
                IQuery query = session.CreateQuery(HQL);
                // Positions here are 0 FirstName, 1 Name, 2 IdentityCard; lastname goes to 1 and
                // firstname to 0.
                query.SetString(1, "%" + lastname + "%");
                query.SetString(0, "%" + firstname + "%");
                query.SetString(2, "%" + idcard + "%");

                IList<PatientEntity> list = query.List<PatientEntity>();
                //Select and close session, this work is over
                session.Close();
                return list;
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }
        }
    }
}
