/*
 * Extends the int-keyed base DAO for RelativeParamActeEntity with a list lookup by name string.
 */
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for RelativeParamActeEntity.</summary>
    public interface IRelativeParamActeDAO : IBaseDAO<RelativeParamActeEntity, int>
    {
        IList<RelativeParamActeEntity> SelectRelativeParamByName(string name);
    }
}
