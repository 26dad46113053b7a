using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>E-mails of the applications with files attached.</summary>
    public interface ICorrespondenceCommandService
    {
        /// <summary>Sends the message body with the files to the address (appType, mode and the last argument name the sender); an error when it could not be sent.</summary>
        AppErrors sendEmailForAllApp(SessionContext context, string appType, List<string> files, EmailVo emailVo, string emailId, string body, string mode, object template);
    }
}
