using Entities;
using Entities.PrimaryKeys;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for Patient_ClinicalRecordEntity.</summary>
    public interface IPatient_ClinicalRecordDAO : IBaseDAO<Patient_ClinicalRecordEntity, Patient_ClinicalRecordPK>
    {
    }
}
