/*
 * Lets the user pick a currently valid GOST-signed certificate from the current user's personal
 * store, and builds display text from that certificate's Subject string. GetSertificateViewName
 * takes the name found between "CN=" and "SN=" and appends the INN returned by
 * GetSertificateSubjectInn. Both helpers catch every exception, log it and return an empty string,
 * so callers must treat "" as "not found". GetSertificate shows the Windows selection dialog and
 * returns either the chosen certificate or null.
 */
using NLog;
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DiadocSender.Classes
{
    public class CertificateHelper
    {
        /// <summary>
        /// One logger is shared by all three static methods. The parsing helpers report their
        /// failures here instead of throwing.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Возвращает наименование владельца (отображаемое в колонке Who - Кому выдан)
        /// </summary>
        public static string GetSertificateViewName(X509Certificate2 cert)
        {
            string subjectViewName = string.Empty;

            try
            {
                // The lookbehind and lookahead take the text after "CN=" up to the last "SN=". If
                // no "SN=" follows, the match is empty and only " (INN)" remains. Example: the
                // Subject CN=""Ромашка"",SN=Петров matches ""Ромашка"", and the next line reduces
                // it to Ромашка.
                string subjectName = Regex.Match(cert.Subject, "(?<=CN=)(.*)(?=SN=)").ToString();
                string specialQuotes = "\"+";
                // Each run of double quotes is collapsed to one quote. Only quotes and commas are
                // then trimmed from the two ends; spaces are left in place.
                subjectViewName = Regex.Replace(subjectName, specialQuotes, "\"").Trim('"', ',') + " (" + GetSertificateSubjectInn(cert) + ")";
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Проблема с наименованием субъекта выбранного сертификата");
            }

            return subjectViewName;
        }

        /// <summary>
        /// Возвращает ИНН владельца (извлекает из свойства Subject выбранного сертификата)
        /// </summary>
        public static string GetSertificateSubjectInn(X509Certificate2 cert)
        {
            string subjectINN = string.Empty;
            try
            {
                // Splitting on commas gives one "key=value" part per Subject attribute. For
                // example, "ИНН ЮЛ=7701234567" becomes its own part.
                string[] certNameParts = cert.Subject.Split(',');
                // The first pass accepts only the entity-specific tags (ИНН ЮЛ, ИНН ФЛ, INNLE or
                // the OID 1.2.643.100.4) followed by a 10- or 12-digit value. This lets them win
                // over a generic INN part.
                string subjectString = certNameParts.FirstOrDefault(f => Regex.IsMatch(f, @"(ИНН ЮЛ|ИНН ФЛ|INNLE|1\.2\.643\.100\.4).*=\s*(\d{10}|\d{12})\b(?=[,|\s]?)"));

                if (string.IsNullOrEmpty(subjectString))
                {
                    // The fallback accepts any part tagged ИНН or INN with a 10- or 12-digit
                    // value. If this pass also finds nothing, subjectString is null and the
                    // Regex.Match call below throws. That exception is caught, so the method
                    // returns "".
                    subjectString = certNameParts.FirstOrDefault(f => Regex.IsMatch(f, @"(ИНН|INN).*=\s*(\d{10}|\d{12})\b(?=[,|\s]?)"));
                }

                // Substring(0) returns the same text. The result is the first 10- or 12-digit run
                // in the part.
                subjectINN = Regex.Match(subjectString, @"(\d{10}|\d{12})\b").ToString().Substring(0);
                // All leading zeros are removed, but only when the value starts with "00". For
                // example, "007701234567" becomes "7701234567", while "0123456789" is kept as it
                // is.
                if (subjectINN.StartsWith("00"))
                {
                    subjectINN = subjectINN.TrimStart('0');
                }

            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Проблема с ИНН выбранного сертификата");
            }
            return subjectINN;
        }

        /// <summary>
		/// Предоставляет выбор сертификата из списка ГОСТовских сертов пользователя
		/// </summary>
		public static X509Certificate2 GetSertificate()
        {
            // OpenExistingOnly opens the existing personal store of the current user and does not
            // create one.
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.OpenExistingOnly);
            var gostCertificates = new X509Certificate2Collection();
            foreach (var cert in store.Certificates)
            {
                // Certificates are kept by the signature algorithm's friendly name, in either the
                // Russian or the Latin spelling.
                if (cert.SignatureAlgorithm.FriendlyName.Contains("ГОСТ") || cert.SignatureAlgorithm.FriendlyName.Contains("GOST"))
                {
                    gostCertificates.Add(cert);
                }
            }

            // FindByTimeValid with validOnly set to true keeps only certificates that are valid at
            // this moment and pass validation. The dialog lets the user select at most one.
            var selectedCertificates = X509Certificate2UI.SelectFromCollection(
                gostCertificates.Find(X509FindType.FindByTimeValid, DateTime.Now, true),
                "Выбор сертификата",
                "Выберите сертификат из следующего списка",
                X509SelectionFlag.SingleSelection);

            // A cancelled dialog or an empty list only shows a notice; the method still returns
            // null below.
            if (selectedCertificates == null || selectedCertificates.Count == 0)
            {
                MessageBox.Show("Не выбрано ни одного сертификата.", Constants.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // The single selected certificate is returned; otherwise the result is null.
            if (selectedCertificates.Count > 0)
                return selectedCertificates[0];
            return null;
        }
    }
}
