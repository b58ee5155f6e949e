/*
 * Marker exception that carries no message or data beyond the base Exception.
 */
using System;

namespace RENBERIO.LannoZo.Core.Exceptions
{
    [Serializable]
    public class B2CancelByUserException : Exception
    {
        public B2CancelByUserException()
            : base()
        {
        }
    }
}
