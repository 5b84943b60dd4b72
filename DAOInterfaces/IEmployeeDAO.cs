/*
 * Extends the Int32-keyed base DAO for EmployeeEntity with group, salary and search queries, and
 * variants that leave the picture out of the returned entities.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for EmployeeEntity.</summary>
    public interface IEmployeeDAO : IBaseDAO<EmployeeEntity, Int32>
    {
        IList<EmployeeEntity> SelectEmployeeByGroupState(Int32 groupState);
        IList<EmployeeEntity> SelectEmployeeByGroupStateWithNoPicture(Int32 groupState);
        EmployeeEntity SelectByIdWithNoPicture(Int32 id);
        IList<EmployeeEntity> SelectEmployeeByGroupId(Int32 groupId);
        IList<EmployeeEntity> SelectAllNotPicture();
        /// <summary>
        /// Returns the picture of one employee as a byte array, the data the NoPicture queries
        /// leave out.
        /// </summary>
        byte[] ByPictureOfEmployeeSelect(int id);
        IList<EmployeeEntity> SelectAllNotHasAccount();
        /// <summary>
        /// Returns only a bool for an id, with no entity.
        /// </summary>
        bool FindEmployeeExist(int id);
        IList<EmployeeEntity> SelectAllSalaryByMonthYear(int month, int year);
        IList<EmployeeEntity> SelectAllWithIdAndFullName();
        /// <summary>
        /// Same search as the next method, plus an int id as the first criterion.
        /// </summary>
        IList<EmployeeEntity> SelectEmployeeWithNoPicture(int id, string lastname, string firstname, string idcard);
        IList<EmployeeEntity> SelectEmployeeWithNoPictureByInfo(string lastname, string firstname, string idcard);
    }
}
