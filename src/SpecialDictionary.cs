/*
 * Provides a static lookup from two-letter ISO 3166-1 country codes to the full official Russian
 * names of twelve countries, held in a public mutable field; reading an absent code with the
 * indexer throws KeyNotFoundException.
 */
using System.Collections.Generic;

namespace DiadocSender
{
    public class SpecialDictionary
    {
        public static Dictionary<string, string> DictCountryShort = new Dictionary<string, string>()
            {{"DE","Федеративная Республика Германия"},
             {"IL","Государство Израиль"},
             {"IN","Республика Индия"},
             {"ID","Республика Индонезия"},
             {"ES","Королевство Испания"},
             {"IT","Итальянская Республика"},
             {"CN","Китайская Народная Республика"},
             {"KR","Республика Корея"},
             {"US","Соединенные Штаты Америки"},
             {"TR","Турецкая Республика"},
             {"FR","Французская Республика"},
             {"SG","Республика Сингапур"}
            };
        
    }
}
