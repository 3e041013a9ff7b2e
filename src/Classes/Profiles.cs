/*
 * Keeps the process-wide current profile and selects it from a signing certificate. SetProfile
 * reads the INN from the certificate subject and either reuses a stored profile with that INN or
 * creates and saves a new one. Both paths go through InitProfile, which settles the working folder
 * before CurrentProfile is used.
 */
using DiadocSender.Special;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace DiadocSender.Classes
{
    public class Profiles
    {
        public static Profile CurrentProfile
        {
            get;
            set;
        } 
        /// <summary>
        /// Falls back to the default folder when the saved one no longer exists, then creates it;
        /// CurrentProfile is assigned first, so a failed creation still leaves the profile current.
        /// </summary>
        public static void InitProfile(Profile profile)
        {
            if (!Directory.Exists(profile.FolderPath))
            {
                profile.FolderPath = Constants.DefaultFolderPath;
            }
            CurrentProfile = profile;
            if (!Directory.Exists(profile.FolderPath))
            {
               Directory.CreateDirectory(profile.FolderPath);
            }
        }

        public static void SetProfile(X509Certificate2 cert)
        {
            var inn = CertificateHelper.GetSertificateSubjectInn(cert);
            // A certificate with no subject INN changes nothing and leaves the previous
            // CurrentProfile in place.
            if (!string.IsNullOrEmpty(inn))
            {
                var profileList = LocalSettings.GetProfileList() ?? new ProfileList();
                var profile = profileList?.FirstOrDefault(f => 
                f.CertificateInn	== inn);

                if (profile != null)
                {
                    InitProfile(profile);
                    return;
                }

                InitProfile(new Profile
                {
                    CertificateInn = inn,
                    SubjectName = CertificateHelper.GetSertificateViewName(cert),
                    SerialNumber = cert.SerialNumber,
                    ClientId = "",
                    FolderPath = Constants.DefaultFolderPath
                });
                
                // Only a newly created profile is added and saved; a matched stored profile is not
                // saved again, even if its folder was replaced.
                profileList.Add(CurrentProfile);
                LocalSettings.SetProfileList(profileList);
            }
        }
    }
}
