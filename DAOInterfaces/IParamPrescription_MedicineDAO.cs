/*
 * Extends the base DAO for ParamPrescription_MedicineEntity, keyed by
 * ParamPrescription_MedicinePK, with a list query by int ParamPrescription id.
 */
using System.Collections.Generic;
using Entities;
using Entities.PrimaryKeys;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for ParamPrescription_MedicineEntity.</summary>
    public interface IParamPrescription_MedicineDAO : IBaseDAO<ParamPrescription_MedicineEntity, ParamPrescription_MedicinePK>
    {
        IList<ParamPrescription_MedicineEntity> SelectByParamPrescriptionID(int paramPrescriptionID);
    }
}
