/*
 * Resolves the System.Data.SQLite provider factory once, in the static constructor, through
 * DbProviderFactories. SenderSqliteConnection inherits it to create its connection.
 */
using System.Data.SQLite;


namespace DiadocSender.Sqlite
{
    public class SqlliteFactory
    {
        internal static SQLiteFactory factory;
        private const string Provider = "System.Data.SQLite";


        public SqlliteFactory()
        {    }

        static SqlliteFactory()
        {
            if (factory == null)
            {
             factory = (SQLiteFactory)System.Data.Common.DbProviderFactories.GetFactory(Provider);
            }
        }


    }
}
