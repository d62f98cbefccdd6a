using System.Collections.Generic;

namespace cymetix.Generics
{
    /// <summary>
    /// Dictionary keyed by a pair of ints packed into one long, so each distinct pair maps to one
    /// entry.
    /// </summary>
    public class TwoIntKeysDictionary<T> : System.Collections.IEnumerable
    {
        private Dictionary<long, T> internalDictionary = new Dictionary<long, T>();

        /// <summary>
        /// Gets or sets the value associated with the specified keys.
        /// </summary>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">The property is being retrieved,
        /// and the keys do not exist in the collection.</exception>
        /// <param name="firstKey">The first key of the value to get or set.</param>
        /// <param name="secondKey">The second key of the value to get or set.</param>
        /// <returns>The value associated with the specified keys.</returns>
        public T this[int firstKey, int secondKey]
        {
            get
            {
                long composedKeys = Compose(firstKey, secondKey);
                return internalDictionary[composedKeys];
            }
            set
            {
                long composedKeys = Compose(firstKey, secondKey);
                internalDictionary[composedKeys] = value;
            }
        }

        public void Decompose(long composedKeys, out int firstKey, out int secondKey)
        {
            // The low 32 bits give the second key; the cast to int restores negative values, e.g.
            // 0xFFFFFFFF becomes -1.
            secondKey = (int)(composedKeys & 0xFFFFFFFF);
            // Arithmetic shift keeps the sign, so a negative first key comes back unchanged.
            composedKeys = composedKeys >> 32;
            firstKey = (int)(composedKeys);
        }

        public long Compose(int firstKey, int secondKey)
        {
            // The cast to uint keeps a negative second key from sign-extending over the high word;
            // for example (1, -1) composes to 0x1FFFFFFFF, not -1.
            long composedKeys = (((long)firstKey) << 32) | (uint)secondKey;
            return composedKeys;
        }

        public void Add(int firstKey, int secondKey, T value)
        {
            long composedKeys = Compose(firstKey, secondKey);
            // Throws if the same pair is already present, unlike the indexer setter, which
            // overwrites.
            internalDictionary.Add(composedKeys, value);
        }

        public bool Remove(int firstKey, int secondKey)
        {
            long composedKeys = Compose(firstKey, secondKey);
            return internalDictionary.Remove(composedKeys);
        }

        public bool TryGetValue(int firstKey, int secondKey, out T value)
        {
            long composedKeys = Compose(firstKey, secondKey);
            return internalDictionary.TryGetValue(composedKeys, out value);
        }

        public void Clear()
        {
            internalDictionary.Clear();
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
           // Enumerates KeyValuePair<long, T> with composed keys; Decompose splits them back into
           // the pair.
           return internalDictionary.GetEnumerator();
        }
    }
}
