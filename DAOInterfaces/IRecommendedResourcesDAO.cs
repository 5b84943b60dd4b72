/*
 * Extends the int-keyed base DAO for RecommendedResourcesEntity with a list lookup by name string.
 */
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for RecommendedResourcesEntity.</summary>
    public interface IRecommendedResourcesDAO : IBaseDAO<RecommendedResourcesEntity, int>
    {
        IList<RecommendedResourcesEntity> SelectRecommendedResourcesByName(string name);
    }
}
