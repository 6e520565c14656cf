/*
 * Exception that carries only a message, with no inner exception.
 */
using System;

namespace VelraTro
{
    public class FailException : Exception
    {
        public FailException(string message) : base(message)
        {
        }
    }
}
