/*
 * Keeps SpritBuffer items in a dictionary keyed by a sequence number assigned on insertion,
 * starting at 1, so each item can be fetched or removed by that number.
 */
using System;
using System.Collections.Generic;
using DailyReportRegister.SubForm;
using DailyReportRegister.Static;
using System.Windows.Forms;
using DailyReportRegister.Types;

namespace DailyReportRegister.DataStorage
{
    class  DataStorage
    {


        /// <summary>
        /// Last number handed out; removal never lowers it, so numbers are not reused.
        /// </summary>
        private Int32 	MaxSeqence ;
        private  Dictionary <Int32 ,SpritBuffer > BufferItem =new Dictionary<int,SpritBuffer>() ;

        public DataStorage()
        {
          MaxSeqence =0;
        }

        public void  GridBuffer ()
        {
        }
        public SpritBuffer  GetBufferItem (Int32 seqNo)
        {
            // Throws KeyNotFoundException for a number never assigned or already removed.
            return BufferItem [seqNo];
        }

        public Dictionary <Int32 ,SpritBuffer > GetBufferItem ()
        {
            return BufferItem;
        }

        public void AddItem(SpritBuffer  addItem)
        {
            MaxSeqence = MaxSeqence + 1;
            // The item keeps its own key.
            addItem.seqno = MaxSeqence;
            BufferItem.Add(MaxSeqence ,addItem);
        }
        public void AddItem(List <SpritBuffer > addItems)
        {
            foreach ( SpritBuffer   a in addItems)
            {
                AddItem(a);
            }
        }

        public void RemoveItem(Int32  RemoveNo)
        {
            BufferItem.Remove(RemoveNo);
        }
    }
}
