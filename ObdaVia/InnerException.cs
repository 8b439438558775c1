using System;
using System.Runtime.Serialization;

namespace ObdaVia
{
    /// <summary>
    /// Carries a service's common-exception message back across the domain or process boundary.
    /// </summary>
    [Serializable]
    public class InnerException : Exception
    {
        public InnerException(string message) : base(message)
        {
        }

        protected InnerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
