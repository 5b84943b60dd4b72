/*
 * Extends the int-keyed base DAO for DiagnosisEntity with a list lookup by name.
 */
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for DiagnosisEntity.</summary>
    public interface IDiagnosisDAO : IBaseDAO<DiagnosisEntity, int>
    {
        IList<DiagnosisEntity> SelectDiagnosisByName(string name);
    }
}
