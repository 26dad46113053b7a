/*
 * Declares email sending for a notification and application type, returning any errors as
 * AppErrors.
 */
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface ICorrespondenceQueryService
    {
        AppErrors sendEmail(string notificationType, string appType, object attachment, EmailVo emailVo, string emailId);
    }
}
