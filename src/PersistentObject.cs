using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Data;
using System.Data.Common;

using NHibernate;
using NHibernate.Cfg;

using log4net;

using Entities.Commons;

namespace HibernateDAO
{    
    /// <summary>
    /// Holds the NHibernate session factory built from the static connectinfo. A single shared
    /// instance is kept in _Handle.
    /// </summary>
    public class PersistentObject
    {        
        #region void Log(string, Exception)
        private readonly ILog _Log = LogManager.GetLogger(typeof(PersistentObject));
        protected Configuration _Configuration = null;

        protected ISessionFactory _SessionFactory = null;

        /// <summary>
        /// Set only through createNewAndSetCurrentSession or setCurrentSession. createSession never
        /// touches it.
        /// </summary>
        private ISession _CurrentSession = null;

        #endregion

        #region constructors
        #region Private PersistentObject()
        /// <summary>
        /// Default constructor
        /// </summary>
        protected PersistentObject()
        {
            Setup();
        }
        #endregion

        #region Private PersistentObject (String, String, String, String, String)
        /// <summary>
        /// Constructor to initialize all connection information
        /// </summary>
        /// <param name="server">Host address of MySQL Server</param>
        /// <param name="dbname">Database Name</param>
        /// <param name="user">username for accessing mysql, username must be created for all client</param>
        /// <param name="pass">password for accessing mysql</param>
        protected PersistentObject(string server, string dbname, string user, string pass, int port)
        {
            // This overwrites the static connectinfo, so any later Setup in any instance uses
            // these credentials.
            connectinfo = new ConnectInfo(server, port, dbname, user, pass);
            Setup();
        }
        #endregion

        #region Private PersistentObject(ConnectInfo)
        /// <summary>
        /// Constructor to initial all connection information
        /// </summary>
        /// <param name="_connectinfo">ConnectInfo object</param>
        protected PersistentObject(ConnectInfo _connectinfo)
        {
            connectinfo = _connectinfo;
            Setup();
        }
        #endregion
        #endregion

        #region void Restart()
        /// <summary>
        /// The shared instance is created once. Later InitPersistent calls with other credentials
        /// do not replace it.
        /// </summary>
        private static PersistentObject _Handle = null;
        private static ConnectInfo connectinfo = null;

        /// <summary>
        /// This opens one connection from the provider and closes it immediately. Any error is
        /// ignored.
        /// </summary>
        public void Restart()
        {
            try
            {
                if (_SessionFactory != null && ((NHibernate.Engine.ISessionFactoryImplementor)_SessionFactory).ConnectionProvider != null)
                {
                    IDbConnection connection = ((NHibernate.Engine.ISessionFactoryImplementor)_SessionFactory).ConnectionProvider.GetConnection();
                    if (connection != null)
                    {
                        connection.Close();
                    }
                }
            }
            catch { }
        }
        #endregion

        #region static void InitPersistent(string, string, string, string, int)
        /// <summary>
        /// Method is used to initial connection for a perticular database account
        /// Method will create a connection object and store, so it is called at first
        /// </summary>
        /// <param name="server">Host address of MySQL Server</param>
        /// <param name="dbname">Database Name</param>
        /// <param name="user">username for accessing mysql, username must be created for all client</param>
        /// <param name="pass">password for accessing mysql</param>
        public static void InitPersistent(string server, string dbname, string user, string pass, int port)
        {
            // The instance is created only on the first call. On later calls the arguments are
            // ignored and the static connectinfo is not updated.
            if (_Handle == null)
            {
                _Handle = new PersistentObject(server, dbname, user, pass, port);
            }
        }
        #endregion

        #region static void InitPersistent(ConnectInfo)
        /// <summary>
        /// Method is used to initial connection for a perticular database account
        /// Method will create a connection object and store, so it is called at first
        /// </summary>
        /// <param name="_connectinfo">ConnectInfo object contain mysql hosttaddress, database, account and password</param>
        public static void InitPersistent(ConnectInfo _connectinfo)
        {
            if (_Handle == null)
            {
                _Handle = new PersistentObject(_connectinfo);
            }
        }
        #endregion
        #region static PersistentObject getPersistentObject()
        /// <summary>
        /// Method return a PersisitentObject instance
        /// </summary>
        public static PersistentObject getPersistentObject()
        {
            // If no instance exists yet, one is built from the last stored connectinfo. Setup then
            // throws if connectinfo was never set.
            InitPersistent(connectinfo);
            return _Handle;
        }
        #endregion

        #region ISession createSession()
        /// <summary>
        /// Methode create a new session. But it is not a current SESSION
        /// </summary>
        /// <returns></returns>
        public ISession createSession()
        {
            // The factory stays null when Setup found no assembly file. In that case OpenSession
            // throws NullReferenceException.
            if (_SessionFactory == null)
            {
                Setup();
            }
            return _SessionFactory.OpenSession();
        }
        #endregion

        #region ISession createNewAndSetCurrentSession()
        /// <summary>
        /// Create a new session and set as the current session!
        /// </summary>
        /// <returns></returns>
        public ISession createNewAndSetCurrentSession()
        {
            if (_SessionFactory == null)
                Setup();

            // Each call replaces the current session with a new one without closing the previous
            // one.
            _CurrentSession = _SessionFactory.OpenSession();

            return _CurrentSession;
        }
        #endregion

        #region void setCurrentSession (ISession session)
        /// <summary>
        /// Set an ISession for current session
        /// </summary>
        /// <param name="session">The ISession to assign as current</param>
        public void setCurrentSession(ISession session)
        {
            _CurrentSession = session;
        }
        #endregion

        #region ISession getCurrentSession()
        /// <summary>
        /// Get the current session to execute 
        /// </summary>
        /// <returns></returns>
        public ISession getCurrentSession()
        {
            return _CurrentSession;
        }
        #endregion

        #region void Setup()
        public void Setup()
        {
            _Configuration = null;
            Configuration c = new Configuration();

            // The config file is looked up next to this assembly. If the assembly file does not
            // exist, no factory is built.
            FileInfo file = new FileInfo(this.GetType().Assembly.Location);
            if (file.Exists)
            {
                string configFile = Path.Combine(file.Directory.FullName, "HibernateDAO.dll.config");

                c.Configure(configFile);
                // Entity mappings are loaded from the Entities assembly. Its classes must be
                // mapped, or HQL that refers to them fails.
                c.AddAssembly("Entities");                

                string _connectStringName = "connection.connection_string";
                string oldConnectStr = "";
                // Any connection string from the config file is removed first, because Add throws
                // on a duplicate key.
                if (c.Properties.TryGetValue(_connectStringName, out oldConnectStr))
                {
                    c.Properties.Remove(_connectStringName);
                }
                // This builds the connection string from the static connectinfo, for example
                // "Server=host;Port=3306;Database=db;User ID=u;Password=p". The builder quotes a
                // value that holds a separator, so it stays one value.
                DbConnectionStringBuilder connectString = new DbConnectionStringBuilder();
                connectString.Add("Server", connectinfo.Server);
                connectString.Add("Port", connectinfo.Port);
                connectString.Add("Database", connectinfo.DBName);
                connectString.Add("User ID", connectinfo.User);
                connectString.Add("Password", connectinfo.Pass);
                c.Properties.Add(_connectStringName, connectString.ConnectionString);

                _SessionFactory = c.BuildSessionFactory();
            }
        }
        #endregion

        #region static PersistentObject getPersistentToCheck(ConnectInfo) and static PersistentObject getPersistentToCheck(string, string, string, string, int)

        #region getPersistentToCheck(string, string, string, string, int)
        /// <summary>
        /// It is used to check information of users: userame and password. The method will return 
        /// a PersistentObject instance
        /// </summary>
        /// <param name="server">Host address of MySQL Server</param>
        /// <param name="dbname">Database Name</param>
        /// <param name="user">username for accessing mysql, username must be created for all client</param>
        /// <param name="pass">password for accessing mysql</param>
        /// <returns>PersistentObject instance</returns>
        public static PersistentObject getPersistentToCheck(string server, string dbname, string user, string pass, int port)
        {
            // Returns a new instance that is not stored in _Handle, but it still overwrites the
            // static connectinfo.
            return new PersistentObject(server, dbname, user, pass, port);
        }
        #endregion

        #region getPersistentToCheck(Connection)
        /// <summary>
        /// It is used to check user information which is hold by _connectinfo parametter. The method will return 
        /// a PersistentObject instance
        /// </summary>
        /// <param name="_connectinfo">ConnectInfo object</param>
        /// <returns>PersistentObject instance</returns>
        public static PersistentObject getPersistentToCheck(ConnectInfo _connectinfo)
        {
            // Same as the other overload: not cached, but the ConnectInfo given becomes the static
            // one.
            return new PersistentObject(_connectinfo);
        }
        #endregion
        #endregion
        #region ~PersistentObject()
        /// <summary>
        /// Destructor
        /// </summary>
        ~PersistentObject()
        {
        }
        #endregion
    }
}
