/*
 * Data access for PrescriptionEntity with an int key, using only what BaseDAO supplies.
 */
using NHibernate;
using NHibernate.Type;
using NHibernate.Criterion;

using log4net;

using Entities;
using Entities.TOs;
using Entities.Commons;

using DAOInterfaces;

using HibernateDAO.Base;

namespace HibernateDAO
{
    public class PrescriptionDAO : BaseDAO<PrescriptionEntity, int>, IPrescriptionDAO
    {
    }
}
