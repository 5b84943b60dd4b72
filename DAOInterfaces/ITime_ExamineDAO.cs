using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for Time_ExamineEntity.</summary>
    public interface ITime_ExamineDAO : IBaseDAO<Time_ExamineEntity, int>
    {
    }
}
