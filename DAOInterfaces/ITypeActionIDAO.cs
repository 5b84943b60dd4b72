using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for TypeActionEntity.</summary>
    public interface ITypeActionIDAO : IBaseDAO<TypeActionEntity, int>
    {
    }
}
