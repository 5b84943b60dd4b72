/*
 * Searches ParamAct records by partial code and partial name, optionally narrowed to one related
 * ParamAct. An idRelativeParamAct of 0 drops that filter; any other value adds a match on
 * RelativeParamAct.Id. Both branches close the session before returning the list.
 */
using System.Collections.Generic;

using Entities;

using NHibernate;
using log4net;

using DAOInterfaces.Base;
using DAOInterfaces;

using HibernateDAO.Base;

namespace HibernateDAO
{
    public class ParamActDAO : BaseDAO<ParamActEntity, int>, IParamActDAO
    {
        /// <summary>
        /// lazyState only decides whether the Persist loop runs on the results; the query is the
        /// same either way.
        /// </summary>
        public IList<ParamActEntity> SearchBy_Id_Name_IdRelativeParamAct(string code, string name, int idRelativeParamAct, bool lazyState)
        {
            ISession session = createSession();
            try
            {   
                string sql;
                // Zero means no related-ParamAct filter. For example, code "A", name "" and Id 0
                // return every record whose code contains "A".
                if (idRelativeParamAct == 0)
                {
                    sql= "FROM ParamActEntity as entity WHERE entity.ParamActCode LIKE :code AND entity.ParamActName LIKE :name ";
                    IQuery query = session.CreateQuery(sql);
                    // Both search strings are wrapped in %, so a null or empty value matches every
                    // row on that column.
                    query.SetString("code", "%" + code + "%");
                    query.SetString("name", "%" + name + "%");

                    IList<ParamActEntity> list = query.List<ParamActEntity>();
                    if (!lazyState)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            session.Persist(list[i]);
                        }
                    }
                    session.Close();
                    return list;
                }
                // Any nonzero Id, negative ones included, is matched exactly. Records with no
                // related ParamAct fail the comparison and are left out.
                sql = "FROM ParamActEntity as entity WHERE entity.ParamActCode LIKE :code AND entity.ParamActName LIKE :name AND entity.RelativeParamAct.Id = :idRelativeParamAct ";
                IQuery query1 = session.CreateQuery(sql);
                query1.SetString("code", "%" + code + "%");
                query1.SetString("name", "%" + name + "%");
                query1.SetInt32("idRelativeParamAct",idRelativeParamAct);

                IList<ParamActEntity> list1 = query1.List<ParamActEntity>();
                if (list1 != null)
                {
                    if (!lazyState)
                    {
                        for (int i = 0; i < list1.Count; i++)
                        {
                            session.Persist(list1[i]);
                        }
                    }
                }
                session.Close();
                return list1;
            }
            catch (ADOException adoEx)
            {
                CloseSession(session);
                throw CheckDisConnection(adoEx);
            }
            catch
            {
                CloseSession(session);
                AppcationExceptions.CommonException ex = new AppcationExceptions.CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                ex.ErrorCode = (int)AppcationExceptions.ExceptionCode.ErrorSqlSelect;
                throw ex;
            }
        }
    }
}
