using System.Collections.Generic;
using GenUtil.Dto.Enterprise;

namespace GenUtil.Dto.vo
{
    /// <summary>
    /// One menu entry (tab) with its sub-entries.
    /// </summary>
    public class MenuListVo
    {
        public string TabName { get; set; }
        public List<MenuListVo> MenuList { get; set; }
        public CdFunctionDto FunctionDto { get; set; }
    }
}
