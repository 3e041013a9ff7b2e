using System.Data.Linq.Mapping;

namespace DiadocSender.Sqlite.Domain
{
    /// <summary>
    /// The mapping attributes name the columns, but the factories query with handwritten SQL.
    /// </summary>
    [System.Data.Linq.Mapping.Table(Name = "Person")]
    public class Person
    {
        //Для описания структуры таблицы с личными данными. 
        //Сертификат данного человека связывает его элементы. От него надо отталкиваться, когда определяется, кто из людей запускает отправку


        [Column(Name = "Id")] public int Id { get; set; }

        [Column(Name = "Name")] public string Name { get; set; }

        /// <summary>
        /// CertInn together with CertStamp identifies a person; Name is only descriptive.
        /// </summary>
        [Column(Name = "CertInn")] public string CertInn { get; set; }

        [Column(Name = "CertStamp")] public string CertStamp { get; set; }
    }
}
