/*
 * Reads ChiTietNhapKhoThuocEntity rows whose Nhap_Kho_Thuoc_Id matches a given id, using an HQL
 * query on a BaseDAO session and mapping failures to application exceptions.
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
    public class ChiTietNhapKhoDAO : BaseDAO<ChiTietNhapKhoThuocEntity, int>, IChiTietNhapKhoDAO
    {

        public  IList<ChiTietNhapKhoThuocEntity> SelectAllChiTietNhapKhoByIdNhapKho(int idNhapKho)
        {
            ISession session = createSession();
            try
            {
                // The positional ? is bound by index 0 below, so the id is passed as a query
                // parameter, not joined into the text.
                string hql = "FROM ChiTietNhapKhoThuocEntity as entity WHERE entity.Nhap_Kho_Thuoc_Id = ? ";
                IQuery qry = session.CreateQuery(hql);
                qry.SetInt32(0, idNhapKho);
                return qry.List<ChiTietNhapKhoThuocEntity>();
            }
            catch (ADOException ex)
            {
                // ADO-level errors close the session, then throw whatever CheckDisConnection
                // returns.
                CloseSession(session);
                throw CheckDisConnection(ex);
            }
            catch
            {
                // Any other failure closes the session and becomes a CommonException tagged
                // ErrorSqlSelect.
                CloseSession(session);
                CommonException exception = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                exception.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw exception;
            }
        }

    }
}
