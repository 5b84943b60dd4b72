/*
 * Extends the int-keyed base DAO for MedicineEntity with name, code and ParamPrescription lookups.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for MedicineEntity.</summary>
    public interface IMedicineDAO : IBaseDAO<MedicineEntity, int>
    {
        IList<MedicineEntity> SelectMedicineRecordByName(string name);
        IList<MedicineEntity> SelectAllMedicineByParamPrescriptionID(int paramPrescriptionID);
        IList<MedicineEntity> SearchMedicine(string code, string name);
        /// <summary>
        /// Returns a single MedicineEntity for a code string, not a list.
        /// </summary>
        MedicineEntity SelectByCode(String code);
    }
}
