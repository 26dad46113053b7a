/*
 * A class with no members; instances carry no restriction data.
 */
using System;
using System.Collections.Generic;

namespace GenUtil.Dto.Routing
{
    public class PermanantRestrictionDto
    {
    }
}
