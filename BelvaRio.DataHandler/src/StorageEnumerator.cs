/*
 * Wraps a dictionary enumerator so that walking a hashtable yields StorageItem objects instead of
 * key/value entries.
 */
using System.Collections;

namespace BelvaRio.DataHandler
{
    public class StorageEnumerator : IEnumerator
    {
        private IDictionaryEnumerator adaptedEnumerator;

        public StorageEnumerator(IDictionaryEnumerator enumerator)
        {
            this.adaptedEnumerator = enumerator;
        }

        #region IEnumerator Members

        public bool MoveNext()
        {
            return adaptedEnumerator.MoveNext();
        }
		public void Reset()
		{
			adaptedEnumerator.Reset();
        }
        public object Current
        {
			get
			{
				// Builds a new StorageItem on every read, and the key cast fails for non-string
				// keys.
				return new StorageItem((string)adaptedEnumerator.Key, adaptedEnumerator.Value);
			}
		}

		#endregion
	}
}
