/*
 * Builds one e-mail in a single MailMessage and hands it to SmtpClient, which writes it as a file
 * into the pickup folder instead of connecting to a server. The constructor sets sender and
 * recipients, setSubject, setBody and addAttachment fill in the rest, and send comes last, because
 * it disposes the message after a successful hand-over.
 */
using System.IO;
using System.Net.Mail;

namespace Utility.Standard.Util
{
    /// <summary>An e-mail, dropped into the pickup folder (UtilSettings EmailPickupDirectory) for the mail server.</summary>
    public class MailSender
    {
        private readonly MailMessage message = new MailMessage();

        public MailSender(string to, string cc, string bcc)
        {
            message.From = new MailAddress(Constants.UtilSettings.EmailFrom);
            message.To.Add(to);
            // Blank cc or bcc is skipped, since MailAddressCollection.Add throws on a null or
            // empty address.
            if (StringUtil.isNotBlank(cc))
                message.CC.Add(cc);
            if (StringUtil.isNotBlank(bcc))
                message.Bcc.Add(bcc);
        }

        public void setSubject(string subject)
        {
            message.Subject = subject;
        }

        public void setBody(string body)
        {
            message.Body = body;
        }

        public void addAttachment(string filePath)
        {
            message.Attachments.Add(new Attachment(filePath));
        }

        /// <summary>False when the message could not be handed over.</summary>
        public bool send()
        {
            try
            {
                // Creating the folder on each send lets a missing folder be made on the spot; an
                // existing folder is left as it is.
                Directory.CreateDirectory(Constants.UtilSettings.EmailPickupDirectory);
                using (SmtpClient client = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = Constants.UtilSettings.EmailPickupDirectory })
                    client.Send(message);
                message.Dispose();
                return true;
            }
            catch (SmtpException)
            {
                return false;
            }
        }
    }
}
