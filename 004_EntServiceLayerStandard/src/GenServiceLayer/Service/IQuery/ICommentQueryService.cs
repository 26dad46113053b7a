using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    /// <summary>Comments.</summary>
    public interface ICommentQueryService
    {
        /// <summary>
        /// The IRP comments of a type on the context's account, newest first; a fleet or supplement
        /// number of 0 takes the account's comments of every fleet and supplement.
        /// </summary>
        List<CommentDtoVO> getCommentDtosForIRP(SessionContext sessionContext, int fleetNbr, string commentType, int supNbr);

        /// <summary>The comments of a type on a record (key of a key type) of a module, oldest first, with their access level (P public) and application.</summary>
        List<CommentDtoVO> getCommentDtosForCommon(string moduleCd, string key, string keyType, string commentType);
    }
}
