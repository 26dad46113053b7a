using System.Collections.Generic;
using EntDataLayer.Common;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class CommentQueryService : ICommentQueryService
    {
        public List<CommentDtoVO> getCommentDtosForCommon(string moduleCd, string key, string keyType, string commentType)
        {
            return SqlHelper.Query("SELECT COMMENT_NBR, COMMENT_TYPE, COMMENT_TXT, LAST_UPD_TS, LAST_UPD_USERID FROM dbo.MCS_COMMENTS"
                + " WHERE MODULE_CD = @MODULE_CD AND KEY_VALUE = @KEY_VALUE AND KEY_TYPE = @KEY_TYPE AND COMMENT_TYPE = @COMMENT_TYPE ORDER BY LAST_UPD_TS, COMMENT_NBR",
                new Dictionary<string, object> { { "MODULE_CD", moduleCd }, { "KEY_VALUE", key }, { "KEY_TYPE", keyType }, { "COMMENT_TYPE", commentType } },
                r => new CommentDtoVO
                {
                    CommentNbr = r.GetInt("COMMENT_NBR"), CommentType = r.GetString("COMMENT_TYPE"), CommentTxt = r.GetString("COMMENT_TXT"),
                    LastUpdTs = r.GetDate("LAST_UPD_TS"), LastUpdUserid = r.GetString("LAST_UPD_USERID"),
                });
        }
    }
}
