using System;
using Entities.Commons;
using HibernateDAO.Factories;
using NHibernate;
using NHibernate.Stat;
using Xunit;

// The current session in PersistentObject is shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HibernateDAO.Tests
{
    /// <summary>
    /// The test database that scripts/start-db.sh creates, named by the same environment variables.
    /// </summary>
    public static class TestDatabase
    {
        public static ConnectInfo Settings(string password = null)
        {
            return new ConnectInfo(Setting("BACKEND_DB_HOST", "127.0.0.1"),
                int.Parse(Setting("BACKEND_DB_PORT", "3306")), Setting("BACKEND_DB_NAME", "backend_test"),
                Setting("BACKEND_DB_USER", "backend"), password ?? Setting("BACKEND_DB_PASS", "backend"));
        }

        /// <summary>A factory initialised as a caller would, with the test settings.</summary>
        public static DAOFactory Factory()
        {
            DAOFactory factory = new DAOFactory();
            factory.InitFactory(Settings());
            return factory;
        }

        /// <summary>A value no other test or run has used, for names that tests search by.</summary>
        public static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>Runs a DAO call and checks that every session it opened is closed again.</summary>
        public static T ClosesItsSessions<T>(Func<T> call)
        {
            ISession probe = PersistentObject.getPersistentObject().createSession();
            IStatistics statistics = probe.SessionFactory.Statistics;
            probe.Close();
            statistics.IsStatisticsEnabled = true;
            long open = statistics.SessionOpenCount - statistics.SessionCloseCount;
            T result = call();
            Assert.Equal(open, statistics.SessionOpenCount - statistics.SessionCloseCount);
            return result;
        }

        private static string Setting(string name, string fallback)
        {
            return Environment.GetEnvironmentVariable(name) ?? fallback;
        }
    }
}
