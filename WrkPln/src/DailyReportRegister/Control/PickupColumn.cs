/*
 * Holds a named date range that cannot change after construction. The constructor stores the name,
 * start and end as given, and the properties only read them back.
 */
using System;

namespace DailyReportRegister.Control
{
    public class PickupColumn
    {
        private string name;
        private DateTime startDate;
        private DateTime endDate;

        /// <summary>
        /// No order between StartDate and EndDate is checked here.
        /// </summary>
        public PickupColumn(string Name, DateTime StartDate, DateTime EndDate)
        {
            this.name = Name;
            this.startDate = StartDate;
            this.endDate = EndDate;
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return this.startDate;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return this.endDate;
            }
        }
    }
}
