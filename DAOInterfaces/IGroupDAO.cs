using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for GroupEntity.</summary>
    public interface IGroupDAO : IBaseDAO<GroupEntity, int>
    {
    }
}
