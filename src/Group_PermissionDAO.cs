/*
 * Reads Group_PermissionEntity rows, whose key is the composite Group_PermissionPK of a group id
 * and a function id, through HQL on the key's parts. SelectById replaces the BaseDAO lookup with a
 * query on both key fields, and SelectByGroupId returns every permission row for one group. Both
 * close the session themselves once results are read. Errors go to CheckDisConnection or become a
 * CommonException with ADO_DATA_READ_CANNOT.
 */
using HibernateDAO.Base;
using System.Collections.Generic;
using NHibernate;
using AppcationExceptions;
using ExceptionTranslator;
using DAOInterfaces;
using NHibernate.Criterion;
using Entities;
using Entities.PrimaryKeys;

namespace HibernateDAO
{
    #region Group_PermissionDAO
    /// <summary>
    /// HibernateDAO : Group_PermissionDAO
    /// EntityType   : Group_PermissionEntity
    /// PrimaryType  : Group_PermissionPK
    /// </summary>
    public class Group_PermissionDAO
        : BaseDAO<Group_PermissionEntity, Group_PermissionPK>, IGroup_PermissionDAO
    {
        public override Entities.Group_PermissionEntity SelectById(Entities.PrimaryKeys.Group_PermissionPK id)
        {
            ISession s = createSession();

            try
            {
                // Matching on entity.Id.GroupID and entity.Id.FunctionID compares the two key
                // components directly, so both parts of the key are needed. GroupID binds as an
                // int at index 0 and FunctionID as a string at index 1.
                IQuery q = s.CreateQuery("FROM Group_PermissionEntity as entity WHERE (entity.Id.GroupID=?) AND (entity.Id.FunctionID=?)");
                q.SetInt32(0, id.GroupID);
                q.SetString(1, id.FunctionID);
                // UniqueResult gives null when the pair has no row; the session is closed only
                // after the entity has been read.
                Group_PermissionEntity entity = q.UniqueResult<Group_PermissionEntity>();
                s.Close();
                return entity;
            }
            catch (NHibernate.ADOException ex)
            {
                CloseSession(s);
                throw CheckDisConnection(ex);
            }
            catch
            {
                CloseSession(s);
                CommonException exceptionError = new CommonException("Không thể đọc được dữ liệu!",
                        "BaseDAO",
                        "Delete(EntityType entity,TransactionState state)");

                exceptionError.ErrorCode = (int)ErrorCodes.ADO_DATA_READ_CANNOT;
                throw exceptionError;
            }
        }

        public IList<Group_PermissionEntity> SelectByGroupId(int groupID)
        {
            ISession s = createSession();

            try
            {
                IQuery q = s.CreateQuery("FROM Group_PermissionEntity as entity WHERE (entity.Id.GroupID=?)");
                q.SetInt32(0, groupID);
                IList<Group_PermissionEntity> list = q.List<Group_PermissionEntity>();
                s.Close();
                return list;
            }
            catch (NHibernate.ADOException ex)
            {
                CloseSession(s);
                throw CheckDisConnection(ex);
            }
            catch
            {
                CloseSession(s);
                CommonException exceptionError = new CommonException("Không thể đọc được dữ liệu!",
                        "BaseDAO",
                        "Delete(EntityType entity,TransactionState state)");

                exceptionError.ErrorCode = (int)ErrorCodes.ADO_DATA_READ_CANNOT;
                throw exceptionError;
            }
        }
    }

    #endregion
}
