/*
 * Formats a date in the Umm al-Qura calendar as zero-padded year/month/day; dates outside that
 * calendar's supported range throw.
 */
using System;
using System.Globalization;

namespace BLL.Workflow.Helper
{
    public static class DateUtilities
    {
        public static string ConvertDateToHijri(DateTime date)
        {
            var calendar = new UmAlQuraCalendar();
            return $"{calendar.GetYear(date):0000}/{calendar.GetMonth(date):00}/{calendar.GetDayOfMonth(date):00}";
        }
    }
}
