using Entities;

using NHibernate;
using log4net;

using DAOInterfaces.Base;
using DAOInterfaces;

using HibernateDAO.Base;

namespace HibernateDAO
{
    /// <summary>
    /// All data access for groups comes from the base class.
    /// </summary>
    public class GroupDAO : BaseDAO<GroupEntity, int>, IGroupDAO
    {
    }
}
