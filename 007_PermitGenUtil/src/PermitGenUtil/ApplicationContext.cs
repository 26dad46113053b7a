/*
 * Holds a string-to-integer map of action ids behind a get/set property; the map stays null until
 * something assigns it.
 */
using System.Collections.Generic;
using System.Security.Principal;


namespace PermitGenUtil
{
    public class ApplicationContext
    {
        private Dictionary<string, int> _ActionIds;
        public Dictionary<string, int> ActionIds
        {
            get { return _ActionIds; }
            set { _ActionIds = value; }
        }
    }
}
