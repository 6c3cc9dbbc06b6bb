// Stand-in for Enterprise Library Caching's expirations (the real library is not served here).
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Caching.Expirations
{
    /// <summary>Tells whether a cached item has expired.</summary>
    public interface ICacheItemExpiration
    {
        /// <summary>Whether the item has expired.</summary>
        bool HasExpired();
    }

    /// <summary>Expires at a fixed time.</summary>
    public class AbsoluteTime : ICacheItemExpiration
    {
        private readonly DateTime expirationTime;

        /// <summary>Expires that long from now.</summary>
        public AbsoluteTime(TimeSpan timeFromNow)
        {
            // A zero or negative span is accepted here; Enterprise Library throws.
            expirationTime = DateTime.Now.Add(timeFromNow);
        }

        /// <summary>Whether the time has passed.</summary>
        public bool HasExpired()
        {
            return DateTime.Now >= expirationTime;
        }
    }
}
