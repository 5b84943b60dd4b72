/*
 * Data access for Additional_User_PermissionEntity, keyed by Additional_User_PermissionPK, adding
 * nothing beyond what BaseDAO supplies.
 */
using NHibernate;
using NHibernate.Type;
using NHibernate.Criterion;

using log4net;

using Entities;
using Entities.PrimaryKeys;
using Entities.TOs;
using Entities.Commons;

using DAOInterfaces;

using HibernateDAO.Base;

namespace HibernateDAO
{
    public class Additional_User_PermissionDAO : BaseDAO<Additional_User_PermissionEntity, Additional_User_PermissionPK>, IAdditional_User_PermissionDAO
    {
    }
}
