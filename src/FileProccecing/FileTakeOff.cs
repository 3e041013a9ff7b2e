/*
 * Sends the checked entries of a file send list to Diadoc for one organization, then files each
 * source file away by its outcome. SendCheckedFiles first gets one shared message per packet from
 * InitPacketMessagesToPost. It then walks the list and picks a Transfer class by file extension,
 * name prefix, KND code and format version. Each Transfer schema-checks the file where it has a
 * check, adds the document to a message, and posts a file that is not in a packet at once. Packet
 * messages are posted afterwards with one call each, and OperateFile then moves files into dated
 * folders while temporary archive folders are deleted.
 */
using Diadoc.Api.Proto;
using Diadoc.Api.Proto.Events;
using DiadocSender.Classes;
using DiadocSender.Transfer;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace DiadocSender.FileProccecing
{
    /// <summary>
    /// Holds the list, organization and root folder for one sending run; SendCheckedFiles changes
    /// each item's Status and StatusName in place, so after the call the list itself carries the
    /// outcome.
    /// </summary>
    public class FileTakeOff
    {
        public FileSendList SendList { get; }
        public Organization Organization { get; }
        /// <summary>
        /// Base folder for the Отправлено, Ошибка отправки and Не отправлено subfolders that
        /// OperateFile moves files into; temporary archive folders are cleaned under the profile
        /// folder instead.
        /// </summary>
        public string RootFolder { get; }
        private string[] IxsabexNonPacketInn { get; set; }
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Only stores the arguments; no file or network work happens until SendCheckedFiles is
        /// called.
        /// </summary>
        public FileTakeOff(FileSendList sendList, Organization organization, string rootFolder)
        {
            SendList = sendList;
            Organization = organization;
            RootFolder = rootFolder;
        }

        /// <summary>
        /// checkedCount counts only checked items, while sentCount and failedCount count every item
        /// in the list by status, unchecked ones included. Example: four items, three checked, of
        /// which two are sent and one fails its schema check, plus one unchecked item already
        /// Failed, give (3, 2, 2).
        /// </summary>
        public (int checkedCount, int sentCount, int failedCount) SendCheckedFiles()
        {
            // Must run before the loop: an item whose packet has an entry here is added to that
            // shared message instead of being posted on its own.
            var messagesToPost = InitPacketMessagesToPost(SendList, Organization);
            _logger.Info($"Отправка {SendList.Count(c => c.IsChecked)} файлов от {Organization.ShortName}");
            foreach (var item in SendList)
            {
                if (item.IsChecked)
                {
                    // Only Ready and Nobody items are handled here; a checked item with any other
                    // status skips this loop, but the packet step below can still set its status.
                    if (item.Status == SendStatus.Ready || item.Status == SendStatus.Nobody)
                    {
                        // True means the Transfer posts the document immediately; false means it
                        // is only added to the packet's shared message.
                        var postAlone = true;
                        var messageToPost = new MessageToPost();
                        // FirstOrDefault on the dictionary returns the default pair when no key
                        // matches, and its Value is null, so a negative packet number or a packet
                        // that got no shared message takes the first branch.
                        var messageToPostInPacket = messagesToPost.FirstOrDefault(f => f.Key == item.Packet).Value;
                        if (messageToPostInPacket == null)
                        {
                            // A Nobody item outside a packet message is skipped and keeps its
                            // status, so OperateFile later moves it to Не отправлено; inside a
                            // packet it is added like a Ready item.
                            if (item.Status == SendStatus.Nobody)
                            {
                                continue;
                            }
                            // The sender is the organization's first box; with no boxes
                            // FirstOrDefault returns null and this line throws.
                            messageToPost.FromBoxId = Organization.Boxes.FirstOrDefault().BoxId;
                            messageToPost.ToBoxId = item.AgentBoxId;
                        }
                        else
                        {
                            messageToPost = messageToPostInPacket;
                            postAlone = false;
                        }
                        var file = new FileInfo(item.FileFullName);
                        var message = new Message();
                        var errorMessage = string.Empty;
                        // The comparison is exact, so a file ending in .XML goes to the non-xml
                        // branches below.
                        if (file.Extension == ".xml" )
                        {
                            // Branches are tried in order and the first match wins. A name
                            // starting with ON_SCHFDOPPR goes to TransferInvoice even when its Knd
                            // is 1115131, Knd 1115131 with version 5.03 goes to TransferUpd970,
                            // and any other version of that Knd or an ON_NSCHFDOPPR name goes to
                            // TransferUpd820. The ^ pattern checks only the start of the name,
                            // case-sensitively.
                            if (Regex.IsMatch(file.Name, "^ON_SCHFDOPPR"))
                            {
                                var transfer = new TransferInvoice(file);
                                // On a failed schema check nothing is added or posted, and the
                                // item is marked Failed with errorMessage still empty.
                                if (transfer.CheckXsd())
                                {
                                    // messageToPost is passed by ref, so the Transfer may replace
                                    // the object; for a packet item the result is written back
                                    // into the dictionary after the branches.
                                    transfer.GenerateMessageToPost(ref messageToPost);
                                    if (postAlone)
                                    {
                                        (message, errorMessage) = transfer.Post(messageToPost);
                                    }
                                }
                                else
                                {
                                    _logger.Error($"Файл {file.Name} не соответствует схеме формализованного документа");
                                    item.Status = SendStatus.Failed;
                                    item.StatusName = "Ошибка формата формализованного документа (см. лог выполнения программы)";
                                }
                            }
                            else if (item.Knd == "1115131" && item.FormatVersion == "5.03")
                            {
                                var transfer = new TransferUpd970(file, item.UpdSendMode);
                                if (transfer.CheckXsd())
                                {
                                    transfer.GenerateMessageToPost(ref messageToPost);
                                    if (postAlone)
                                    {
                                        (message, errorMessage) = transfer.Post(messageToPost);
                                    }
                                }
                                else
                                {
                                    _logger.Error($"Файл {file.Name} не соответствует схеме формализованного документа");
                                    item.Status = SendStatus.Failed;
                                    item.StatusName = "Ошибка формата формализованного документа (см. лог выполнения программы)";
                                }
                            }
                            else if (Regex.IsMatch(file.Name, "^ON_NSCHFDOPPR") || item.Knd == "1115131")
                            {
                                var transfer = new TransferUpd820(file, false, item.UpdSendMode);
                                if (transfer.CheckXsd())
                                {
                                    transfer.GenerateMessageToPost(ref messageToPost);
                                    if (postAlone)
                                    {
                                        (message, errorMessage) = transfer.Post(messageToPost);
                                    }
                                }
                                else
                                {
                                    _logger.Error($"Файл {file.Name} не соответствует схеме формализованного документа");
                                    item.Status = SendStatus.Failed;
                                    item.StatusName = "Ошибка формата формализованного документа (см. лог выполнения программы)";
                                }
                            }
                            else if (Regex.IsMatch(file.Name, "^DP_TOVTORGPR"))
                            {
                                var transfer = new TransferTorg12(file);
                                if (transfer.CheckXsd())
                                {
                                    transfer.GenerateMessageToPost(ref messageToPost);
                                    if (postAlone)
                                    {
                                        (message, errorMessage) = transfer.Post(messageToPost);
                                    }
                                }
                                else
                                {
                                    _logger.Error($"Файл {file.Name} не соответствует схеме формализованного документа");
                                    item.Status = SendStatus.Failed;
                                    item.StatusName = "Ошибка формата формализованного документа (см. лог выполнения программы)";
                                }
                            }
                            else if (Regex.IsMatch(file.Name, "^ON_SCHFDOPPOK"))
                            {
                                var transfer = new TransferAkt(file);
                                if (transfer.CheckXsd())
                                {
                                    transfer.GenerateMessageToPost(ref messageToPost);
                                    if (postAlone)
                                    {
                                        (message, errorMessage) = transfer.Post(messageToPost);
                                    }
                                }
                                else
                                {
                                    _logger.Error($"Файл {file.Name} не соответствует схеме формализованного документа");
                                    item.Status = SendStatus.Failed;
                                    item.StatusName = "Ошибка формата формализованного документа (см. лог выполнения программы)";
                                }
                            }
                            else if (Regex.IsMatch(file.Name, "^ON_NKORSCHFDOPPR"))
                            {
                                var transfer = new TransferNCorrect(file);
                                if (transfer.CheckXsd())
                                {
                                    transfer.GenerateMessageToPost(ref messageToPost);
                                    if (postAlone)
                                    {
                                        (message, errorMessage) = transfer.Post(messageToPost);
                                    }
                                }
                                else
                                {
                                    _logger.Error($"Файл {file.Name} не соответствует схеме формализованного документа");
                                    item.Status = SendStatus.Failed;
                                    item.StatusName = "Ошибка формата формализованного документа (см. лог выполнения программы)";
                                }
                            }
                            else if (Regex.IsMatch(file.Name, "^ON_KORSCHFDOPPR"))
                            {
                                var transfer = new TransferCorrect(file);
                                if (transfer.CheckXsd())
                                {
                                    transfer.GenerateMessageToPost(ref messageToPost);
                                    if (postAlone)
                                    {
                                        (message, errorMessage) = transfer.Post(messageToPost);
                                    }
                                }
                                else
                                {
                                    _logger.Error($"Файл {file.Name} не соответствует схеме формализованного документа");
                                    item.Status = SendStatus.Failed;
                                    item.StatusName = "Ошибка формата формализованного документа (см. лог выполнения программы)";
                                }
                            }
                            else if (Regex.IsMatch(file.Name, "^ON_AKTSVEROTP"))
                            {
                                var transfer = new TransferReconciliationAct(file);
                                if (transfer.CheckXsd())
                                {
                                    transfer.GenerateMessageToPost(ref messageToPost);
                                    if (postAlone)
                                    {
                                        (message, errorMessage) = transfer.Post(messageToPost);
                                    }
                                }
                                else
                                {
                                    _logger.Error($"Файл {file.Name} не соответствует схеме формализованного документа");
                                    item.Status = SendStatus.Failed;
                                    item.StatusName = "Ошибка формата формализованного документа (см. лог выполнения программы)";
                                }
                            }
                            else
                            {
                                // Any other xml is tried as a general formalized document; unlike
                                // the branches above, a failed schema check does not fail the item
                                // but sends the file as an unformalized document through
                                // OrdinarySend.
                                var transfer = new TransferGeneral(file);
                                if (transfer.CheckXsd())
                                {
                                    transfer.GenerateMessageToPost(ref messageToPost);
                                    if (postAlone)
                                    {
                                        (message, errorMessage) = transfer.Post(messageToPost);
                                    }
                                }
                                else
                                {
                                    // For a file posted alone this text is overwritten by the post
                                    // result inside OrdinarySend, so it reaches only the log and
                                    // does not mark the item Failed; for a packet item it stays in
                                    // errorMessage but is not read.
                                    errorMessage =
                                    $"Файл xml {file.Name} не содержит в обязательного маркера актуального формализованного документа \r\n" +
                                    "                                                            и будет отправлен как неформализованный документ";
                                    _logger.Error(errorMessage);
                                    OrdinarySend(ref messageToPost, file, ref message, ref errorMessage, postAlone, item.NeedRecipientSignature);
                                }
                            }
                        }
                        else if (!string.IsNullOrEmpty(item.TypeNamedId))
                        {
                            // A non-xml file with a TypeNamedId goes to TransferSpecial, which
                            // receives that id; no schema check is made on this route.
                            var transfer = new TransferSpecial(file);
                            transfer.GenerateMessageToPost(ref messageToPost, item.TypeNamedId);
                            if (postAlone)
                            {
                                (message, errorMessage) = transfer.Post(messageToPost);
                            }
                        }
                        else
                        {
                            // Every remaining file is sent as an unformalized document, with the
                            // item's NeedRecipientSignature passed on to the message.
                            OrdinarySend(ref messageToPost, file, ref message, ref errorMessage, postAlone, item.NeedRecipientSignature);
                        }
                        // For a file sent on its own, an empty error message counts as success,
                        // unless its schema check already failed it.
                        if (postAlone)
                        {
                            item.Status = string.IsNullOrEmpty(errorMessage) && item.Status != SendStatus.Failed ? SendStatus.Sended : SendStatus.Failed;
                        }
                        else
                        {
                            // Stores the possibly replaced message back under the item's packet,
                            // so the next item of that packet adds to the same message.
                            messagesToPost[item.Packet] = messageToPost;
                        }
                    }
                }
            }

            // One PostMessage call per packet, made only after every item of the list has had its
            // chance to be added to it.
            foreach (var messagesInPacket in messagesToPost)
            {
                try
                {
                    _logger.Info("Отправка пакета файлов " + messagesInPacket.Key);
                    ApiClass.CurrentApi.Api.PostMessage(ApiClass.CurrentApi.AuthTokenCert, messagesInPacket.Value, null);
                    // After a successful post, every checked file of the packet that passed its
                    // schema check is marked Sended.
                    foreach (var toChange in SendList.Where(w => w.Packet == messagesInPacket.Key && w.IsChecked && w.Status != SendStatus.Failed))
                    {
                        toChange.Status = SendStatus.Sended;
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged with the recipient box id as its text, and every
                    // checked item of the packet becomes Failed, including items that already
                    // were.
                    _logger.Error(ex, messagesInPacket.Value.ToBoxId);
                    foreach (var toChange in SendList.Where(w => w.Packet == messagesInPacket.Key && w.IsChecked))
                    {
                        toChange.Status = SendStatus.Failed;
                    }
                }
            }

            // Every item is passed, checked or not; OperateFile moves only Sended, Failed and
            // Nobody files and leaves any other status in place.
            foreach (var item in SendList)
            {
                OperateFile(new FileInfo(item.FileFullName), item.Status);
            }
            // A file that came from an archive moves its parent zip with the file's own status, and
            // the folder the archive was unpacked into is removed wherever it lies.
            foreach (var item in SendList.Where(w => !string.IsNullOrEmpty(w.ParentZip) && w.IsChecked))
            {
                OperateFile(new FileInfo(item.ParentZip), item.Status);
                Directory.Delete(Path.GetDirectoryName(item.FileFullName), true);
            }
            // Runs after the per-item deletes and removes any remaining *.zip.tmp folders at any
            // depth under the current profile's folder, which need not be RootFolder.
            CleanZipDirectiries();
            _logger.Info($"Отправлено {SendList.Count(c => c.Status == SendStatus.Sended)} документов, " +
                         $"не удалось отправить {SendList.Count(c => c.Status == SendStatus.Failed)}"
                        );
            return (SendList.Count(c => c.IsChecked),
                     SendList.Count(c => c.Status == SendStatus.Sended),
                     SendList.Count(c => c.Status == SendStatus.Failed)
                    );
        }

        /// <summary>
        /// Builds one shared message per packet number. Only checked items with Packet 0 or above
        /// are grouped, and a packet gets a message only if its items with a non-null AgentId name
        /// exactly one distinct agent. Example: packet 1 with agents A, A and null gets a message
        /// to the box of its first A item; packet 2 with agents A and B, or with no agent at all,
        /// gets none, so its items are handled as single files.
        /// </summary>
        private Dictionary<int, MessageToPost> InitPacketMessagesToPost(FileSendList fileToSends, Organization organization)
        {
            var result = new Dictionary<int, MessageToPost>();
            foreach (var packetGrouped in fileToSends.Where(w => w.Packet >= 0 && w.IsChecked).GroupBy(g => g.Packet))
            {
                if (packetGrouped.Where(w => w.AgentId != null).GroupBy(g => g.AgentId).Count() == 1)
                {
                    var messageToPost = new MessageToPost()
                    {
                        FromBoxId = organization.Boxes.FirstOrDefault().BoxId,
                        ToBoxId = packetGrouped.FirstOrDefault(f => f.AgentId != null).AgentBoxId
                    };
                    // The group's first item carries the group's packet number, so the key equals
                    // packetGrouped.Key and each packet is added once.
                    result.Add(packetGrouped.FirstOrDefault().Packet, messageToPost);
                }
            }
            return result;
        }

        private static void CleanZipDirectiries()
        {
            // Static and tied to the current profile, not to this instance's RootFolder.
            var rootDirectory = new DirectoryInfo(Profiles.CurrentProfile.FolderPath);
            foreach (var tmpItem in rootDirectory.GetDirectories("*.zip.tmp", SearchOption.AllDirectories))
            {
                // Deletes recursively, with all content.
                Directory.Delete(tmpItem.FullName, true);
            }
        }

        /// <summary>
        /// When postAlone is true, the document is posted at once. Otherwise it is only added to the
        /// packet message, and message and errorMessage stay unchanged.
        /// </summary>
        private void OrdinarySend(ref MessageToPost messageToPost, FileInfo file, ref Message message, ref string errorMessage, bool postAlone, bool needRecipientSignature)
        {
            // Unlike most Transfer classes used above, no schema check is made before this one
            // builds its message.
            var transfer = new TransferOrdinary(file);
            transfer.GenerateMessageToPost(ref messageToPost, needRecipientSignature);
            if (postAlone)
            {
                (message, errorMessage) = transfer.Post(messageToPost);
            }
        }

        /// <summary>
        /// Moves one file into a folder named after its status and today's date (day, month and
        /// four-digit year with no separators) under RootFolder. The folder is created when
        /// missing, and a same-named file there is deleted first so the move does not collide. Any
        /// exception is logged and swallowed, so a failed move leaves that file in place and the
        /// caller goes on with the next one.
        /// </summary>
        private void OperateFile(FileInfo file, SendStatus status)
        {
            try
            {
                var rootFolder = RootFolder;
                if (status == SendStatus.Sended)
                {
                    var path = Path.Combine(rootFolder, "Отправлено", DateTime.Now.ToString("ddMMyyyy"));
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    var newFile = Path.Combine(path, file.Name);
                    if (File.Exists(newFile))
                    {
                        File.Delete(newFile);
                    }
                    File.Move(file.FullName, newFile);
                    // Only for sent files, a companion file is looked for at the same path with
                    // every ".xml" removed: for in\doc.xml it is in\doc. For a name without .xml
                    // the path is unchanged, and since that file was just moved, File.Exists is
                    // false and nothing more is moved.
                    var sert = file.FullName.Replace(".xml", "");
                    if (File.Exists(sert))
                    {
                        var sertF = new FileInfo(sert);
                        File.Move(sert, Path.Combine(path, sertF.Name));
                    }
                }
                else if (status == SendStatus.Failed)
                {
                    // Failed files go to Ошибка отправки the same way, without a companion file.
                    var path = Path.Combine(rootFolder, "Ошибка отправки", DateTime.Now.ToString("ddMMyyyy"));
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    var newFile = Path.Combine(path, file.Name);
                    if (File.Exists(newFile))
                    {
                        File.Delete(newFile);
                    }
                    File.Move(file.FullName, newFile);
                }
                else if (status == SendStatus.Nobody)
                {
                    // Nobody files go to Не отправлено the same way, also without a companion
                    // file.
                    var path = Path.Combine(rootFolder, "Не отправлено", DateTime.Now.ToString("ddMMyyyy"));
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    var newFile = Path.Combine(path, file.Name);
                    if (File.Exists(newFile))
                    {
                        File.Delete(newFile);
                    }
                    File.Move(file.FullName, newFile);
                }
            }
            catch (Exception ex)
            {
                // Logged under a fixed text with the exception attached; the method returns
                // normally.
                _logger.Error(ex, "Ошибка при переносе файлов");
            }
        }
    }
}
