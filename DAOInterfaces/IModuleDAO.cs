using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for ModuleEntity.</summary>
    public interface IModuleDAO : IBaseDAO<ModuleEntity, string>
    {
    }
}
