/*
 * Extends the Int32-keyed base DAO for ClinicalRecordEntity with a list lookup by name string.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for ClinicalRecordEntity.</summary>
    public interface IClinicalRecordDAO : IBaseDAO<ClinicalRecordEntity, Int32>
    {
        IList<ClinicalRecordEntity> SelectClinicalRecordByName(string name);
    }
}
