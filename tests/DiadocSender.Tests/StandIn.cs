using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;
using Diadoc.Api;
using DiadocSender.Classes;
using DiadocSender.Special;

namespace DiadocSender.Tests
{
    /// <summary>
    /// Test helper: a fresh database for the service stand-in, and a sign-in made as
    /// ApiClass.InitApiAsync makes it (the program's own certificate choice finds no GOST
    /// certificate under Mono).
    /// </summary>
    internal static class StandIn
    {
        public const string ClientId = "test-client-id";
        public const string UnpaidClientId = "test-unpaid-client-id";

        public static string OrgId(string inn) =>
            new Guid(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(inn))).ToString();

        public static string BoxId(string inn) => OrgId(inn).Replace("-", "") + "@standin";

        /// <summary>An organisation of the database; the certificate of its own INN signs in for it.</summary>
        public static XElement Org(string inn, string kpp, string shortName, params string[] counteragentInns) =>
            new XElement("Organization",
                new XAttribute("OrgId", OrgId(inn)), new XAttribute("Inn", inn), new XAttribute("Kpp", kpp),
                new XAttribute("FullName", shortName), new XAttribute("ShortName", shortName),
                new XAttribute("FnsParticipantId", $"2ZZ-{inn}-{kpp}"),
                new XElement("Box", new XAttribute("BoxId", BoxId(inn)), new XAttribute("BoxIdGuid", OrgId(inn))),
                new XElement("Certificate", new XAttribute("Inn", inn)),
                counteragentInns.Select(c => new XElement("Counteragent", new XAttribute("OrgId", OrgId(c)))));

        /// <summary>The messages the service stored, as their message.xml roots.</summary>
        public static List<XElement> Messages(DirectoryInfo service) =>
            Directory.Exists(Path.Combine(service.FullName, "Messages"))
                ? Directory.GetDirectories(Path.Combine(service.FullName, "Messages")).Select(d => XDocument.Load(Path.Combine(d, "message.xml")).Root).ToList()
                : new List<XElement>();

        /// <summary>A new service folder holding these organisations; returns it.</summary>
        public static DirectoryInfo NewService(int pageSize, params XElement[] organizations)
        {
            var dir = TestEnvironment.NewFolder("service");
            new XDocument(new XElement("StandInService", new XAttribute("PageSize", pageSize),
                new XElement("Client", new XAttribute("Id", ClientId)),
                new XElement("Client", new XAttribute("Id", UnpaidClientId), new XAttribute("Unpaid", "true")),
                organizations)).Save(Path.Combine(dir.FullName, "Boxes.xml"));
            Environment.SetEnvironmentVariable("DIADOC_STANDIN_DIR", dir.FullName);
            return dir;
        }

        /// <summary>
        /// A self-signed RSA certificate whose subject names the INN (OID 1.2.643.100.4); made by
        /// openssl, since Mono has no CertificateRequest.
        /// </summary>
        public static X509Certificate2 Certificate(string inn)
        {
            var dir = TestEnvironment.NewFolder("cert").FullName;
            var config = Path.Combine(dir, "req.cnf");
            File.WriteAllText(config, "oid_section = oids\n[ oids ]\nINNLE = 1.2.643.100.4\n[ req ]\ndistinguished_name = dn\n[ dn ]\n");
            var der = Path.Combine(dir, "cert.der");
            var start = new ProcessStartInfo("openssl",
                $"req -config \"{config}\" -x509 -newkey rsa:2048 -nodes -keyout \"{Path.Combine(dir, "key.pem")}\" -subj \"/CN=Test/INNLE={inn}\" -outform DER -out \"{der}\" -days 365")
            { UseShellExecute = false, RedirectStandardError = true };
            using (var process = Process.Start(start))
            {
                process.StandardError.ReadToEnd();
                process.WaitForExit();
            }
            return new X509Certificate2(der);
        }

        /// <summary>Signs in with the certificate of the INN and sets the current profile.</summary>
        public static void SignIn(string inn, string clientId = ClientId, string folder = null)
        {
            var api = ApiClass.CurrentApi;
            api.Certificate = Certificate(inn);
            api.Api = new DiadocApi(clientId, Constants.DefaultApiUrl, api.Crypt);
            api.AuthTokenCert = api.Api.Authenticate(api.Certificate.RawData, false);
            ApiClass.CurrentClientId = clientId;
            Profiles.CurrentProfile = new Profile
            {
                CertificateInn = inn,
                ClientId = clientId,
                SerialNumber = api.Certificate.SerialNumber,
                SubjectName = api.Certificate.Subject,
                FolderPath = folder ?? TestEnvironment.NewFolder("work").FullName
            };
        }
    }
}
