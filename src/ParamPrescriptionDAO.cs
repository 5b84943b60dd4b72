/*
 * Searches and looks up ParamPrescriptionEntity records over the int-keyed BaseDAO. Each method
 * opens a session, runs one HQL query, and closes the session after loading the result. On failure
 * it closes the session and translates the error the same way: an ADOException goes through
 * CheckDisConnection, and anything else becomes a CommonException with ErrorSqlSelect.
 */
using System;
using System.Collections.Generic;
using DAOInterfaces;
using Entities;
using HibernateDAO.Base;
using NHibernate;

namespace HibernateDAO
{
    public class ParamPrescriptionDAO : BaseDAO<ParamPrescriptionEntity, int>, IParamPrescriptionDAO
    {
        /// <summary>
        /// Both code and name are substring matches, and both must hold. Empty strings for both
        /// return every record with a non-null code and name.
        /// </summary>
        public IList<ParamPrescriptionEntity> SearchParamPrescription(string code, string name)
        {
            ISession session = this.createSession();
            try
            {
                String hql = "FROM ParamPrescriptionEntity as entity WHERE entity.ParamPrescriptionCode like :code AND entity.ParamPrescriptionName like :name";

                IQuery query = session.CreateQuery(hql);

                query.SetString("code", "%" + code + "%");
                query.SetString("name", "%" + name + "%");

                IList<ParamPrescriptionEntity> list = query.List<ParamPrescriptionEntity>();
                // List has loaded the rows already, so the returned list stays usable after Close.
                session.Close();
                return list;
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
        /// The code goes to LIKE without %, so it matches as an exact code unless it contains the %
        /// or _ wildcards.
        /// </summary>
        public ParamPrescriptionEntity SelectByCode(string code)
        {
            ISession session = this.createSession();
            try
            {
                String hql = "FROM ParamPrescriptionEntity as entity WHERE entity.ParamPrescriptionCode like :code ";

                IQuery query = session.CreateQuery(hql);

                query.SetString("code", code);

                // Null when no code matches. Two or more matches make UniqueResult throw, which
                // the general catch turns into a CommonException.
                ParamPrescriptionEntity entity = query.UniqueResult<ParamPrescriptionEntity>();
                session.Close();
                return entity;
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
        /// The id is compared with the ParamPrescription's own Id, not the examine type's. The join
        /// yields one row per ExamineTypeEntity that references that prescription, so the same
        /// entity can appear several times. The list is empty when no examine type uses it.
        /// </summary>
        public IList<ParamPrescriptionEntity> SearchParamPrescriptionInExamineType(int id)
        {
            ISession session = this.createSession();
            try
            {
                String hql = "SELECT p_entity FROM ExamineTypeEntity as entity INNER JOIN entity.ParamPrescription as p_entity WHERE p_entity.Id = ?";

                IQuery query = session.CreateQuery(hql);

                query.SetInt32(0, id);

                IList<ParamPrescriptionEntity> list = query.List<ParamPrescriptionEntity>();
                session.Close();
                return list;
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
