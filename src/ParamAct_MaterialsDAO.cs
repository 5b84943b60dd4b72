/*
 * Gets all data access from BaseDAO, with ParamAct_MaterialsEntity keyed by the composite
 * ParamAct_MaterialsPK.
 */
using DAOInterfaces;
using HibernateDAO.Base;
using Entities;
using NHibernate;
using HibernateDAO.Transactions;

namespace HibernateDAO
{
    public class ParamAct_MaterialsDAO : BaseDAO<ParamAct_MaterialsEntity, Entities.PrimaryKeys.ParamAct_MaterialsPK>, IParamAct_MaterialsDAO
    {
    }
}
