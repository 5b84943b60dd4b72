/*
 * Extends the string-keyed base DAO for FunctionEntity with a query taking module ids as one
 * string.
 */
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for FunctionEntity.</summary>
    public interface IFunctionDAO : IBaseDAO<FunctionEntity, System.String>
    {
        IList<FunctionEntity> SelectAllByModuleIDList(string moduleIDList);
    }
}
