/*
 * Caches one value per key, produced by the creator function on first request. Reads take no lock.
 * Writes copy the dictionary under a lock and swap in the new one, so a reader never sees a
 * dictionary while it is being changed.
 */
using System;
using System.Collections.Generic;

namespace Newtonsoft.Json.Utilities
{
    internal class ThreadSafeStore<TKey, TValue>
    {
        private readonly object _lock = new object();
        private Dictionary<TKey, TValue> _store;
        private readonly Func<TKey, TValue> _creator;

        public ThreadSafeStore(Func<TKey, TValue> creator)
        {
            if (creator == null)
            {
                throw new ArgumentNullException(nameof(creator));
            }

            _creator = creator;
        }

        public TValue Get(TKey key)
        {
            if (_store == null)
            {
                return AddValue(key);
            }

            if (!_store.TryGetValue(key, out TValue value))
            {
                return AddValue(key);
            }

            return value;
        }

        private TValue AddValue(TKey key)
        {
            // The creator runs outside the lock, so two threads asking for the same missing key
            // may both run it; only the first stored result is kept and returned to both.
            TValue value = _creator(key);

            lock (_lock)
            {
                if (_store == null)
                {
                    _store = new Dictionary<TKey, TValue>();
                    _store[key] = value;
                }
                else
                {
                    // double check locking
                    if (_store.TryGetValue(key, out TValue item))
                    {
                        return item;
                    }

                    // Copy-on-write: the old dictionary is never changed after it is published.
                    Dictionary<TKey, TValue> newStore = new Dictionary<TKey, TValue>(_store);
                    newStore[key] = value;

                    _store = newStore;
                }

                return value;
            }
        }
    }
}
