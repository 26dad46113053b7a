using System;

namespace GenUtil.Util
{
    /// <summary>
    /// Thrown by the services when a step fails, with the cause inside.
    /// </summary>
    public class BusinessException : Exception
    {
        public BusinessException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
