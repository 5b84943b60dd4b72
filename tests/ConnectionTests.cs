/*
 * checkConnection returns true with the stored and the test settings, but throws
 * DBConnectionException for a wrong password instead of returning false.
 */
using AppcationExceptions.ConnectionException;
using HibernateDAO.Factories;
using Xunit;

namespace HibernateDAO.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void CheckConnectionAcceptsTheSettingsAndRefusesAWrongPassword()
        {
            DAOFactory factory = TestDatabase.Factory();

            Assert.True(factory.checkConnection());
            Assert.True(factory.checkConnection(TestDatabase.Settings()));
            Assert.Throws<DBConnectionException>(() => factory.checkConnection(TestDatabase.Settings("wrong-password")));
        }
    }
}
