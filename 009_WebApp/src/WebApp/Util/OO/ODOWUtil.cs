using System;
using System.Collections.Generic;

namespace WebApp.Util.OO
{
    public static class ODOWUtil
    {
    }
}
