/*
 * Carries accounts-payable, accounts-receivable, cash and inventory summaries for serialization;
 * all four stay null until a caller assigns them.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Types;
using Zenlavo.BusinessLogic.Financials;


namespace Zenlavo.JsonModel.Composite
{
  [JsonObject]
  public class CurrentTotalsJsonModel
  {
    [JsonProperty]
    public SummaryAP AccountsPayable { get; set; }

    [JsonProperty]
    public SummaryAR AccountsReceivable { get; set; }

    /// <summary>
    /// Cash is a list of summaries, unlike the other three totals, which are single objects.
    /// </summary>
    [JsonProperty]
    public System.Collections.Generic.List<SummaryCash> Cash { get; set; }

    [JsonProperty]
    public SummaryInventory Inventory { get; set; }

    public CurrentTotalsJsonModel()
    {
      this.AccountsPayable = null;
      this.AccountsReceivable = null;
      this.Cash = null;
      this.Inventory = null;
    }

  }
}
