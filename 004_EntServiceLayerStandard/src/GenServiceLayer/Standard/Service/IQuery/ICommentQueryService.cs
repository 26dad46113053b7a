using System.Collections.Generic;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface ICommentQueryService
    {
        /// <summary>The comments of a key, newest first.</summary>
        List<CommentDtoVO> getCommentDtosForCommon(string moduleCd, string keyValue, string keyType, string commentType);
    }
}
