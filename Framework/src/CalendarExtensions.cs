/*
 * Extension methods on DateTime that give the start, end and number of a date's week, month,
 * quarter, semester and year, and count those periods between two dates. Month, quarter and
 * semester diffs subtract indices of the form year times periods per year plus period number, so
 * the days inside a period are ignored, while DayDiff and WeekDiff use elapsed time instead. Week
 * methods follow the current culture's calendar and first day of week.
 */
using System;
using System.Globalization;

namespace Framework
{
  public static class CalendarExtensions
  {
    #region Constants

    public static int _SemestersPerYear = 2;
    public static int _QuartersPerYear = 4;
    public static int _MonthsPerYear = 12;
    public static int _DaysPerWeek = 7;

    #endregion


    // Day 
    public static int DayDiff(this DateTime start, DateTime end)
    {
      // The cast truncates toward zero: 1.9 days gives 1 and -1.9 days gives -1.
      return (int)end.Subtract(start).TotalDays;
    }

    // Month 
    public static int MonthDiff(this DateTime start, DateTime end)
    {
      // Jan 31 to Feb 1 of the same year gives 1, although only one day passed.
      return (end.Year * _MonthsPerYear + end.Month) - (start.Year * _MonthsPerYear + start.Month);
    }
    public static DateTime MonthStart(this DateTime date)
    {
      return new DateTime(date.Year, date.Month, 1);
    }
    public static DateTime MonthEnd(this DateTime date)
    {
      int y = date.Year, m = date.Month;
      return new DateTime(y, m, DateTime.DaysInMonth(y, m));
    }
    
    // Quarters
    public static int Quarter(this DateTime date)
    {
      // Month 5: (5-1)/3 = 1, plus 1 gives quarter 2.
      return ((date.Month - 1) / 3) + 1;
    }
    public static int QuarterDiff(this DateTime start, DateTime end)
    {
      return (end.Year * _QuartersPerYear + end.Quarter()) - (start.Year * _QuartersPerYear + start.Quarter());
    }
    public static DateTime QuarterStart(this DateTime date)
    {
      return new DateTime(date.Year, (3 * date.Quarter()) - 2, 1);
    }
    public static DateTime QuarterEnd(this DateTime date)
    {
      int y = date.Year, m = (3 * date.Quarter());
      return new DateTime(y, m, DateTime.DaysInMonth(y, m));
    }
    
    // Semester
    public static int Semester(this DateTime date)
    {
      // Integer division by 7 is 0 for months 1-6 and 1 for months 7-12, so the result is semester
      // 1 or 2; the plus sign is unary.
      return (1 + (date.Month / +7));
    }
    public static int SemesterDiff(this DateTime start, DateTime end)
    {
      return (end.Year * _SemestersPerYear + end.Semester()) - (start.Year * _SemestersPerYear + start.Semester());
    }
    public static DateTime SemesterStart(this DateTime date)
    {
      return new DateTime(date.Year, date.Semester() == 1 ? 1 : 7, 1);
    }
    public static DateTime SemesterEnd(this DateTime date)
    {
      int y = date.Year, m = (date.Semester() == 1 ? 06 : 12);
      return new DateTime(y, m, DateTime.DaysInMonth(y, m));
    }

    // Week
    public static int Week(this DateTime date)
    {
      return CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFullWeek, CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek);
    }
    public static int WeekDiff(this DateTime start, DateTime end)
    {
      // The cast binds to TotalDays before the division, so 13.9 days gives 13/7 = 1 whole week.
      return (int)end.Subtract(start).TotalDays / _DaysPerWeek;
    }
    public static DateTime WeekEnd(this DateTime date)
    {
      return date.WeekStart().AddDays(6);
    }
    public static DateTime WeekStart(this DateTime date)
    {
      // Rebuilding from the date parts drops the time of day; the loop then steps back at most six
      // days to the culture's first day of week.
      DateTime current = new DateTime(date.Year, date.Month, date.Day);
      DayOfWeek first = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
      
      while (current.DayOfWeek != first)
        current = current.AddDays(-1);
      
      return current;
    }
    
    // Year
    public static int YearDiff(this DateTime start, DateTime end)
    {
      return (end.Year - start.Year);
    }
    public static DateTime YearStart(this DateTime date)
    {
      return new DateTime(date.Year, 1, 1);
    }
    public static DateTime YearEnd(this DateTime date)
    {
      return new DateTime(date.Year, 12, 31);
    }
    
  }
  
  


}
