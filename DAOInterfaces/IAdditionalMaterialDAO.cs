/*
 * Extends the int-keyed base DAO for AdditionalMaterialEntity with two list queries: one over a
 * fromDate and toDate pair, one by material id.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for AdditionalMaterialEntity.</summary>
    public interface IAdditionalMaterialDAO : IBaseDAO<AdditionalMaterialEntity, int>
    {
        IList<AdditionalMaterialEntity> SelectAllAdditionalByDateTime(DateTime fromDate, DateTime toDate);
        IList<AdditionalMaterialEntity> SelectAllByIdMaterial(int idMaterial);
    }
}
