/*
 * Adds single-letter codes for activate, pending and complete to the nested Status class.
 */
namespace GenUtil.Util.OO
{
    public static partial class ODOWConstants
    {
        public static partial class Status
        {
            public const string ACTIVATE = "A";
            public const string PENDING = "P";
            public const string COMPLETE = "C";
        }
    }
}
