/*
 * Calendar helpers for payroll: pay periods per year, the start of the year-to-date window, days
 * elapsed in it and days in a year.
 */
using System;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;


namespace Zenlavo.BusinessLogic.Payroll
{
  public class PayrollHelper
  {
    /// <summary>
    /// Returns the number of pay periods per year; any cycle not listed keeps the initial 52.
    /// </summary>
    public static int PayrollFrequency(Zenlavo.Model.Flags.PayCycle payCycle)
    {
      int year = 52;
      switch (payCycle)
      {
        case (Zenlavo.Model.Flags.PayCycle.Weekly):
          year = 52;
          break;

        case (Zenlavo.Model.Flags.PayCycle.BiWeekly):
          year = 26;
          break;

        case (Zenlavo.Model.Flags.PayCycle.SemiMonthly):
          year = 24;
          break;

        case (Zenlavo.Model.Flags.PayCycle.Monthly):
          year = 12;
          break;

        case (Zenlavo.Model.Flags.PayCycle.Quarterly):
          year = 4;
          break;
      }
      return year;
    }

    /// <summary>
    /// The window starts on January 1 of the pay date's year, or on the hire date if that is later.
    /// </summary>
    public static Zenlavo.Model.Types.Date PayPeriodStart(Zenlavo.Model.Types.Date hiredDate,
                                                        Zenlavo.Model.Types.Date payDate)
    {
      if (hiredDate == null)
      {
        throw new ArgumentNullException("Hired Date can not be null.");
      }

      if (payDate == null)
      {
        throw new ArgumentNullException("Pay Date can not be null.");
      }

      Zenlavo.Model.Types.Date retVal = new Zenlavo.Model.Types.Date(payDate.Year,
                                                                1, 1);

      if (retVal < hiredDate)
      {
        retVal = hiredDate;
      }

      return retVal;
    }

    /// <summary>
    /// Counts whole days from PayPeriodStart to the pay date, raises the count to the cycle's
    /// minimum (7, 14, 15, 30 or 90), and then to at least 1. For example, a biweekly pay 4 days
    /// after the window start yields 14, and a pay date before the hire date gives a negative span
    /// that is raised the same way. A null date throws from PayPeriodStart.
    /// </summary>
    public static int DaysPassed(Zenlavo.Model.Flags.PayCycle payCycle, Zenlavo.Model.Types.Date payDate,
                                 Zenlavo.Model.Types.Date hiredDate)
    {
      int retVal = 0;

      DateTime startDate = PayPeriodStart(hiredDate, payDate).ToDateTime();
      TimeSpan ts = payDate.ToDateTime().Subtract(startDate);

      retVal = ts.Days;

      if ((payCycle == PayCycle.Weekly) && (retVal < 7))
      {
        retVal = 7;
      }
      else if ((payCycle == PayCycle.BiWeekly) && (retVal < 14))
      {
        retVal = 14;
      }
      else if ((payCycle == PayCycle.SemiMonthly) && (retVal < 15))
      {
        retVal = 15;
      }
      else if ((payCycle == PayCycle.Monthly) && (retVal < 30))
      {
        retVal = 30;
      }
      else if ((payCycle == PayCycle.Quarterly) && (retVal < 90))
      {
        retVal = 90;
      }

      if (retVal < 1)
      {
        retVal = 1;
      }

      return retVal;
    }

    public static int DaysInYear(Zenlavo.Model.Types.Date date)
    {
      if (date == null)
      {
        throw new ArgumentNullException("Date can not be null.");
      }

      // Takes the day number of December 31, giving 365, or 366 in a leap year.
      return new DateTime(date.Year, 12, 31).DayOfYear;
    }
  }
}
