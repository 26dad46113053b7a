/*
 * Reads comments from MCS_COMMENTS in two shapes. The IRP query matches the account in the session
 * and, optionally, one fleet and one supplement, newest first. The common query matches module,
 * key, key type and comment type exactly, oldest first. Both map rows with ToComment, and the
 * common query adds access level and application type on top.
 */
using System.Collections.Generic;
using EntDataLayer.Common;
using GenServiceLayer.Standard.Service.IQuery;
using Npgsql;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class CommentQueryService : ICommentQueryService
    {
        // IRP comments are kept per account (KEY_TYPE CAN), with the fleet and supplement in KEY_VALUE "can#fleet#sup".
        private const string SQL_IRP_COMMENTS =
            "SELECT COMMENT_NBR, COMMENT_TYPE, COMMENT_TXT, LAST_UPD_USERID, LAST_UPD_TS FROM dbo.MCS_COMMENTS"
            + " WHERE MODULE_CD = 'IRP' AND KEY_TYPE = 'CAN' AND COMMENT_TYPE = @COMMENT_TYPE"
            + " AND SPLIT_PART(KEY_VALUE, '#', 1) = @CAN"
            + " AND (@FLEET_NBR = '0' OR SPLIT_PART(KEY_VALUE, '#', 2) = @FLEET_NBR)"
            + " AND (@SUP_NBR = '0' OR SPLIT_PART(KEY_VALUE, '#', 3) = @SUP_NBR)"
            + " ORDER BY LAST_UPD_TS DESC, COMMENT_NBR DESC";

        /// <summary>
        /// Sorted oldest first by timestamp and then by number, the reverse of the IRP query.
        /// </summary>
        private const string SQL_COMMON_COMMENTS =
            "SELECT COMMENT_NBR, COMMENT_TYPE, COMMENT_TXT, ACCESS_LEVEL, APP_TYPE, LAST_UPD_TS, LAST_UPD_USERID FROM dbo.MCS_COMMENTS"
            + " WHERE MODULE_CD = @MODULE_CD AND KEY_VALUE = @KEY_VALUE AND KEY_TYPE = @KEY_TYPE AND COMMENT_TYPE = @COMMENT_TYPE ORDER BY LAST_UPD_TS, COMMENT_NBR";

        /// <summary>
        /// The numbers are sent as text because they are compared with text parts of KEY_VALUE. A
        /// fleet or supplement of 0 becomes '0', which the query treats as any; e.g. fleet 0 with
        /// supplement 2 returns every fleet's comments for supplement 2.
        /// </summary>
        public List<CommentDtoVO> getCommentDtosForIRP(SessionContext sessionContext, int fleetNbr, string commentType, int supNbr)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                ["COMMENT_TYPE"] = commentType,
                ["CAN"] = sessionContext.AccountNumber.ToString(),
                ["FLEET_NBR"] = fleetNbr.ToString(),
                ["SUP_NBR"] = supNbr.ToString(),
            };
            return SqlHelper.Query(SQL_IRP_COMMENTS, parameters, ToComment);
        }

        public List<CommentDtoVO> getCommentDtosForCommon(string moduleCd, string key, string keyType, string commentType)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                ["MODULE_CD"] = moduleCd,
                ["KEY_VALUE"] = key,
                ["KEY_TYPE"] = keyType,
                ["COMMENT_TYPE"] = commentType,
            };
            return SqlHelper.Query(SQL_COMMON_COMMENTS, parameters, r =>
            {
                CommentDtoVO comment = ToComment(r);
                comment.AccessLevel = r.GetString("ACCESS_LEVEL");
                string appType = r.GetString("APP_TYPE");
                // A blank APP_TYPE becomes 'E'; otherwise only its first character is kept, e.g.
                // "IRP" gives 'I'.
                comment.ApplicationType = string.IsNullOrEmpty(appType) ? 'E' : appType[0];
                return comment;
            });
        }

        /// <summary>
        /// Maps only the columns both queries select; the caller fills in any others.
        /// </summary>
        private static CommentDtoVO ToComment(NpgsqlDataReader r)
        {
            return new CommentDtoVO
            {
                CommentNbr = r.GetInt("COMMENT_NBR"),
                CommentType = r.GetString("COMMENT_TYPE"),
                CommentTxt = r.GetString("COMMENT_TXT"),
                LastUpdUserid = r.GetString("LAST_UPD_USERID"),
                LastUpdTs = r.GetDate("LAST_UPD_TS"),
            };
        }
    }
}
