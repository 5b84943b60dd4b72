using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for ParamAct_MaterialsEntity.</summary>
    public interface IParamAct_MaterialsDAO : IBaseDAO<ParamAct_MaterialsEntity, Entities.PrimaryKeys.ParamAct_MaterialsPK>
    {
    }
}
