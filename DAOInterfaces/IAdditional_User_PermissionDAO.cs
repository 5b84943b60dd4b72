using Entities;
using Entities.PrimaryKeys;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for Additional_User_PermissionEntity.</summary>
    public interface IAdditional_User_PermissionDAO : IBaseDAO<Additional_User_PermissionEntity, Additional_User_PermissionPK>
    {
    }
}
