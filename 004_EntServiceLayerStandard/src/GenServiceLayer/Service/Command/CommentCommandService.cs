/*
 * Saves a batch of comments for one record in a single database transaction. A comment with a
 * positive CommentNbr updates its text; the rest are inserted with the given module, key, key type
 * and comment type. Every row is stamped with the current time and the context's user.
 */
using System;
using System.Collections.Generic;
using EntDataLayer.Common;
using EntServiceLayer.Standard.Service.ICommand;
using Npgsql;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.Command
{
    public class CommentCommandService : ICommentCommandService
    {
        private const string SQL_INSERT =
            "INSERT INTO dbo.MCS_COMMENTS (MODULE_CD, KEY_VALUE, KEY_TYPE, COMMENT_TYPE, COMMENT_TXT, LAST_UPD_TS, LAST_UPD_USERID)"
            + " VALUES (@MODULE_CD, @KEY_VALUE, @KEY_TYPE, @COMMENT_TYPE, @COMMENT_TXT, @LAST_UPD_TS, @LAST_UPD_USERID)";

        /// <summary>
        /// The COMMENT_TXT &lt;&gt; condition skips rows whose text is unchanged, so their
        /// timestamp and user stay as they were.
        /// </summary>
        private const string SQL_UPDATE =
            "UPDATE dbo.MCS_COMMENTS SET COMMENT_TXT = @COMMENT_TXT, LAST_UPD_TS = @LAST_UPD_TS, LAST_UPD_USERID = @LAST_UPD_USERID"
            + " WHERE COMMENT_NBR = @COMMENT_NBR AND COMMENT_TXT <> @COMMENT_TXT";

        public void insertupdateCommentDto(string moduleCd, SessionContext context, List<CommentDtoVO> comments, string key, string keyType, string commentType, string transLog)
        {
            using (NpgsqlConnection connection = SqlHelper.Open())
            using (NpgsqlTransaction transaction = connection.BeginTransaction())
            {
                foreach (CommentDtoVO comment in comments)
                {
                    Dictionary<string, object> parameters = new Dictionary<string, object>
                    {
                        { "COMMENT_NBR", comment.CommentNbr }, { "MODULE_CD", moduleCd }, { "KEY_VALUE", key }, { "KEY_TYPE", keyType },
                        { "COMMENT_TYPE", commentType }, { "COMMENT_TXT", comment.CommentTxt }, { "LAST_UPD_TS", DateTime.Now }, { "LAST_UPD_USERID", context.UserId },
                    };
                    // A CommentNbr of 0 or less means a new comment.
                    using (NpgsqlCommand command = SqlHelper.Command(connection, transaction, comment.CommentNbr > 0 ? SQL_UPDATE : SQL_INSERT, parameters))
                        command.ExecuteNonQuery();
                }
                // Reached only when every statement succeeded. If one throws, the transaction is
                // disposed without a commit and none of the batch is saved. An empty list commits
                // nothing.
                transaction.Commit();
            }
        }
    }
}
