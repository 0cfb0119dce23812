/*
 * Keeps WrkPlnBuffer items in a dictionary keyed by a sequence number that AddItem assigns and
 * also writes into the item's seq field, so callers read or remove items by that number.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using WrkPln.Types;
using WrkPln.DataStorage;

namespace WrkPln.DataStorage {
    class DataStorage
    {
        /// <summary>
        /// Only grows, so removed numbers are not reused: add three items, remove 2, and the next
        /// gets 4.
        /// </summary>
        private int MaxSeqence;

        private Dictionary<int, WrkPlnBuffer> BufferItem = new Dictionary<int, WrkPlnBuffer>();

        public DataStorage()
        {
            MaxSeqence = 0;
        }

        public void GridBuffer() {
            
        }

        public WrkPlnBuffer GetBufferItem(int seq) {
            // Throws KeyNotFoundException if seq is absent.
            return BufferItem[seq];
        }

        public Dictionary<int, WrkPlnBuffer> GetBufferItem() {
            return BufferItem;
        }

        public void AddItem(WrkPlnBuffer addItem)
        {
            MaxSeqence = MaxSeqence + 1;
            addItem.seq = MaxSeqence;
            BufferItem.Add(MaxSeqence, addItem);
        }

        public void AddItem(List<WrkPlnBuffer> addItems)
        {
            foreach (WrkPlnBuffer addItem in addItems)
            {
                AddItem(addItem);
            }
        }

        public void RemoveItem(int RemoveNo)
        {
            BufferItem.Remove(RemoveNo);
        }
    }
}
