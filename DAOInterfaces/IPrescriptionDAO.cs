using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for PrescriptionEntity.</summary>
    public interface IPrescriptionDAO : IBaseDAO<PrescriptionEntity, int>
    {
    }
}
