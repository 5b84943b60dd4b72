/*
 * Binds BaseDAO, keyed by int, to XuatKhoThuocEntity, adding nothing.
 */
using DAOInterfaces;
using Entities;
using HibernateDAO.Base;

namespace HibernateDAO
{
    public class XuatKhoDAO : BaseDAO<XuatKhoThuocEntity, int>, IXuatKhoDAO
    {
        
    }
}
