/*
 * Checks each locally saved profile end to end and returns a text report. The checks cover the
 * key, a certificate found by INN, a token, and a sample organization and counteragent request.
 * Each profile gets its own DiadocApi and token, so the shared ApiClass connection is not touched.
 * A failed step writes a line starting with an exclamation mark and moves to the next profile. A
 * profile that passes every step ends with a success line.
 */
using Diadoc.Api.Cryptography;
using DiadocSender.Special;
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace DiadocSender.Classes
{
    public class TestApi
    {

        public WinApiCrypt Crypt = new WinApiCrypt();
        public string TestProfile()
        {
            var builder = new StringBuilder();
            var profiles = LocalSettings.GetProfileList();
            foreach (var item in profiles)
            {
                builder.AppendFormat("Проверка профиля организации {0}\n", item.SubjectName);
                // A missing key only adds a warning; the check goes on with the same fixed-key
                // fallback that InitApiAsync uses.
                if (String.IsNullOrEmpty(item.ClientId))
                {
                    builder.AppendLine("* Не введен ключ пользователя Diadoc API. Функционал API будет иметь ограничения.");
                }
                var api = new Diadoc.Api.DiadocApi(string.IsNullOrEmpty(item.ClientId) ? "YOUR-DIADOC-API-CLIENT-ID" : item.ClientId, Constants.DefaultApiUrl, Crypt);
                if (api == null)
                {
                    builder.AppendLine("! Не удалось инициализировать API.");
                    builder.AppendLine();
                    continue;
                }
                // Writes its own failure lines into the builder, so a null here only adds the
                // blank separator.
                var cert = GetSertificate(item.CertificateInn,builder);
                if (cert == null)
                {
                    builder.AppendLine();
                    continue;

                }
                string token;
                try
                {
                    token = api.Authenticate(cert.Export(X509ContentType.Cert), false);
                }
                catch (Exception ex)
                {
                    // The invalid-client-id text is shortened to a wrong-key message; any other
                    // error is reported with its raw message.
                    var reason = ex.Message.Contains(@"AdditionalMessage=Invalid API client id") ? "Неверный ключ Диадок АПИ." : ex.Message;
                    builder.AppendLine("! Ошибка получения токена API. " + reason);
                    builder.AppendLine();
                    continue;
                }
                try
                {
                    var orgList = api.GetMyOrganizations(token, true);
                    if (orgList.Organizations.Count > 0)
                    {
                        // Requests only the first page for the first box of the first
                        // organization. The result is discarded, since the call only tests access.
                        api.GetCounteragentsV3(token, orgList.Organizations[0].Boxes.First().BoxIdGuid, "IsMyCounteragent", string.Empty);
                    }
                }
                catch (Exception ex)
                {
                    // PaymentRequired is reported as missing API payment; any other error is
                    // reported with its message.
                    if (ex.Message.Contains(@"DiadocApi.PaymentRequired"))
                    {
                        builder.AppendLine("! Запрос на получение списка контрагентов. Доступ запрещен. Необходима оплата Диадок.API.");
                    }
                    else
                    {
                        builder.AppendLine("! Ошибка при работе с Диадок. " + ex.Message);
                    }
                    builder.AppendLine();
                    continue;
                }
                builder.AppendLine("˃Успешно.");
                builder.AppendLine();
            }
            return builder.ToString();
        }

        /// <summary>
        /// Uses the same GOST, validity and INN filter as ApiClass.GetSertificate(inn). With more
        /// than one match it notes that in the report and returns null, instead of choosing the
        /// newest.
        /// </summary>
        private X509Certificate2 GetSertificate(string inn, StringBuilder builder)
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.OpenExistingOnly);
            var collectionGost = new X509Certificate2Collection();
            foreach (var item in store.Certificates)
            {
                if (item.SignatureAlgorithm.FriendlyName.Contains("ГОСТ") || item.SignatureAlgorithm.FriendlyName.Contains("GOST"))
                {
                    collectionGost.Add(item);
                }
            };
            var findRez = collectionGost.Find(X509FindType.FindByTimeValid, DateTime.Now, true).Find(X509FindType.FindBySubjectName, inn, true); ;
            var certificate = (findRez.Count == 1) ? findRez[0] : null;
            if (findRez.Count == 0)
            {
                builder.AppendLine("! Не найдено действующих сертификатов с ИНН: " + inn);
                return certificate;
            }
            if (findRez.Count > 1)
            {
                builder.AppendLine("! Найдено несколько действующих сертификатов с ИНН: " + inn);
            }
            return certificate;
        }

        public TestApi()
        {            
        }
    }
}
