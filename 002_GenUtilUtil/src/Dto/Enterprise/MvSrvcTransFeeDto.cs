using System;
using System.Collections.Generic;

namespace GenUtil.Dto.Enterprise
{
    public class MvSrvcTransFeeDto
    {
    }
}
