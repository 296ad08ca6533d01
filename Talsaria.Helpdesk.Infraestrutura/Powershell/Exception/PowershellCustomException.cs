/*
 * Abstract base for the PowerShell-layer exceptions; the protected constructors can only be called
 * from derived classes, and each passes its arguments on to System.Exception.
 */
using System;

namespace Talsaria.Helpdesk.Infraestrutura.Powershell.Exception
{
    /// <summary>
    /// Spelled System.Exception because, inside this namespace, a bare Exception would resolve to
    /// the enclosing namespace.
    /// </summary>
    public abstract class PowershellCustomException : System.Exception
    {
        protected PowershellCustomException()
        {
        }

        protected PowershellCustomException(string message) : base(message)
        {
        }

        protected PowershellCustomException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor that rebuilds the exception's state from SerializationInfo.
        /// </summary>
        protected PowershellCustomException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

    }
}
