/*
 * Adds two HQL lookups for DistrictEntity on top of the generic BaseDAO operations, each on its
 * own session that is closed once the list is read. Failures follow the base pattern: an
 * ADOException goes through CheckDisConnection, and anything else becomes a CommonException with
 * ErrorSqlSelect.
 */
using System.Data.OleDb;
using System.Data.SqlTypes;
using System.Resources;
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
    /// Chuyên các phương thức truy cập cơ sở dữ liệu cho DistrictEntity
    /// </summary>
    public class DistrictDAO : BaseDAO<DistrictEntity, int>, IDistrictDAO
    {

        /// <summary>
        /// Both national and province ids must match; the result is unordered.
        /// </summary>
        public IList<DistrictEntity> SelectAllDistrictByIdNationalandIDProvince(int idNational, int idProvince)
        {
            // Positional parameters bind in order: index 0 is the national id and index 1 the
            // province id, so swapping the arguments queries the wrong pair without any error.
            // When nothing matches, the result is an empty list.
            ISession session = createSession();
            try
            {
                string strHQL = " FROM DistrictEntity as entity " +
                    " WHERE entity.NationalID = ? and entity.ProvinceID = ? ";
                IQuery query = session.CreateQuery(strHQL);
                // Both conditions are joined with and, so a district is returned only when its
                // national and province ids each equal the given values.
                query.SetInt32(0, idNational);
                query.SetInt32(1, idProvince);

                IList<DistrictEntity> list = query.List<DistrictEntity>();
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
        /// Lấy ra một đối tượng DistrictEntity tương ứng với ID truyền vào.
        /// </summary>
        /// <param name="id">ID của đối tượng cần lấy thông tin</param>
        /// <returns>Entity tương ứng theo ID</returns>
        public DistrictEntity SelectAllDistrictById(int id)
        {
            // Looks up by Id through HQL rather than Get. It returns the first row of the list, or
            // null when no row matches.
            ISession session = createSession();
            try
            {
                string strHQL = "FROM DistrictEntity as entity "+
                                "WHERE entity.Id = ? ";
                IQuery query = session.CreateQuery(strHQL);
                query.SetInt32(0, id);
                IList<DistrictEntity> listEntity = query.List<DistrictEntity>();

                // The list is fully read by List before Close, so inspecting it after the session
                // closes needs no open session.
                session.Close();
                if (listEntity != null && listEntity.Count > 0)
                    return listEntity[0];
                else
                    return null;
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
