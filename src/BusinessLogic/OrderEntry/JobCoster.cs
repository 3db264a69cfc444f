/*
 * Builds job cost records for an order and checks whether an order may be job costed. JobCoster's
 * constructor gathers order fields, provider earnings and a supplier fee load from the database.
 * Cost then turns these, plus an OrderTotaler result, into a JobCost, or reuses the order's stored
 * job cost record when one was loaded. OkToJobCost is a separate static check: it reloads the
 * order, runs credit, profit, line status, date, balance and provider checks, and collects every
 * failure in an OperationResponseList instead of stopping at the first. ProviderBalanceClass
 * holds, per product code, the line cost and provider cost that this check compares.
 */
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.OrderEntry
{
  /// <summary>
  /// Most values Cost uses are copied at construction, while the totals and the overage list are
  /// read only when Cost runs.
  /// </summary>
  public class JobCoster
  {

    /// <summary>
    /// inDelDate, inExtraLaborCost and inMiscExtraCost pass straight into the record built by Cost;
    /// the constructor also runs a database query through DbLogon, so creating an instance does
    /// I/O.
    /// </summary>
    public JobCoster(Order inOrder, JobCostAction inJobCostAction, Date inDelDate = null, double inExtraLaborCost = 0.0, double inMiscExtraCost = 0.0)
    {      

      _order = inOrder;

      _ot = new OrderTotaler(inOrder);

      _inv_Num = inOrder.Inv_Num;

      _jobCostAction = inJobCostAction;

      _miscCharge = inOrder.MiscCharge;

      _miscOverHeadPercent = inOrder.OverHeadMarginPercent;

      _seqNum = inOrder.SeqNum;

      _store = inOrder.Store;

      _taxCode = inOrder.TaxCode;

      _job_City = inOrder.Job_City;

      _job_State = inOrder.Job_State;

      _job_Zip = inOrder.Job_Zip;

      _del_Date = inDelDate;

      _extraLaborCost = inExtraLaborCost;

      _miscExtraCost = inMiscExtraCost;      

      _isBookedOrJobcosted = inOrder.IsBookedOrJobcosted;

      // The stored record is kept only for booked or job-costed orders; otherwise it stays null
      // and Cost builds a new record.
      if(inOrder.IsBookedOrJobcosted)
      {
        _currentJobCostRecord = inOrder.CurrentJobCostRecord;
      }

      // Referral amounts join labor cost only when the configuration says so; otherwise
      // _referralTotal stays 0 and adds nothing in Cost.
      if(DbLogon.SystemConfiguration.OrderEntry.IncludeReferralsInJobCost)
      {
        _referralTotal = inOrder.ReferralAmount;
      }

      // Entries split three ways. Real providers add their earnings, but only when booking or job
      // costing. Referrals are skipped here. Any entry that is neither counts as cost tied to
      // order entry, plus its computed overhead rounded to 4 places per entry.
      foreach (Provider p in inOrder.Providers)
      {
        if (p.IsProvider)
        {          
          if (_jobCostAction == JobCostAction.Book || _jobCostAction == JobCostAction.JobCost)
          {
            _regLaborCost += p.Earnings;            
          }
        }
        if (!p.IsProvider && !p.IsReferral)
        {
          _tiedToOECost += p.MiscEarn;
          _overheadFromTiedToOE += MathHelper.Round(Zenlavo.BusinessLogic.OrderEntry.Overhead.CalculateOverhead(p), 4);
        }
      }

      using (SqlCommand command = DbLogon.SqlCommand)
      {
        // Sums the supplier Load for item lines and for roll lines across every invoice sharing
        // the order's SeqNum, leaving out PO numbers beginning with '#ST'. Item rows match on both
        // item number and sequence number, roll rows on roll number only. UNION ALL yields one row
        // per inventory kind, and Coalesce turns an empty sum into 0.0 so GetDouble does not meet
        // NULL.
        command.CommandText = "Select Coalesce(Sum(S.[Load]),0.0) " +
                              "From ItemInventory A With (NOLOCK) " +
                              "Join CustLine B WITH (NOLOCK) On A.Item_Num = B.Roll_Item_Num " +
                              " AND A.SeqNum = B.ItemSeqNum " +
                              "Join Supplier S WITH(NOLOCK) On A.Supplier = S.Supplier " +
                              "Where dbo.InvType(B.Pr_Code) = 'I' " +
                              "AND A.PONumber Not Like '#ST%' " +
                              "And B.Inv_Num In(Select Inv_Num From Header WITH (NOLOCK) Where SeqNum = @P1) " +
                              "union All " +
                              "Select Coalesce(Sum(S.[Load]),0.0) " +
                              "From RollInventory A With(NOLOCK) " +
                              "Join CustLine B With(NOLOCK) On A.Roll_Num = B.Roll_Item_Num " +
                              "Join Supplier S WITH(NOLOCK) On A.Supplier = S.Supplier " +
                              "Where dbo.InvType(B.Pr_Code) = 'R' " +
                              " AND A.PONumber Not Like '#ST%' " +
                              "And B.Inv_Num In(Select Inv_Num From Header WITH (NOLOCK) Where SeqNum = @P1)";

        SqlHelper.AddWithValue(command, "@P1", inOrder.SeqNum);

        using (SqlDataReader reader = command.ExecuteReader())
        {
          // Both rows are added, so the field ends up holding items plus rolls.
          while (reader.Read())
          {
            _supplierFeeLoad += reader.GetDouble(0);
          }
        }        
      }

    }

    /// <summary>
    /// Generates a non database-specific object for any databse type (Access, SqlServer, etc), can be passed to any 
    /// class which writes job costs
    /// </summary>
    /// <returns>JobCost</returns>
    public JobCost Cost()
    {
      bool JobCostAlreadyExists = false;      

      JobCost result = null;

      // When a stored record exists it is returned with only GrandInvoiceTotal and ReferralTotal
      // set from its own values; nothing is recomputed from OrderTotaler on this path.
      if((_currentJobCostRecord != null)
        &&(!JobCostAlreadyExists))
      {
        result = _currentJobCostRecord;
        // For example, Tot_Sales of 1000.00 with a 4.00 recycle fee gives a GrandInvoiceTotal of
        // 996.00.
        result.GrandInvoiceTotal = _currentJobCostRecord.Tot_Sales - _currentJobCostRecord.CA_RecycleFee;
        result.ReferralTotal = _currentJobCostRecord.ReferralTotal;
      }
      else
      {
        result = new JobCost();

        // Totals are computed at this call, so they reflect the order as it is now, not as it was
        // at construction.
        TotalInfo t = _ot.Total();

        result.Del_Date = _del_Date;
        result.Inv_Num = _inv_Num;
        result.MatCharge = t.MatTotal;
        result.InstSvcCharge = t.LaborTotal;
        result.MiscCharge = _miscCharge;
        // Tot_Sales is rounded to cents but GrandInvoiceTotal is not; for example, GrandInvTotal
        // 1000.004 with a 4.00 fee gives Tot_Sales 996.00 and GrandInvoiceTotal 996.004.
        result.Tot_Sales = MathHelper.Round(t.GrandInvTotal - t.CARecycleFee, 2);
        result.GrandInvoiceTotal = t.GrandInvTotal - t.CARecycleFee;
        result.SalesTax = t.SalesTax;

        // Each overage invoice adds its total less its recycle fee (rounded per overage for
        // Tot_Sales) and its tax, so the record covers the original invoice plus all overages.
        foreach (Zenlavo.Model.Common.Header overage in _order.Overages)
        {
          result.Tot_Sales += MathHelper.Round(overage.Grand_Inv_Total - overage.CA_RecycleFee, 2);
          result.GrandInvoiceTotal += (overage.Grand_Inv_Total - overage.CA_RecycleFee);
          result.SalesTax += overage.CC_Tax;
        }

        result.SalesTaxPerc = t.SalesTaxPercent;
        result.MiscTaxPerc = t.MiscTaxPercent;
        result.MiscTax = t.MiscTax;

        // Tax bases are filled only outside the use-tax method, leaving them at the JobCost
        // defaults under use tax.
        if(t.CurrentTaxMethod != TaxMethod.UseTax)
        {
          result.SalesTaxBase = t.SalesTaxBase;
          result.MiscTaxBase = t.MiscTaxBase;
        }

        result.UseTax = t.UseTax;
        result.UseTaxNet = t.UseTaxNet;
        result.UseTaxPerc = t.UseTaxPercent;
        result.UseTaxGross = t.UseTaxGross;
        result.MatGrsCost = t.MatGrsCost;

        // Net material cost is copied only for the use-tax and line-tax methods.
        if(t.CurrentTaxMethod == TaxMethod.UseTax
          || t.CurrentTaxMethod == TaxMethod.LineTax)
        {
          result.MatNetCost = t.MatNetCost;
        }

        // Booking or job costing uses the provider earnings gathered in the constructor; any other
        // action uses the totaler's labor gross cost. Both add referral and tied cost, for example
        // 500 earnings + 50 referral + 25.004 tied gives 575.00.
        if(_jobCostAction == JobCostAction.Book
          || _jobCostAction == JobCostAction.JobCost)
        {
          result.RegLaborCost = MathHelper.Round(_regLaborCost + _referralTotal + _tiedToOECost, 2);
        }
        else
        {
          result.RegLaborCost = MathHelper.Round(t.LaborGrsCost + _referralTotal + _tiedToOECost, 2);
        }

        result.ExtraLaborCost = _extraLaborCost;
        result.FreightCost = t.FreightCost;
        result.ReferralTotal = _referralTotal;
        // Combines the totaler's misc overhead, the supplier fee load from the constructor query
        // and the overhead of tied entries, rounded to cents.
        result.MiscOverHeadCost = MathHelper.Round(t.MiscOverheadCost
                                                  + _supplierFeeLoad
                                                  + _overheadFromTiedToOE
                                                  , 2);
        result.MiscOverHeadPerc = _miscOverHeadPercent;
        result.TaxMethodFlag = t.CurrentTaxMethod;
        result.DateTaxPaid = null;
        result.Voided = false;
        result.CoSeqNum = _seqNum;
        // DateEntered is the time Cost runs, not the time of construction.
        result.DateEntered = Date.Now;
        // State and Job_State are both set from the job state.
        result.State = _job_State;
        result.TaxStatusFlag = t.TaxStatus;
        result.Store_Loc = _store;
        result.MiscExtraCost = _miscExtraCost;
        result.Load = t.Load;
        result.TaxCode = _taxCode;
        result.CA_RecycleFee = t.CARecycleFee;
        result.Job_City = _job_City;
        result.Job_State = _job_State;
        result.Job_Zip = _job_Zip;

      }

      return result;

    }

    /// <summary>
    /// Every failing check adds one entry and later checks still run, so the caller sees all
    /// problems at once. A null parameter object or an order without Inv_Num adds a single entry
    /// and skips the rest. Any exception is caught and added as an entry rather than thrown.
    /// </summary>
    public static OperationResponseList OkToJobCost(JobCostParameters jobCostParameters)
    {
      OperationResponseList outList = new OperationResponseList(ModelOperation.Insert, false, "JobCost");      

      Dictionary<string, ProviderBalanceClass> ProviderDictionary = new Dictionary<string, ProviderBalanceClass>();
            
      try
      {
        if (jobCostParameters == null)
        {
          outList.AddResult("No parameters", "No job cost parameters provided");
        }
        else
        {
          // The order is reloaded from its original invoice header, without comments or
          // attachments.
          Order order = new Order(Zenlavo.Model.Common.Header.Get(jobCostParameters.OrderNumber, InvoiceType.OriginalInvoice), loadComments: false, loadAttachments: false);

          if (order == null || string.IsNullOrWhiteSpace(order.Inv_Num))
          {
            outList.AddResult("No Order", "No Order provided");
          }
          else
          {
            CreditChecker cc = new CreditChecker();

            CreditCheckResult creditCheckResult = cc.IsCreditApproved(order);

            // A failed credit check is recorded but does not stop the remaining checks.
            if (!creditCheckResult.CreditOk)
            {
              outList.AddResult("Credit Check", creditCheckResult.ResultsMessage);
            }

            OrderTotaler ot = new OrderTotaler(order);

            TotalInfo ti = ot.Total();

            // if delivery date is not all lines delivered
            if (jobCostParameters.AllLinesDelivered && !ti.AllLinesDelivered)
            {              
              // Enforced only when the caller asks for all lines to be delivered.
              outList.AddResult("All Lines Delivered", "All lines are not in a Delivered status");
            }

            // check the Profit
            if (jobCostParameters.GrossProfitPercentRange != null)
            {
              // Bounds are inclusive, here and in the material and labor checks below: with a
              // range of 20 to 40, a GP of 40 passes and 40.1 fails. A null range skips the check.
              if (ti.GPPercent < jobCostParameters.GrossProfitPercentRange.From
              || ti.GPPercent > jobCostParameters.GrossProfitPercentRange.To)
              {              
                outList.AddResult("Order GP", "Gross Profit Percent is out of bounds");
              }
            }

            if (jobCostParameters.GrossProfitPercentRangeMaterial != null)
            {
              if (ti.GPPercentMaterial < jobCostParameters.GrossProfitPercentRangeMaterial.From
              || ti.GPPercentMaterial > jobCostParameters.GrossProfitPercentRangeMaterial.To)
              {               
                outList.AddResult("Material GP", "Material Profit Percent is out of bounds");
              }
            }

            if (jobCostParameters.GrossProfitPercentRangeLabor != null)
            {
              if (ti.GPPercentLabor < jobCostParameters.GrossProfitPercentRangeLabor.From
              || ti.GPPercentLabor > jobCostParameters.GrossProfitPercentRangeLabor.To)
              {               
                outList.AddResult("Labor GP", "Labor Profit Percent is out of bounds");
              }
            }

            // Every check in this loop runs once per line, so the checks that depend only on the
            // job cost date add their message once for each line.
            foreach (OrderLine ol in order.Lines)
            {
              // Status rules apply only with inventory integration. They depend on ERRM, whether
              // the order has a delivery date, whether the line is labor, and Express.
              if (DbLogon.SystemConfiguration.InventorySettings.IntegrateInventory)
              {
                if (order.ERRM)
                {
                  if (order.Del_Date != Date.Empty)
                  {
                    // An ERRM order with a delivery date accepts only Billing or JobCosted lines.
                    if ((ol.StatusFlag != OrderLineStatus.Billing)
                      && (ol.StatusFlag != OrderLineStatus.JobCosted))
                    {
                      outList.AddResult("Order Line Status", "Order Line " + ol.Line_Num.ToString() + " not in a proper status");
                    }
                  }
                  else
                  {
                    if (ol.IsLaborLine)
                    {
                      // && binds tighter than ||, so a line fails when its status is none of the
                      // listed ones, or when it is in transit or requested whatever its status.
                      if ((ol.StatusFlag != OrderLineStatus.Billing)
                        && (ol.StatusFlag != OrderLineStatus.Cut)
                        && (ol.StatusFlag != OrderLineStatus.Delivered)
                        || ((ol.InTransit == InTransit.InTransit || ol.InTransit == InTransit.Requested)))
                      {
                        outList.AddResult("Order Line Status", "Order Line " + ol.Line_Num.ToString() + " not in a proper status");
                      }
                    }
                    else
                    {
                      // Express also accepts Staged lines, with the same in-transit rule.
                      if (jobCostParameters.Express)
                      {
                        if ((ol.StatusFlag != OrderLineStatus.Billing)
                           && (ol.StatusFlag != OrderLineStatus.Cut)
                           && (ol.StatusFlag != OrderLineStatus.Staged)  
                           && (ol.StatusFlag != OrderLineStatus.Delivered)
                           || ((ol.InTransit == InTransit.InTransit || ol.InTransit == InTransit.Requested)))
                        {
                          outList.AddResult("Order Line Status", "Order Line " + ol.Line_Num.ToString() + " not in a proper status");
                        }
                      }
                      else
                      {
                        if ((ol.StatusFlag != OrderLineStatus.Billing)
                            && (ol.StatusFlag != OrderLineStatus.Delivered)
                            || ((ol.InTransit == InTransit.InTransit || ol.InTransit == InTransit.Requested)))
                          {
                          outList.AddResult("Order Line Status", "Order Line " + ol.Line_Num.ToString() + " not in a proper status");
                        }
                      }
                    }
                  }
                }
                else
                {
                  // Non-ERRM orders accept Billing, Cut or Delivered, and again fail any line that
                  // is in transit or requested.
                  if ((ol.StatusFlag != OrderLineStatus.Billing)
                      && (ol.StatusFlag != OrderLineStatus.Cut)
                      && (ol.StatusFlag != OrderLineStatus.Delivered)
                      || ((ol.InTransit == InTransit.InTransit || ol.InTransit == InTransit.Requested)))
                  {
                    outList.AddResult("Order Line Status", "Order Line " + ol.Line_Num.ToString() + " not in a proper status");
                  }
                }
              }              

              // Uncosted inventory is checked only when job costing with inventory integration,
              // and only when the configuration forbids job costing inventory that is not costed.
              if (DbLogon.SystemConfiguration.InventorySettings.IntegrateInventory && jobCostParameters.Action == JobCostAction.JobCost)
              {
                if (!DbLogon.SystemConfiguration.OrderEntry.JobCostNotCostedInventory)
                {
                  if (order.ERRM && !ol.IsBillingLine)
                  {
                    if (ol.LineInvInfo != null)
                    {
                      // An empty Inv_Date on the line's inventory info, in one of the listed
                      // statuses, marks the line as having uncosted inventory.
                      if (ol.LineInvInfo.Inv_Date == Date.Empty)
                      {
                        if ((ol.StatusFlag == OrderLineStatus.Cut)
                          || (ol.StatusFlag == OrderLineStatus.Reserved)
                          || (ol.StatusFlag == OrderLineStatus.Staged)
                          || (ol.StatusFlag == OrderLineStatus.Delivered)
                          || (ol.StatusFlag == OrderLineStatus.OnOrder)
                          || (ol.StatusFlag == OrderLineStatus.JobCosted))
                        {
                          outList.AddResult("Uncosted Inventory", "Order Line " + ol.Line_Num.ToString() + " has uncosted inventory");
                        }
                      }
                    }
                  }
                }
              }

              if (ol.LineInvInfo != null)
              {
                if (ol.LineInvInfo.Inv_Date != Date.Empty)
                {
                  // Fails when the A/P invoice date is later than the job cost date.
                  if (ol.LineInvInfo.Inv_Date > jobCostParameters.JobCostDate)
                  {                    
                    outList.AddResult("A/P Inv Date", "Order Line " + ol.Line_Num.ToString() + " has Del. Date earlier than A/P Invoice Date");
                  }
                }
              }

              if (ol.DelTktDate != Date.Empty)
              {
                // Fails when the delivery ticket date is later than the job cost date.
                if (ol.DelTktDate > jobCostParameters.JobCostDate)
                {                  
                  outList.AddResult("Del. Ticket Date", "Order Line " + ol.Line_Num.ToString() + " has Job Cost Date earlier than Del. Ticket Date");
                }
              }

              if (jobCostParameters.JobCostDate > Date.Now)
              {
                // Only future job cost dates are measured; the span's Days must exceed 180 to
                // fail.
                if (Date.CalculateTimeSpan(jobCostParameters.JobCostDate, Date.Now).Days > 180)
                {                  
                  outList.AddResult("Del. Ticket Date", "Delivery Ticket Date is 6 months or more in the future");
                }
              }

              // A job cost date in a period closed on the general ledger fails.
              if (DbLogon.SystemConfiguration.AccountingSettings.PeriodClosed(jobCostParameters.JobCostDate))
              {                
                outList.AddResult("Del. Ticket Date", "Delivery Ticket Date is for a month that has been closed on the General Ledger");
              }

              // Any job cost date outside the current year and month fails. The message gives the
              // gap in days from the integer day values: a date 10 days ahead that falls in the
              // next month reports 10 days in the future.
              if (jobCostParameters.JobCostDate.ToYearMonth() != Date.Now.ToYearMonth())
              {

                int difference = jobCostParameters.JobCostDate.ToClarionInt() - Date.Now.ToClarionInt();

                outList.AddResult("Del. Ticket Date", "Delivery Ticket Date is not within the current calendar month, being " + Math.Abs(difference).ToString() + " days in the " + (difference > 0 ? "future" : "past"));
              }

              // Labor lines add Grs_Cost × Qty, rounded to 4 places, to their product code's
              // LineGrossCost; for example, 2.5 × 100 adds 250.
              if (ol.IsLaborLine)
              {
                ProviderBalanceClass pbc = new ProviderBalanceClass();

                pbc.LineGrossCost = Utility.MathHelper.Round(ol.Grs_Cost * ol.Qty, 4);

                if (ProviderDictionary.ContainsKey(ol.Pr_Code))
                {
                  ProviderDictionary[ol.Pr_Code].LineGrossCost += pbc.LineGrossCost;
                }
                else
                {
                  ProviderDictionary.Add(ol.Pr_Code, pbc);
                }

              }

            }

            foreach (Zenlavo.Model.Composite.Provider provider in order.Providers)
            {
              // A provider with neither a first nor a last name fails, adding the message once per
              // such provider.
              if ((string.IsNullOrWhiteSpace(provider.FirstName)) && (string.IsNullOrWhiteSpace(provider.LastName)))
              {
                outList.AddResult("Blank Provider", "One or more Provider records does not have a Worker/Supplier entered");
              }

              // Fails when a provider's install date is later than the job cost date.
              if (jobCostParameters.JobCostDate < provider.Install_Date)
              {                
                outList.AddResult("Provider Date", "Del. Date earlier than Installation Date");
              }

              ProviderBalanceClass pbc = new ProviderBalanceClass();

              // Provider cost is recomputed from rates, hours, misc earnings, quantity and pay
              // type rather than read from stored earnings. It is then rounded to 4 places and
              // added under the provider's product code.
              pbc.ProviderCost = Utility.MathHelper.Round(Zenlavo.Model.Composite.Provider.CalculateInstallerEarnings(
                                  provider.OTRate,
                                  provider.Rate,
                                  provider.DTRate,
                                  provider.MiscEarn,
                                  provider.RegHours,
                                  provider.OvrHours,
                                  provider.DoubHours,
                                  provider.QtyInstalled,
                                  provider.ProvRateSeqNum,
                                  EmployeePayTypeMethods.EmployeePayTypeToString(provider.Pay_TypeFlag))
                                  , 4);


              if (ProviderDictionary.ContainsKey(provider.Pr_Code))
              {
                ProviderDictionary[provider.Pr_Code].ProviderCost += pbc.ProviderCost;
              }
              else
              {
                ProviderDictionary.Add(provider.Pr_Code, pbc);
              }
            }

            // Balance checks are skipped when the configuration allows job costing with a balance,
            // or when the order is a claim. Balances are compared after rounding to cents, so a
            // balance of 0.004 counts as paid.
            if (!DbLogon.SystemConfiguration.OrderEntry.JobCostingAndPickingTicketWithBalance && !order.IsClaim)
            {
              if (MathHelper.Round(order.Balance, 2) != 0.0)
              {
                //the Order should be paid in full
                if (order.IsOverage == true)
                {
                  outList.AddResult("Overage Balance", "Overage Order must be paid in full");
                }
                else
                {
                  outList.AddResult("Order Balance", "Order must be paid in full");
                }
              }

              // Each overage invoice must also have a zero balance after rounding.
              foreach (Zenlavo.Model.Common.Header ohdr in order.Overages)
              {
                if (MathHelper.Round(ohdr.Balance, 2) != 0.0)
                {
                  //the Order should be paid in full
                  outList.AddResult("Overage Balance", "Overage Order must be paid in full");
                }
              }
            }


            // Each product code must have equal labor line cost and provider cost, compared
            // exactly after the 4-place rounding. Lines totaling 250 against provider cost of 240
            // fail. A code present on only one side is compared against 0.
            foreach (KeyValuePair<string, ProviderBalanceClass> kvp in ProviderDictionary)
            {
              if (kvp.Value.LineGrossCost != kvp.Value.ProviderCost)
              {                
                outList.AddResult("Unbalanced Provider", "Provider's file is not balanced with Order");
              }
            }

          }

        }
      }
      catch(Exception ex)
      {
        outList.AddResult("Exception", ex);
      }
            
      return outList;

    }

    /// <summary>
    /// Deletes the order's BillShip rows. Returns true when the delete reports an error or throws,
    /// and false when it succeeds.
    /// </summary>
    private static bool UnPostBillShip(string inOrderNumber)
    {
      bool testResult = false;

      try
      {
        using (SqlCommand command = DbLogon.SqlCommand)
        {
          command.CommandText = "DELETE BillShip WHERE [Inv_Num] = @InvNum";

          SqlHelper.AddWithValue(command, "@InvNum", inOrderNumber);

          if (SqlHelper.ExecuteDeleteWithErrorReporting(command).IsError)
          {
            testResult = true;
          }
        }

      }
      catch (Exception)
      {
        testResult = true;
      }

      return testResult;

    }

    /// <summary>
    /// Kept for its Overages, which Cost reads when it runs.
    /// </summary>
    private Order _order;

    private OrderTotaler _ot;

    /// <summary>
    /// The constructor always overwrites this default.
    /// </summary>
    private JobCostAction _jobCostAction = JobCostAction.PreJobCost;

    private double _miscCharge;

    private double _miscOverHeadPercent;

    private int _seqNum;

    private int _store;

    private string _taxCode = "";

    private string _inv_Num = "";

    private string _job_State = "";

    private string _job_City = "";

    private string _job_Zip = "";

    private Date _del_Date;

    /// <summary>
    /// Stays 0 unless the configuration includes referrals in job cost.
    /// </summary>
    private double _referralTotal;

    private double _extraLaborCost;

    private double _miscExtraCost;

    /// <summary>
    /// Null unless the order was booked or job costed when the instance was built.
    /// </summary>
    private JobCost _currentJobCostRecord;

    /// <summary>
    /// Sum of provider earnings, filled only for the Book and JobCost actions.
    /// </summary>
    private double _regLaborCost;

    private bool _isBookedOrJobcosted;

    /// <summary>
    /// MiscEarn of entries whose IsProvider and IsReferral are both false.
    /// </summary>
    private double _tiedToOECost;

    /// <summary>
    /// Supplier load summed by the constructor query over item and roll lines.
    /// </summary>
    private double _supplierFeeLoad;

    /// <summary>
    /// Overhead of those same entries, each rounded to 4 places before adding.
    /// </summary>
    private double _overheadFromTiedToOE;

  }

  /// <summary>
  /// Per-product-code totals compared by OkToJobCost: LineGrossCost comes from labor lines and
  /// ProviderCost from provider records.
  /// </summary>
  public class ProviderBalanceClass
  {
    public ProviderBalanceClass()
    {

    }

    public string ProductCode { get; set; }

    public double LineGrossCost { get; set; }

    public double ProviderCost { get; set; }

  }

}
