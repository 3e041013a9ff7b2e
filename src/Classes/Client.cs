using System;

namespace DiadocSender.Classes
{
    /// <summary>
    /// Клиент из встроенного списка лицензий: реквизиты и период действия.
    /// </summary>
    public class Client
    {
        public string Name { get; set; }
        public string Inn { get; set; }
        public string Kpp { get; set; }
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Key { get; set; }
    }
}
