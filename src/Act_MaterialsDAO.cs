/*
 * Finds the Act_Materials rows that use one material, adding a single HQL query to the generic
 * BaseDAO. The query joins each row to its Material association and filters on that material's Id.
 * On failure it closes the session and rethrows a translated exception.
 */
using System.Collections.Generic;

using Entities;
using Entities.PrimaryKeys;

using NHibernate;
using log4net;

using DAOInterfaces.Base;
using DAOInterfaces;

using HibernateDAO.Base;

namespace HibernateDAO
{
    public class Act_MaterialsDAO : BaseDAO<Act_MaterialsEntity, Act_MaterialsPK>, IAct_MaterialsDAO
    {
        /// <summary>
        /// Tim kiem danh sách vật phẩm sử dụng theo  IdMaterial
        /// </summary>
        /// <param name="idMaterial"></param>
        /// <returns></returns>
        public IList<Act_MaterialsEntity> SelectAllAct_MaterialsByIdMaterial(int idMaterial)
        {

            ISession session = createSession();
            try
            {
                // The inner join follows the Material association, so rows without a Material are
                // never returned. The select clause yields the Act_Materials entities themselves
                // rather than entity pairs.
                string sql = "Select tb_act_materials From Act_MaterialsEntity as tb_act_materials "
                           + " inner join tb_act_materials.Material as  material Where (material.Id=?)";
                IQuery query = session.CreateQuery(sql);
                // Index 0 binds the single ? in the query.
                query.SetInt32(0, idMaterial);
                return query.List<Act_MaterialsEntity>();
            }
            catch (ADOException adoEx)
            {
                // The session is closed only on these error paths; the success path returns the
                // list without closing it here.
                CloseSession(session);
                // The exception built by CheckDisConnection is thrown in place of adoEx.
                throw CheckDisConnection(adoEx);
            }
            catch
            {
                CloseSession(session);
                // Any other failure is replaced by a CommonException carrying the select error
                // code, so the original exception does not reach the caller.
                AppcationExceptions.CommonException ex = new AppcationExceptions.CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                ex.ErrorCode = (int)AppcationExceptions.ExceptionCode.ErrorSqlSelect;
                throw ex;
            }
        }
    }
}
