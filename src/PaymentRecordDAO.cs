/*
 * Reads PaymentRecordEntity rows through three HQL queries. Two of them find the records linked to
 * an examination through Examination_PaymentEntity, and one finds the records of a
 * receipt/expense. Each opens its own session, binds a single positional int, reads the list and
 * closes the session. Errors follow the BaseDAO pattern with ErrorSqlSelect.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.SqlTypes;
using System.Resources;
using System.Collections;
using Entities;
using ExceptionTranslator;
using DAOInterfaces;
using DAOInterfaces.Base;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Type;
using NHibernate.Criterion;
using log4net;
using HibernateDAO.Base;
using AppcationExceptions;

namespace HibernateDAO
{
    /// <summary>
    /// Chuyên các phương thức truy cập cơ sở dữ liệu cho PaymentRecord
    /// </summary>
    public class PaymentRecordDAO : BaseDAO<PaymentRecordEntity, int>, IPaymentRecordDAO
    {
        /// <summary>
        /// Lấy ra danh sách phiếu chi tương ứng  với ID phiếu khám
        /// </summary>
        public System.Collections.Generic.IList<PaymentRecordEntity> SelectAllByExaminationID(ExaminationEntity entity)
        {
            // Only entity.Id is used, and the filter goes through the link's Id.ExaminationID
            // path. A null entity throws inside the try, so it comes back as the select
            // CommonException rather than a bare NullReferenceException.
            ISession session = createSession();
            try
            {
                // Selecting entity through an inner join yields one row per matching link row, so
                // a record linked twice to the same examination appears twice. Records with no
                // link row are left out.
                string strHQL = "SELECT entity " +
                                "FROM PaymentRecordEntity as entity " +
                                "INNER JOIN Examination_PaymentEntity as ep_entity ON entity.Id=ep_entity.PaymentRecord.Id " +
                                "WHERE ep_entity.Id.ExaminationID = ?";
                IQuery query = session.CreateQuery(strHQL);
                query.SetInt32(0, entity.Id);
                IList<PaymentRecordEntity> list = query.List<PaymentRecordEntity>();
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
                this.CloseSession(session);
                CommonException exp = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw exp;
            }
        }

        /// <summary>
        /// Lấy ra danh sách phiếu chi tương ứng  với ID phiếu khám
        /// </summary>
        public System.Collections.Generic.IList<PaymentRecordEntity> SelectAllByExaminationID(int i)
        {
            // Takes a plain examination id and filters on the link's Examination association Id
            // rather than on Id.ExaminationID.
            ISession session = createSession();
            try
            {
                string strHQL = "SELECT entity " +
                                "FROM PaymentRecordEntity as entity " +
                                "INNER JOIN Examination_PaymentEntity as ep_entity " +
                                "ON entity.Id=ep_entity.PaymentRecord.Id " +
                                "WHERE ep_entity.Examination.Id = ?";
                IQuery query = session.CreateQuery(strHQL);
                // The single positional parameter at index 0 is the examination id i, and no
                // ordering is added.
                query.SetInt32(0, i);
                IList<PaymentRecordEntity> list = query.List<PaymentRecordEntity>();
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
                this.CloseSession(session);
                CommonException exp = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw exp;
            }
        }



        /// <summary>
        /// lấy ra danh sách PaymentRecord ứng với ReceiptExpenseID
        /// </summary>
        public IList<PaymentRecordEntity> SelectAllPaymentRecordByReceipt_expenseID(int i)
        {
            // Uses no join: it matches records whose Receipt_Expense association has Id i. A
            // record with no Receipt_Expense never matches, and results are unordered.
            ISession session = createSession();
            try
            {
                string strHQL = "SELECT entity " +
                                "FROM PaymentRecordEntity as entity " +
                                "WHERE entity.Receipt_Expense.Id = ?";
                IQuery query = session.CreateQuery(strHQL);
                
                query.SetInt32(0, i);
                IList<PaymentRecordEntity> list = query.List<PaymentRecordEntity>();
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
                this.CloseSession(session);
                CommonException exp = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                exp.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw exp;
            }
        }

    }
}
