/*
 * Keeps only each item's data in a hashtable under its key, and rebuilds StorageItem objects when
 * enumerated.
 */
using System;
using System.Collections;

namespace BelvaRio.DataHandler
{
    /// <summary>
    /// collection of storage items
    /// </summary>
    public class StorageItemsCollection : IEnumerable
    {
        private Hashtable rawData;

        public StorageItemsCollection()
        {
            rawData = new Hashtable();
        }

		public object this[string name]
		{
			get
			{
				// A missing key gives null rather than an error.
				return rawData[name];
			}
			set
			{
				rawData[name] = value;
			}

		}
		public IEnumerator GetEnumerator()
		{
			return new StorageEnumerator(rawData.GetEnumerator());
        }

        public void Add(Object item)
        {
            StorageItem _item = (StorageItem)item;
            // Uses indexer assignment, so a key that already exists has its data replaced instead
            // of throwing.
            rawData[_item.Key] = _item.Data;
        }
        public void Remove(StorageItem item)
        {
            rawData.Remove(item.Key);
        }
    }

}
