/*
 * A static lookup table maps three-character codes to an operator's full legal name and short
 * service name. Lookups go through the shared Operators dictionary, which is built once when the
 * type is first used.
 */
using System.Collections.Generic;

namespace DiadocSender.CoreData
{
    /// <summary>
    /// Each instance only carries the two names. Instances are created solely as values in the
    /// Operators table.
    /// </summary>
    public class EdoOperators
    {
        /// <summary>
        /// Full legal name of the organisation, including its legal form.
        /// </summary>
        public string EdoName { get; set; }
        /// <summary>
        /// Short name of the service, suitable for display.
        /// </summary>
        public string EdoShortName { get; set; }
        /// <summary>
        /// The table has 25 entries with distinct keys; a duplicate key here would make first
        /// access to the type throw. The default comparer is case-sensitive, so "2bm" does not find
        /// "2BM". Indexing with an unknown code throws KeyNotFoundException, so use TryGetValue
        /// when the code may be absent. The field is public and not readonly, so any code can
        /// replace or modify the table.
        /// </summary>
        public static Dictionary<string, EdoOperators> Operators = new Dictionary<string, EdoOperators>() 
        {
            {"2AE", new EdoOperators(){EdoName = "АО «Калуга-Астрал»", EdoShortName = "Астрал.ЭДО" } }, 
            {"2BE", new EdoOperators(){EdoName = "ООО «Компания «Тензор»", EdoShortName = "СБИС" } }, 
            {"2BM", new EdoOperators(){EdoName = "АО «ПФ «СКБ Контур»", EdoShortName = "Контур.Диадок" } }, 
            {"2PS", new EdoOperators(){EdoName = "ООО «ПС СТ» («ПЕТЕР-СЕРВИС Спецтехнологии») (OFD.ru)", EdoShortName = "ЭДО.Поток" } }, 
            {"2JD", new EdoOperators(){EdoName = "АО «НИИАС", EdoShortName = "АО «НИИАС" } }, 
            {"2AH", new EdoOperators(){EdoName = "ОАО «ИнфоТеКС Интернет Траст»", EdoShortName = "Инфотекс Траст" } }, 
            {"2AD", new EdoOperators(){EdoName = "ООО \"Русь - Телеком\"", EdoShortName = "ПП Фельдъегерь" } }, 
            {"2LB", new EdoOperators(){EdoName = "ООО «ЭТП ГПБ»", EdoShortName = "ЭТП ГПБ" } }, 
            {"2VO", new EdoOperators(){EdoName = "ООО \"Эвотор ОФД\"", EdoShortName = "Платформа ОФД" } }, 
            {"2LT", new EdoOperators(){EdoName = "ООО \"Оператор-ЦРПТ\"", EdoShortName = "ЭДО Lite" } }, 
            {"2HU", new EdoOperators(){EdoName = "АО «НУЦ» («Национальный удостоверяющий центр»)", EdoShortName = "НУЦ" } }, 
            {"2BK", new EdoOperators(){EdoName = "ООО «КОРУС Консалтинг СНГ»", EdoShortName = "Сфера Курьер" } }, 
            {"2BA", new EdoOperators(){EdoName = "АО «НТЦ СТЭК»", EdoShortName = "СТЭК" } },
            {"2HX", new EdoOperators(){EdoName = "ООО «Криптэкс»", EdoShortName = "Криптэкс" } }, 
            {"2AK", new EdoOperators(){EdoName = "ЗАО «ТаксНет»", EdoShortName = "Транскрипт" } }, 
            {"2LD", new EdoOperators(){EdoName = "ООО «Э-КОМ» («ЭЛЕКТРОННЫЕ КОММУНИКАЦИИ»)", EdoShortName = "E-COM (Докробот)" } }, 
            {"2LJ", new EdoOperators(){EdoName = "ООО «Финтендер - крипто»", EdoShortName = "FINTENDER-EDS" } }, 
            {"2LH", new EdoOperators(){EdoName = "ООО «ФораПром» (LERADATA)", EdoShortName = "LeraData" } }, 
            {"2CI", new EdoOperators(){EdoName = "ООО «Электронный экспресс» (Гарант)", EdoShortName = "Экспресс Документ" } }, 
            {"2LG", new EdoOperators(){EdoName = "ООО «Бифит ЭДО»", EdoShortName = "Бифит ЭДО" } }, 
            {"2BV", new EdoOperators(){EdoName = "ООО \"МО ПНИЭИ-КрасКрипт\"", EdoShortName = "КрасКрипт" } }, 
            {"2JM", new EdoOperators(){EdoName = "ООО «Сислинк»", EdoShortName = "Doclink" } }, 
            {"2IJ", new EdoOperators(){EdoName = "ООО «Эдисофт»", EdoShortName = "Эдисофт" } }, 
            {"2CA", new EdoOperators(){EdoName = "ООО «Мостинфо-Екатеринбург»", EdoShortName = "Мостинфо" } }, 
            {"2AL", new EdoOperators(){EdoName = "ООО «Такском»", EdoShortName = "1С-Такском" } }
        };
    }
}
