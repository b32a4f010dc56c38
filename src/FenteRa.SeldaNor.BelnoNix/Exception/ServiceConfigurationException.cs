/*
 * Declares a serializable exception that carries a message and, optionally, the exception that
 * caused it.
 */
namespace FenteRa.SeldaNor.BelnoNix.Exception
{
    [System.Serializable]
    public class ServiceConfigurationException : System.Exception
    {
        public ServiceConfigurationException() { }
        public ServiceConfigurationException(string message) : base(message) { }
        /// <summary>
        /// The caught cause stays reachable through InnerException.
        /// </summary>
        public ServiceConfigurationException(string message, System.Exception inner) : base(message, inner) { }

        /// <summary>
        /// Serialization-based deserialization calls this constructor to rebuild the exception from
        /// its stored data.
        /// </summary>
        protected ServiceConfigurationException(
            System.Runtime.Serialization.SerializationInfo serializationInfo,
            System.Runtime.Serialization.StreamingContext streamingContext) : base(serializationInfo, streamingContext)
        { }
    }
}
