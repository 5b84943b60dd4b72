using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for ChairEntity.</summary>
    public interface IChairDAO : IBaseDAO<ChairEntity, int>
    {
    }
}
