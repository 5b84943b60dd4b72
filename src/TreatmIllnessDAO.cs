/*
 * Queries treatment records by state, illness, medical center, drug date and diagnosis text. Most
 * methods open a session with createSession, run one HQL query and close it after reading;
 * SelectTreatmIllnessAll instead hands a query string to BaseSelectAll. Some filters require
 * TreatmIllnessState to be true while others ignore state, so callers must pick the method that
 * matches the rows they want. Failures close the session, pass an ADOException through
 * CheckDisConnection and turn anything else into a CommonException coded ErrorSqlSelect.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using NHibernate;
using NHibernate.Expression;
using NHibernate.Type;
using NHibernate.Criterion;

using log4net;

using Entities;
using Entities.TOs;
using Entities.Commons;

using DAOInterfaces;

using HibernateDAO.Base;
using Entities.Rule;
using AppcationExceptions;

namespace HibernateDAO
{
    public class TreatmIllnessDAO : BaseDAO<TreatmIllnessEntity, int>, ITreatmIllnessDAO
    {
        /// <summary>
        /// Returns every treatment whose state equals the argument, in ascending Id order.
        /// </summary>
        public IList<TreatmIllnessEntity> SelectTreatmIllnessAll(bool state)
        {
            // The bool is put into the HQL text through its string form rather than bound as a
            // parameter.
            return BaseSelectAll("FROM TreatmIllnessEntity as entity WHERE entity.TreatmIllnessState = " + state + " ORDER BY entity.Id ASC");
        }

        /// <summary>
        /// Returns treatments for one illness and one medical center with the given state, as an
        /// untyped IList whose elements callers cast to TreatmIllnessEntity.
        /// </summary>
        public IList SelectTreatmIllnessByIllnesID_And_MedicalCenter(int idIllness, int isMedicalCenterID, bool state)
        {
            ISession session = createSession();
            try
            {
                // Parameters bind by position: 0 illness Id, 1 medical center Id, 2 state.
                string HQL = "FROM TreatmIllnessEntity as entity WHERE entity.Illnesscode.Id = ? AND entity.MedicalCenterEntity.Id = ? AND entity.TreatmIllnessState = ? ORDER BY entity.Id ASC";

                IQuery query = session.CreateQuery(HQL);
                query.SetInt32(0, idIllness);
                query.SetInt32(1, isMedicalCenterID);
                // Because position 2 is the state, passing false returns the rows for that pair
                // whose state is false.
                query.SetBoolean(2,state);
                IList list = query.List();
                //Select and close session, this work is over
                session.Close();
                return list;
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "BaseSelectByID(String sqlcommand)");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }
        }

        /// <summary>
        /// Every treatment of one medical center with state true.
        /// </summary>
        public IList SelectTreatmIllnessByMedicalCenter(int MedicalCenter)
        {
            ISession session = createSession();
            try
            {
                // Unlike SelectTreatmIllnessByIllnesID_And_MedicalCenter, this method gives the
                // caller no choice of state.
                string HQL = "FROM TreatmIllnessEntity AS entity WHERE entity.MedicalCenterEntity.Id = ? AND entity.TreatmIllnessState = true ORDER BY entity.Id ASC";

                IQuery query = session.CreateQuery(HQL);
                // An unknown center Id gives an empty list rather than an error.
                query.SetInt32(0, MedicalCenter);
                IList list = query.List();
                //Select and close session, this work is over
                session.Close();
                return list;
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "BaseSelectByID(String sqlcommand)");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }
        }

        /// <summary>
        /// Returns treatments in state true for an illness code and medical center, as an untyped
        /// list like the other center queries.
        /// </summary>
        public IList SelectTreatmIllnessByIllnessCode_And_MedicalCenterID(string IllnessCodeID, int MedicalCenterID)
        {
            ISession session = createSession();
            try
            {
                // The string is compared with the illness code's Id, and the center with the
                // treatment's medical center.
                string HQL = "FROM TreatmIllnessEntity as entity WHERE entity.Illnesscode.Id = ? AND entity.MedicalCenterEntity.Id = ? AND entity.TreatmIllnessState = true ORDER BY entity.Id ASC";

                IQuery query = session.CreateQuery(HQL);
                query.SetString(0, IllnessCodeID);
                query.SetInt32(1, MedicalCenterID);
                IList list = query.List();
                //Select and close session, this work is over
                session.Close();
                return list;
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "BaseSelectByID(String sqlcommand)");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }
        }
        
        /// <summary>
        /// Returns treatments whose illness name contains illness, whose diagnosis note contains
        /// namename and whose DrugDate falls on the given day, month and year, whatever their
        /// state.
        /// </summary>
        public IList<TreatmIllnessEntity> SelectAllLike(string illness, string namename, int day, int month, int year)
        {
            ISession session = createSession();
            try
            {
                // The paths through Illnesscode and DiagnosetsEntity navigate associations, so the
                // filter reads the illness name and the diagnosis note of the linked records.
                string HQL = "FROM TreatmIllnessEntity as entity WHERE entity.Illnesscode.Illnessname LIKE :illname  AND  (entity.DiagnosetsEntity.DiagnosetsNote LIKE :namename ) AND (entity.DrugDate.Day = :day) AND (entity.DrugDate.Month = :month) AND (entity.DrugDate.Year = :year)";

                IQuery query = session.CreateQuery(HQL);

                // Both texts become substring patterns, so illness "flu" is bound as "%flu%"; a
                // null text becomes "%%" and matches any non-null value.
                query.SetString("illname", "%" + illness + "%");
                query.SetString("namename", "%" + namename + "%");
                // All three date parts must match, so this finds a single calendar day only, not a
                // whole month.
                query.SetInt32("day", day);
                query.SetInt32("month", month);
                query.SetInt32("year", year);
                IList<TreatmIllnessEntity> list = query.List<TreatmIllnessEntity>();

                //Select and close session, this work is over
                session.Close();
                return list;
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "SelectAllLike()");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }
        }

        /// <summary>
        /// Returns treatments whose illness name contains the text, with no state, date or center
        /// filter.
        /// </summary>
        public IList<TreatmIllnessEntity> SelectTreatmIllnessByName(string illness)
        {
            ISession session = createSession();
            try
            {
                string HQL = "FROM TreatmIllnessEntity as entity WHERE entity.Illnesscode.Illnessname LIKE :illname ";

                IQuery query = session.CreateQuery(HQL);

                // A null illness binds "%%", which returns every treatment whose illness name is
                // non-null.
                query.SetString("illname", "%" + illness + "%");
                IList<TreatmIllnessEntity> list = query.List<TreatmIllnessEntity>();
                
                //Select and close session, this work is over
                session.Close();
                return list;
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "SelectAllLike()");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }
        
        }

        /// <summary>
        /// Returns treatments in state true whose DrugDate falls on the given day, month and year.
        /// </summary>
        public IList<TreatmIllnessEntity> SelectTreatmIllnessBybilldate(int day, int month, int year)
        {
            ISession session = createSession();
            try
            {
                string HQL = "FROM TreatmIllnessEntity as entity WHERE  entity.DrugDate.Day = ? AND entity.DrugDate.Month = ? AND entity.DrugDate.Year = ? AND entity.TreatmIllnessState = true";

                IQuery query = session.CreateQuery(HQL);
                
                // Positions follow the ? marks: 0 day, 1 month, 2 year.
                query.SetInt32(0, day);
                query.SetInt32(1, month);
                query.SetInt32(2, year);
                
                IList<TreatmIllnessEntity> list = query.List<TreatmIllnessEntity>();
                //Select and close session, this work is over
                session.Close();
                return list;
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "BaseSelectByID(String sqlcommand)");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }
        }

        /// <summary>
        /// Same search as SelectAllLike with blank texts allowed; genernal_notice only decides
        /// whether the state filter is added, and its text is not used in the query.
        /// </summary>
        public IList<TreatmIllnessEntity> SelectTreatmIllness(int day, int month, int year, String illness, String namename, String genernal_notice)
        {
            ISession session = createSession();
            // HQL, query and list are declared outside the branches so that both paths share the
            // close and return below.
            string HQL;
            IQuery query;
            IList<TreatmIllnessEntity> list;

            try
            {
                // A null or empty text becomes "%%", and the wrapping below turns it into "%%%%",
                // which matches any non-null name, just as the empty pattern would.
                if(illness == null || illness == "")  illness = "%%";
                if(namename == null || namename == "") namename = "%%";
                // tim kiem ko phan biet state
                if (genernal_notice == null || genernal_notice == "")
                {
                    HQL = "FROM TreatmIllnessEntity as entity WHERE entity.Illnesscode.Illnessname LIKE :illname  AND  (entity.DiagnosetsEntity.DiagnosetsNote LIKE :namename ) AND (entity.DrugDate.Day = :day) AND (entity.DrugDate.Month = :month) AND (entity.DrugDate.Year = :year)";

                    query = session.CreateQuery(HQL);

                    query.SetString("illname", "%" + illness + "%");
                    query.SetString("namename", "%" + namename + "%");
                    query.SetInt32("day", day);
                    query.SetInt32("month", month);
                    query.SetInt32("year", year);
                    // Both branches bind the same five values; only the added state condition
                    // differs.
                    list = query.List<TreatmIllnessEntity>();
                }
                else
                {
                    // Any non-empty notice adds TreatmIllnessState = :state, and the state is
                    // always bound as true, never derived from the notice.
                    HQL = "FROM TreatmIllnessEntity as entity WHERE entity.Illnesscode.Illnessname LIKE :illname  AND  (entity.DiagnosetsEntity.DiagnosetsNote LIKE :namename ) AND (entity.DrugDate.Day = :day) AND (entity.DrugDate.Month = :month) AND (entity.DrugDate.Year = :year) AND (entity.TreatmIllnessState = :state)";

                    query = session.CreateQuery(HQL);

                    query.SetString("illname", "%" + illness + "%");
                    query.SetString("namename", "%" + namename + "%");
                    query.SetInt32("day", day);
                    query.SetInt32("month", month);
                    query.SetInt32("year", year);
                    query.SetBoolean("state", true);
                    list = query.List<TreatmIllnessEntity>();
                }
                //Select and close session, this work is over
                session.Close();
                return list;
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "SelectTreatmIllnessBybilldate()");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }
        }
    }
}
