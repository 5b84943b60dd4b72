/*
 * Queries ExpenseLaboEntity records through HQL by supplier, material, patient, employee, expense
 * code and Expense_Date range, opening one session per call with createSession. Supplier and
 * material filters use inner joins on SupplierEntity and MaterialEntity, while patient and
 * employee filters follow the association path to the id. Date filters run from midnight of
 * fromDate up to, but not including, midnight after toDate. Sessions stay open after success and
 * are closed on failure, where an ADOException goes through CheckDisConnection and any other
 * failure becomes a CommonException coded ErrorSqlSelect.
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
    public class ExpenseLaboDAO : BaseDAO<ExpenseLaboEntity, Int32>, IExpenseLaboDAO
    {
        /// <summary>
        /// Returns expenses dated within the inclusive day range fromDate..toDate. The time of day
        /// on both arguments is ignored.
        /// </summary>
        public IList<ExpenseLaboEntity> SelectAllExpenseLaboByDateTime(DateTime fromDate, DateTime toDate)
        {
            ISession session = createSession();
            try
            {

                string queryString = "FROM ExpenseLaboEntity as entity " +
                                     "WHERE entity.Expense_Date >= :fromDate " +
                                     "AND entity.Expense_Date < :toDate";
                IQuery query = session.CreateQuery(queryString);
                query.SetDateTime("fromDate", fromDate.Date);
                // Adding one day to the truncated toDate makes the whole last day count. A toDate
                // of 08:00 on day B gives the bound (B+1) 00:00, so an expense at B 23:59 is
                // included and one at (B+1) 00:00 is not. If toDate is earlier than fromDate, no
                // row can satisfy both bounds.
                query.SetDateTime("toDate", toDate.Date.AddDays(1));

                // The session is not closed on this path, so the returned entities remain loaded
                // in an open session.
                return query.List<ExpenseLaboEntity>();
            }
            catch (ADOException e)
            {
                // The session is closed first so a failed query does not leave it open. The
                // exception CheckDisConnection returns is then thrown.
                CloseSession(session);
                throw CheckDisConnection(e);
            }
            catch
            {
                // Non-ADO failures lose their original exception and surface as a CommonException
                // with a fixed message and the ErrorSqlSelect code.
                CloseSession(session);
                CommonException Exception = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                Exception.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw Exception;
            }
        }
        #region IExpenseLaboDAO Members

        /// <summary>
        /// Returns expenses whose supplier id equals idLabo. The inner join drops expenses that
        /// have no supplier.
        /// </summary>
        public IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdLabo(int idLabo)
        {
            ISession session = createSession();
            try
            {
                // "SELECT entity" keeps each result as one ExpenseLaboEntity. Without it, a join
                // query would return rows pairing both aliases.
                string queryString = "SELECT entity FROM ExpenseLaboEntity as entity " +
                                     "inner join entity.SupplierEntity as entityLabo WHERE " +
                                     "entityLabo.Id = ? ";
                IQuery query = session.CreateQuery(queryString);
                query.SetInt32(0, idLabo);
                return query.List<ExpenseLaboEntity>();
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
        /// Matches Expense_Labo_Code exactly, with no wildcards added, unlike the patient-name
        /// search.
        /// </summary>
        public IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByExpenseCode(string ExpenseCode)
        {
            ISession session = createSession();
            try
            {
                string queryString = "SELECT entity FROM ExpenseLaboEntity as entity  " +                                    
                                     "WHERE entity.Expense_Labo_Code = ? ";
                IQuery query = session.CreateQuery(queryString);
                query.SetString(0, ExpenseCode);
                return query.List<ExpenseLaboEntity>();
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
        /// Returns expenses whose patient id equals PatientID, reached through the PatientEntity
        /// association path rather than an explicit join.
        /// </summary>
        public IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByPatientID(int PatientID)
        {
            ISession session = createSession();
            try
            {
                string queryString = "SELECT entity FROM ExpenseLaboEntity as entity  " +
                                     "WHERE entity.PatientEntity.Id = ? ";
                IQuery query = session.CreateQuery(queryString);
                query.SetInt32(0, PatientID);
                return query.List<ExpenseLaboEntity>();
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
        /// Works like the patient lookup but goes through the EmployeeEntity association.
        /// </summary>
        public IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByEmployeeID(int EmployeeID)
        {
            ISession session = createSession();
            try
            {
                string queryString = "SELECT entity FROM ExpenseLaboEntity as entity  " +
                                     "WHERE entity.EmployeeEntity.Id = ? ";
                IQuery query = session.CreateQuery(queryString);
                query.SetInt32(0, EmployeeID);
                return query.List<ExpenseLaboEntity>();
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
        /// Does a contains-search on the patient's Name. The value is wrapped in %, so "An" matches
        /// any name containing "An". An empty or null PatientName becomes "%%" and matches every
        /// expense whose patient name is not null.
        /// </summary>
        public IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByPatientName(string PatientName)
        {
            ISession session = createSession();
            try
            {
                string queryString = "SELECT entity FROM ExpenseLaboEntity as entity  " +
                                     "WHERE entity.PatientEntity.Name LIKE ? ";
                IQuery query = session.CreateQuery(queryString);
                query.SetString(0, "%" + PatientName + "%");
                return query.List<ExpenseLaboEntity>();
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
        /// Both inner joins must match, so only expenses with this supplier and this material, and
        /// with neither association missing, are returned.
        /// </summary>
        public IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdLaboAndIdMaterial(int idLabo, int idMaterialLabo)
        {
            ISession session = createSession();
            try
            {
                string queryString = "SELECT entity FROM ExpenseLaboEntity as entity " +
                                     "inner join entity.SupplierEntity as entityLabo " +
                                     "inner join entity.MaterialEntity as entityMaterial " +
                                     "WHERE entityLabo.Id = ? and entityMaterial.Id = ? ";
                IQuery query = session.CreateQuery(queryString);
                // Index 0 is the supplier id and index 1 the material id, in the order the "?"
                // markers appear in the WHERE clause.
                query.SetInt32(0, idLabo);
                query.SetInt32(1, idMaterialLabo);
                return query.List<ExpenseLaboEntity>();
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
        /// Returns expenses that use material idMaterialLabo, found through an inner join on
        /// MaterialEntity.
        /// </summary>
        public IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdMaterialLabo(int idMaterialLabo)
        {
            ISession session = createSession();
            try
            {
                string queryString = "SELECT entity FROM ExpenseLaboEntity as entity " +
                                     "inner join entity.MaterialEntity as entityMaterialLabo " +                                    
                                     "WHERE entityMaterialLabo.Id = ? ";
                IQuery query = session.CreateQuery(queryString);
                query.SetInt32(0, idMaterialLabo);
                return query.List<ExpenseLaboEntity>();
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
        /// Combines the supplier filter with the inclusive day range. The supplier id uses a
        /// positional marker, while the dates use named parameters.
        /// </summary>
        public IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdDateTimeLabo(int idLabo, DateTime fromDate, DateTime toDate)
        {
            ISession session = createSession();
            try
            {
                string queryString = "SELECT entity FROM ExpenseLaboEntity as entity " +
                                     "inner join entity.SupplierEntity as entityLabo WHERE " +
                                     "entityLabo.Id = ? " +
                                     "AND entity.Expense_Date >= :fromDate " +
                                     "AND entity.Expense_Date < :toDate";
                IQuery query = session.CreateQuery(queryString);
                // The single positional marker takes index 0, and the dates are bound by their
                // names.
                query.SetInt32(0, idLabo);
                query.SetDateTime("fromDate", fromDate.Date);
                query.SetDateTime("toDate", toDate.Date.AddDays(1));

                return query.List<ExpenseLaboEntity>();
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
        /// Applies the employee filter with the same day range. For example, EmployeeID 5, fromDate
        /// on day A and toDate on day B return that employee's expenses from A 00:00 up to but
        /// excluding (B+1) 00:00.
        /// </summary>
        public IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdDateTimeEmployeeID(int EmployeeID, DateTime fromDate, DateTime toDate)
        {
            ISession session = createSession();
            try
            {
                string queryString = "SELECT entity FROM ExpenseLaboEntity as entity " +
                                     "WHERE entity.EmployeeEntity.Id = ? " +
                                     "AND entity.Expense_Date >= :fromDate " +
                                     "AND entity.Expense_Date < :toDate";
                IQuery query = session.CreateQuery(queryString);
                query.SetInt32(0, EmployeeID);
                query.SetDateTime("fromDate", fromDate.Date);
                query.SetDateTime("toDate", toDate.Date.AddDays(1));

                return query.List<ExpenseLaboEntity>();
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
        /// Applies the material filter with the same inclusive day range, through the inner join on
        /// MaterialEntity.
        /// </summary>
        public IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByIdDateTimeMaterialLabo(int idMaterialLabo, DateTime fromDate, DateTime toDate)
        {
            ISession session = createSession();
            try
            {
                string queryString = "SELECT entity FROM ExpenseLaboEntity as entity " +
                                     "inner join entity.MaterialEntity as entityMaterialLabo " +
                                     "WHERE entityMaterialLabo.Id = ? " +
                                     "AND entity.Expense_Date >= :fromDate " +
                                     "AND entity.Expense_Date < :toDate";
                IQuery query = session.CreateQuery(queryString);
                query.SetInt32(0, idMaterialLabo);
                query.SetDateTime("fromDate", fromDate.Date);
                query.SetDateTime("toDate", toDate.Date.AddDays(1));
                return query.List<ExpenseLaboEntity>();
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
        /// Applies all three filters together: material, supplier and the inclusive day range. Both
        /// joins must match.
        /// </summary>
        public IList<ExpenseLaboEntity> SelectAllExpenseLabo_ByDateTimeIdLaboIdMaterial(int idLabo, int idMaterialLabo, DateTime fromDate, DateTime toDate)
        {
            ISession session = createSession();
            try
            {
                string queryString = "SELECT entity FROM ExpenseLaboEntity as entity " +
                                     "inner join entity.MaterialEntity as entityMaterialLabo " +
                                     "inner join entity.SupplierEntity as entityLabo " +
                                     "WHERE entityMaterialLabo.Id = ? " +
                                     "AND entityLabo.Id = ? " +
                                     "AND entity.Expense_Date >= :fromDate " +
                                     "AND entity.Expense_Date < :toDate";
                IQuery query = session.CreateQuery(queryString);
                // Binding order follows the query text, not the argument list. Material is the
                // first "?", so idMaterialLabo goes to index 0 and idLabo to index 1, the reverse
                // of the method's argument order. Swapping them would match the wrong ids.
                query.SetInt32(0, idMaterialLabo);
                query.SetInt32(1, idLabo);
                query.SetDateTime("fromDate", fromDate.Date);
                query.SetDateTime("toDate", toDate.Date.AddDays(1));
                return query.List<ExpenseLaboEntity>();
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
