/*
 * Binds BaseDAO, keyed by int, to ChiTietXuatKhoThuocEntity, adding nothing.
 */
using DAOInterfaces;
using Entities;
using HibernateDAO.Base;

namespace HibernateDAO
{
    public class ChiTietXuatKhoDAO : BaseDAO<ChiTietXuatKhoThuocEntity, int>, IChiTietXuatKhoDAO
    {
        
    }
}
