using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for Course_ExamineEntity.</summary>
    public interface ICourse_ExamineDAO : IBaseDAO<Course_ExamineEntity, int>
    {
    }
}
