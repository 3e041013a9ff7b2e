/*
 * Inserts people into the SQLite Person table and lists them back, over the shared
 * SenderSqliteConnection connection. AddPerson reports success only as a bool. FetchPersonList
 * returns whatever rows were read before any error, so a caller such as SqliteHelper.GetPersonId
 * cannot tell an empty table from a failed query.
 */
using DiadocSender.Sqlite.Domain;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows.Forms;

namespace DiadocSender.Sqlite
{
    public class PersonFactory
    {
        //Создаёт запись о новом пользователе
        public static bool AddPerson(Person person)
        {
            try
            {  

                SQLiteCommand cmd = new SQLiteCommand
                {
                    Connection = SenderSqliteConnection.Connection,
                    CommandText = $"INSERT INTO Person (Name, CertInn, CertStamp) VALUES (@Name, @CertInn, @CertStamp)"
                };

                cmd.Parameters.AddWithValue("@Name",person.Name);
                cmd.Parameters.AddWithValue("@CertInn",person.CertInn);
                cmd.Parameters.AddWithValue("@CertStamp",person.CertStamp);
                
                cmd.ExecuteNonQuery();
                return true;


            }
            catch (Exception)
            {
                return false;
            }
        }
        
        
        //Получить список всех пользователей
        public static List<Person> FetchPersonList()
        {
            List<Person> personList = new List<Person>();
            
            try
            {
                SQLiteCommand cmd = new SQLiteCommand
                {
                    Connection = SenderSqliteConnection.Connection,
                    CommandText =
                        "SELECT id, Name, CertInn, CertStamp FROM Person"
                };


                using (cmd)
                using (var reader = cmd.ExecuteReader())
                if (reader.HasRows)
                    while (reader.Read())
                    {
                        personList.Add(new Person()
                        {
                            Id = int.Parse(reader[0].ToString()),
                            Name = reader[1].ToString(),
                            CertInn = reader[2].ToString(),
                            CertStamp = reader[3].ToString()
                        });
                    }
            }
            catch (Exception)
            {
            }

            // Empty when the table has no rows or when the query failed.
            return personList;
        }
       
    }














}
