/*
 * Reads payment data linked to examinations through Examination_PaymentEntity, whose id is the
 * composite Examination_PaymentPK holding an examination id and a payment record id. One method
 * totals the payment amounts for an examination; the other lists the link rows for a payment
 * record. Both close their session before returning and translate failures through
 * CheckDisConnection or CommonException.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Cfg;
using DAOInterfaces;
using Entities;
using System.Collections;
using HibernateDAO.Base;
using Entities.PrimaryKeys;
using AppcationExceptions ;
using ExceptionTranslator;

namespace HibernateDAO
{
    public class Examination_PaymentDAO :BaseDAO<Examination_PaymentEntity,Examination_PaymentPK> , IExamination_PaymentDAO
    {
        #region IExamination_PaymentDAO Members

        /// <summary>
        /// Sums Amount over the payment records linked to examination axaminationID, matched
        /// through the composite key's ExaminationID.
        /// </summary>
        public int SumMoneyPaymentOfExamination(int axaminationID)
        {
            ISession session = createSession();
            try
            {
                string queryString = "SELECT sum(entity.PaymentRecord.Amount)" +
                                     "FROM Examination_PaymentEntity as entity " +
                                     "WHERE entity.Id.ExaminationID = ?";
                IQuery query = session.CreateQuery(queryString);
                query.SetInt32(0, axaminationID);
               // With no matching rows the sum is null, and Convert.ToInt32(null) yields 0. A
               // total beyond the Int32 range throws OverflowException, which the general catch
               // turns into a CommonException.
               int sum = Convert.ToInt32( query.UniqueResult());
               session.Close();
               return sum;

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
        /// Returns the link rows whose composite key holds this PaymentRecordID. The list is fully
        /// read before the session is closed.
        /// </summary>
        public IList<Examination_PaymentEntity> SelectByPaymentRecordId(int PaymentRecordId)
        {
            ISession session = createSession();
            try
            {
                string queryString = "SELECT examination_payment " +
                                     "FROM Examination_PaymentEntity AS examination_payment " +
                                     " "+
                                     "WHERE examination_payment.Id.PaymentRecordID=? ";
                IQuery query = session.CreateQuery(queryString);
                query.SetInt32(0, PaymentRecordId);
                IList<Examination_PaymentEntity> list = query.List<Examination_PaymentEntity>();
                session.Close();
                return list;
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
