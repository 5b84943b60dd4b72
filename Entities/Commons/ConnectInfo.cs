namespace Entities.Commons
{
    /// <summary>
    /// What is needed to connect to the MySQL database: server, port, database name, user and password.
    /// </summary>
    public class ConnectInfo
    {
        public ConnectInfo(string server, int port, string dbname, string user, string pass)
        {
            Server = server;
            Port = port;
            DBName = dbname;
            User = user;
            Pass = pass;
        }

        public string Server { get; set; }
        public int Port { get; set; }
        public string DBName { get; set; }
        public string User { get; set; }
        public string Pass { get; set; }
    }
}
