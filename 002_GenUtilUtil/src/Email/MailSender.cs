using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Xsl;

namespace GenUtil.Util.Email
{
    /// <summary>
    /// Sends one e-mail whose text an XSLT template (under the LetterTemplateFolder setting) makes
    /// from an EmailVo, through SmtpClient into the MailPickupFolder setting's folder.
    /// </summary>
    public class MailSender
    {
        private readonly string to;
        private readonly string cc;
        private readonly string bcc;
        private readonly List<string> attachments = new List<string>();

        public MailSender(string to, string cc, string bcc)
        {
            this.to = to;
            this.cc = cc;
            this.bcc = bcc;
        }

        /// <summary>
        /// appType ("ENT", "O/O") names the application the mail is sent for.
        /// </summary>
        public MailSender(string to, string cc, string bcc, string appType) : this(to, cc, bcc)
        {
        }

        public void attachFile(string fileName)
        {
            attachments.Add(fileName);
        }

        /// <summary>
        /// Sends the mail made by the template (a path under the template folder, '\' separated) from
        /// emailVo, with the attached files and files; false when the mail server refuses it. The
        /// subject is emailVo.Subject, else the template's name.
        /// </summary>
        public bool SendEmailFromTemplate(string template, EmailVo emailVo, string appType, string[] files)
        {
            string templateFile = Path.Combine(UtilSettings.LetterTemplateFolder, template.Replace('\\', Path.DirectorySeparatorChar));
            XmlDocument data = new XmlDocument();
            using (XmlWriter writer = data.CreateNavigator().AppendChild())
            {
                new XmlSerializer(typeof(EmailVo)).Serialize(writer, emailVo);
            }
            XslCompiledTransform transform = new XslCompiledTransform();
            transform.Load(templateFile);
            StringWriter body = new StringWriter();
            transform.Transform(data, null, body);

            using (MailMessage message = new MailMessage())
            {
                message.From = new MailAddress(UtilSettings.MailFrom);
                message.To.Add(to);
                if (!string.IsNullOrEmpty(cc))
                {
                    message.CC.Add(cc);
                }
                if (!string.IsNullOrEmpty(bcc))
                {
                    message.Bcc.Add(bcc);
                }
                message.Subject = emailVo.Subject ?? Path.GetFileNameWithoutExtension(templateFile);
                message.Body = body.ToString();
                List<string> allFiles = new List<string>(attachments);
                allFiles.AddRange(files ?? new string[0]);
                foreach (string file in allFiles)
                {
                    message.Attachments.Add(new Attachment(file));
                }
                SmtpClient client = new SmtpClient();
                client.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                client.PickupDirectoryLocation = UtilSettings.MailPickupFolder;
                Directory.CreateDirectory(UtilSettings.MailPickupFolder);
                try
                {
                    client.Send(message);
                }
                catch (SmtpException)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The same for the templates that read the XML of nested values (the restriction
        /// locations).
        /// </summary>
        public bool SendEmailFromTemplateBYXML(string template, EmailVo emailVo, string appType, string[] files)
        {
            return SendEmailFromTemplate(template, emailVo, appType, files);
        }
    }
}
