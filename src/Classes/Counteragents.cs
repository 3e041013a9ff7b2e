/*
 * Fetches, page by page, the counteragents of one organization through the shared ApiClass
 * connection and keeps them in Counters. Loading runs in the constructor, so creating an instance
 * makes the network calls and may show an error dialog.
 */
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
        /// The list is loaded right away in the constructor. showErrors set to false suppresses
        /// the error dialog, but errors are still logged.
        /// </summary>
        public Counteragents(Organization organization, bool showErrors = true)
        {
            this.organization = organization;
            Init(showErrors);
        }
        /// <summary>
        /// Получение списка контрагентов по текущей организации
        /// </summary>
        /// <param name="showErrors">признак вывода ошибок</param>
        private void Init(bool showErrors)
        {
            try
            {
                _logger.Info("Получение списка контрагентов");
                var previousCursor = Cursor.Current;
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // Reset before paging, so after a failure it holds only the pages already fetched.
                Counters = new CounteragentList();
                var indexKey = string.Empty;
                // Each request passes the IndexKey of the previous page's last item, and an empty
                // page ends the loop. For example, pages of 100, 40 and 0 items give 140 entries
                // after three requests.
                while (true)
                {
                    // Only the organization's first box is queried, filtered to IsMyCounteragent.
                    var page = ApiClass.CurrentApi.Api.GetCounteragentsV3(ApiClass.CurrentApi.AuthTokenCert, organization.Boxes.First().BoxIdGuid, "IsMyCounteragent", indexKey);
                    if (page.Counteragents.Count == 0) break;
                    Counters.Counteragents.AddRange(page.Counteragents);
                    Counters.TotalCount = page.TotalCount;
                    indexKey = page.Counteragents.LastOrDefault().IndexKey;
                }
                Cursor.Current = previousCursor;
            }
            catch (Exception ex)
            {
                // On failure the cursor is set to Default, not to the saved one.
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                // A PaymentRequired error gets the payment message; all other errors point to the
                // organization settings.
                var message = (!ex.Message.Contains(@"DiadocApi.PaymentRequired")) ?
"Ошибка при получении списка контрагентов.\nНеобходимо проверить в системе Диадок настройки связанной с этим сертификатом организации." :
"Производится запрос на получение списка контрагентов.\nДоступ запрещен. Необходима оплата Диадок.API.";
                if (showErrors)
                {
                    MessageBox.Show(message, "Баланс-2: Отправка через Диадок - Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                _logger.Error(ex.Message, "Получение списка контрагентов");
            }
        }
    }
}
