/*
 * Gets all data access from BaseDAO, with TypeActionEntity keyed by int.
 */
using DAOInterfaces;
using HibernateDAO.Base;
using Entities;
using NHibernate;
using HibernateDAO.Transactions;

namespace HibernateDAO
{
    public class TypeActionDAO : BaseDAO<TypeActionEntity, int>, ITypeActionIDAO
    {
    }
}
