/*
 * Sends one e-mail through MailSender to emailId, with emailVo's subject, the given body and each
 * listed file attached. The returned AppErrors is empty on success and holds one message when send
 * reports failure. appType, mode, template and context don't affect the result.
 */
using System.Collections.Generic;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>E-mails into the pickup folder (see MailSender).</summary>
    public class CorrespondenceCommandService : ICorrespondenceCommandService
    {
        public AppErrors sendEmailForAllApp(SessionContext context, string appType, List<string> files, EmailVo emailVo, string emailId, string body, string mode, object template)
        {
            AppErrors appErrors = new AppErrors();
            MailSender mail = new MailSender(emailId, string.Empty, string.Empty);
            mail.setSubject(emailVo.Subject);
            mail.setBody(body);
            foreach (string file in files)
                mail.addAttachment(file);
            if (!mail.send())
                appErrors.addAppError("The e-mail to " + emailId + " could not be sent.");
            return appErrors;
        }
    }
}
