/*
 * Declares a static utility class that has no members.
 */
using System;
using System.Collections.Generic;

namespace GenUtil.Util
{
    public static class ListUtil
    {
    }
}
