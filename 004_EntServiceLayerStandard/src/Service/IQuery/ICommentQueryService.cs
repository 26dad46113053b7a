using System.Collections.Generic;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface ICommentQueryService
    {
        /// <summary>The comments of a type on a record (key of a key type) of a module, oldest first.</summary>
        List<CommentDtoVO> getCommentDtosForCommon(string moduleCd, string key, string keyType, string commentType);
    }
}
