using Diadoc.Api.Proto;
using NLog;
using System;
using System.Linq;
using System.Windows.Forms;

namespace DiadocSender.Classes
{
    /// <summary>
    /// Класс методов для работы со списком контрагентов
    /// </summary>
    public class Counteragents
    {
        private readonly Organization organization;
        private Diadoc.Api.Proto.CounteragentList counters;
        private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        public CounteragentList Counters { get => counters; set => counters = value; }
        /// <summary>
        /// The list is loaded right away in the constructor. info set to false suppresses the error
        /// dialog, but errors are still logged.
        /// </summary>
        public Counteragents(Organization organization, bool info = true)
        {
            this.organization = organization;
            Init(info);
        }
        /// <summary>
        /// Получение списка контрагентов по текущей организации
        /// </summary>
        /// <param name="info">признак вывода ошибок</param>
        private void Init(bool info)
        {
            try
            {
                _logger.Info("Получение списка контрагентов");
                var cur = Cursor.Current;
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // Created before paging starts, so after an error Counters keeps the pages already
                // loaded.
                Counters = new CounteragentList();
                var indexKey = string.Empty;
                // Paging: the first request sends an empty key, and each next one sends the
                // IndexKey of the last item received. An empty page ends the loop.
                while (true)
                {
                    // Only the organization's first box is queried. An organization without boxes
                    // throws here and ends up in the catch.
                    var list = ApiClass.CurrentApi.Api.GetCounteragentsV3(ApiClass.CurrentApi.AuthTokenCert, organization.Boxes.First().BoxIdGuid, "IsMyCounteragent", indexKey);
                    if (list.Counteragents.Count == 0) break;
                    Counters.Counteragents.AddRange(list.Counteragents);
                    // Overwritten with each page, so it holds the value from the last non-empty
                    // page.
                    Counters.TotalCount = list.TotalCount;
                    indexKey = list.Counteragents.LastOrDefault().IndexKey;
                }
                Cursor.Current = cur;
            }
            catch (Exception ex)
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                // A PaymentRequired answer from the service gets a separate message about paying
                // for the API.
                var info2 = (!ex.Message.Contains(@"DiadocApi.PaymentRequired")) ?
"Ошибка при получении списка контрагентов.\nНеобходимо проверить в системе Диадок настройки связанной с этим сертификатом организации." :
"Производится запрос на получение списка контрагентов.\nДоступ запрещен. Необходима оплата Диадок.API.";
                if (info)
                {
                    MessageBox.Show(info2, "Баланс-2: Отправка через Диадок - Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                _logger.Error(ex.Message, "Получение списка контрагентов");
            }
        }
    }
}
