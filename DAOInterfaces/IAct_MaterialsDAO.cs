/*
 * Extends the base DAO for Act_MaterialsEntity, keyed by the composite Act_MaterialsPK, with a
 * list query taking an int idMaterial.
 */
using System.Collections.Generic;
using Entities;
using Entities.PrimaryKeys;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for Act_MaterialsEntity.</summary>
    public interface IAct_MaterialsDAO : IBaseDAO<Act_MaterialsEntity, Act_MaterialsPK>
    {
        IList<Act_MaterialsEntity> SelectAllAct_MaterialsByIdMaterial(int idMaterial);
    }
}
