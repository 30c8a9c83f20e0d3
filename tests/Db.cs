/*
 * Rebuilds the PostgreSQL test database from the db/ scripts and hands tests a writable UID02804AM
 * or a one-off connection for checks. Parallel test runs are disabled because every test shares
 * this one database, which Reset drops.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixlelin.UserPanel.Tests
{
    using System;
    using System.IO;
    using Dot.StreamObject;
    using Npgsql;

    /// <summary>
    /// The test database: db/ loaded anew for each test.
    /// </summary>
    public static class Db
    {
        /// <summary>
        /// The context of the last Logic call; Reset closes it.
        /// </summary>
        private static StreamContext _Trans = null;

        public static void Reset()
        {
            if (_Trans != null)
            {
                // The previous test's context is closed before the schema it uses is dropped.
                _Trans.Close();
            }
            // Used only when the environment does not set a connection; Scalar reads the same
            // variable.
            if (Environment.GetEnvironmentVariable("IXLELIN_DB") == null)
            {
                Environment.SetEnvironmentVariable("IXLELIN_DB", "Host=127.0.0.1;Database=ixlelin_test;Username=ixlelin;Password=ixlelin");
            }
            string cRoot = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries, one parent at a time, to the folder that has db/.
            while (!Directory.Exists(Path.Combine(cRoot, "db")))
            {
                cRoot = Path.GetDirectoryName(cRoot.TrimEnd('/'));
            }
            // Runs as one batch: the schema first, then seed rows, then live rows.
            Execute("DROP SCHEMA public CASCADE; CREATE SCHEMA public;"
                + File.ReadAllText(Path.Combine(cRoot, "db/schema.sql"))
                + File.ReadAllText(Path.Combine(cRoot, "db/seed.sql"))
                + File.ReadAllText(Path.Combine(cRoot, "db/live.sql")));
        }

        public static object Scalar(string cSQL)
        {
            // Each call opens its own connection, so it sees only committed data.
            using (NpgsqlConnection objConnection = new NpgsqlConnection(Environment.GetEnvironmentVariable("IXLELIN_DB")))
            {
                objConnection.Open();
                return new NpgsqlCommand(cSQL, objConnection).ExecuteScalar();
            }
        }

        public static void Execute(string cSQL)
        {
            Scalar(cSQL);
        }

        /// <summary>
        /// UID02804AM set up as UID02804AUI.Process sets it up, for the user; the next Reset closes its Trans.
        /// </summary>
        public static UID02804AM Logic(string cLOGON_ID)
        {
            _Trans = new StreamContext("IXLELIN");
            _Trans.Writeable = true;
            UID02804AM objLogic = new UID02804AM();
            objLogic.Trans = _Trans;
            objLogic.ZZLiveBlock = "";
            objLogic.ZZLOGON_ID = cLOGON_ID;
            // Initialize runs after Trans and the user are set.
            objLogic.Initialize();
            return objLogic;
        }
    }
}
