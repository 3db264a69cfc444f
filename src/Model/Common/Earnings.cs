/*
 * Earnings holds one earnings line of a payroll record: amount, description, account and
 * sub-account codes, type, store, exemptions and state. The static Get overloads build a set of
 * exactly ten entries by reading parallel arrays from either a Personnel and PersonnelMulti pair
 * or a PayHistory and PayHistMulti pair, copying element i of each array into entry i.
 * HasHourlyEarningsType classifies an entry from its Type alone. Because the constructor is
 * private, code outside the class obtains instances only through Get.
 */
using System;

using NLog;

using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;

namespace Zenlavo.Model.Common
{
  public class Earnings : IEarnings
  {
    public String Description { get; set; } = String.Empty;
    public String AccountCode { get; set; } = String.Empty;
    public String State { get; set; } = String.Empty;
    private Earnings() { }
    public Double Amount { get; set; }
    public Int16 SubAccountCode { get; set; }
    public EarningsType Type { get; set; }
    public Int32 Store { get; set; }
    public PayrollExemptions Exemptions { get; set; }

    /// <summary>
    /// True only for the seven hours, day and leave types listed in the switch; any other Type
    /// matches no case, leaves ret unchanged and yields false.
    /// </summary>
    public Boolean HasHourlyEarningsType
    {
      get
      {
        Boolean ret = false;
        switch (Type)
        {
          case EarningsType.RegularHours:
          case EarningsType.OvertimeHours:
          case EarningsType.DoubletimeHours:
          case EarningsType.SickHours:
          case EarningsType.VacationDays:
          case EarningsType.HolidayDays:
          case EarningsType.OtherLeave:
            ret = true;
            break;
        }
        return ret;
      }
    }

    /// <summary>
    /// Returns a blank entry whose string properties are String.Empty and whose numeric and enum
    /// properties hold their default values.
    /// </summary>
    public static Earnings Get()
    {
      return new Earnings();
    }

    public static Earnings[] Get(Personnel personnel, PersonnelMulti personnelMulti)
    {
      if (personnel == null) { throw new ArgumentNullException(nameof(personnel)); }
      if (personnelMulti == null) { throw new ArgumentNullException(nameof(personnelMulti)); }

      // Ten entries are allocated up front and the loop fills indexes 0 to 9, so each source array
      // needs at least ten elements or indexing throws IndexOutOfRangeException; elements past
      // index 9 are ignored.
      Earnings[] earnings = new Earnings[] {
        new Earnings(), new Earnings(), new Earnings(), new Earnings(), new Earnings(),
        new Earnings(), new Earnings(), new Earnings(), new Earnings(), new Earnings()
      };

      Double[] amounts = personnel.GetEarningsAmounts();
      String[] descriptions = personnel.GetEarningsDescriptions();
      String[] accountCodes = personnel.GetEarningsAccountCodes();
      Int16[] subAccountCodes = personnel.GetEarningsSubAccountCodes();
      EarningsType[] types = personnel.GetEarningsTypes();
      Int32[] stores = personnel.GetEarningsStores();
      PayrollExemptions[] exemptions = personnel.GetEarningsExemptions();
      // Only the states come from the second argument; every other field is read from personnel.
      String[] states = personnelMulti.GetEarningsStates();

      for (Int32 i = 0; i < 10; i++)
      {
        earnings[i].Amount = amounts[i];
        earnings[i].Description = descriptions[i];
        earnings[i].AccountCode = accountCodes[i];
        earnings[i].SubAccountCode = subAccountCodes[i];
        earnings[i].Type = types[i];
        earnings[i].Store = stores[i];
        earnings[i].Exemptions = exemptions[i];
        earnings[i].State = states[i];
      }

      return earnings;
    }

    public static Earnings[] Get(PayHistory payHistory, PayHistMulti payHistMulti)
    {
      if (payHistory == null) { throw new ArgumentNullException("PayHistory"); }
      if (payHistMulti == null) { throw new ArgumentNullException("PayHistMulti"); }

      Earnings[] earnings = new Earnings[] {
        new Earnings(), new Earnings(), new Earnings(), new Earnings(), new Earnings(),
        new Earnings(), new Earnings(), new Earnings(), new Earnings(), new Earnings()
      };

      Double[] amounts = payHistory.GetEarningsAmounts();
      String[] descriptions = payHistory.GetEarningsDescriptions();
      String[] accountCodes = payHistory.GetEarningsAccountCodes();
      Int16[] subAccountCodes = payHistory.GetEarningsSubAccountCodes();
      EarningsType[] types = payHistory.GetEarningsTypes();
      Int32[] stores = payHistory.GetEarningsStores();
      // Pay history supplies no exemptions, so every entry receives the default PayrollExemptions
      // value held in this freshly allocated array.
      PayrollExemptions[] exemptions = new PayrollExemptions[10];
      // States come from payHistMulti, all other fields from payHistory.
      String[] states = payHistMulti.GetEarningsStates();

      for (Int32 i = 0; i < 10; i++)
      {
        earnings[i].Amount = amounts[i];
        earnings[i].Description = descriptions[i];
        earnings[i].AccountCode = accountCodes[i];
        earnings[i].SubAccountCode = subAccountCodes[i];
        earnings[i].Type = types[i];
        earnings[i].Store = stores[i];
        earnings[i].Exemptions = exemptions[i];
        earnings[i].State = states[i];
      }

      return earnings;
    }

    private static readonly Logger LOG = LogManager.GetLogger(typeof(Earnings).FullName);
  }
}
