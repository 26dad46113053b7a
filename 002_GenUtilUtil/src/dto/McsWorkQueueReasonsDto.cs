using System;
using System.Collections.Generic;

namespace GenUtil.dto
{
    public class McsWorkQueueReasonsDto
    {
    }
}
