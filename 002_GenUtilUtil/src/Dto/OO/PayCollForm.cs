/*
 * A class with no members, so an instance carries no data.
 */
using System;
using System.Collections.Generic;

namespace GenUtil.Dto.OO
{
    public class PayCollForm
    {
    }
}
