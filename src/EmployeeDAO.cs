/*
 * Reads employees in several shapes: full rows, rows without the picture, only names, or only the
 * picture. Most queries use HQL "select new EmployeeEntity(...)", so only the listed columns are
 * read and Picture is not fetched; ByPictureOfEmployeeSelect reads that column alone for one
 * employee. Group-based lookups start from UserEntity and join to its Employee, so only employees
 * attached to a user appear. Every method opens its own session through createSession and closes
 * it on success. On any failure it closes the session via CloseSession and rethrows either the
 * result of CheckDisConnection or a CommonException with the select error code.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DAOInterfaces;
using DAOInterfaces.Base;
using NHibernate;
using Entities;
using HibernateDAO.Base;
using AppcationExceptions;

namespace HibernateDAO
{
    public class EmployeeDAO : BaseDAO<EmployeeEntity, Int32>, IEmployeeDAO
    {

        /// <summary>
        /// Returns full employee entities, picture included, for every user whose group has the
        /// given GroupState. Because the query starts from UserEntity with an inner join, employees
        /// referenced by no user never appear.
        /// </summary>
        public IList<EmployeeEntity> SelectEmployeeByGroupState(Int32 groupState)
        {
            ISession session = createSession();
            try
            {
                string hql = "Select employee From UserEntity as userEntity inner join userEntity.Employee as  employee Where (userEntity.Group.GroupState=?)";
                IQuery queryObj = session.CreateQuery(hql);
                queryObj.SetInt32(0, groupState);
                IList<EmployeeEntity> list = queryObj.List<EmployeeEntity>();
                // Close runs only on the success path. The catch blocks below use CloseSession
                // instead.
                session.Close();
                return list;
            }
            catch (ADOException ex)
            {
                // ADOException is caught ahead of the general Exception clause because it also
                // derives from Exception; C# rejects a specific catch placed after the general
                // one.
                CloseSession(session);
                throw CheckDisConnection(ex);
            }
            catch (Exception ex)
            {
                CloseSession(session);
                // Any other failure is replaced by a new CommonException carrying a fixed message,
                // a source text and the ErrorSqlSelect code. The caught exception itself is not
                // passed into it.
                CommonException except = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                except.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw except;
            }
        }
     
        /// <summary>
        /// Uses the same GroupState filter as SelectEmployeeByGroupState, but each row is built
        /// through the 13-argument EmployeeEntity constructor, so Picture stays unset.
        /// </summary>
        public IList<EmployeeEntity> SelectEmployeeByGroupStateWithNoPicture(Int32 groupState)
        {
            ISession session = createSession();
            try
            {
                // HQL select new needs an EmployeeEntity constructor whose parameters match these
                // 13 values in this order. Adding, removing or reordering a column here means
                // changing that constructor to match.
                string hql = "Select new EmployeeEntity(entity.Id,entity.FirstName,entity.Name,entity.Birthday,entity.Sex,entity.NativeCountry,entity.Address,entity.IdentityCard,entity.Phone,entity.MobiPhone,entity.DateJoin,entity.Email,entity.Color) From UserEntity as userEntity inner join userEntity.Employee as  entity Where (userEntity.Group.GroupState=?)";
                IQuery queryObj = session.CreateQuery(hql);
                queryObj.SetInt32(0, groupState);
                IList<EmployeeEntity> list = queryObj.List<EmployeeEntity>();
                session.Close();
                return list;
            }
            catch (ADOException ex)
            {
                CloseSession(session);
                throw CheckDisConnection(ex);
            }
            catch (Exception ex)
            {
                CloseSession(session);
                CommonException except = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                except.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw except;
            }
        }
        /// <summary>
        /// Returns the employee with the given Id without its picture, or null when no row matches.
        /// </summary>
        public EmployeeEntity SelectByIdWithNoPicture(Int32 id)
        {
            ISession session = createSession();
            try
            {
                string hql = "SELECT new EmployeeEntity(entity.Id,entity.FirstName,entity.Name,entity.Birthday,entity.Sex,entity.NativeCountry,entity.Address,entity.IdentityCard,entity.Phone,entity.MobiPhone,entity.DateJoin,entity.Email,entity.Color) FROM EmployeeEntity as entity " +
                              " WHERE entity.Id=? ";
                IQuery queryObj = session.CreateQuery(hql);
                queryObj.SetInt32(0, id);
                IList<EmployeeEntity> list = queryObj.List<EmployeeEntity>();
                session.Close();
                // An Id with no row gives an empty list and so null. If several rows came back,
                // only the first would be returned.
                if (list == null || list.Count <= 0) return null;
                return list[0];
            }
            catch (ADOException ex)
            {
                CloseSession(session);
                throw CheckDisConnection(ex);
            }
            catch (Exception ex)
            {
                CloseSession(session);
                CommonException except = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                except.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw except;
            }
        }
        /// <summary>
        /// Works like SelectEmployeeByGroupState but filters on the group's Id instead of its
        /// GroupState. Full entities, picture included, are returned.
        /// </summary>
        public IList<EmployeeEntity> SelectEmployeeByGroupId(Int32 groupId)
        {
            ISession session = createSession();
            try
            {
                string hql = "Select employee From UserEntity as userEntity inner join userEntity.Employee as  employee Where (userEntity.Group.Id=?)";
                IQuery queryObj = session.CreateQuery(hql);
                queryObj.SetInt32(0, groupId);
                IList<EmployeeEntity> list = queryObj.List<EmployeeEntity>();
                session.Close();
                return list;
            }
            catch (ADOException ex)
            {
                CloseSession(session);
                throw CheckDisConnection(ex);
            }
            catch (Exception ex)
            {
                CloseSession(session);
                CommonException except = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                except.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw except;
            }
        }
        /// <summary>
        /// Returns every employee with the same 13 columns and no picture. No filter is applied.
        /// </summary>
        public IList<EmployeeEntity> SelectAllNotPicture()
        {
            ISession session = createSession();
            try
            {
                string hql = "SELECT new EmployeeEntity(entity.Id,entity.FirstName,entity.Name,entity.Birthday,entity.Sex,entity.NativeCountry,entity.Address,entity.IdentityCard,entity.Phone,entity.MobiPhone,entity.DateJoin,entity.Email,entity.Color) FROM EmployeeEntity as entity";
                IQuery queryObj = session.CreateQuery(hql);
                IList<EmployeeEntity> list = queryObj.List<EmployeeEntity>();
                session.Close();
                return list;
            }
            catch (ADOException ex)
            {
                CloseSession(session);
                throw CheckDisConnection(ex);
            }
            catch (Exception ex)
            {
                CloseSession(session);
                CommonException except = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                except.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw except;
            }
        }
        /// <summary>
        /// Returns only the picture bytes of one employee, built through a one-argument
        /// EmployeeEntity constructor that takes Picture.
        /// </summary>
        public byte[] ByPictureOfEmployeeSelect(int id)
        {
            ISession session = createSession();
            try
            {
                // UniqueResult throws rather than choosing a row when more than one row matches.
                string hql = "SELECT new EmployeeEntity(entity.Picture) FROM EmployeeEntity as entity WHERE entity.Id=?";
                IQuery queryObj = session.CreateQuery(hql);
                queryObj.SetInt32(0, id);
                // UniqueResult gives null when no row matches, and then the picture is null too.
                EmployeeEntity en = queryObj.UniqueResult<EmployeeEntity>();
                session.Close();
                return en == null ? null : en.Picture;
            }
            catch (ADOException ex)
            {
                CloseSession(session);
                throw CheckDisConnection(ex);
            }
            catch (Exception ex)
            {
                CloseSession(session);
                CommonException except = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                except.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw except;
            }

        }
        /// <summary>
        /// Lists employees, by Id and names only, whose Id does not appear among UserEntity Ids;
        /// the query compares a user's Id directly with an employee's Id. With employees 1, 2 and 3
        /// and users 1 and 3, only employee 2 is returned.
        /// </summary>
        public IList<EmployeeEntity> SelectAllNotHasAccount()
        {
            ISession session = createSession();
            try
            {
                string hql = "SELECT new EmployeeEntity(entity.Id,entity.FirstName,entity.Name) FROM EmployeeEntity as entity WHERE entity.Id not in ( Select user.Id From UserEntity as user)";
                IQuery queryObj = session.CreateQuery(hql);
                IList<EmployeeEntity> list = queryObj.List<EmployeeEntity>();
                session.Close();
                return list;
            }
            catch (ADOException ex)
            {
                CloseSession(session);
                throw CheckDisConnection(ex);
            }
            catch (Exception ex)
            {
                CloseSession(session);
                CommonException except = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                except.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw except;
            }
        }

        /// <summary>
        /// Reports whether an employee is still referenced elsewhere. It returns true if a
        /// UserEntity has the same Id, or if any SalaryEntity or PayrollEntity points at the
        /// employee.
        /// </summary>
        public bool FindEmployeeExist(int id)
        {
            bool kq = false;
            ISession session = createSession();
            try
            {
                // All three queries run in the same session before it is closed.
                String hql1="SELECT entity FROM UserEntity as entity WHERE entity.Id = ? ";
                UserEntity user= session.CreateQuery(hql1).SetInt32(0, id).UniqueResult<UserEntity>();
                String hql2="SELECT entity FROM SalaryEntity as entity WHERE entity.Employee.Id = ? ";
                IList<SalaryEntity> lstSalary = session.CreateQuery(hql2).SetInt32(0, id).List<SalaryEntity>();
                String hql3="SELECT entity FROM PayrollEntity as entity WHERE entity.Employee.Id = ? ";
                IList<PayrollEntity> lstPayroll = session.CreateQuery(hql3).SetInt32(0, id).List<PayrollEntity>();
                // The negated conjunction becomes true as soon as one reference exists. No user,
                // no salaries and two payroll rows give true; no user and two empty lists give
                // false.
                if  (!(user==null && lstSalary.Count<=0 && lstPayroll.Count<=0))
                    kq = true;
                session.Close();
            }
            catch (ADOException ex)
            {
                CloseSession(session);
                throw CheckDisConnection(ex);
            }
            catch (Exception ex)
            {
                CloseSession(session);
                CommonException except = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                except.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw except;
            }
            // This line is reached only when no exception escaped, since both catch blocks throw.
            return kq;
        }

        /// <summary>
        /// Reads Id, FirstName, Name and Birthday of every employee. The query has no WHERE clause
        /// and binds no parameters.
        /// </summary>
        public IList<EmployeeEntity> SelectAllSalaryByMonthYear(int month, int year)
        {
            ISession session = createSession();
            try
            {
                string hql = "SELECT new EmployeeEntity(entity.Id,entity.FirstName,entity.Name,entity.Birthday) FROM EmployeeEntity as entity ";
                IQuery queryObj = session.CreateQuery(hql);
                IList<EmployeeEntity> list = queryObj.List<EmployeeEntity>();
                session.Close();
                return list;
            }

            catch (ADOException ex)
            {
                CloseSession(session);
                throw CheckDisConnection(ex);
            }
            catch (Exception ex)
            {
                CloseSession(session);
                CommonException except = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                except.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw except;
            }
        }

        /// <summary>
        /// Returns only employees whose Id matches some UserEntity Id, with Id and names only. This
        /// is the complement of SelectAllNotHasAccount.
        /// </summary>
        public IList<EmployeeEntity> SelectAllWithIdAndFullName()
        {
            ISession session = createSession();
            try
            {
                string hql = "SELECT new EmployeeEntity(entity.Id,entity.FirstName,entity.Name) FROM EmployeeEntity as entity WHERE entity.Id in ( Select user.Id From UserEntity as user)";
                IQuery queryObj = session.CreateQuery(hql);
                IList<EmployeeEntity> list = queryObj.List<EmployeeEntity>();
                session.Close();
                return list;
            }

            catch (ADOException ex)
            {
                CloseSession(session);
                throw CheckDisConnection(ex);
            }
            catch (Exception ex)
            {
                CloseSession(session);
                CommonException except = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                except.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw except;
            }
        }

        #region search

       

        /// <summary>
        /// Searches with an exact Id plus substring matches on first name, name and identity card,
        /// all combined with AND.
        /// </summary>
        public IList<EmployeeEntity> SelectEmployeeWithNoPicture(int id, string lastname, string firstname, string idcard)
        {
            ISession session = createSession();
            try
            {
                string hql = "SELECT new EmployeeEntity(entity.Id,entity.FirstName,entity.Name,entity.Birthday,entity.Sex,entity.NativeCountry,entity.Address,entity.IdentityCard,entity.Phone,entity.MobiPhone,entity.DateJoin,entity.Email,entity.Color) FROM EmployeeEntity as entity " +
                " WHERE (entity.Id=?) AND (entity.FirstName LIKE ?) AND (entity.Name LIKE ?) AND (entity.IdentityCard LIKE ?)";
                IQuery queryObj = session.CreateQuery(hql);
                // Positional indexes follow the ? order in the query: 0 Id, 1 FirstName, 2 Name, 3
                // IdentityCard. So lastname is matched against Name and firstname against
                // FirstName, whatever order the Set calls run in. With id 7, firstname "An" and
                // empty lastname and idcard, the patterns are "%An%", "%%" and "%%". Only employee
                // 7 can then match, and only if its first name contains An and the other two
                // fields are non-null.
                queryObj.SetInt32(0,id);
                queryObj.SetString(2, "%" + lastname + "%");
                queryObj.SetString(1, "%" + firstname + "%");
                queryObj.SetString(3, "%" + idcard + "%");
                IList<EmployeeEntity> list = queryObj.List<EmployeeEntity>();
                session.Close();
                return list;
            }
            catch (ADOException ex)
            {
                CloseSession(session);
                throw CheckDisConnection(ex);
            }
            catch (Exception ex)
            {
                CloseSession(session);
                CommonException except = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                except.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw except;
            }
        }

        /// <summary>
        /// Runs the same search without the Id condition, so any number of employees may match.
        /// </summary>
        public IList<EmployeeEntity> SelectEmployeeWithNoPictureByInfo(string lastname, string firstname, string idcard)
        {
            ISession session = createSession();
            try
            {
                string hql = "SELECT new EmployeeEntity(entity.Id,entity.FirstName,entity.Name,entity.Birthday,entity.Sex,entity.NativeCountry,entity.Address,entity.IdentityCard,entity.Phone,entity.MobiPhone,entity.DateJoin,entity.Email,entity.Color) FROM EmployeeEntity as entity " +
                " WHERE (entity.FirstName LIKE ?) AND (entity.Name LIKE ?) AND (entity.IdentityCard LIKE ?)";
                IQuery queryObj = session.CreateQuery(hql);
                // Indexes shift down by one here: 0 FirstName, 1 Name, 2 IdentityCard. A null
                // argument concatenates as empty, giving "%%", which matches any non-null value in
                // that column.
                queryObj.SetString(1, "%" + lastname + "%");
                queryObj.SetString(0, "%" + firstname + "%");
                queryObj.SetString(2, "%" + idcard + "%");
                IList<EmployeeEntity> list = queryObj.List<EmployeeEntity>();
                session.Close();
                return list;
            }
            catch (ADOException ex)
            {
                CloseSession(session);
                throw CheckDisConnection(ex);
            }
            catch (Exception ex)
            {
                CloseSession(session);
                CommonException except = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                except.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw except;
            }
        }
        #endregion
    }
}
