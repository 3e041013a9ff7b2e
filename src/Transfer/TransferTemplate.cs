/*
 * Wraps a file's raw bytes, unsigned, into a template document attachment. Unlike the formalized
 * transfers, it derives straight from TransferAbstract and sets no type id on the attachment.
 */
using System;
using System.Threading.Tasks;
using Diadoc.Api.Proto;
using Diadoc.Api.Proto.Events;
using System.IO;
using DiadocSender.Special;

namespace DiadocSender.Transfer
{
    public class TransferTemplate : TransferAbstract
    {
        public TransferTemplate(System.IO.FileInfo fileOper) : base(fileOper)
        {
            
        }

        /// <summary>
        /// Reads the whole file with no error handling, so a read failure reaches the caller. Each
        /// call appends one attachment, so calling twice adds the same content twice.
        /// </summary>
        public void GenerateTemplateToPost(ref TemplateToPost templateToPost)
        {
            byte[] content = File.ReadAllBytes(FileOper.FullName);


            TemplateDocumentAttachment templateDocumentAttachment = new TemplateDocumentAttachment();

            templateDocumentAttachment.UnsignedContent = new UnsignedContent { Content = content };

            
            templateToPost.DocumentAttachments.Add(templateDocumentAttachment);


        }

        public Task<Message> TemplatePostAsync(string fromBoxId, string toBoxId)
        {
            throw new NotImplementedException();
        }

        public (Template template, string status) TemplatePost(ref TemplateToPost templateToPost)
        {

            return (new Template(), string.Empty);
        }
    }
}
