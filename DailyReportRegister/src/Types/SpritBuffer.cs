/*
 * Holds one entry's fields; DataStorage.AddItem overwrites seqno with the key it stores the entry
 * under.
 */
using System;
using System.Drawing;

namespace DailyReportRegister.Types
{
    class SpritBuffer
    {
        internal bool sharecheck;
        internal string prcdirctnon ; 
        internal string customer ;
        internal Int32 Ratio;
        internal Int32 Allocation;
        internal Int32 seqno;
        internal Int32 Color;
    }
}
