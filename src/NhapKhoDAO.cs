/*
 * Lists NhapKhoThuocEntity records whose IsDaNhapKho equals a given integer, using a parameterised
 * HQL query on a BaseDAO session and mapping failures to application exceptions.
 */
using DAOInterfaces;
using Entities;
using HibernateDAO.Base;
using System.Collections;
using System.Collections.Generic;
using AppcationExceptions;
using NHibernate;

namespace HibernateDAO
{
    public class NhapKhoDAO : BaseDAO<NhapKhoThuocEntity, int>, INhapKhoDAO
    {


        public IList<NhapKhoThuocEntity> SelectAllNhapKhoThuocByTrangThai(int isDaNhap)
        {
            ISession session = createSession();
            try
            {
                string hql = "FROM NhapKhoThuocEntity as entity WHERE entity.IsDaNhapKho = ? ";
                IQuery qry = session.CreateQuery(hql);
                qry.SetInt32(0, isDaNhap);
                // List runs the query and fills the list here, so the results are already loaded
                // when the session closes on the next line.
                IList<NhapKhoThuocEntity> list = qry.List<NhapKhoThuocEntity>();
                session.Close();
                return list;
            }
            catch (ADOException ex)
            {
                // Database errors close the session and rethrow whatever CheckDisConnection
                // returns.
                CloseSession(session);
                throw CheckDisConnection(ex);
            }
            catch
            {
                // Other errors also close the session and become a CommonException tagged
                // ErrorSqlSelect.
                CloseSession(session);
                CommonException exception = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                exception.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw exception;
            }
        }
    }
}
