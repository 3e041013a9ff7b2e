/*
 * Checks sign-in, organisation and counteragent loading, and message posting against a StandIn
 * service database. Each test calls StandIn.NewService, which points the program at a fresh
 * database through DIADOC_STANDIN_DIR, and then StandIn.SignIn, before using Boxes, Counteragents
 * or TransferOrdinary.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Diadoc.Api.Proto.Events;
using DiadocSender.Classes;
using DiadocSender.Transfer;
using Xunit;

namespace DiadocSender.Tests
{
    /// <summary>Sign-in, organisations, counteragents and posting through the program's classes.</summary>
    public class ServiceTests
    {
        private const string Alfa = "7701123451", Beta = "7718987650", Gamma = "5027001120", Delta = "7810003450";

        /// <summary>
        /// Beta is in the database, but only the organisation of the certificate's INN, Alfa, is
        /// expected.
        /// </summary>
        [Fact]
        public void SignedInCertificateGetsItsOrganizations()
        {
            StandIn.NewService(100, StandIn.Org(Alfa, "770101001", "ООО Альфа", Beta), StandIn.Org(Beta, "771801001", "ООО Бета"));
            StandIn.SignIn(Alfa);

            Assert.True(new Boxes().GetOrganization());

            Assert.Equal(new[] { Alfa }, Boxes.MyOrganizations.Organizations.Select(o => o.Inn));
        }

        /// <summary>
        /// A page size of 2 spreads five counteragents over three pages, so all five come back only
        /// if every page is fetched.
        /// </summary>
        [Fact]
        public void CounteragentsLoadsEveryPage()
        {
            var others = new[] { Beta, Gamma, Delta, "7707083893", "7736050003" };
            StandIn.NewService(2, new[] { StandIn.Org(Alfa, "770101001", "ООО Альфа", others) }
                .Concat(others.Select(i => StandIn.Org(i, "770001001", "Контрагент " + i))).ToArray());
            StandIn.SignIn(Alfa);
            new Boxes().GetOrganization();

            var counteragents = new Counteragents(Boxes.MyOrganizations.Organizations[0], false);

            Assert.Equal(others.OrderBy(i => i), counteragents.Counters.Counteragents.Select(c => c.Organization.Inn).OrderBy(i => i));
        }

        /// <summary>
        /// The unpaid client is marked Unpaid in Boxes.xml; its counteragent list must be empty,
        /// not an error.
        /// </summary>
        [Fact]
        public void UnpaidClientGetsAnEmptyCounteragentList()
        {
            StandIn.NewService(100, StandIn.Org(Alfa, "770101001", "ООО Альфа", Beta), StandIn.Org(Beta, "771801001", "ООО Бета"));
            StandIn.SignIn(Alfa, StandIn.UnpaidClientId);
            new Boxes().GetOrganization();

            var counteragents = new Counteragents(Boxes.MyOrganizations.Organizations[0], false);

            Assert.Empty(counteragents.Counters.Counteragents);
        }

        /// <summary>
        /// A successful post returns an empty status and stores the message under
        /// Messages/&lt;MessageId&gt;. The entity's content file is named by its EntityId, with a
        /// .sig file beside it that is skipped.
        /// </summary>
        [Fact]
        public void PostedMessageIsStoredAndAWrongSignatureRefused()
        {
            var service = StandIn.NewService(100, StandIn.Org(Alfa, "770101001", "ООО Альфа", Beta), StandIn.Org(Beta, "771801001", "ООО Бета"));
            StandIn.SignIn(Alfa);
            var file = new FileInfo(Path.Combine(TestEnvironment.NewFolder("files").FullName, "Письмо.txt"));
            File.WriteAllText(file.FullName, "Содержимое письма");
            var transfer = new TransferOrdinary(file);

            var message = new MessageToPost { FromBoxId = StandIn.BoxId(Alfa), ToBoxId = StandIn.BoxId(Beta) };
            transfer.GenerateMessageToPost(ref message, false);
            var (posted, status) = transfer.Post(message);

            Assert.Equal(string.Empty, status);
            var stored = Path.Combine(service.FullName, "Messages", posted.MessageId);
            var entity = XDocument.Load(Path.Combine(stored, "message.xml")).Descendants().First(e => (string)e.Attribute("FileName") == "Письмо.txt");
            Assert.Equal(File.ReadAllBytes(file.FullName),
                File.ReadAllBytes(Directory.GetFiles(stored, (string)entity.Attribute("EntityId") + ".*").First(f => !f.EndsWith(".sig"))));

            // XOR with 0xFF changes the byte whatever its value, so the signature no longer
            // matches and a non-empty status is expected.
            message.NonformalizedDocuments[0].SignedContent.Signature[0] ^= 0xFF;
            Assert.NotEqual(string.Empty, transfer.Post(message).status);
        }
    }
}
