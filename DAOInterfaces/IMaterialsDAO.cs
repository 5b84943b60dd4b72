/*
 * Extends the int-keyed base DAO for MaterialsEntity with a list lookup by name.
 */
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for MaterialsEntity.</summary>
    public interface IMaterialsDAO : IBaseDAO<MaterialsEntity, int>
    {
        IList<MaterialsEntity> SelectParamMaterialByName(string name);
    }
}
