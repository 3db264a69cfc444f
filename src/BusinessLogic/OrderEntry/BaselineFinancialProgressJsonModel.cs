/*
 * Carries a baseline financial progress record to and from JSON as a flat model. One constructor
 * copies each value out of a BaselineFinancialProgress, and GenerateModel copies them back into a
 * record. GenerateModel first looks up a stored record by the model's parameters and only builds a
 * new one when none comes back. BaseLineProgressFields holds one set of cost and sale figures and
 * is used for seven sections: estimates and quotes, baseline, billing-group change orders,
 * delivered, undelivered, current and the variance between baseline and current.
 */
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Model;
using Newtonsoft.Json;

namespace Zenlavo.BusinessLogic.OrderEntry;

/// <summary>
/// One set of cost and sale figures. A new instance holds 0 in every field until it is set or
/// filled from JSON.
/// </summary>
public class BaseLineProgressFields
{
    [JsonProperty] public double MaterialLinesCost { get; set; }
    [JsonProperty] public double ServiceLinesCost { get; set; }
    [JsonProperty] public double ActualServiceCost { get; set; }
    [JsonProperty] public double OverheadCost { get; set; }
    [JsonProperty] public double FreightCost { get; set; }
    [JsonProperty] public double LoadCost { get; set; }
    [JsonProperty] public double ExpensesCost { get; set; }
    [JsonProperty] public double UseTaxCost { get; set; }
    [JsonProperty] public double TotalCosts { get; set; }

    [JsonProperty] public double MaterialsSale { get; set; }
    [JsonProperty] public double ServicesSale { get; set; }
    [JsonProperty] public double MiscChargesSale { get; set; }
    [JsonProperty] public double NetSale { get; set; }
    [JsonProperty] public double GrossProfitPercent { get; set; }
    [JsonProperty] public double GrossProfit { get; set; }
    [JsonProperty] public double SalesTax { get; set; }
    [JsonProperty] public double MiscTax { get; set; }
    [JsonProperty] public double Fees { get; set; }
    [JsonProperty] public double Total { get; set; }
    [JsonProperty] public double OveragesIncludedInNetSale { get; set; }
    [JsonProperty] public double AddOnsIncludedInNetSale { get; set; }
    [JsonProperty] public double CreditMemosIncludedInNetSale { get; set; }
}

public class BaselineFinancialProgressJsonModel
{
    /// <summary>
    /// These parameters are the key GenerateModel passes to BaselineFinancialProgress.Get to find
    /// the stored record.
    /// </summary>
    [JsonProperty]
    public BaseLineProgressParameters BaselineProgressParameters { get; set; }

    /// <summary>
    /// Newtonsoft calls ShouldSerialize plus the property name before writing that property.
    /// Returning false keeps the parameters out of serialized output, while incoming JSON can still
    /// set them.
    /// </summary>
    public bool ShouldSerializeBaselineProgressParameters()
    {
        return false;
    }

    [JsonProperty] public BaseLineProgressFields EstimatesAndQuotes { get; set; }
    [JsonProperty] public BaseLineProgressFields Baseline { get; set; }
    [JsonProperty] public BaseLineProgressFields BillingGroupChangeOrders { get; set; }
    [JsonProperty] public BaseLineProgressFields Delivered { get; set; }
    [JsonProperty] public BaseLineProgressFields Undelivered { get; set; }
    [JsonProperty] public BaseLineProgressFields Current { get; set; }
    [JsonProperty] public BaseLineProgressFields BaselineVersusCurrentVariance { get; set; }
    [JsonProperty] public double OriginalOrders { get; set; }
    [JsonProperty] public double ChangeOrders { get; set; }
    [JsonProperty] public double GrandTotal { get; set; }
    [JsonProperty] public double Payments { get; set; }
    [JsonProperty] public double Discounts { get; set; }
    [JsonProperty] public double FinanceCharges { get; set; }
    [JsonProperty] public double Balance { get; set; }
    [JsonProperty] public double UndeliveredOrders { get; set; }
    [JsonProperty] public double DeliveredRetainage { get; set; }
    [JsonProperty] public double CurrentBalanceDue { get; set; }
    [JsonProperty] public double DeliveredOrders { get; set; }

    /// <summary>
    /// The date is read and written through ZenlavoDateConverter. The parameterless constructor
    /// leaves it null.
    /// </summary>
    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date BaselineDate { get; set; }

    /// <summary>
    /// Newtonsoft builds the object with this constructor when deserializing. Every section
    /// therefore starts as an empty, zeroed instance, and a section missing from the JSON stays
    /// that empty instance instead of null.
    /// </summary>
    [JsonConstructor]
    public BaselineFinancialProgressJsonModel()
    {
        BaselineProgressParameters = new BaseLineProgressParameters();
        EstimatesAndQuotes = new BaseLineProgressFields();
        Baseline = new BaseLineProgressFields();
        BillingGroupChangeOrders = new BaseLineProgressFields();
        Delivered = new BaseLineProgressFields();
        Undelivered = new BaseLineProgressFields();
        Current = new BaseLineProgressFields();
        BaselineVersusCurrentVariance = new BaseLineProgressFields();
        OriginalOrders = 0.0;
        ChangeOrders = 0.0;
        GrandTotal = 0.0;
        Payments = 0.0;
        Discounts = 0.0;
        FinanceCharges = 0.0;
        Balance = 0.0;
        UndeliveredOrders = 0.0;
        DeliveredRetainage = 0.0;
        CurrentBalanceDue = 0.0;
        DeliveredOrders = 0.0;
        BaselineDate = null;
    }

    /// <summary>
    /// A null argument skips every assignment. The sections and parameters are then left null and
    /// the numbers 0, unlike the parameterless constructor, which fills in empty sections.
    /// </summary>
    public BaselineFinancialProgressJsonModel(BaselineFinancialProgress inBLFP)
    {
        if (inBLFP != null)
        {
            BaselineProgressParameters = inBLFP.BaselineParameters;
            EstimatesAndQuotes = inBLFP.EstimatesAndQuotes;
            Baseline = inBLFP.BaseLine;
            BillingGroupChangeOrders = inBLFP.BGChangeOrders;
            Delivered = inBLFP.Delivered;
            Undelivered = inBLFP.Undelivered;
            Current = inBLFP.Current;
            BaselineVersusCurrentVariance = inBLFP.BaseLineVsCurrentVariance;
            OriginalOrders = inBLFP.OriginalOrders;
            ChangeOrders = inBLFP.ChangeOrders;
            GrandTotal = inBLFP.GrandTotal;
            Payments = inBLFP.Payments;
            Discounts = inBLFP.Discounts;
            FinanceCharges = inBLFP.FinanceCharges;
            Balance = inBLFP.Balance;
            UndeliveredOrders = inBLFP.UndeliveredOrders;
            DeliveredRetainage = inBLFP.DeliveredRetainage;
            CurrentBalanceDue = inBLFP.CurrentBalanceDue;
            DeliveredOrders = inBLFP.DeliveredOrders;
            BaselineDate = inBLFP.BaselineDate;
        }
    }

    /// <summary>
    /// Updates the stored record that matches the parameters if one is found, otherwise builds a
    /// new one.
    /// </summary>
    public BaselineFinancialProgress GenerateModel()
    {
        // Whatever record is found, every field below overwrites it. The record found for these
        // parameters is kept, but none of its earlier figures remain.
        BaselineFinancialProgress detail = BaselineFinancialProgress.Get(BaselineProgressParameters) ?? new BaselineFinancialProgress();

        detail.BaselineParameters = BaselineProgressParameters;
        detail.EstimatesAndQuotes = EstimatesAndQuotes;
        detail.BaseLine = Baseline;
        detail.BGChangeOrders = BillingGroupChangeOrders;
        detail.Delivered = Delivered;
        detail.Undelivered = Undelivered;
        detail.Current = Current;
        detail.BaseLineVsCurrentVariance = BaselineVersusCurrentVariance;
        detail.OriginalOrders = OriginalOrders;
        detail.ChangeOrders = ChangeOrders;
        detail.GrandTotal = GrandTotal;
        detail.Payments = Payments;
        detail.Discounts = Discounts;
        detail.FinanceCharges = FinanceCharges;
        detail.Balance = Balance;
        detail.UndeliveredOrders = UndeliveredOrders;
        detail.DeliveredRetainage = DeliveredRetainage;
        detail.CurrentBalanceDue = CurrentBalanceDue;
        detail.DeliveredOrders = DeliveredOrders;
        detail.BaselineDate = BaselineDate;

        // Nothing is saved here. The caller gets the filled record back and decides what to do
        // with it.
        return detail;
    }
}
