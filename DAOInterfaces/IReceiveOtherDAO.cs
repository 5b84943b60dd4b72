/*
 * Extends the int-keyed base DAO for ReceiveOtherEntity with a list lookup by name.
 */
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for ReceiveOtherEntity.</summary>
    public interface IReceiveOtherDAO : IBaseDAO<ReceiveOtherEntity, int>
    {
        IList<ReceiveOtherEntity> SelectReceiveOtherByName(string name);
    }
}
