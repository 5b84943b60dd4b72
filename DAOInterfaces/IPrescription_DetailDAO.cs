/*
 * Extends the int-keyed base DAO for Prescription_DetailEntity with a list query that takes a
 * whole PrescriptionEntity.
 */
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for Prescription_DetailEntity.</summary>
    public interface IPrescription_DetailDAO : IBaseDAO<Prescription_DetailEntity, int>
    {
        IList<Prescription_DetailEntity> SelectByPrescriptionId(PrescriptionEntity entity);
    }
}
