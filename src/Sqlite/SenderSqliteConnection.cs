/*
 * Holds one process-wide open SQLite connection to sender.db3, a path resolved against the current
 * working directory. Its static constructor opens the connection on first use of the class and
 * calls CreateDbFactory.CreateTable before any factory query runs.
 */
using System.Data.SQLite;

namespace DiadocSender.Sqlite
{
    public class SenderSqliteConnection : SqlliteFactory
    {
        public static SQLiteConnection Connection;
        private const string baseName = "sender.db3";

        static SenderSqliteConnection()
        {
            if (Connection == null)
            {

                GetConnection();

            }
        }

        /// <summary>
        /// Function get connection to Sender Db
        /// </summary>
        private static void GetConnection()
        {
            // Reading the inherited factory field runs SqlliteFactory's static constructor first,
            // so factory is already set here.
            Connection = (SQLiteConnection)factory.CreateConnection();
            Connection.ConnectionString = $"Data Source = {baseName}";
            Connection.Open();
            CreateDbFactory.CreateTable();

        }
       
    }
}
