/*
 * Loads the organizations visible to the current certificate token into the static
 * MyOrganizations. GetOrganization relies on ApiClass.InitApiAsync having set that token first.
 */
using System;
using Diadoc.Api.Proto;
using Diadoc.Api;
using System.Security.Cryptography.X509Certificates;
using NLog;

namespace DiadocSender.Classes
{
    /// <summary>
    /// Класс организаций
    /// </summary>
    public class Boxes
    {
        internal readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Static, so all Boxes instances share one list, and it keeps the last successful result.
        /// </summary>
        public static OrganizationList MyOrganizations;
        /// <summary>
        /// Получение списка организаций пользователя
        /// </summary>
        public bool GetOrganization()
        {
            bool succeeded = true;
            // Without a certificate token, returns false and leaves MyOrganizations unchanged.
            if(string.IsNullOrEmpty(ApiClass.CurrentApi.AuthTokenCert))
            {
                return false;
            }
            try
            {
                MyOrganizations = ApiClass.CurrentApi.Api.GetMyOrganizations(ApiClass.CurrentApi.AuthTokenCert, true);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and the failure is returned as false.
                _logger.Error("Ошибка получения списка организаций сертификата. " + ex.Message);
                succeeded = false;
            }
            return succeeded;
        }

        public void GetCounterAgents()
        {

            foreach (var org in MyOrganizations.Organizations)
            {

            }
        }
    }
}
