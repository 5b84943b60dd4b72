/*
 * Integration tests for the configuration DAO: the generic select, save, update and delete
 * methods, transaction states passed to single calls, the shared TransactionManager, and the
 * setting and licence key methods. Rows are named with TestDatabase.Unique and read back through
 * Values, which selects by exact ConfigurationName. Ids here keeps the DAO's order, so several
 * assertions also check row order.
 */
using System.Collections.Generic;
using System.Linq;
using AppcationExceptions;
using DAOInterfaces;
using Entities;
using Xunit;

namespace HibernateDAO.Tests
{
    public class ConfigurationTests
    {
        private static IConfigurationDAO Dao()
        {
            return TestDatabase.Factory().CreateConfigurationDAO();
        }

        private static ConfigurationEntity Row(string name, string value)
        {
            return new ConfigurationEntity { ConfigurationName = name, ConfigurationValue = value };
        }

        private static ConfigurationEntity Saved(IConfigurationDAO dao, string name, string value)
        {
            ConfigurationEntity row = Row(name, value);
            dao.Save(row);
            return row;
        }

        private static int[] Ids(IEnumerable<ConfigurationEntity> rows)
        {
            return rows.Select(r => r.Id).ToArray();
        }

        /// <summary>
        /// The property is named by string, so renaming ConfigurationName breaks this lookup.
        /// </summary>
        private static string[] Values(IConfigurationDAO dao, string name)
        {
            return dao.SelectPropertyValueEqual("ConfigurationName", name).Select(r => r.ConfigurationValue).ToArray();
        }

        [Fact]
        public void BaseDaoSavesSelectsUpdatesAndDeletesRows()
        {
            IConfigurationDAO dao = Dao();
            string prefix = TestDatabase.Unique("Base");
            ConfigurationEntity a = Saved(dao, prefix + "a", "1");
            ConfigurationEntity b = Saved(dao, prefix + "b", "2");
            ConfigurationEntity c = Saved(dao, prefix + "c", "3");
            int[] mine = { a.Id, b.Id, c.Id };

            Assert.Equal("2", dao.SelectById(b.Id).ConfigurationValue);
            Assert.Null(dao.SelectById(c.Id + 1000000));
            Assert.Equal(mine, Ids(dao.SelectAll().Where(r => mine.Contains(r.Id))));
            // With true and 2, the two highest ids come back newest first, so c is expected to be
            // the newest row in the table.
            Assert.Equal(new[] { c.Id, b.Id }, Ids(dao.SelectAllByResulftMax(true, 2)));
            Assert.Equal(new[] { a.Id }, Ids(dao.SelectPropertyValueEqual("ConfigurationName", prefix + "a")));
            // The pattern is used as given: with % all three rows match, while the bare prefix
            // matches none.
            Assert.Equal(mine, Ids(dao.SelectPropertyValueLike("ConfigurationName", prefix + "%", true)));
            Assert.Empty(dao.SelectPropertyValueLike("ConfigurationName", prefix, true));
            // Between includes both ends, so a.Id to b.Id yields a and b; the result is sorted as
            // its order is not checked.
            Assert.Equal(new[] { a.Id, b.Id },
                Ids(dao.SelectPropertyValueBetween("Id", a.Id, b.Id)).OrderBy(i => i).ToArray());

            a.ConfigurationValue = "1 updated";
            dao.Update(a);
            b.ConfigurationValue = "2 updated";
            dao.SaveOrUpdate(b);
            // d has no Id yet, so SaveOrUpdate inserts it, while b already had one and was
            // updated.
            ConfigurationEntity d = Row(prefix + "d", "4");
            dao.SaveOrUpdate(d);
            dao.Delete(c);

            Assert.Equal("1 updated", dao.SelectById(a.Id).ConfigurationValue);
            Assert.Equal("2 updated", dao.SelectById(b.Id).ConfigurationValue);
            Assert.Equal("4", dao.SelectById(d.Id).ConfigurationValue);
            Assert.Null(dao.SelectById(c.Id));
        }

        [Fact]
        public void UpdatingOrDeletingAGoneRowGivesErrorSqlExitEdit()
        {
            IConfigurationDAO dao = Dao();
            // Once the row is deleted, both the update and the repeated delete must raise
            // CommonException with ErrorSqlExitEdit.
            ConfigurationEntity gone = Saved(dao, TestDatabase.Unique("Gone"), "x");
            dao.Delete(gone);

            gone.ConfigurationValue = "y";
            Assert.Equal((int)ExceptionCode.ErrorSqlExitEdit, Assert.Throws<CommonException>(() => dao.Update(gone)).ErrorCode);
            Assert.Equal((int)ExceptionCode.ErrorSqlExitEdit, Assert.Throws<CommonException>(() => dao.Delete(gone)).ErrorCode);
        }

        [Fact]
        public void TransactionStepsCommitTogetherAndAFailedStepRollsBackTheEarlierOnes()
        {
            IConfigurationDAO dao = Dao();
            string name = TestDatabase.Unique("Steps");
            // TransactionStart opens a transaction and TransctionEnded commits it, so both rows
            // appear together.
            dao.Save(Row(name, "a"), TransactionState.TransactionStart);
            dao.Save(Row(name, "b"), TransactionState.TransctionEnded);
            Assert.Equal(new[] { "a", "b" }, Values(dao, name));

            string failed = TestDatabase.Unique("Failed");
            dao.Save(Row(failed, "a"), TransactionState.TransactionStart);
            // A name longer than the column makes the second step fail in the database.
            Assert.ThrowsAny<System.Exception>(() => dao.Save(Row(failed + new string('x', 300), "b"), TransactionState.TransctionEnded));
            // The first row was rolled back with the failing second step, so nothing with that
            // name remains.
            Assert.Empty(Values(dao, failed));
        }

        [Fact]
        public void SharedTransactionManagerRollsBackOrCommitsAJoinedStep()
        {
            IConfigurationDAO dao = Dao();
            DAOInterfaces.Transactions.TransactionManager manager =
                DAOInterfaces.Transactions.TransactionManager.getTransactionManager();
            string name = TestDatabase.Unique("Shared");
            Saved(dao, name, "a");
            Saved(dao, name, "b");

            // The DAO call joins the manager's transaction, so the rollback undoes the delete.
            manager.BeginTransaction();
            dao.DeleteLicenseKey(name, TransactionState.TransactionStart);
            manager.RollbackTransaction();
            Assert.Equal(new[] { "a", "b" }, Values(dao, name));

            manager.BeginTransaction();
            dao.DeleteLicenseKey(name, TransactionState.TransctionEnded);
            manager.CommitTransaction();
            Assert.Empty(Values(dao, name));
        }

        [Fact]
        public void ConfigurationDaoReadsAndReplacesSettingsAndLicenceKeyParts()
        {
            IConfigurationDAO dao = Dao();
            string setting = TestDatabase.Unique("Setting");
            ConfigurationEntity first = Saved(dao, setting, "old 1");
            Saved(dao, setting, "old 2");

            // Two rows share the name; SelectByName must return the first one saved.
            Assert.Equal(first.Id, dao.SelectByName(setting).Id);
            Assert.Null(dao.SelectByName(TestDatabase.Unique("None")));
            dao.DeleteAndUpdateConfigurationByConfigName(setting, "new");
            Assert.Equal(new[] { "new" }, Values(dao, setting));

            string key = TestDatabase.Unique("KeyPart");
            string other = TestDatabase.Unique("KeyPart");
            ConfigurationEntity p1 = Saved(dao, key, "p1");
            // A row with another name is saved between p1 and p2 and must not appear among key's
            // parts.
            Saved(dao, other, "q1");
            ConfigurationEntity p2 = Saved(dao, key, "p2");
            Assert.Equal(new[] { p1.Id, p2.Id }, Ids(dao.SelectAllPartLicenseKey(key)));

            // ManualBeginTransaction leaves the delete uncommitted, so key's rows are still read;
            // the ManualCommit step commits it with its own delete.
            dao.DeleteLicenseKey(key, TransactionState.ManualBeginTransaction);
            Assert.Equal(new[] { "p1", "p2" }, Values(dao, key));
            dao.DeleteLicenseKey(other, TransactionState.ManualCommit);
            Assert.Empty(Values(dao, key));
            Assert.Empty(Values(dao, other));
        }
    }
}
