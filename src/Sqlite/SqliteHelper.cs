/*
 * Maps a certificate profile to a Person row id, creating the row the first time a CertInn and
 * serial-number pair is seen.
 */
using System.Collections.Generic;
using System.Linq;
using DiadocSender.Classes;
using DiadocSender.Sqlite.Domain;


namespace DiadocSender.Sqlite
{
    public class SqliteHelper
    {
        /// <summary>
        /// Возвращает id человека по его данным из сертификата.
        /// </summary>
        /// <param name="profile">профиль</param>
        /// <returns></returns>
        /// 
        public static int GetPersonId(Profile profile)
        {
            List<Person> personList = PersonFactory.FetchPersonList(); 
             // A match needs both CertInn and CertStamp to be equal. If AddPerson fails, it does
             // so silently and the lookup below finds nothing.
             if (personList.Any(a => a.CertInn == profile.CertificateInn && a.CertStamp== profile.SerialNumber)==false)
             PersonFactory.AddPerson(new Person
             {
                 Name = profile.SubjectName,
                 CertInn = profile.CertificateInn,
                 CertStamp = profile.SerialNumber
             });

            // The list is fetched again so the id assigned by the insert is visible. 0 means no
            // matching row exists.
            return PersonFactory.FetchPersonList().FirstOrDefault(f => f.CertInn == profile.CertificateInn
                                                  && f.CertStamp == profile.SerialNumber)?.Id ?? 0;
        }
    }
}
