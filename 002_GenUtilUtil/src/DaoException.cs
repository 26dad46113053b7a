using System;

namespace GenUtil.Util
{
    /// <summary>
    /// Thrown by the DAOs for any failure of the data store, with the provider's exception inside.
    /// </summary>
    public class DaoException : Exception
    {
        public DaoException(string message) : base(message)
        {
        }

        public DaoException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
