/*
 * Holds the search options for a job cost analysis report and turns them into SQL. SetBaseQuery
 * puts the fixed invoice-level query text on the command, and the overridden ApplyFilters then
 * appends one condition for each option that is set. The options can be built from a JSON model
 * and copied back into one, and both directions share the same list and range objects. Reset and
 * the parameterless constructor restore identical defaults, and those defaults on their own
 * already limit rows to Voided = 0, PartialBillGroup = 0 and Inv_Type 'L'.
 */
using Zenlavo.JsonModel.Find;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Find
{
  /// <summary>
  /// Search options for the jobcost analysis report
  /// </summary>
  public class JobCostAnalysisDetailExtendedAndAbbreviatedFind : AbstractFindFilter
  {
    /// <summary>
    /// ApplyFilters applies this range to Del_Date, not to Inv_Date.
    /// </summary>
    public ValueRange<Date> Date { get; set; }
    public string Customer { get; set; }
    public string JobNumber { get; set; }
    public List<int> Stores { get; set; }
    public List<string> SalesPeople { get; set; }
    public List<int> CustomerTypes { get; set; }
    public List<int> AdSources { get; set; }
    public List<int> ContractTypes { get; set; }
    public List<int> OrderTypes { get; set; }
    public List<int> ServiceTypes { get; set; }
    public GrossProfitToIncludeFlag GrossProfitToInclude { get; set; }
    /// <summary>
    /// Over and Under read only From; To is used only when GrossProfitToInclude is Between.
    /// </summary>
    public ValueRange<double?> GrossProfitToIncludeRange { get; set; }
    /// <summary>
    /// When false, ApplyFilters always requires Voided = 0, whatever JobcostAdjustments is set to.
    /// </summary>
    public bool IncludeUnJobcosted { get; set; }
    public ClaimsToIncludeFlag Claims { get; set; }
    public JobcostAdjustmentsFlag JobcostAdjustments { get; set; }
    public JobcostPercentBilledFlag JobcostPercentBilled { get; set; }
    public bool SplitSalesPerson { get; set; }
    public bool CombineStores { get; set; }

    protected override string RefreshListColumn
    {
      get
      {
        return null;
      }
    }
    public SummarizeBy SummarizeByFlag { get; set; }
    /// <summary>
    /// The whole select is wrapped in the derived table X so the conditions ApplyFilters appends
    /// can test computed aliases such as Profit, CustomerType and PartialBillGroup by name, which
    /// SQL does not allow in a WHERE at the same level. Profit is Tot_Sales less every cost and tax
    /// column. For Tot_Sales 1000 and costs 700, Profit is 300 and GrossProfitPrecentGrossSales is
    /// 30. With 50 of SalesTax plus MiscTax, GrossProfitPrecent is 300 / 950 * 100, about 31.6.
    /// Each percentage is 0 when its divisor is 0.
    /// </summary>
    private string BASE_QUERY = @"
      select * from (
          SELECT 
              A.[Store_Loc],
              B.[Inv_Date],
              A.[Inv_Num],
              B.[Salesman1],
              B.[Salesman2],
              B.[Cust_Name],
              B.[Job_Name],
              ISNULL(C.[JobTypeFullName],'') CustomerType,
              A.[Del_Date],
              A.[Tot_Sales],
              A.[MatCharge],
              A.[Tot_Sales] - A.[SalesTax] - A.[MiscTax] NetSales,
              A.[MatGrsCost],
              A.[MiscOverHeadCost] + A.[Load] OverHead,
              A.[FreightCost],
              A.[SalesTax] + A.[MiscTax] + A.[UseTax] TaxCost,
              A.[RegLaborCost],
              A.[ExtraLaborCost],
              A.[Tot_Sales] - (A.[MatGrsCost] + A.[RegLaborCost] + A.[ExtraLaborCost] + A.[FreightCost] + A.[SalesTax] + A.[MiscTax] + A.[UseTax] + A.[MiscOverHeadCost] + A.[Load]) Profit,
              CASE WHEN A.[Tot_Sales] != 0 THEN (A.[Tot_Sales] - (A.[MatGrsCost] + A.[RegLaborCost] + A.[ExtraLaborCost] + A.[FreightCost] + A.[SalesTax] + A.[MiscTax] + A.[UseTax] + A.[MiscOverHeadCost] + A.[Load])) / A.[Tot_Sales] * 100 ELSE 0 END GrossProfitPrecentGrossSales, 
              CASE WHEN A.[MatCharge] != 0 THEN (A.[Tot_Sales] - (A.[MatGrsCost] + A.[RegLaborCost] + A.[ExtraLaborCost] + A.[FreightCost] + A.[SalesTax] + A.[MiscTax] + A.[UseTax] + A.[MiscOverHeadCost] + A.[Load])) / A.[MatCharge] * 100 ELSE 0 END GrossProfitPrecentMaterialSales,
              CASE WHEN A.[Tot_Sales] - A.[SalesTax] - A.[MiscTax] != 0 THEN (A.[Tot_Sales] - (A.[MatGrsCost] + A.[RegLaborCost] + A.[ExtraLaborCost] + A.[FreightCost] + A.[SalesTax] + A.[MiscTax] + A.[UseTax] + A.[MiscOverHeadCost] + A.[Load])) / (A.[Tot_Sales] - A.[SalesTax] - A.[MiscTax]) * 100 ELSE 0 END GrossProfitPrecent,
              B.[JobNumber],
              ISNULL(E.[Description],'') BillingGroupName,
              ISNULL(UPPER(G.[P_Type]),'STANDALONE') MemberType,
              CASE WHEN G.[P_Type] = 'MEMBER' THEN G.[SeqNum] ELSE 0 END MemberNumber,
              CASE WHEN G.[P_Type] = 'CLIENT' THEN G.[MemberName] ELSE '' END RefferingMemberName,
              B.[JobAddr1],
              B.[Phase],
              B.[Tract],
              B.[Block],
              B.[Lot],
              ISNULL(H.[Source],'') AdSource,
              ISNULL(I.[Description],'') OrderType,
              ISNULL(J.[Description],'') ServiceType,
              ISNULL(K.[Description],'') ContractType,
              ISNULL(L.[Inv_Num],'') PrimaryInvoiceNumber,
              ISNULL(E.[ProjectNo],'') ProjectNumber,
              A.[InstSvcCharge],
              B.[Job_City],
              B.[Job_State],
              B.[Job_Zip],
              ISNULL([TotalCommBySalesPerson1],0) TotalCommBySalesPerson1,
              ISNULL([TotalCommBySalesPerson2],0) TotalCommBySalesPerson2,
              ISNULL([TotalCommDollars],0) TotalCommDollars,
              ISNULL(E.[PartialBillGroup],0) PartialBillGroup,
              A.[Voided],
              B.[Inv_Type],
              B.[CommSplitPerc],
              A.[MiscOverHeadCost] + A.[FreightCost] + A.[Load] + A.[SalesTax] + A.[MiscTax] + A.[UseTax] MiscCostAbbr,
              A.[RegLaborCost] + A.[ExtraLaborCost] InstallationCostAbbr
          FROM [JobCost] A
          JOIN [Header] B ON A.[Inv_Num] = B.[Inv_Num]
          LEFT OUTER JOIN [JobType] C ON B.[Job_Type] = C.[JobType]
          LEFT OUTER JOIN [GroupDetail] D ON B.[SeqNum] = D.[HeaderSeqNum]
          LEFT OUTER JOIN [GroupHead] E ON D.[GroupHeadSeqNum] = E.[SeqNum]
          LEFT OUTER JOIN [Customer] F ON B.[CustSeqNum] = F.[SeqNum]
          LEFT OUTER JOIN [rf_vMemberClientList] G ON F.[SeqNum] = G.[CustSeqNum]
          LEFT OUTER JOIN [AdSource] H ON B.[AdSource] = H.[SeqNum]
          LEFT OUTER JOIN [OrderType] I ON B.[OrderType] = I.[SeqNum]
          LEFT OUTER JOIN [ServiceType] J ON B.[ServiceType] = J.[SeqNum]
          LEFT OUTER JOIN [ContractType] K ON B.[ContractType] = K.[SeqNum]
          LEFT OUTER JOIN [Header] L ON L.[SeqNum] = E.[PrimaryInvoice]
          LEFT OUTER JOIN (
              SELECT [Inv_Num], [Salesman], SUM(Tot_Comm) TotalCommBySalesPerson1 
              FROM [Salesman]
              GROUP BY [Inv_Num],[Salesman]
          ) [TotalCommBySalesPersonTable1] ON [TotalCommBySalesPersonTable1].[Inv_Num] = A.[Inv_Num] AND [TotalCommBySalesPersonTable1].[Salesman] = B.[Salesman1]
          LEFT OUTER JOIN (
              SELECT [Inv_Num], [Salesman], SUM(Tot_Comm) TotalCommBySalesPerson2 
              FROM [Salesman]
              GROUP BY [Inv_Num],[Salesman]
          ) [TotalCommBySalesPersonTable2] ON [TotalCommBySalesPersonTable2].[Inv_Num] = A.[Inv_Num] AND [TotalCommBySalesPersonTable2].[Salesman] = B.[Salesman2]
          LEFT OUTER JOIN (
              SELECT [Inv_Num], SUM(Tot_Comm) TotalCommDollars
              FROM [Salesman]
              GROUP BY [Inv_Num]
          ) [TotalCommDollarsTable] ON [TotalCommDollarsTable].[Inv_Num] = A.[Inv_Num] 
      ) as X";
    /// <summary>
    /// With these defaults ApplyFilters adds Voided = 0 (because IncludeUnJobcosted is false),
    /// PartialBillGroup = 0 and Inv_Type in 'L'. It adds no date, store, list or profit filter,
    /// because every list and range starts null.
    /// </summary>
    public JobCostAnalysisDetailExtendedAndAbbreviatedFind() : base(null, null, "JC", null)
    {
      Date = null;
      Customer = "";
      JobNumber = "";
      Stores = null;
      SalesPeople = null;
      CustomerTypes = null;
      AdSources = null;
      ContractTypes = null;
      OrderTypes = null;
      ServiceTypes = null;
      GrossProfitToInclude = GrossProfitToIncludeFlag.All;
      GrossProfitToIncludeRange = null;
      IncludeUnJobcosted = false;
      Claims = ClaimsToIncludeFlag.ClaimsOnly;
      JobcostAdjustments = JobcostAdjustmentsFlag.Both;
      JobcostPercentBilled = JobcostPercentBilledFlag.ExcludePercent_PartialBilled;
      SplitSalesPerson = false;
    }

    /// <summary>
    /// The lists and the range are assigned by reference rather than copied.
    /// </summary>
    public JobCostAnalysisDetailExtendedAndAbbreviatedFind(JobCostAnalysisDetailExtendedAndAbbreviatedFindJsonModel find) : base(null, null, "JC", null)
    {
      this.Date = find.Date;
      this.Customer = find.Customer;
      this.JobNumber = find.JobNumber;
      this.Stores = find.Stores;
      this.SalesPeople = find.SalesPeople;
      this.CustomerTypes = find.CustomerTypes;
      this.AdSources = find.AdSources;
      this.ContractTypes = find.ContractTypes;
      this.OrderTypes = find.OrderTypes;
      this.ServiceTypes = find.ServiceTypes;
      this.GrossProfitToInclude = find.GrossProfitToInclude;
      this.GrossProfitToIncludeRange = find.GrossProfitToIncludeRange;
      this.IncludeUnJobcosted = find.IncludeUnJobcosted;
      this.Claims = find.Claims;
      this.JobcostAdjustments = find.JobcostAdjustments;
      this.JobcostPercentBilled = find.JobcostPercentBilled;
      this.SplitSalesPerson = find.SplitSalesPerson;
      this.CombineStores = find.CombineStores;
    }

    /// <summary>
    /// Copies the same eighteen options that the JSON constructor reads, so a round trip through
    /// the model keeps them; SummarizeByFlag is not carried across.
    /// </summary>
    public JobCostAnalysisDetailExtendedAndAbbreviatedFindJsonModel GenerateJsonModel()
    {
      JobCostAnalysisDetailExtendedAndAbbreviatedFindJsonModel model = new JobCostAnalysisDetailExtendedAndAbbreviatedFindJsonModel
      {
        Date = this.Date,
        Customer = this.Customer,
        JobNumber = this.JobNumber,
        Stores = this.Stores,
        SalesPeople = this.SalesPeople,
        CustomerTypes = this.CustomerTypes,
        AdSources = this.AdSources,
        ContractTypes = this.ContractTypes,
        OrderTypes = this.OrderTypes,
        ServiceTypes = this.ServiceTypes,
        GrossProfitToInclude = this.GrossProfitToInclude,
        GrossProfitToIncludeRange = this.GrossProfitToIncludeRange,
        IncludeUnJobcosted = this.IncludeUnJobcosted,
        Claims = this.Claims,
        JobcostAdjustments = this.JobcostAdjustments,
        JobcostPercentBilled = this.JobcostPercentBilled,
        SplitSalesPerson = this.SplitSalesPerson,
        CombineStores = this.CombineStores,
      };
      return model;
    }
    /// <summary>
    /// Sets CommandText back to the bare base query and drops any filters appended earlier, so it
    /// must run before ApplyFilters each time the query is built. A command passed in replaces
    /// SqlCommand. With no argument the current SqlCommand is reused, and if that is also null
    /// nothing happens.
    /// </summary>
    public void SetBaseQuery(SqlCommand command = null)
    {
      if (command != null)
      {
        SqlCommand = command;
        SqlCommand.CommandText = BASE_QUERY;
      }
      else
      {
        if (SqlCommand != null)
        {
          SqlCommand.CommandText = BASE_QUERY;
        }
      }
    }

    protected override void ApplyFilters()
    {
      if (Date != null)
      {
        AddRangeClause("[X].[Del_Date]", Date);
      }
      // Customer is compared for equality against Cust_Name; null or an empty string adds no
      // filter.
      if (!string.IsNullOrEmpty(Customer))
      {
        AddEqualsClause("[X].[Cust_Name]", Customer);
      }
      if (!string.IsNullOrEmpty(JobNumber))
      {
        AddEqualsClause("[X].[JobNumber]", JobNumber);
      }
      if (Stores != null && Stores.Count > 0)
      {
        AddInClause("[X].[Store_Loc]", Stores);
      }
      if (SalesPeople != null && SalesPeople.Count > 0)
      {
        // Both IN lists go inside one parenthesised group joined by or. A row then matches if
        // either salesman is listed, and the group as a whole stays ANDed with the other filters.
        SqlCommand.CommandText += @" AND (";
        AddInClause("[X].[Salesman1]", SalesPeople, false, false);
        SqlCommand.CommandText += " or ";
        AddInClause("[X].[Salesman2]", SalesPeople, false, false);
        SqlCommand.CommandText += ")";
      }
      if (CustomerTypes != null && CustomerTypes.Count > 0)
      {
        // X.CustomerType holds the JobType full name, so the selected ids are turned into names
        // first. If the lookup returns no names, no customer type filter is added at all.
        List<string> customerTypes = JobType.GetCustomerTypeFullName(CustomerTypes);
        if (customerTypes != null && customerTypes.Count > 0)
        {
          AddInClause("X.[CustomerType]", customerTypes);
        }
      }
      if (AdSources != null && AdSources.Count > 0)
      {
        // As with customer types, ids are turned into names because AdSource, ContractType,
        // OrderType and ServiceType in X hold descriptions. A null or empty lookup result adds no
        // filter.
        List<string> adSource = AdSource.GetName(AdSources);
        if (adSource != null && adSource.Count > 0)
        {
          AddInClause("X.[AdSource]", adSource);
        }
      }
      if (ContractTypes != null && ContractTypes.Count > 0)
      {
        List<string> contractType = ContractType.GetName(ContractTypes);
        if (contractType != null && contractType.Count > 0)
        {
          AddInClause("X.[ContractType]", contractType);
        }
      }
      if (OrderTypes != null && OrderTypes.Count > 0)
      {
        List<string> orderType = OrderType.GetName(OrderTypes);
        if (orderType != null && orderType.Count > 0)
        {
          AddInClause("X.[OrderType]", orderType);
        }
      }
      if (ServiceTypes != null && ServiceTypes.Count > 0)
      {
        List<string> serviceType = ServiceType.GetName(ServiceTypes);
        if (serviceType != null && serviceType.Count > 0)
        {
          AddInClause("X.[ServiceType]", serviceType);
        }
      }

      // filter on GrossProfitToInclude and GrossProfitToIncludeRange
      if (GrossProfitToIncludeRange != null)
      {
        // Over and Under filter on a new range, so GrossProfitToIncludeRange itself is left as
        // the caller set it and building the query twice gives the same result.
        if (GrossProfitToInclude == GrossProfitToIncludeFlag.Over)
        {
          // Example: From 100 and To 500 with Over becomes a range that starts at 100 and has no
          // upper bound.
          AddRangeClause("[X].[Profit]", new ValueRange<double?>(GrossProfitToIncludeRange.From, null));
        }
        else if (GrossProfitToInclude == GrossProfitToIncludeFlag.Under)
        {
          // Under uses From as the upper bound, so From 100 keeps profits up to 100 and To is
          // ignored.
          AddRangeClause("[X].[Profit]", new ValueRange<double?>(null, GrossProfitToIncludeRange.From));
        }
        else if (GrossProfitToInclude == GrossProfitToIncludeFlag.Between)
        {
          // Between passes the caller's range unchanged. With All or any other flag, no profit
          // filter is added. The test is on Profit in dollars, not on a percentage.
          AddRangeClause("[X].[Profit]", GrossProfitToIncludeRange);
        }
      }
      // filter on percent billed
      if (JobcostPercentBilled == JobcostPercentBilledFlag.ExcludePercent_PartialBilled)
      {
        // The base query turns a null PartialBillGroup into 0, so invoices in no billing group
        // count as not partial billed and pass this default filter. Any other flag value adds no
        // condition.
        AddEqualsClause("[X].[PartialBillGroup]", 0);
      }
      else if (JobcostPercentBilled == JobcostPercentBilledFlag.Percent_PartialBilledOnly)
      {
        AddEqualsClause("[X].[PartialBillGroup]", 1);
      }
      // filter on jobcost adjustment
      if (JobcostAdjustments == JobcostAdjustmentsFlag.JobcostOnly || IncludeUnJobcosted == false)
      {
        // IncludeUnJobcosted being false forces this branch, so AdjustmentsOnly yields Voided = 1
        // only when IncludeUnJobcosted is true. For example, Both with IncludeUnJobcosted true
        // adds no Voided filter, while Both with it false gives Voided = 0.
        AddEqualsClause("[X].[Voided]", 0);
      }
      else if (JobcostAdjustments == JobcostAdjustmentsFlag.AdjustmentsOnly)
      {
        AddEqualsClause("[X].[Voided]", 1);
      }
      // filter on invoice/claim
      if (Claims == ClaimsToIncludeFlag.Exclude)
      {
        List<string> containingListOfStrings = new List<string> { "", "O" };
        // Exclude keeps Inv_Type '' and 'O', Include adds 'L', and ClaimsOnly, the default, keeps
        // only 'L'. Any other flag adds no Inv_Type filter.
        AddInClause("[X].[Inv_Type]", containingListOfStrings);
      }
      else if (Claims == ClaimsToIncludeFlag.Include)
      {
        List<string> containingListOfStrings = new List<string> { "", "O", "L" };
        AddInClause("[X].[Inv_Type]", containingListOfStrings);
      }
      else if (Claims == ClaimsToIncludeFlag.ClaimsOnly)
      {
        List<string> containingListOfStrings = new List<string> { "L" };
        AddInClause("[X].[Inv_Type]", containingListOfStrings);
      }
    }
    /// <summary>
    /// Restores the same defaults as the parameterless constructor. CombineStores and
    /// SummarizeByFlag are not assigned here and keep their current values.
    /// </summary>
    public override void Reset()
    {
      Date = null;
      Customer = "";
      JobNumber = "";
      Stores = null;
      SalesPeople = null;
      CustomerTypes = null;
      AdSources = null;
      ContractTypes = null;
      OrderTypes = null;
      ServiceTypes = null;
      GrossProfitToInclude = GrossProfitToIncludeFlag.All;
      GrossProfitToIncludeRange = null;
      IncludeUnJobcosted = false;
      Claims = ClaimsToIncludeFlag.ClaimsOnly;
      JobcostAdjustments = JobcostAdjustmentsFlag.Both;
      JobcostPercentBilled = JobcostPercentBilledFlag.ExcludePercent_PartialBilled;
      SplitSalesPerson = false;
    }
  }
}
