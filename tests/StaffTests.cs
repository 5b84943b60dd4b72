/*
 * Integration tests for the staff-side DAOs: employees, users and groups, modules, functions and
 * permissions, logs, salaries and payroll entries. Helpers save employees, groups and users with
 * fixed or unique values, and each test queries back through a fresh DAO from the factory. Results
 * are filtered to the ids a test created, then sorted where order is not under test, so rows
 * already in the database do not change the outcome. One test also opens raw MySQL connections to
 * count connected client hosts and compares that count with the user DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entities;
using DAOInterfaces;
using Entities.PrimaryKeys;
using HibernateDAO.Factories;
using MySql.Data.MySqlClient;
using Xunit;

namespace HibernateDAO.Tests
{
    public class StaffTests
    {
        /// <summary>
        /// A fresh factory from TestDatabase for each test instance.
        /// </summary>
        private readonly DAOFactory f = TestDatabase.Factory();

        /// <summary>
        /// Random.Next excludes its upper bound, so values run from 1,000,000 to int.MaxValue - 1.
        /// They are used where a numeric value should not collide with earlier rows.
        /// </summary>
        private static int UniqueInt()
        {
            return new Random().Next(1000000, int.MaxValue);
        }

        /// <summary>
        /// Defaults give every employee the same names and card. Tests that search by these fields
        /// pass unique values instead.
        /// </summary>
        private EmployeeEntity NewEmployee(string first = "Nguyen", string name = "An", string card = "0", byte[] picture = null)
        {
            EmployeeEntity e = new EmployeeEntity
            {
                FirstName = first, Name = name, Birthday = new DateTime(1990, 5, 6, 7, 8, 9), Sex = "F", NativeCountry = "HN",
                Address = "1 Pho", IdentityCard = card, Phone = "04", MobiPhone = "09", DateJoin = new DateTime(2020, 1, 2, 3, 4, 5),
                Email = "a@b.c", Color = "Red", Picture = picture
            };
            f.CreateEmployeeDAO().Save(e);
            return e;
        }

        private GroupEntity NewGroup(int state = 1)
        {
            GroupEntity g = new GroupEntity { GroupState = state };
            f.CreateGroupDAO().Save(g);
            return g;
        }

        /// <summary>
        /// The user is built from the employee id; the login test shows the user's Id equals the
        /// employee's.
        /// </summary>
        private UserEntity NewUser(EmployeeEntity e, GroupEntity g, string name = null, string password = "pw")
        {
            UserEntity u = new UserEntity(e.Id) { UserName = name ?? TestDatabase.Unique("u"), Password = password, Group = g, Employee = e };
            f.CreateUserDAO().Save(u);
            return u;
        }

        /// <summary>
        /// Projects each item to an int with id and keeps only values listed in mine, in list
        /// order. Duplicates are kept, so one employee can appear twice.
        /// </summary>
        private static int[] Ids<T>(IEnumerable<T> list, Func<T, int> id, params int[] mine)
        {
            return list.Select(id).Where(mine.Contains).ToArray();
        }

        [Fact]
        public void LogInGivesTheUserForTheRightPasswordAndGroupUsersAndConnectionsAreCounted()
        {
            GroupEntity g = NewGroup();
            EmployeeEntity e = NewEmployee();
            string name = TestDatabase.Unique("login");
            NewUser(e, g, name, "secret");

            UserEntity user = TestDatabase.ClosesItsSessions(() => f.CreateUserDAO().LogIn(name, "secret"));
            Assert.Equal(e.Id, user.Id);
            Assert.Equal(g.Id, user.Group.Id);
            Assert.Equal(e.FirstName, user.Employee.FirstName);
            // The password differs only in letter case and login fails, so the comparison is
            // case-sensitive.
            Assert.Null(f.CreateUserDAO().LogIn(name, "Secret"));

            Assert.Equal(new[] { e.Id }, TestDatabase.ClosesItsSessions(() => f.CreateUserDAO().SelectUserWithIdByGroupID(g.Id)).Select(u => u.Id));

            // A TCP, a socket and another TCP connection: one client host, in rows that are not adjacent.
            Entities.Commons.ConnectInfo s = TestDatabase.Settings();
            // Pooling=false makes each connection open its own server session, so all three show
            // up in the process list while open.
            string account = ";User ID=" + s.User + ";Password=" + s.Pass + ";Pooling=false";
            string server = "Server=" + s.Server + ";Port=" + s.Port + account;
            using MySqlConnection tcp = new MySqlConnection(server);
            tcp.Open();
            using MySqlConnection socket = new MySqlConnection("Protocol=unix;Server=" + new MySqlCommand("SELECT @@socket", tcp).ExecuteScalar() + account);
            socket.Open();
            using MySqlConnection tcp2 = new MySqlConnection(server);
            tcp2.Open();
            // For TCP clients MySQL lists HOST as host:port. Cutting at ':' counts each client
            // host once, however many connections it has; the DAO's result is expected to equal
            // this count.
            MySqlCommand hosts = new MySqlCommand("SELECT COUNT(DISTINCT SUBSTRING_INDEX(HOST, ':', 1)) FROM information_schema.PROCESSLIST WHERE USER = @user", tcp2);
            hosts.Parameters.AddWithValue("@user", s.User);
            Assert.Equal(Convert.ToInt32(hosts.ExecuteScalar()), f.CreateUserDAO().SelectCountCurrentConnection());
        }

        [Fact]
        public void GroupPermissionsFunctionsAndModulesAreReadInTheirOrder()
        {
            string a = TestDatabase.Unique("A"), b = TestDatabase.Unique("B"), c = TestDatabase.Unique("C");
            // Displayed and DisplayOrder rank the three modules differently: a=2/1, b=1/3, c=3/2.
            f.CreateModuleDAO().Save(new ModuleEntity { Id = a, Displayed = 2, DisplayOrder = 1 });
            f.CreateModuleDAO().Save(new ModuleEntity { Id = b, Displayed = 1, DisplayOrder = 3 });
            f.CreateModuleDAO().Save(new ModuleEntity { Id = c, Displayed = 3, DisplayOrder = 2 });
            string fa = a + "f", fb = b + "f", fc = c + "f";
            // The function refers to its module only through a new entity holding the module's id.
            f.CreateFunctionDAO().Save(new FunctionEntity { Id = fa, DisplayOrder = 2, Module = new ModuleEntity { Id = a } });
            f.CreateFunctionDAO().Save(new FunctionEntity { Id = fb, DisplayOrder = 1, Module = new ModuleEntity { Id = b } });
            f.CreateFunctionDAO().Save(new FunctionEntity { Id = fc, DisplayOrder = 0, Module = new ModuleEntity { Id = c } });
            string[] mine = { a, b, c, fa, fb, fc };

            // The module list is passed as one string of quoted, comma-separated ids. fb (order 1)
            // comes before fa (order 2), and c's function is left out.
            Assert.Equal(new[] { fb, fa }, f.CreateFunctionDAO().SelectAllByModuleIDList("'" + a + "', '" + b + "'").Select(x => x.Id));
            // Functions are expected in ascending DisplayOrder: fc 0, fb 1, fa 2.
            Assert.Equal(new[] { fc, fb, fa }, f.CreateFunctionDAO().SelectAll().Select(x => x.Id).Where(mine.Contains));
            // SelectAll() is expected to order by Displayed (b 1, a 2, c 3), while
            // SelectAll(false) orders by DisplayOrder (a 1, c 2, b 3).
            Assert.Equal(new[] { b, a, c }, f.CreateModuleDAO().SelectAll().Select(x => x.Id).Where(mine.Contains));
            Assert.Equal(new[] { a, c, b }, f.CreateModuleDAO().SelectAll(false).Select(x => x.Id).Where(mine.Contains));

            GroupEntity g = NewGroup();
            f.CreateGroup_PermissionDAO().Save(new Group_PermissionEntity { Id = new Group_PermissionPK { GroupID = g.Id, FunctionID = fa } });
            f.CreateGroup_PermissionDAO().Save(new Group_PermissionEntity { Id = new Group_PermissionPK { GroupID = g.Id, FunctionID = fb } });
            Assert.NotNull(f.CreateGroup_PermissionDAO().SelectById(new Group_PermissionPK { GroupID = g.Id, FunctionID = fa }));
            Assert.Null(f.CreateGroup_PermissionDAO().SelectById(new Group_PermissionPK { GroupID = g.Id, FunctionID = fc }));
            // Sorted before comparison, so only the set of functions granted to the group is
            // checked.
            Assert.Equal(new[] { fa, fb }, f.CreateGroup_PermissionDAO().SelectByGroupId(g.Id).Select(x => x.Id.FunctionID).OrderBy(x => x));
        }

        [Fact]
        public void AccessLevelTypeActionAndAdditionalUserPermissionAreSavedAndLoaded()
        {
            Access_LevelEntity level = new Access_LevelEntity();
            f.CreateAccess_LevelDAO().Save(level);
            Assert.NotNull(f.CreateAccess_LevelDAO().SelectById(level.Id));

            TypeActionEntity type = new TypeActionEntity();
            f.CreateTypeActionDAO().Save(type);
            Assert.NotNull(f.CreateTypeActionDAO().SelectById(type.Id));

            // The key's user and function values are random and do not belong to rows saved by
            // this test.
            Additional_User_PermissionPK key = new Additional_User_PermissionPK { UserID = UniqueInt(), FunctionID = TestDatabase.Unique("F") };
            f.CreateAdditional_User_PermissionDAO().Save(new Additional_User_PermissionEntity { Id = key });
            Assert.Equal(key, f.CreateAdditional_User_PermissionDAO().SelectById(key).Id);
        }

        [Fact]
        public void LogsAreSelectedForWholeDaysFromTheFirstToTheLast()
        {
            // A random day from 2001 to roughly 2009 makes collisions with earlier log rows
            // unlikely.
            DateTime day = new DateTime(2001, 1, 1).AddDays(new Random().Next(0, 3000));
            // Times: one second before the day, 08:30 on it, 23:59:59 two days later, and midnight
            // three days later.
            DateTime[] times = { day.AddSeconds(-1), day.AddHours(8.5), day.AddDays(2).AddHours(23).AddMinutes(59).AddSeconds(59), day.AddDays(3) };
            List<int> ids = new List<int>();
            foreach (DateTime t in times)
            {
                LogEntity log = new LogEntity { Log_datetime = t };
                f.CreateLogDAO().Save(log);
                ids.Add(log.Id);
            }

            // The range runs from 15:00 on the first day to 01:00 on the last day. The test
            // expects the 08:30 and 23:59:59 rows and neither outer one, so the query widens both
            // ends to whole days.
            IList<LogEntity> found = TestDatabase.ClosesItsSessions(() => f.CreateLogDAO().SelectAllLogByFromDateToDate(day.AddHours(15), day.AddDays(2).AddHours(1)));
            Assert.Equal(new[] { ids[1], ids[2] }, Ids(found, x => x.Id, ids.ToArray()).OrderBy(x => x));
        }

        [Fact]
        public void EmployeesAreSelectedByGroupAccountPictureAndSearch()
        {
            // A unique group state means only this test's employee matches the state queries.
            int state = UniqueInt();
            GroupEntity g = NewGroup(state);
            // Unique names and card let the partial searches below find exactly this employee.
            string first = TestDatabase.Unique("Tran"), name = TestDatabase.Unique("Binh"), card = TestDatabase.Unique("");
            byte[] picture = { 1, 2, 3 };
            EmployeeEntity user = NewEmployee(first, name, card, picture), other = NewEmployee();
            NewUser(user, g);
            IEmployeeDAO dao = f.CreateEmployeeDAO();

            EmployeeEntity byState = Assert.Single(dao.SelectEmployeeByGroupState(state));
            Assert.Equal(picture, byState.Picture);
            EmployeeEntity noPicture = Assert.Single(dao.SelectEmployeeByGroupStateWithNoPicture(state));
            // Id and first name are loaded, while the picture stays null.
            Assert.Equal(new object[] { user.Id, first, null }, new object[] { noPicture.Id, noPicture.FirstName, noPicture.Picture });
            Assert.Equal(user.Id, Assert.Single(TestDatabase.ClosesItsSessions(() => dao.SelectEmployeeByGroupId(g.Id))).Id);

            Assert.Equal(card, TestDatabase.ClosesItsSessions(() => dao.SelectByIdWithNoPicture(user.Id)).IdentityCard);
            // A negative id matches no row and gives null.
            Assert.Null(dao.SelectByIdWithNoPicture(-1));
            Assert.Equal(new[] { user.Id, other.Id }, Ids(TestDatabase.ClosesItsSessions(() => dao.SelectAllNotPicture()), x => x.Id, user.Id, other.Id).OrderBy(x => x));
            Assert.Equal(picture, TestDatabase.ClosesItsSessions(() => dao.ByPictureOfEmployeeSelect(user.Id)));
            // Only other has no user account, so only it is expected here; by contrast, only user
            // appears in the full-name list below.
            Assert.Equal(new[] { other.Id }, Ids(TestDatabase.ClosesItsSessions(() => dao.SelectAllNotHasAccount()), x => x.Id, user.Id, other.Id));
            Assert.Equal(new[] { user.Id }, Ids(TestDatabase.ClosesItsSessions(() => dao.SelectAllWithIdAndFullName()), x => x.Id, user.Id, other.Id));
            // Both employees are expected for March 2010 although the test saved no salary for
            // them.
            Assert.Equal(new[] { user.Id, other.Id }, Ids(TestDatabase.ClosesItsSessions(() => dao.SelectAllSalaryByMonthYear(3, 2010)), x => x.Id, user.Id, other.Id).OrderBy(x => x));

            // Middle parts of each value are searched, so matching must find text inside a field,
            // not only at its start.
            string namePart = name.Substring(2, 6), firstPart = first.Substring(2, 6), cardPart = card.Substring(1, 5);
            Assert.Equal(user.Id, Assert.Single(dao.SelectEmployeeWithNoPicture(user.Id, namePart, firstPart, cardPart)).Id);
            // Swapping name and first-name parts finds nothing, so each part is matched against
            // its own column.
            Assert.Empty(dao.SelectEmployeeWithNoPicture(user.Id, firstPart, namePart, cardPart));
            Assert.Equal(user.Id, Assert.Single(dao.SelectEmployeeWithNoPictureByInfo(namePart, firstPart, cardPart)).Id);
            Assert.Empty(dao.SelectEmployeeWithNoPictureByInfo(firstPart, namePart, cardPart));
        }

        [Fact]
        public void SalariesPayrollsAndTheirAdditionsAndSubtractionsAreSelectedByMonth()
        {
            EmployeeEntity e = NewEmployee(), other = NewEmployee();
            ISalaryDAO salaries = f.CreateSalaryDAO();
            // Pairs of (month, year): Nov 2009, Feb 2010, Apr 2010, and January of next year.
            int[] starts = { 11, 2009, 2, 2010, 4, 2010, 1, DateTime.Now.Year + 1 };
            int[] ids = new int[4];
            for (int i = 0; i < 4; i++)
            {
                SalaryEntity s = new SalaryEntity { Employee = e, StartMonth = starts[2 * i], StartYear = starts[2 * i + 1] };
                salaries.Save(s);
                ids[i] = s.Id;
            }
            SalaryEntity others = new SalaryEntity { Employee = other, StartMonth = 1, StartYear = 2010 };
            salaries.Save(others);
            int[] all = ids.Append(others.Id).ToArray();

            // For March 2010 the salaries started on or before it are expected: both earlier ones
            // for e and other's January 2010 one. April 2010 and next year are excluded.
            Assert.Equal(new[] { ids[0], ids[1], others.Id }, Ids(TestDatabase.ClosesItsSessions(() => salaries.SelectAllSalaryOfEmployeeByDateTime(3, 2010)), x => x.Id, all).OrderBy(x => x));
            Assert.Equal(new[] { ids[0], ids[1] }, salaries.SelectAllSalaryOfEmployeeByEmployeeAndDateTime(e, 3, 2010).Select(x => x.Id).OrderBy(x => x));
            // From Dec 2009 to Apr 2010 inclusive gives Feb and Apr 2010. Nov 2009 falls before
            // the range.
            Assert.Equal(new[] { ids[1], ids[2] }, salaries.SelectAllSalaryOfEmployeeByTime(e, 12, 2009, 4, 2010).Select(x => x.Id).OrderBy(x => x));
            // The "current" salaries are those started by now. Only the one starting next year is
            // left out.
            Assert.Equal(ids.Take(3), salaries.SalaryCurrentOfEmployee(e).Select(x => x.Id).OrderBy(x => x));
            Assert.Equal(ids, salaries.SelectAllSalaryOfEmployee(e.Id).Select(x => x.Id).OrderBy(x => x));
            // Only the salary starting exactly in February 2010 matches.
            Assert.Equal(ids[1], Assert.Single(salaries.CheckSalaryOfEmployeeByDateTime(e, 2, 2010)).Id);

            IPayrollDAO payrolls = f.CreatePayrollDAO();
            payrolls.Save(new PayrollEntity { Id = new PayrollPK { EmployeeID = e.Id, MonthPayroll = 3, YearPayroll = 2010 }, IsPay = true, Amount = 100.5m });
            payrolls.Save(new PayrollEntity { Id = new PayrollPK { EmployeeID = e.Id, MonthPayroll = 4, YearPayroll = 2010 }, IsPay = false, Amount = 7m });
            // March is saved as paid and April as unpaid.
            Assert.True(TestDatabase.ClosesItsSessions(() => payrolls.CheckIsPayOfPayRoll(3, 2010, e)));
            Assert.False(payrolls.CheckIsPayOfPayRoll(4, 2010, e));
            Assert.Equal(100.5m, TestDatabase.ClosesItsSessions(() => payrolls.SumPayroll(e, 3, 2010)));
            Assert.Equal(new[] { 3, 4 }, TestDatabase.ClosesItsSessions(() => payrolls.SelectAllPayrollOfEmployee(e)).Select(x => x.MonthPayroll).OrderBy(x => x));

            IAdditionalPayrollDAO adds = f.CreateAdditionalPayrollDAO();
            ISubtractPayrollDAO subs = f.CreateSubtractPayrollDAO();
            // Each row saves both an addition and a subtraction: e twice in March (10 and 20), e
            // once in April (5), and other once in March (1).
            foreach (object[] row in new[] { new object[] { e, 3, 10m }, new object[] { e, 3, 20m }, new object[] { e, 4, 5m }, new object[] { other, 3, 1m } })
            {
                adds.Save(new AdditionalPayrollEntity { Employee = (EmployeeEntity)row[0], MonthPayroll = (int)row[1], YearPayroll = 2010, AdditionalAmount = (decimal)row[2] });
                subs.Save(new SubtractPayrollEntity { Employee = (EmployeeEntity)row[0], MonthPayroll = (int)row[1], YearPayroll = 2010, SubtractAmount = (decimal)row[2] });
            }
            int[] people = { e.Id, other.Id };
            // e appears twice for its two March rows. April is excluded.
            Assert.Equal(new[] { e.Id, e.Id, other.Id }, Ids(adds.SelectAllAdditionalPayrollByDatetime(3, 2010), x => x.Employee.Id, people).OrderBy(x => x));
            Assert.Equal(2, adds.SelectAllAdditionalPayrollByEmployeeAndDatetime(e, 3, 2010).Count);
            // March rows for e sum to 10 + 20 = 30. The April 5 and other's 1 are not counted.
            Assert.Equal(30m, adds.SumAdditionalPayroll(e, 3, 2010));
            // A null employee gives an empty list and a sum of 0 rather than an exception; the
            // subtraction DAO behaves the same below.
            Assert.Empty(adds.SelectAllAdditionalPayrollByEmployeeAndDatetime(null, 3, 2010));
            Assert.Equal(0m, adds.SumAdditionalPayroll(null, 3, 2010));
            Assert.Equal(new[] { e.Id, e.Id, other.Id }, Ids(TestDatabase.ClosesItsSessions(() => subs.SelectAllSubtractPayrollByDatetime(3, 2010)), x => x.Employee.Id, people).OrderBy(x => x));
            Assert.Equal(2, subs.SelectAllSubtractPayrollByEmployeeAndDatetime(e, 3, 2010).Count);
            Assert.Equal(30m, subs.SumSubtractPayroll(e, 3, 2010));
            Assert.Empty(subs.SelectAllSubtractPayrollByEmployeeAndDatetime(null, 3, 2010));
            Assert.Equal(0m, subs.SumSubtractPayroll(null, 3, 2010));
        }

        [Fact]
        public void AnEmployeeExistsOnceAUserASalaryOrAPayrollRefersToIt()
        {
            // Four employees: one with nothing referring to it, and one each referred to by a
            // user, a salary and a payroll.
            EmployeeEntity none = NewEmployee(), withUser = NewEmployee(), withSalary = NewEmployee(), withPayroll = NewEmployee();
            NewUser(withUser, NewGroup());
            f.CreateSalaryDAO().Save(new SalaryEntity { Employee = withSalary, StartMonth = 1, StartYear = 2010 });
            f.CreatePayrollDAO().Save(new PayrollEntity { Id = new PayrollPK { EmployeeID = withPayroll.Id, MonthPayroll = 1, YearPayroll = 2010 }, Amount = 1m });

            IEmployeeDAO dao = f.CreateEmployeeDAO();
            // Only the employee with no user, salary or payroll is reported as not existing.
            Assert.Equal(new[] { false, true, true, true },
                new[] { none, withUser, withSalary, withPayroll }.Select(x => TestDatabase.ClosesItsSessions(() => dao.FindEmployeeExist(x.Id))));
        }
    }
}
