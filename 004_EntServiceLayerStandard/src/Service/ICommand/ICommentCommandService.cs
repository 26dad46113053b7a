using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface ICommentCommandService
    {
        /// <summary>
        /// Stores comments on a record: a new one (CommentNbr 0) is added, a known one gets its text. transLog: the
        /// process the change is logged under (TransLog.BLANK: none).
        /// </summary>
        void insertupdateCommentDto(string moduleCd, SessionContext context, List<CommentDtoVO> comments, string key, string keyType, string commentType, string transLog);
    }
}
