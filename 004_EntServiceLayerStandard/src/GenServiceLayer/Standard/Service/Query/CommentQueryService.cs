using System.Collections.Generic;
using EntDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.Query
{
    public class CommentQueryService : ICommentQueryService
    {
        public List<CommentDtoVO> getCommentDtosForCommon(string moduleCd, string keyValue, string keyType, string commentType)
        {
            return EntDb.Query("SELECT * FROM dbo.MCS_COMMENTS WHERE MODULE_CD = @MODULE_CD AND KEY_VALUE = @KEY_VALUE AND KEY_TYPE = @KEY_TYPE AND COMMENT_TYPE = @COMMENT_TYPE ORDER BY COMMENT_NBR DESC",
                reader => new CommentDtoVO
                {
                    CommentNbr = EntDb.Int(reader, "COMMENT_NBR"),
                    CommentType = EntDb.Text(reader, "COMMENT_TYPE"),
                    CommentTxt = EntDb.Text(reader, "COMMENT_TXT"),
                    AccessLevel = EntDb.Text(reader, "ACCESS_LEVEL"),
                    ApplicationType = (EntDb.Text(reader, "APP_TYPE") ?? "E")[0],
                    LastUpdUserid = EntDb.Text(reader, "LAST_UPD_USERID"),
                    LastUpdTs = EntDb.Date(reader, "LAST_UPD_TS"),
                }, "MODULE_CD", moduleCd, "KEY_VALUE", keyValue, "KEY_TYPE", keyType, "COMMENT_TYPE", commentType);
        }
    }
}
