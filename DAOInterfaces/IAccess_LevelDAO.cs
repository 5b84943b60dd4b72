using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for Access_LevelEntity.</summary>
    public interface IAccess_LevelDAO : IBaseDAO<Access_LevelEntity, int>
    {
    }
}
