// Stand-in for Enterprise Library Caching (the real library is not served here): an in-memory cache
// whose items may carry expirations such as AbsoluteTime.
using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Caching.Expirations;

namespace Microsoft.Practices.EnterpriseLibrary.Caching
{
    /// <summary>Priority of a cached item.</summary>
    public enum CacheItemPriority
    {
        /// <summary>No priority.</summary>
        None,
        /// <summary>Low.</summary>
        Low,
        /// <summary>Normal.</summary>
        Normal,
        /// <summary>High.</summary>
        High,
        /// <summary>Never removed to make room.</summary>
        NotRemovable
    }

    /// <summary>Refreshes an item when it expires.</summary>
    public interface ICacheItemRefreshAction
    {
        /// <summary>Called when the item is removed.</summary>
        void Refresh(string removedKey, object expiredValue);
    }

    /// <summary>Gives the cache manager of the application.</summary>
    public static class CacheFactory
    {
        private static readonly CacheManager objDefault = new CacheManager();

        /// <summary>The default cache manager.</summary>
        public static CacheManager GetCacheManager()
        {
            return objDefault;
        }
    }

    /// <summary>An in-memory cache.</summary>
    public class CacheManager
    {
        private readonly Dictionary<string, KeyValuePair<object, ICacheItemExpiration[]>> items
            = new Dictionary<string, KeyValuePair<object, ICacheItemExpiration[]>>();

        /// <summary>The value of a key, null when absent or expired.</summary>
        public object this[string key]
        {
            get { return GetData(key); }
        }

        /// <summary>Adds or replaces an item that never expires.</summary>
        public void Add(string key, object value)
        {
            Add(key, value, CacheItemPriority.Normal, null);
        }

        /// <summary>Adds or replaces an item with its expirations.</summary>
        public void Add(string key, object value, CacheItemPriority scavengingPriority, ICacheItemRefreshAction refreshAction, params ICacheItemExpiration[] expirations)
        {
            lock (items)
            {
                items[key] = new KeyValuePair<object, ICacheItemExpiration[]>(value, expirations ?? new ICacheItemExpiration[0]);
            }
        }

        /// <summary>Whether a live item has that key.</summary>
        public bool Contains(string key)
        {
            return GetData(key) != null;
        }

        /// <summary>The value of a key, null when absent or expired.</summary>
        public object GetData(string key)
        {
            lock (items)
            {
                KeyValuePair<object, ICacheItemExpiration[]> item;
                if (!items.TryGetValue(key, out item))
                    return null;
                foreach (ICacheItemExpiration objExpiration in item.Value)
                {
                    if (objExpiration.HasExpired())
                    {
                        items.Remove(key);
                        return null;
                    }
                }
                return item.Key;
            }
        }

        /// <summary>Removes an item.</summary>
        public void Remove(string key)
        {
            lock (items)
            {
                items.Remove(key);
            }
        }
    }
}
