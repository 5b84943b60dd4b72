/*
 * Extends the int-keyed base DAO for ParamPrescriptionEntity with a code and name search, a
 * single-entity lookup by code and a query by examine type id.
 */
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for ParamPrescriptionEntity.</summary>
    public interface IParamPrescriptionDAO : IBaseDAO<ParamPrescriptionEntity, int>
    {
        IList<ParamPrescriptionEntity> SearchParamPrescription(string code, string name);
        ParamPrescriptionEntity SelectByCode(string code);
        IList<ParamPrescriptionEntity> SearchParamPrescriptionInExamineType(int id);
    }
}
