/*
 * Orders chat items by date, either messages by their DateTime or groups by a date parsed from the
 * group key, and flips the result when SortDirection is not Ascending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    internal class CustomSortComparer : System.Collections.Generic.IComparer<object>
    {
        public System.ComponentModel.ListSortDirection SortDirection { get; set; }

        public int Compare(object x, object y)
        {
            DateTime xDate = DateTime.MaxValue;
            DateTime yDate = DateTime.MaxValue;

            if (x is MessageBase)
            {
                xDate = (x as MessageBase).DateTime;
                yDate = (y as MessageBase).DateTime;
            }
            else if (x is Syncfusion.DataSource.Extensions.GroupResult)
            {
                // Group keys are parsed as day/month/year text in the invariant culture; a key in
                // any other form makes ParseExact throw.
                xDate = DateTime.ParseExact((x as Syncfusion.DataSource.Extensions.GroupResult).Key.ToString(), "d/M/yyyy", CultureInfo.InvariantCulture);
                yDate = DateTime.ParseExact((y as Syncfusion.DataSource.Extensions.GroupResult).Key.ToString(), "d/M/yyyy", CultureInfo.InvariantCulture);
            }

            // Equal dates take this branch, so Compare never returns 0: with Ascending, two
            // messages with the same time each compare as greater than the other.
            if (DateTime.Compare(xDate, yDate) >= 0)
            {
                return (SortDirection == ListSortDirection.Ascending) ? 1 : -1;
            }
            else
            {
                return (SortDirection == ListSortDirection.Ascending) ? -1 : 1;
            }
        }
    }
}
