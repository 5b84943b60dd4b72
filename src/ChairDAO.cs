/*
 * Gives ChairEntity the inherited BaseDAO data access, keyed by int.
 */
using Entities;

using NHibernate;
using log4net;

using DAOInterfaces.Base;
using DAOInterfaces;

using HibernateDAO.Base;

namespace HibernateDAO
{
    public class ChairDAO : BaseDAO<ChairEntity, int>, IChairDAO
    {

    }
}
