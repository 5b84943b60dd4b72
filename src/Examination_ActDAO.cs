/*
 * Looks up Examination_ActEntity records through HQL queries that filter by examination id, by the
 * related ParamAct id, by State and by a StartTime window of whole days, alone or combined. Every
 * method follows one pattern: open a session from createSession, build the query with positional ?
 * parameters bound from index 0 in order of appearance, and return the list or single result. An
 * ADOException goes to CheckDisConnection and its result is thrown. Any other exception closes the
 * session and is replaced by a CommonException with ADO_DATA_READ_CANNOT.
 */
using System;
using HibernateDAO.Base;
using System.Collections.Generic;
using NHibernate;
using AppcationExceptions;
using ExceptionTranslator;
using DAOInterfaces;
using NHibernate.Criterion;
using Entities;

namespace HibernateDAO
{
    #region Examination_ActDAO
    /// <summary>
    /// HibernateDAO : Examination_ActDAO
    /// EntityType   : Examination_ActEntity
    /// PrimaryType  : int
    /// </summary>
    public class Examination_ActDAO
        : BaseDAO<Examination_ActEntity, int>, IExamination_ActDAO
    {
        public Examination_ActEntity SelectCommonActByExaminationId(int id)
        {
            ISession s = createSession();
            try
            {
                // The literal 1 on IsCommonAct is part of the HQL text, so only the examination id
                // is bound. UniqueResult returns null when no row matches. More than one match
                // raises an NHibernate exception that is not an ADOException, so it ends in the
                // generic CommonException branch below.
                string hql = "SELECT entity FROM Examination_ActEntity as entity WHERE (entity.IsCommonAct = 1) and (entity.ExaminationID = ?)";
                IQuery q = s.CreateQuery(hql);
                q.SetInt32(0, id);
                return q.UniqueResult<Examination_ActEntity>();
            }
            catch (NHibernate.ADOException ex)
            {
                // CloseSession runs before the translated exception leaves, so a failed query does
                // not keep this method's session open.
                CloseSession(s);
                throw CheckDisConnection(ex);
            }
            catch
            {
                // Any non-ADO failure lands here, such as an HQL parse error or a non-unique
                // result. The session is closed first, and the caller then receives only the error
                // code and the fixed message of the CommonException.
                CloseSession(s);
                CommonException exceptionError = new CommonException("Không thể đọc được dữ liệu!",
                        "BaseDAO",
                        "Delete(EntityType entity,TransactionState state)");

                exceptionError.ErrorCode = (int)ErrorCodes.ADO_DATA_READ_CANNOT;
                throw exceptionError;
            }
        }

        public IList<Examination_ActEntity> GetListExamine_Act(DateTime startDay, DateTime endDay)
        {
            ISession s = createSession();
            try
            {
                // startDay is cut to midnight and endDay moved to the following midnight, and the
                // query uses >= with a strict <, so every StartTime on the end day is included.
                // With equal start and end days the window is exactly that one day; an end day
                // earlier than the start day gives an empty list.
                DateTime startDate = startDay.Date;
                DateTime endDate = endDay.Date.AddDays(1);
                string hql = "SELECT entity FROM Examination_ActEntity as entity WHERE (entity.StartTime >= ?) and (entity.StartTime < ?)";
                IQuery q = s.CreateQuery(hql);
                q.SetDateTime(0, startDate);
                q.SetDateTime(1, endDate);
                return q.List<Examination_ActEntity>();
            }
            catch (NHibernate.ADOException ex)
            {
                CloseSession(s);
                throw CheckDisConnection(ex);
            }
            catch
            {
                CloseSession(s);
                CommonException exceptionError = new CommonException("Không thể đọc được dữ liệu!",
                        "BaseDAO",
                        "Delete(EntityType entity,TransactionState state)");

                exceptionError.ErrorCode = (int)ErrorCodes.ADO_DATA_READ_CANNOT;
                throw exceptionError;
            }
        }

        public IList<Examination_ActEntity> SelectAllExamination_ActByParamActId(int id)
        {
            ISession s = createSession();

            try
            {
                // entity.ParamAct.Id is a path through the ParamAct association, so acts whose
                // ParamAct is null never match.
                string hql = "SELECT entity FROM Examination_ActEntity as entity WHERE entity.ParamAct.Id = ?";
                IQuery q = s.CreateQuery(hql);
                q.SetInt32(0, id);
                return q.List<Examination_ActEntity>();
            }
            catch (NHibernate.ADOException ex)
            {
                CloseSession(s);
                throw CheckDisConnection(ex);
            }
            catch
            {
                CloseSession(s);
                CommonException exceptionError = new CommonException("Không thể đọc được dữ liệu!",
                        "BaseDAO",
                        "Delete(EntityType entity,TransactionState state)");

                exceptionError.ErrorCode = (int)ErrorCodes.ADO_DATA_READ_CANNOT;
                throw exceptionError;
            }
        }

        public IList<Examination_ActEntity> SelectAllExamination_ActByParamActIdStatus(int id, int status)
        {
            ISession s = createSession();

            try
            {
                // Parameter 0 is the ParamAct id and parameter 1 the State, so the two int
                // arguments must keep this order to line up with the ? placeholders.
                string hql = "SELECT entity FROM Examination_ActEntity as entity WHERE entity.ParamAct.Id = ? and entity.State = ? ";
                IQuery q = s.CreateQuery(hql);
                q.SetInt32(0, id);
                q.SetInt32(1, status);
                return q.List<Examination_ActEntity>();
            }
            catch (NHibernate.ADOException ex)
            {
                CloseSession(s);
                throw CheckDisConnection(ex);
            }
            catch
            {
                CloseSession(s);
                CommonException exceptionError = new CommonException("Không thể đọc được dữ liệu!",
                        "BaseDAO",
                        "Delete(EntityType entity,TransactionState state)");

                exceptionError.ErrorCode = (int)ErrorCodes.ADO_DATA_READ_CANNOT;
                throw exceptionError;
            }
        }

        public IList<Examination_ActEntity> GetListExamine_Act_ByDateStatus(DateTime startDay, DateTime endDay, int status)
        {
            ISession s = createSession();
            try
            {
                DateTime startDate = startDay.Date;
                DateTime endDate = endDay.Date.AddDays(1);
                // Combines the whole-day StartTime window with a State filter: placeholders 0 and
                // 1 take the computed dates and 2 takes status, as bound below.
                string hql = "SELECT entity FROM Examination_ActEntity as entity WHERE (entity.StartTime >= ?) and (entity.StartTime < ?) and entity.State = ? ";
                IQuery q = s.CreateQuery(hql);
                q.SetDateTime(0, startDate);
                q.SetDateTime(1, endDate);
                q.SetInt32(2, status);
                return q.List<Examination_ActEntity>();
            }
            catch (NHibernate.ADOException ex)
            {
                CloseSession(s);
                throw CheckDisConnection(ex);
            }
            catch
            {
                CloseSession(s);
                CommonException exceptionError = new CommonException("Không thể đọc được dữ liệu!",
                        "BaseDAO",
                        "Delete(EntityType entity,TransactionState state)");

                exceptionError.ErrorCode = (int)ErrorCodes.ADO_DATA_READ_CANNOT;
                throw exceptionError;
            }
        }
        public IList<Examination_ActEntity> GetListExamine_Act_ByDateStatusParamActId(DateTime startDay, DateTime endDay, int status, int idPramAct)
        {
            ISession s = createSession();
            try
            {
                DateTime startDate = startDay.Date;
                DateTime endDate = endDay.Date.AddDays(1);
                // Four placeholders are bound in order: the start midnight, the midnight after
                // endDay, status, then idPramAct for ParamAct.Id. A row must meet all four
                // conditions to be returned.
                string hql = "SELECT entity FROM Examination_ActEntity as entity WHERE (entity.StartTime >= ?) and (entity.StartTime < ?) and entity.State = ? and entity.ParamAct.Id = ?";
                IQuery q = s.CreateQuery(hql);
                q.SetDateTime(0, startDate);
                q.SetDateTime(1, endDate);
                q.SetInt32(2, status);
                q.SetInt32(3, idPramAct);
                return q.List<Examination_ActEntity>();
            }
            catch (NHibernate.ADOException ex)
            {
                CloseSession(s);
                throw CheckDisConnection(ex);
            }
            catch
            {
                CloseSession(s);
                CommonException exceptionError = new CommonException("Không thể đọc được dữ liệu!",
                        "BaseDAO",
                        "Delete(EntityType entity,TransactionState state)");

                exceptionError.ErrorCode = (int)ErrorCodes.ADO_DATA_READ_CANNOT;
                throw exceptionError;
            }
        }

        public IList<Examination_ActEntity> GetListExamine_ActbyStatus(int status)
        {
            ISession s = createSession();
            try
            {

                // Only State is filtered here, so the result spans all dates and all ParamAct
                // values for that status.
                string hql = "SELECT entity FROM Examination_ActEntity as entity WHERE entity.State = ? ";
                IQuery q = s.CreateQuery(hql);

                q.SetInt32(0, status);
                return q.List<Examination_ActEntity>();
            }
            catch (NHibernate.ADOException ex)
            {
                CloseSession(s);
                throw CheckDisConnection(ex);
            }
            catch
            {
                CloseSession(s);
                CommonException exceptionError = new CommonException("Không thể đọc được dữ liệu!",
                        "BaseDAO",
                        "Delete(EntityType entity,TransactionState state)");

                exceptionError.ErrorCode = (int)ErrorCodes.ADO_DATA_READ_CANNOT;
                throw exceptionError;
            }
        }

        public IList<Examination_ActEntity> GetListExamine_ActEmployee(DateTime startDay, DateTime endDay)
        {
            ISession s = createSession();
            try
            {
                DateTime startDate = startDay.Date;
                DateTime endDate = endDay.Date.AddDays(1);
                string hql = "SELECT entity FROM Examination_ActEntity as entity WHERE (entity.StartTime >= ?) and (entity.StartTime < ?) and (entity.State = ?)";
                // The State value is fixed at 1 inside the method instead of coming from the
                // caller. This makes the method the same as GetListExamine_Act_ByDateStatus called
                // with status 1 over the same whole-day window.
                int status = 1;
                IQuery q = s.CreateQuery(hql);
                q.SetDateTime(0, startDate);
                q.SetDateTime(1, endDate);
                q.SetInt32(2, status);
                return q.List<Examination_ActEntity>();
            }
            catch (NHibernate.ADOException ex)
            {
                CloseSession(s);
                throw CheckDisConnection(ex);
            }
            catch
            {
                CloseSession(s);
                CommonException exceptionError = new CommonException("Không thể đọc được dữ liệu!",
                        "BaseDAO",
                        "Delete(EntityType entity,TransactionState state)");

                exceptionError.ErrorCode = (int)ErrorCodes.ADO_DATA_READ_CANNOT;
                throw exceptionError;
            }
        }
    }

    #endregion
}
