using System;
using System.Collections.Generic;

namespace GenUtil.Dto.OO.Vo
{
    public class WorkflowParamVo
    {
    }
}
