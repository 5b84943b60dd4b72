/*
 * Gets all data access from BaseDAO, with Patient_ClinicalRecordEntity keyed by the composite
 * Patient_ClinicalRecordPK.
 */
using NHibernate;
using Entities;
using Entities.PrimaryKeys;
using HibernateDAO.Base;
using DAOInterfaces;
using AppcationExceptions;

namespace HibernateDAO
{
    public class Patient_ClinicalRecordDAO : BaseDAO<Patient_ClinicalRecordEntity, Patient_ClinicalRecordPK >, IPatient_ClinicalRecordDAO
    {

    }
}
