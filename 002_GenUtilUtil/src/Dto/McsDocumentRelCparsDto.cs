using System;
using System.Collections.Generic;

namespace GenUtil.Dto
{
    public class McsDocumentRelCparsDto
    {
    }
}
