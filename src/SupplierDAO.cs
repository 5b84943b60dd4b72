/*
 * Supplier lookups on top of the generic BaseDAO operations: a substring search by name, a variant
 * that also runs the Persist pass over its results, and a filter on the Is_Supplier_Labo value.
 * Each query uses its own session, closed after the list is read, and maps failures the same way
 * BaseDAO does.
 */
using System.Data.OleDb;

using System.Collections.Generic;
using Entities;
using ExceptionTranslator;
using DAOInterfaces;
using DAOInterfaces.Base;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Type;
using NHibernate.Criterion;
using log4net;
using AppcationExceptions;
using HibernateDAO.Base;

namespace HibernateDAO
{
    /// <summary>
    /// Chuyên các phương thức truy cập cơ sở dữ liệu cho SupplierEntity
    /// </summary>
    public class SupplierDAO : BaseDAO<SupplierEntity, int>, ISupplierDAO
    {
        /// <summary>
        /// Lây nay danh sách nhà cung cấp tương ung với tên nền cung cấp
        /// </summary>
        /// <param name="name"> tên để selesct</param>
        /// <returns>SupplierEntity</returns>
        public IList<SupplierEntity> SelectSupplierByName(string name)
        {
            // Substring match on Supplier_Name: "abc" is sent as "%abc%", and a null name becomes
            // "%%", which matches every supplier with a non-null name. No ordering is applied.
            ISession session = createSession();
            try
            {
                string strHQL = "FROM SupplierEntity as entity " +
                                "WHERE entity.Supplier_Name LIKE :name ";
                
                IQuery query =  session.CreateQuery (strHQL);
                // Binding through the named :name parameter means characters such as % or _ inside
                // name still act as LIKE wildcards, but the text never becomes part of the HQL
                // itself.
                query.SetString("name", "%" + name + "%");
                IList<SupplierEntity> listEntity = query.List<SupplierEntity>();

                session.Close();
                return listEntity;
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
        /// Runs the same search as the one-argument overload. When lazyState is false, each result
        /// is passed to Persist before the session closes, as in the lazyState overloads of
        /// BaseDAO.
        /// </summary>
        public IList<SupplierEntity> SelectSupplierByName(string name, bool lazyState)
        {
            ISession session = createSession();
            try
            {
                string strHQL = "FROM SupplierEntity as entity " +
                                "WHERE entity.Supplier_Name LIKE :name ";

                IQuery query = session.CreateQuery(strHQL);
                query.SetString("name", "%" + name + "%");
                IList<SupplierEntity> listEntity = query.List<SupplierEntity>();

                if (!lazyState)
                    for (int i = 0; i < listEntity.Count; i++)
                        session.Persist(listEntity[i]);

                session.Close();
                return listEntity;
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
        /// Lây nay danh sách tât cả nhà cung cấp tương ung là Labo
        /// </summary>
        /// <returns>SupplierEntity</returns>
        public IList<SupplierEntity> SelectAllSupplierByIsLabo(int isLabo)
        {
            // Passes isLabo through as an int and matches Is_Supplier_Labo exactly. The method
            // does not check the value, so any int is queried as given, and a value no supplier
            // has gives an empty list.
            ISession session = createSession();
            try
            {
                string strHQL = "FROM SupplierEntity as entity "+
                                "WHERE entity.Is_Supplier_Labo = ? ";
                IQuery query = session.CreateQuery (strHQL);
                query.SetInt32(0, isLabo);
                IList<SupplierEntity> listEntity = query.List<SupplierEntity>();
                session.Close();
                return listEntity;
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
