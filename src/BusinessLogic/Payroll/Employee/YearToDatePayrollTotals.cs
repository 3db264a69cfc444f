/*
 * Builds a year-to-date payroll snapshot for one employee. Get(Personnel) copies the running
 * totals stored on the personnel record and fills the rest from per-employee YTD rows fetched by
 * type code: "G" for state gross, "W" for state withholding, and "D" and "P" for deductions. It
 * also adds grouped perpetual deduction totals. Each private helper catches its own exceptions,
 * logs them and returns zero or an empty collection, so one failing lookup leaves the other
 * figures in place. "G" and "W" rows are each queried by two separate helpers.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.BusinessLogic.Payroll.Employee
{
  public class YearToDatePayrollTotals
  {
    #region Police

    private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(
    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName);

    #endregion
    #region
    /// <summary>
    /// Collections start empty, so an instance from the parameterless Get has usable empty maps and
    /// zero totals rather than nulls.
    /// </summary>
    public Dictionary<string, double> AdditionalFederalTaxes { get; set; } = new Dictionary<string, double>();

    public Dictionary<string, double> AdditionalDeductions { get; set; } = new Dictionary<string, double>();

    public Dictionary<string, double> StateGrossEarnings { get; set; } = new Dictionary<string, double>();

    public Dictionary<string, double> StateWithholdings { get; set; } = new Dictionary<string, double>();

    public List<PerpetualYTDTotals> YTDPerpetualDeductions { get; set; } = new List<PerpetualYTDTotals>();

    #endregion

    private YearToDatePayrollTotals()
    {

    }

    #region
    public double GrossEarnings { get; set; }

    public double FederalGrossEarnings { get; set; }

    public double FICAGrossEarnings { get; set; }

    public double TotalStateGrossEarnings { get; set; }

    public double LocalGrossEarnings { get; set; }

    public double FederalWithholding { get; set; }

    public double TotalStateWithholding { get; set; }

    public double LocalWithholding { get; set; }

    public double NetEarnings { get; set; }
    #endregion

    public static YearToDatePayrollTotals Get()
    {
      return new YearToDatePayrollTotals();
    }

    public static YearToDatePayrollTotals Get(int personnelSeqNum)
    {
      return Get(Personnel.Get(personnelSeqNum));
    }

    /// <summary>
    /// A null personnel fails in the object initializer, which reads its fields directly, before
    /// any helper runs; only helper errors are absorbed.
    /// </summary>
    public static YearToDatePayrollTotals Get(Zenlavo.Model.Common.Personnel personnel)
    {
      YearToDatePayrollTotals retVal = new YearToDatePayrollTotals()
      {
        GrossEarnings = personnel.YTD_Gross,
        FederalGrossEarnings = personnel.YTD_Fed_Gross,
        FICAGrossEarnings = personnel.YTD_Fica_Gross,
      };


      // The helpers are instance methods but read no instance state, so the order of these
      // assignments does not change the results.
      retVal.TotalStateGrossEarnings = retVal.GetTotalStateGrossEarnings(personnel.SeqNum);
      retVal.LocalGrossEarnings = personnel.YTD_Local_Gross;
      retVal.FederalWithholding = personnel.YTD_FWH;
      retVal.TotalStateWithholding = retVal.GetTotalStateWithholding(personnel.SeqNum);
      retVal.AdditionalFederalTaxes = retVal.GetAdditionalFederalTaxes(personnel);
      retVal.AdditionalDeductions = retVal.GetAdditionalDeductions(personnel.SeqNum);
      retVal.LocalWithholding = personnel.YTD_LWH;
      retVal.NetEarnings = personnel.YTD_Net;
      retVal.StateGrossEarnings = retVal.GetStateGrossEarnings(personnel.SeqNum);
      retVal.StateWithholdings = retVal.GetStateGrossWithholdings(personnel.SeqNum);
      retVal.YTDPerpetualDeductions = retVal.GetYTDPerpetualAmounts(personnel.SeqNum);

      return retVal;
    }

    #region Private Methods

    /// <summary>
    /// Adds every "G" row amount, skipping null amounts, and rounds once after summing.
    /// StateGrossEarnings rounds each state separately, so the two can differ by a cent: two states
    /// of 0.004 each give 0.00 and 0.00 per state but 0.01 here.
    /// </summary>
    private double GetTotalStateGrossEarnings(int personnelSeqNum)
    {
      double retVal = 0.0;

      try
      {
        List<PersonnelYTD> personnelYtd = PersonnelYTD.Get(personnelSeqNum, "G");

        foreach (PersonnelYTD obj in personnelYtd)
        {
          if (obj.Amount != null)
          {
            retVal += (double)obj.Amount;
          }
        }
        retVal = Utility.MathHelper.Round(retVal, 2);
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        retVal = 0.0;
      }

      return retVal;
    }
    /// <summary>
    /// Same summation as GetTotalStateGrossEarnings, but over "W" rows; on error it returns 0.0,
    /// which looks the same as no withholding.
    /// </summary>
    private double GetTotalStateWithholding(int personnelSeqNum)
    {
      double retVal = 0.0;

      try
      {
        List<PersonnelYTD> personnelYtd = PersonnelYTD.Get(personnelSeqNum, "W");

        foreach (PersonnelYTD obj in personnelYtd)
        {
          if (obj.Amount != null)
          {
            retVal += (double)obj.Amount;
          }
        }
        retVal = Utility.MathHelper.Round(retVal, 2);
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        retVal = 0.0;
      }

      return retVal;
    }

    /// <summary>
    /// Maps the descriptions of the configured tax rate group's first two percentage tax rates to
    /// the personnel record's YTD_PercTaxes1 and YTD_PercTaxes2. A null personnel or tax rate group
    /// is thrown and caught locally, yielding an empty map. The same happens if both descriptions
    /// are equal, because Dictionary.Add rejects the duplicate key.
    /// </summary>
    private Dictionary<string, double> GetAdditionalFederalTaxes(Zenlavo.Model.Common.Personnel personnel)
    {
      Dictionary<string, double> retVal;
      try
      {
        retVal = new Dictionary<string, double>();
        Model.Composite.TaxRateGroup trg = Database.DbLogon.SystemConfiguration.PayrollSettings.TaxRateGroup;
        if (personnel == null)
        {
          throw new Exception("personnel is null");
        }

        if (trg == null)
        {
          throw new Exception("trg is null");
        }


        // Iteration 2 matches no case, so at most two entries are added.
        for (int i = 0; i < 3; i++)
        {
          switch (i)
          {
            case 0:
              {
                retVal.Add(trg.PercentageTaxRates[i].Description, personnel.YTD_PercTaxes1);
                break;
              }
            case 1:
              {
                retVal.Add(trg.PercentageTaxRates[i].Description, personnel.YTD_PercTaxes2);
                break;
              }
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        retVal = new Dictionary<string, double>();
      }

      return retVal;
    }

    /// <summary>
    /// Combines "D" and "P" rows into one map keyed by "Deduction: " plus the account name looked
    /// up from each row's account code. Amounts are negated, and rows that resolve to the same
    /// account name are summed; for example, rows of 25 and 10 give -35. A null amount counts as 0.
    /// Any exception discards all entries and returns an empty map.
    /// </summary>
    private Dictionary<string, double> GetAdditionalDeductions(int personnelSeqNum)
    {
      Dictionary<string, double> retVal;
      try
      {
        retVal = new Dictionary<string, double>();

        List<PersonnelYTD> deductions = PersonnelYTD.Get(personnelSeqNum, "D");
        deductions.AddRange(PersonnelYTD.Get(personnelSeqNum, "P"));

        foreach (PersonnelYTD deduct in deductions)
        {
          Model.Common.ChtActs act = Model.Common.ChtActs.Get(deduct.Act.ToString());

          String surrKey = "Deduction: " + act.ActName;

          double amount;
          if (deduct.Amount != null)
          {
            amount = (double)deduct.Amount * -1;
          }
          else
          {
            amount = 0;
          }

          double num;
          if (retVal.TryGetValue(surrKey, out num))
          {
            retVal[surrKey] = num + amount;
          }
          else
          {
            retVal.Add(surrKey, amount);
          }
        }

        // Keys are copied to a list first so values can be overwritten without enumerating the
        // dictionary while it is being modified.
        foreach (string key in new List<String>(retVal.Keys))
        {
          retVal[key] = Zenlavo.Utility.MathHelper.Round(retVal[key], 2);
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        retVal = new Dictionary<string, double>();
      }

      return retVal;
    }

    /// <summary>
    /// Groups "G" rows by state and sums each, e.g. two OH rows of 100 and 50.005 give OH 150.01
    /// after rounding. Rows with no state are grouped under "EXTRA".
    /// </summary>
    private Dictionary<string, double> GetStateGrossEarnings(int personnelSeqNum)
    {
      Dictionary<string, double> retVal;

      try
      {
        retVal = new Dictionary<string, double>();

        List<PersonnelYTD> stateGrossEarnings = PersonnelYTD.Get(personnelSeqNum, "G");

        foreach (PersonnelYTD earning in stateGrossEarnings)
        {

          string surstateKey = earning.State;

          double statedAmount;
          if (earning.Amount != null)
          {
            statedAmount = (double)earning.Amount;
          }
          else
          {
            statedAmount = 0;
          }

          if (string.IsNullOrEmpty(surstateKey))
          {
            surstateKey = "EXTRA";
          }

          double num;
          // Accumulates per state; the first row seen for a state creates its entry.
          if (retVal.TryGetValue(surstateKey, out num))
          {
            retVal[surstateKey] = num + statedAmount;
          }
          else
          {
            retVal.Add(surstateKey, statedAmount);
          }
        }

        foreach (string key in new List<String>(retVal.Keys))
        {
          retVal[key] = Zenlavo.Utility.MathHelper.Round(retVal[key], 2);
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        retVal = new Dictionary<string, double>();
      }

      return retVal;
    }
    /// <summary>
    /// Groups "W" rows by state exactly as GetStateGrossEarnings groups "G" rows, including the
    /// "EXTRA" bucket for rows without a state and rounding each total to two decimals.
    /// </summary>
    private Dictionary<string, double> GetStateGrossWithholdings(int personnelSeqNum)
    {
      Dictionary<string, double> retVal;

      try
      {
        retVal = new Dictionary<string, double>();

        List<PersonnelYTD> stateGrossEarnings = PersonnelYTD.Get(personnelSeqNum, "W");

        foreach (PersonnelYTD earning in stateGrossEarnings)
        {
          
          string surstateKey = earning.State;

          double statedAmount;
          if (earning.Amount != null)
          {
            statedAmount = (double)earning.Amount;
          }
          else
          {
            statedAmount = 0;
          }

          if (string.IsNullOrEmpty(surstateKey))
          {
            surstateKey = "EXTRA";
          }

          double num;
          if (retVal.TryGetValue(surstateKey, out num))
          {
            retVal[surstateKey] = num + statedAmount;
          }
          else
          {
            retVal.Add(surstateKey, statedAmount);
          }
        }

        foreach (string key in new List<String>(retVal.Keys))
        {
          retVal[key] = Zenlavo.Utility.MathHelper.Round(retVal[key], 2);
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        retVal = new Dictionary<string, double>();
      }

      return retVal;
    }

    /// <summary>
    /// PerpetualYTDTotals.GetAll already logs its own errors and returns an empty list; this catch
    /// is a second guard with the same empty result.
    /// </summary>
    private List<PerpetualYTDTotals> GetYTDPerpetualAmounts(int personnelSeqNum)
    {
      List<PerpetualYTDTotals> retVal;

      try
      {
        retVal = PerpetualYTDTotals.GetAll(personnelSeqNum);
      }
      catch (Exception ex)
      {
        retVal = new List<PerpetualYTDTotals>();

        LOG.Error(ex);
      }

      return retVal;
    }
    #endregion
  }
}
