/*
 * Reads payment records for examination acts, filtered by act, by act and examination, by payment
 * date range, or by receipt-expense record. Each method opens a session with createSession and
 * returns the list straight from query.List. On failure the session is closed, an ADOException is
 * passed through CheckDisConnection and thrown, and any other error becomes a CommonException
 * coded ErrorSqlSelect.
 */
using System;
using System.Collections;
using System.Collections.Generic;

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
    public class Payment_ExaminationActDAO : BaseDAO<Payment_ExaminationActEntity, int>, IPayment_ExaminationActDAO
    {
        /// <summary>
        /// Returns every payment whose Examination_ActEntity has the given Id.
        /// </summary>
        public IList<Payment_ExaminationActEntity> SelectAllPayment_ExaminationActByExamActId(int ExaminationActID)
        {                        
            ISession session = createSession();
            try
            {
                // SELECT entity returns whole mapped entities, so each element is a
                // Payment_ExaminationActEntity, not a projection.
                string HQL = "SELECT entity FROM Payment_ExaminationActEntity as entity WHERE entity.Examination_ActEntity.Id = ?";

                IQuery query = session.CreateQuery(HQL);                
                    query.SetInt32(0, ExaminationActID);

                return query.List<Payment_ExaminationActEntity>();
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
        /// Narrows the act filter to payments whose ExaminationID also matches; both conditions
        /// must hold.
        /// </summary>
        public IList<Payment_ExaminationActEntity> SelectAllPayment_ExaminationActByExamActId_And_ExaminationID(int ExaminationActID, int idExamination)
        {
            ISession session = createSession();
            try
            {
                string HQL = "SELECT entity FROM Payment_ExaminationActEntity as entity WHERE entity.Examination_ActEntity.Id = ? and entity.ExaminationID = ?";

                IQuery query = session.CreateQuery(HQL);                                
                    query.SetInt32(0, ExaminationActID);
                    // Parameter 0 is the act Id and 1 the examination Id, following the order of
                    // the ? marks.
                    query.SetInt32(1, idExamination);

                return query.List<Payment_ExaminationActEntity>();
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
        /// Returns payments with PaymentDate in the half-open range from startDay up to, but not
        /// including, endDay.
        /// </summary>
        public IList<Payment_ExaminationActEntity> GetListPayment_ExaminationActByDate(DateTime startDay, DateTime endDay)
        {
            ISession session = createSession();
            try
            {
                // Because the upper bound is strict, midnight of one day as startDay and midnight
                // of the next as endDay cover exactly one day; passing the same value twice
                // returns nothing.
                string HQL = "SELECT entity FROM Payment_ExaminationActEntity as entity WHERE (entity.PaymentDate >= ?) and (entity.PaymentDate < ?)";

                IQuery query = session.CreateQuery(HQL);
                   
                    // SetDateTime keeps the time of day, so a startDay carrying a time excludes
                    // earlier payments on that same day.
                    query.SetDateTime(0, startDay);
                    query.SetDateTime(1, endDay);                    

                return query.List<Payment_ExaminationActEntity>();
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
        /// Returns payments linked to the Receipt_ExpenseEntity with the given Id.
        /// </summary>
        public IList<Payment_ExaminationActEntity> SelectAllPayment_ExaminationActReceiptExpenseId(int idReceiptExpense)
        {
            ISession session = createSession();
            try
            {
                // A payment with no receipt-expense link has no Id to compare, so it is not
                // returned.
                string HQL = "SELECT entity FROM Payment_ExaminationActEntity as entity WHERE entity.Receipt_ExpenseEntity.Id = ?";

                IQuery query = session.CreateQuery(HQL);                                
                    query.SetInt32(0, idReceiptExpense);

                return query.List<Payment_ExaminationActEntity>();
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
