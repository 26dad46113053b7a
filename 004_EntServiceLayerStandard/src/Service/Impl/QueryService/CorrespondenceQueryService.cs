/*
 * Builds and sends one plain-text e-mail to a single address and reports a failed send back to the
 * caller as an AppErrors entry instead of throwing.
 */
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>Notification e-mails.</summary>
    public class CorrespondenceQueryService : ICorrespondenceQueryService
    {
        /// <summary>A prepaid low-balance notice; an error when it could not be sent.</summary>
        public AppErrors sendEmail(string notificationType, string appType, object attachment, EmailVo emailVo, string emailId)
        {
            AppErrors appErrors = new AppErrors();
            MailSender mail = new MailSender(emailId, string.Empty, string.Empty);
            mail.setSubject(emailVo.Subject);
            // The threshold is formatted to two decimals, so 50 becomes "50.00"; both contact
            // numbers and the application URL are appended after the balance notice.
            mail.setBody(emailVo.LegalName + ", account " + emailVo.AccountNbr + ": your " + appType + " balance is at or below " + emailVo.PrepaidThreshold.ToString("0.00") +
                " (" + notificationType + "). " + emailVo.ApplUrl + " " + emailVo.MTOContactNo + " / " + emailVo.MTOContactNo_Fr);
            // The returned AppErrors stays empty whenever send reports success.
            if (!mail.send())
                appErrors.addAppError("The e-mail to " + emailId + " could not be sent.");
            return appErrors;
        }
    }
}
