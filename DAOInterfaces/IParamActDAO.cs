/*
 * Extends the int-keyed base DAO for ParamActEntity with a search on code, name and a related int
 * id, plus the base lazyState flag.
 */
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for ParamActEntity.</summary>
    public interface IParamActDAO : IBaseDAO<ParamActEntity, int>
    {
        IList<ParamActEntity> SearchBy_Id_Name_IdRelativeParamAct(string code, string name, int idRelativeParamAct, bool lazyState);
    }
}
