using System;

namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>A comment (dbo.MCS_COMMENTS) on a record of a module, e.g. an account number (AccessLevel P public) or a rejection comment (type SLFREJ) on a self-registration request; or a comment on a cash drawer count (dbo.MV_CD_COMMENT).</summary>
    public class CommentDtoVO
    {
        public int CommentNbr { get; set; }
        public string CommentType { get; set; }
        public string CommentTxt { get; set; }
        public string AccessLevel { get; set; }
        public char ApplicationType { get; set; }
        public bool EditableComment { get; set; }
        public bool CmntDeleted { get; set; }
        public string LastUpdUserid { get; set; }
        public DateTime LastUpdTs { get; set; }
    }
}
