/*
 * Writes LogLine records to the SQLite LogLine table and reads back one person's records, over the
 * shared SenderSqliteConnection connection. Time is stored as Unix seconds and turned back into
 * text on read, and IsSuccess travels as a 0/1 integer. Both methods catch every exception, so
 * failure shows only as a false result or as a short or empty list.
 */
using DiadocSender.Sqlite.Domain;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;

namespace DiadocSender.Sqlite
{
    public class LoglineFactory
    {
        //Создаёт новую запись в таблице лога

        public static bool AddLogline(LogLine logLine)
        {
            try
            {
                // Seconds precision is all that survives: 12:30:45.900 is stored as 12:30:45.
                // strftime reads this wall-clock text as UTC, and datetime(..., 'unixepoch') gives
                // the same text back, so the value round-trips unchanged.
                string linetimeDB = logLine.LineTime.ToString("yyyy-MM-dd HH:mm:ss");

                SQLiteCommand cmd = new SQLiteCommand
                {
                    Connection = SenderSqliteConnection.Connection,
                    CommandText =
                        "INSERT INTO LogLine (PersonId, LineTime, Happening, File, IsSuccess, Message) VALUES(@PersonId, (strftime('%s', @LineTime)) , @Happening, @File, @IsSuccess, @Message)"
                };

                cmd.Parameters.AddWithValue("@PersonId", logLine.PersonId);
                cmd.Parameters.AddWithValue("@LineTime", linetimeDB);
                cmd.Parameters.AddWithValue("@Happening", logLine.Happening);
                cmd.Parameters.AddWithValue("@File", logLine.File);
                // Stored as 1 or 0, which FetchLoglineList reads back with GetInt32.
                cmd.Parameters.AddWithValue("@IsSuccess", Convert.ToInt32(logLine.IsSuccess));
                cmd.Parameters.AddWithValue("@Message", logLine.Message);

                cmd.ExecuteNonQuery();
                return true;


            }
            catch (Exception )
            {
                return false;
            }
        }

        //Получить список логов для заданного пользователя

        public static List<LogLine> FetchLoglineList(int personId)
        {
            List<LogLine> loglineList = new List<LogLine>();
            try
            {
                SQLiteCommand cmd = new SQLiteCommand
                {
                    Connection = SenderSqliteConnection.Connection
                };
                cmd.Parameters.AddWithValue("@PersonId", personId);
                cmd.CommandText =
                    "SELECT id, PersonId, datetime(LineTime, 'unixepoch'), Happening, File, IsSuccess, Message FROM LogLine WHERE PersonId = @PersonId";


                using (cmd)
                using (var reader = cmd.ExecuteReader())
                if (reader.HasRows)
                    while (reader.Read())
                    {
                        loglineList.Add(new LogLine()
                        {
                            Id = int.Parse(reader[0].ToString()),
                            PersonId = int.Parse(reader[1].ToString()),
                            LineTime = DateTime.Parse(reader[2].ToString()),
                            Happening = reader[3].ToString(),
                            File = reader[4].ToString(),
                            IsSuccess = Convert.ToBoolean(reader.GetInt32(5)),
                            Message = reader[6].ToString()
                            
                        });
                    }
            }
            catch (Exception)
            {
            }
            return loglineList;
        }
    }
}
