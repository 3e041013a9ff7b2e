namespace DiadocSender.FileProccecing.ConversionFormat
{
    /// <summary>
    /// Plain data holder for one fumigation or disinfection job. Every field is a string, so dates,
    /// amounts, doses and temperatures are never parsed or validated here, and any of them may be
    /// null.
    /// </summary>
    public class Fumigator
    {
        /// <summary>
        /// Kept as a string so leading zeros or letters in the number survive.
        /// </summary>
        public string DocNumber { get; set; }

        /// <summary>
        /// No date format is imposed here. Whatever text is assigned is kept unchanged.
        /// </summary>
        public string DocDate { get; set; }

        public string Executor { get; set; }

        public string Organization { get; set; }

        public string Counteragent { get; set; }

        /// <summary>
        /// Not checked for length or digits in this class.
        /// </summary>
        public string Inn { get; set; }

        /// <summary>
        /// Ответственный за ДД сотрудник
        /// </summary>
        public string MajorExecutor { get; set; }

        /// <summary>
        /// Отправитель груза
        /// </summary>
        public string Sheeper { get; set; }

        /// <summary>
        /// Получатель груза
        /// </summary>
        public string Consignee { get; set; }

        /// <summary>
        /// Адрес для оповещения
        /// </summary>
        public string AddressNotification { get; set; }

        /// <summary>
        /// Адрес места проведения работ
        /// </summary>
        public string WorkPlaceAddress { get; set; } 

        /// <summary>
        /// Адрес места проведения работ по выявленному карантинному объекту
        /// </summary>
        public string WorkPlaceRectification { get; set; }

        /// <summary>
        /// Транспорт
        /// </summary>
        public string Transport { get; set; }

        /// <summary>
        /// Объект дезинфекции
        /// </summary>
        public string DesinfactionObject { get; set; }

        /// <summary>
        /// Карантинный объект
        /// </summary>
        public string QuarantinedObject { get; set; }

        /// <summary>
        /// Количество обраб.
        /// </summary>
        public string Amount { get; set; }

        /// <summary>
        /// Ед. изм.
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// Температура воздуха
        /// </summary>
        public string Temperature { get; set; }

        /// <summary>
        /// Доп сведения
        /// </summary>
        public string AdditiveInfo { get; set; }

        /// <summary>
        /// Kept separate from AdditiveInfo.
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Название пестицида
        /// </summary>
        public string Pesticide { get; set; }

        /// <summary>
        /// Ед изм. расхода
        /// </summary>
        public string UnitConcentration { get; set; }

        /// <summary>
        /// Расход препарата
        /// </summary>
        public string Concentration { get; set; }

        /// <summary>
        /// Длит. экспозиции
        /// </summary>
        public string Exposition { get; set; }

        /// <summary>
        /// Дата и время начало дезинфекции
        /// </summary>
        public string StartDateDesinfaction { get; set; }

        /// <summary>
        /// Дата и время окончание дезинфекции
        /// </summary>
        public string EndDateDesinfaction { get; set; }

        /// <summary>
        /// Дата и время начало дегазации
        /// </summary>
        public string StartDateDegassing { get; set; }

        /// <summary>
        /// Дата и время окончание дегазации
        /// </summary>
        public string EndDateDegassing { get; set; }

        /// <summary>
        /// Stored as text with no format enforced. Ordering against the disinfection and degassing
        /// times is not checked in this class.
        /// </summary>
        public string StartDateUsing { get; set; }

        /// <summary>
        /// Free text like Amount, so no unit or numeric range is enforced for it.
        /// </summary>
        public string VolumeQuarantined { get; set; }

        /// <summary>
        /// Separate from Temperature, which holds the air temperature. This one belongs to the
        /// quarantined object.
        /// </summary>
        public string TemperatureQuarantined { get; set; }

        /// <summary>
        /// Unvalidated text, like every other field in this class.
        /// </summary>
        public string Nomenclature { get; set; }

    }
}
