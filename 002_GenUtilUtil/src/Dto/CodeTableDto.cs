using System;

namespace GenUtil.Dto
{
    /// <summary>
    /// One code of a code table (dbo.CD_CODE_TABLE) with its English and French descriptions.
    /// Partial: each job adds its members in a file of its own.
    /// </summary>
    [Serializable]
    public partial class CodeTableDto
    {
        public string TableCode { get; set; }
        public string TableE { get; set; }
        public string TableF { get; set; }

        public string getTableCode()
        {
            return TableCode;
        }
    }
}
