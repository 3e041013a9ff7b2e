/*
 * Creates the Person and LogLine tables on the shared SenderSqliteConnection.Connection, which
 * must already be open; tables that already exist are left as they are.
 */
using System.Data.SQLite;

namespace DiadocSender.Sqlite
{
    /// <summary>
    /// Создает таблицы базы отправителя, которых еще нет.
    /// </summary>
    public class CreateDbFactory
    {
        public static void CreateTable()
        {
            var cmd = new SQLiteCommand
            {
                Connection = SenderSqliteConnection.Connection,
                CommandText =
                    "CREATE TABLE IF NOT EXISTS Person (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, CertInn TEXT, CertStamp TEXT);" +
                    "CREATE TABLE IF NOT EXISTS LogLine (Id INTEGER PRIMARY KEY AUTOINCREMENT, PersonId INTEGER, LineTime INTEGER, Happening TEXT, File TEXT, IsSuccess INTEGER, Message TEXT);"
            };
            // Both semicolon-separated statements run in this one call, so calling it again
            // changes nothing.
            cmd.ExecuteNonQuery();
        }
    }
}
