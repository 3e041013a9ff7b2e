/*
 * Holds the single shared Diadoc API connection for the current profile. It picks a GOST
 * certificate from the current user's personal store, sets the profile from it, builds a DiadocApi
 * client with the profile's key and gets a certificate token. InitApiAsync must run first, because
 * Api, Certificate and AuthTokenCert are only filled there; other classes then read them through
 * CurrentApi. The certificate's DER bytes are used for authentication and for signing. Most
 * failures are reported through ConnectStatus, the log and message boxes.
 */
using Diadoc.Api;
using Diadoc.Api.Cryptography;
using Diadoc.Api.Proto;
using DiadocSender.Classes;
using DiadocSender.Forms;
using DiadocSender.Special;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DiadocSender
{
    /// <summary>
    /// Описывает класс Диадока, с которым работает программа по текущему профилю
    /// </summary>
    public class ApiClass
    {
        /// <summary>
        /// Ключ доступа Диадок апи
        /// </summary>
        public static string CurrentClientId;

        /// <summary>
        /// Сертификат по которому произведена установка
        /// </summary>
        public X509Certificate2 Certificate { get; set; }

        /// <summary>
        /// Экземпляр диадок апи
        /// </summary>
        public DiadocApi Api;

        /// <summary>
        /// авторизованный токен
        /// </summary>
        public string AuthTokenCert { get; set; }

        /// <summary>
        /// Токен авторизации по логину
        /// </summary>
        public string AuthTokenLogin { get; set; }

        /// <summary>
        /// Статус соединения с диадоком
        /// </summary>
        public string ConnectStatus { get; set; }

        /// <summary>
        /// Признак первоначальной иницализации
        /// </summary>
        public bool IsInitial { get; set; }

        /// <summary>
        /// Crypto backend given to each DiadocApi built in InitApiAsync; GetSigningContent creates
        /// its own WinApiCrypt instead of using this one.
        /// </summary>
        public WinApiCrypt Crypt = new WinApiCrypt();
        private const string DefaultLogin = "логин";
        private const string DefaultPassword = "пароль";
        /// <summary>
        /// Created on first access to CurrentApi and then kept for the life of the process, so
        /// every caller shares one Api, Certificate and token.
        /// </summary>
        private static ApiClass instance;
        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        private ApiClass()
        {

        }
        /// <summary>
        /// Описывает экземпляр класса ApиClass
        /// </summary>
        public static ApiClass CurrentApi
        {
            get
            {
                if (instance == null)
                {
                    instance = new ApiClass();
                }
                return instance;
            }
        }

        /// <summary>
        /// Инициализация экземпляра диадок апи по текущей настройке сертификата
        /// </summary>
        /// <param name="inn"></param>
        /// <returns></returns>
        public async Task<bool> InitApiAsync(string inn = null)
        {
            // Stays true unless the token step below fails; earlier failures return false
            // directly.
            var result = true;
            // Without an INN the user chooses a certificate in a dialog. With an INN, the newest
            // valid certificate whose subject contains it is taken without asking.
            if (string.IsNullOrEmpty(inn))
            {
                GetSertificate();
            }
            else
            {
                GetSertificate(inn);
            }
            // Covers a dialog closed with no choice and an INN with no matching certificate;
            // nothing else is touched in that case.
            if (this.Certificate == null)
            {
                ConnectStatus = "Не выбран сертификат";
                return false;
            }
            // Read before the try block, so it is only used for the log line below.
            var subjectInn = CertificateHelper.GetSertificateSubjectInn(Certificate);
            try
            {
                _logger.Info("Установка профиля для сертификата с ИНН " + subjectInn);
                // The profile is set from the chosen certificate before any of its fields are read
                // on the following lines.
                Profiles.SetProfile(this.Certificate);
                _logger.Info("Инициализация Диадок API");
                var clientId = Profiles.CurrentProfile.ClientId;
                // An empty profile key falls back to the fixed key string. The next check rejects
                // that fallback unless the profile's INN is listed in Constants.NativeInn. For
                // example, an empty key with an INN not in that list shows the message, returns
                // false and leaves Api as it was.
                CurrentClientId = string.IsNullOrEmpty(clientId) ? "YOUR-DIADOC-API-CLIENT-ID" : clientId;
                if(!Constants.NativeInn.Contains(Profiles.CurrentProfile.CertificateInn) && CurrentClientId == "YOUR-DIADOC-API-CLIENT-ID")
                {
                    ConnectStatus = "Отсутствует инициализация в системе Диадок";
                    MessageBox.Show("Необходимо указать оплаченный ключ доступа к Диадок API в настройках профиля программы с ИНН " + Profiles.CurrentProfile.CertificateInn + ".", "Некорректный ключ доступа к диадок API", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // Api is replaced on each pass that gets this far, so a later call with another
                // INN switches the whole shared connection.
                Api = new DiadocApi(CurrentClientId, Constants.DefaultApiUrl, Crypt);
                if (Api == null)
                {
                    result = false;
                    _logger.Error("Не удалось создать экземпляр DiadocApi");
                }
                _logger.Info("Экземпляр Диадок API успешно инициализирован");
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Инициализация DiadocApi");
                MessageBox.Show("Ошибка при инициализации Диадок API.\nБольше информации в протоколе работы программы.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Authentication runs on a thread-pool thread and goes through CurrentApi, which is
            // this same instance.
            AuthTokenCert = await Task.Run(() =>
            {
                return CurrentApi.Authenticate();
            });
            // An empty token means Authenticate caught an error and already showed its dialog. The
            // result becomes false, but Api and Certificate stay set.
            if (string.IsNullOrEmpty(AuthTokenCert))
            {
                ConnectStatus = "Отсутствует инициализация в системе Диадок";
                result = false;
            }
            else
            {
                ConnectStatus = "Сертификат абонента: " + Profiles.CurrentProfile.SubjectName;
            }
            return result;

        }

        /// <summary>
        /// Возвращает содержимое сертификата
        /// </summary>
        /// <returns></returns>
        public byte[] ReadCertContent()
        {
            // Returns an empty array when no certificate is chosen, otherwise the public
            // certificate in DER form, without the private key.
            return (this.Certificate == null) ? new byte[0] : this.Certificate.Export(X509ContentType.Cert);
        }

        /// <summary>
        /// Looks in the current user's personal store for certificates whose signature algorithm
        /// name contains GOST in Cyrillic or Latin.
        /// </summary>
        private void GetSertificate(string inn)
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
            // Keeps the ones valid at this moment whose subject name contains the INN as a
            // substring.
            var findRez = collectionGost.Find(X509FindType.FindByTimeValid, DateTime.Now, true).Find(X509FindType.FindBySubjectName, inn, true); ;
            // A single match is used directly. No match leaves Certificate null and logs an error.
            Certificate = (findRez.Count == 1) ? findRez[0] : null;
            if(findRez.Count == 0)
            {
                _logger.Error("Не найдено действующих сертификатов с ИНН: " + inn);
                return;
            }
            if (findRez.Count > 1)
            {
                // With several matches, the one with the latest NotBefore wins. For example, two
                // certificates issued on different days give the later one.
                var dict = new Dictionary<X509Certificate2, DateTime>();
                foreach (var item in findRez)
                {
                    dict.Add(item, item.NotBefore);
                }
                // If several share the maximum NotBefore, the first one in collection order is
                // taken.
                Certificate = dict.FirstOrDefault(m => m.Value == dict.Max(f => f.Value)).Key;
                if(Certificate == null)
                {
                    _logger.Error("Найдено несколько действующих сертификатов с ИНН: " + inn);
                }
            }
        }

        /// <summary>
        /// Applies the same GOST filter as the INN overload, but shows the currently valid
        /// certificates in the system selection dialog for a single choice.
        /// </summary>
        private void GetSertificate()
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
            var selectGost = X509Certificate2UI.SelectFromCollection(collectionGost.Find(X509FindType.FindByTimeValid, DateTime.Now, true), "Выбор сертификата", "Выберите сертификат из следующего списка",X509SelectionFlag.SingleSelection);
            // An empty selection shows a notice, and Certificate is then set to null on the next
            // line.
            if (selectGost == null || selectGost.Count == 0)
            {
                MessageBox.Show("Не выбрано ни одного сертификата.", Constants.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            this.Certificate = (selectGost.Count > 0) ? selectGost[0] : null;
        }

        /// <summary>
        /// Signs through a fresh WinApiCrypt, identifying the signer by the DER bytes from
        /// ReadCertContent.
        /// </summary>
        public byte[] GetSigningContent(byte[] content)
        {
            return new WinApiCrypt().Sign(content, ReadCertContent());
        }

        /// <summary>
        /// Аутентификация на основе сертификата
        /// </summary>
        /// <returns></returns>
        private string Authenticate()
        {
            // Returns the token, or an empty string after any failure, once the error dialog has
            // been handled.
            var token = string.Empty;
            if (CurrentApi != null)
            {
                // A topmost splash is shown, then the thread sleeps 300 ms before the blocking
                // request starts.
                var splash = new SplashScreen();
                splash.TopMost = true;
                splash.Show();
                Thread.Sleep(300);
                try
                {
                    // Certificate authentication sends only the public certificate bytes from
                    // ReadCertContent.
                    token = CurrentApi.Api.Authenticate(CurrentApi.ReadCertContent(),false);
                    _logger.Info("Получен токен сертификата");
                }
                catch (Exception ex)
                {
                    // The splash is closed here before the modal message box, and closed again in
                    // finally.
                    splash.Close();
                    if(Certificate != null)
                    {
                        _logger.Info($"Сведения о составе сертификата\n Издатель: {Certificate.Issuer}\n Субъект: {Certificate.Subject}\n Действителен с: {Certificate.NotBefore}\n Действителен по: {Certificate.NotAfter}");
                    }
                    _logger.Error(ex, "Получение токена сертификата");
                    var message = "Системе Диадок не удалось обработать указанный сертификат.\n\nПерейти в папку с Протоколом работы?";
                    // A server error naming an invalid API client id switches to the wrong-key
                    // text; any other error keeps the generic text.
                    if (ex.Message.Contains(@"AdditionalMessage=Invalid API client id"))
                    {
                        message = "Неверный ключ Диадок АПИ.\n\nПерейти в папку с Протоколом работы?";
                    }
                    var answer = MessageBox.Show(message, Constants.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (answer == DialogResult.Yes)
                    {
                        // Takes the NLog target named logfile, renders its file name for the
                        // current time and opens Explorer with that file selected.
                        var fileTarget = (NLog.Targets.FileTarget)_logger.Factory.Configuration.FindTargetByName("logfile");
                        var logEvent = new NLog.LogEventInfo { TimeStamp = DateTime.Now };
                        var logFile = new FileInfo(fileTarget.FileName.Render(logEvent));
                        Process.Start("explorer.exe", @"/select, " + '"' + logFile.FullName + '"');
                    }
                    token = string.Empty;
                }
                finally
                {
                    splash.Close();
                }
            }
            return token;
        }
        /// <summary>
        /// Окно спреша при запуске
        /// </summary>
        public void Splash()
        {
            // ShowDialog blocks until the splash closes; any exception it raises is swallowed.
            try
            {

                var splash = new SplashScreen();
                splash.ShowDialog();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Получение сертификата по серийному номеру с проверкой срока действия
        /// </summary>
        /// <param name="serial"></param>
        /// <returns></returns>
        public X509Certificate2
    GetSertificateBySerial(string serial)
        {
            // Searches the current user's store by serial number, then by validity at the current
            // time. Returns the first match or null; an exception from the search is logged and
            // also gives null.
            X509Certificate2 cert = null;
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.OpenExistingOnly);
            try
            {
                var found = store.Certificates.
                    Find(X509FindType.FindBySerialNumber, serial, true).
                    Find(X509FindType.FindByTimeValid, DateTime.Now, true);
                if (found != null && found.Count > 0)
                {
                    cert = found[0];
                }
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex, "Ошибка при получении сертификата с серийным номером " + serial);
                return null;
            }
            return cert;
        }

    }
}
