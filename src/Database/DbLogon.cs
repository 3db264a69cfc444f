using NLog;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data.SqlClient;
using Zenlavo.Model.Flags;
using Zenlavo.Settings;

namespace Zenlavo.Database
{
    /// <summary>
    /// The library's connection to its SQL Server database and the signed-in user. InitDatabase
    /// starts the library; every model then takes its commands from SqlCommand. A transaction
    /// begun with BeginTransation is the thread's ambient one: until Commit or RollBack, every
    /// command SqlCommand hands out on that thread runs inside it, so models saved inside a
    /// composite's transaction commit or roll back with it.
    /// </summary>
    public static class DbLogon
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(DbLogon).FullName);

        /// <summary>
        /// Name of the connection string in the config file, and of the environment variable read
        /// when the config file has none.
        /// </summary>
        public const string CONNECTION_SETTING = "Zenlavo";
        public const string CONNECTION_ENVIRONMENT = "ZENLAVO_CONNECTION";

        private static string _connectionString;
        private static SystemConfiguration _systemConfiguration;
        private static string _username;

        [ThreadStatic]
        private static SqlTransaction _transaction;
        [ThreadStatic]
        private static int _transactionDepth;

        /// <summary>
        /// Connects to the database named by the connection setting (the "Zenlavo" connection
        /// string of the config file, else the ZENLAVO_CONNECTION environment variable) as the
        /// given user, and starts logging under zenlavoDir (default: the ZENLAVO_DIR environment
        /// variable, else the program's folder). Throws when no setting names a database or it
        /// can't be reached.
        /// </summary>
        public static void InitDatabase(string username, string zenlavoDir = null)
        {
            string connectionString = ConfigurationManager.ConnectionStrings[CONNECTION_SETTING]?.ConnectionString
                ?? Environment.GetEnvironmentVariable(CONNECTION_ENVIRONMENT);
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                throw new ConfigurationErrorsException("No connection string \"" + CONNECTION_SETTING + "\" in the config file and no " + CONNECTION_ENVIRONMENT + " variable.");
            }

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
            // Inside the thread's transaction every command shares one connection, and the models
            // read while another reader is still open on it (LineReference, for one).
            builder.MultipleActiveResultSets = true;
            ZenlavoDir = zenlavoDir ?? Environment.GetEnvironmentVariable("ZENLAVO_DIR") ?? AppDomain.CurrentDomain.BaseDirectory;
            Logging.LoggerConfiguration.Init(ZenlavoDir);

            using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
            {
                connection.Open();
            }

            _connectionString = builder.ConnectionString;
            Server = builder.DataSource;
            Database = builder.InitialCatalog;
            // Record locking keeps one connection of its own open for its global temp tables.
            builder.Pooling = false;
            RecordLockingConnectionString = builder.ConnectionString;
            _username = username;
            _systemConfiguration = null;
            RecordLocking = new Locking.RecordLocking();
            IsInitialized = true;
            LOG.Info("Connected to {0} on {1} as {2}", Database, Server, Username);
        }

        public static bool IsInitialized { get; private set; }

        public static bool IsDesignTime => LicenseManager.UsageMode == LicenseUsageMode.Designtime;

        public static string Server { get; private set; }

        public static string Database { get; private set; }

        /// <summary>
        /// The signed-in user; a request handler that acts for another user sets it, and the
        /// settings are then read anew for that user.
        /// </summary>
        public static string Username
        {
            get
            {
                return _username;
            }
            internal set
            {
                if (value != _username)
                {
                    _username = value;
                    _systemConfiguration = null;
                }
            }
        }

        public static string ZenlavoDir { get; private set; }

        public static string MachineName => Environment.MachineName;

        public static string RecordLockingConnectionString { get; private set; }

        /// <summary>
        /// The session's record locks; a caller acting for another session may put its own in place.
        /// </summary>
        public static Locking.RecordLocking RecordLocking { get; internal set; }

        /// <summary>
        /// A roll unit that this session uses in place of the stored setting.
        /// </summary>
        public static RollUnitOverrides RollUnitOverride { get; set; } = RollUnitOverrides.UseDefaults;

        /// <summary>
        /// The settings of the signed-in user, read when first asked for.
        /// </summary>
        public static SystemConfiguration SystemConfiguration
        {
            get
            {
                if (_systemConfiguration == null)
                {
                    _systemConfiguration = new SystemConfiguration(Username);
                }
                return _systemConfiguration;
            }
        }

        /// <summary>
        /// A new command on an open connection, which closes when the command is disposed; inside
        /// the thread's transaction, a command on the transaction's connection.
        /// </summary>
        public static SqlCommand SqlCommand
        {
            get
            {
                if (!IsInitialized)
                {
                    throw new InvalidOperationException("DbLogon.InitDatabase has not been called.");
                }
                if (_transaction != null && _transaction.Connection != null)
                {
                    return new SqlCommand { Connection = _transaction.Connection, Transaction = _transaction };
                }
                SqlConnection connection = new SqlConnection(_connectionString);
                connection.Open();
                SqlCommand cmd = connection.CreateCommand();
                cmd.Disposed += (sender, e) => connection.Dispose();
                return cmd;
            }
        }

        /// <summary>
        /// Starts the thread's transaction on the command's connection, or joins the one already
        /// running (each BeginTransation is then matched by a Commit).
        /// </summary>
        public static void BeginTransation(SqlCommand cmd)
        {
            if (_transaction != null && _transaction.Connection != null)
            {
                cmd.Connection = _transaction.Connection;
                _transactionDepth++;
            }
            else
            {
                _transaction = cmd.Connection.BeginTransaction();
                _transactionDepth = 1;
            }
            cmd.Transaction = _transaction;
        }

        /// <summary>
        /// Commits when the outermost BeginTransation is matched; a transaction already rolled
        /// back is left as it is.
        /// </summary>
        public static void Commit(SqlCommand cmd)
        {
            if (_transaction == null)
            {
                return;
            }
            if (--_transactionDepth > 0)
            {
                return;
            }
            SqlTransaction transaction = _transaction;
            _transaction = null;
            transaction.Commit();
        }

        /// <summary>
        /// Rolls back the whole transaction, whatever the depth: the outer Commit then finds none.
        /// </summary>
        public static void RollBack(SqlCommand cmd)
        {
            SqlTransaction transaction = _transaction;
            _transaction = null;
            _transactionDepth = 0;
            if (transaction != null && transaction.Connection != null)
            {
                transaction.Rollback();
            }
        }

        /// <summary>
        /// Strings the code hides from a reader are handed in as bytes; this library keeps no
        /// decoding of them, so nothing is decoded and the result is empty.
        /// </summary>
        public static string Decode(byte[] bytes)
        {
            return string.Empty;
        }
    }
}
