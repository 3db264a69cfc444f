/*
 * Builds the picking-ticket JSON payload for one order by copying customer, ship-to, date and note
 * fields from an Order and then selecting which order lines go on the ticket. Picking rows are
 * merged by a roll/item key, and each eligible order line becomes a PickingTicketLineJsonModel
 * paired with its merged row. After the lines exist, the constructor queries the PurOrder table
 * for reference numbers and sums the lines' shipping weight into one display value and unit. It
 * then looks up the customer ship-to sequence number, which must be set before Init loads the
 * ship-to comment through this object's ICommentRecSeqnumProvider implementation.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.JsonModel.Composite
{
  /// <summary>
  /// Serialized picking-ticket header; most setters are internal, so outside code fills it through
  /// the Order constructor or Newtonsoft deserialization, while the note, line and weight
  /// properties stay publicly settable.
  /// </summary>
  [JsonObject]
  public class PickingTicketJsonModel : ICommentRecSeqnumProvider
  {
    #region Property
    [JsonProperty]
    public int SeqNum { get; internal set; }

    [JsonProperty]
    public string OrderNumber { get; internal set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoEnumConverter), InvoiceType.OriginalInvoice)]
    public InvoiceType InvoiceType { get; internal set; }

    [JsonProperty]
    public string CustomerFirstName { get; internal set; }

    [JsonProperty]
    public string CustomerLastName { get; internal set; }

    [JsonProperty]
    public string CustomerAddress1 { get; internal set; }

    [JsonProperty]
    public string CustomerAddress2 { get; internal set; }

    [JsonProperty]
    public string CustomerCity { get; internal set; }

    [JsonProperty]
    public string CustomerState { get; internal set; }

    [JsonProperty]
    public string CustomerZip { get; internal set; }

    [JsonProperty]
    public string CustomerCounty { get; internal set; }

    [JsonProperty]
    public string Telephone1 { get; internal set; }

    [JsonProperty]
    public string ShipToFirstName { get; internal set; }

    [JsonProperty]
    public string ShipToLastName { get; internal set; }

    [JsonProperty]
    public string ShipToAddress1 { get; internal set; }

    [JsonProperty]
    public string ShipToAddress2 { get; internal set; }

    [JsonProperty]
    public string ShipToCity { get; internal set; }

    [JsonProperty]
    public string ShipToState { get; internal set; }

    [JsonProperty]
    public string ShipToZip { get; internal set; }

    [JsonProperty]
    public string ShipToCounty { get; internal set; }

    [JsonProperty]
    public string Telephone2 { get; internal set; }

    [JsonProperty]
    public string JobNumber { get; internal set; }

    [JsonProperty]
    public string CustomerType { get; internal set; }

    [JsonProperty]
    public string SalesPerson1 { get; internal set; }

    [JsonProperty]
    public string SalesPerson2 { get; internal set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date MeasureDate { get; internal set; }

    [JsonProperty]
    public string CustomerPurchaseOrderNumber { get; internal set; }

    [JsonProperty]
    public Occupied Occupied { get; internal set; }

    [JsonProperty]
    public int Store { get; internal set; }

    [JsonProperty]
    public double Balance { get; internal set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date OrderDate { get; internal set; }

    [JsonProperty]
    [JsonConverter(typeof(ZenlavoDateConverter))]
    public Date PromiseDate { get; internal set; }

    [JsonProperty]
    public string InternalNote { get; set; }

    [JsonProperty]
    public string CustomNote { get; set; }

    [JsonProperty]
    public string WorkOrderNote { get; set; }

    [JsonProperty]
    public string PickingTicketNote { get; set; }

    [JsonProperty]
    public List<PickingTicketLineJsonModel> PickLines { get; set; }

    [JsonProperty]
    public string CustomerShipToNote { get; set; }

    [JsonProperty]
    public string StandardPickingTicketNote { get; set; }

    [JsonProperty]
    public double OrderTotalShipWeight { get; set; }

    [JsonProperty]
    public string OrderTotalShipWeightUOM { get; set; }

    [JsonProperty]
    public int CustShipSeqNum { get; internal set; }

    /// <summary>
    /// Satisfies ICommentRecSeqnumProvider: the CommentsBuffer built in Init reads this to find the
    /// customer ship-to note, so it yields 0 until CustShipSeqNum is assigned.
    /// </summary>
    public int CommentRecordSeqNum { get { return this.CustShipSeqNum; } }
    #endregion Property

    #region Constructor
    /// <summary>
    /// Used by Newtonsoft when deserializing and as the base of the Order constructor; text fields
    /// start empty, dates and notes start null, and PickLines starts as an empty list so later Add
    /// calls need no null check.
    /// </summary>
    [JsonConstructor]
    internal PickingTicketJsonModel()
    {
      this.SeqNum = 0;
      this.OrderNumber = string.Empty;
      this.InvoiceType = InvoiceType.OriginalInvoice;
      this.CustomerFirstName = string.Empty;
      this.CustomerLastName = string.Empty;
      this.CustomerAddress1 = string.Empty;
      this.CustomerAddress2 = string.Empty;
      this.CustomerCity = string.Empty;
      this.CustomerState = string.Empty;
      this.CustomerZip = string.Empty;
      this.CustomerCounty = string.Empty;
      this.Telephone1 = string.Empty;
      this.ShipToFirstName = string.Empty;
      this.ShipToLastName = string.Empty;
      this.ShipToAddress1 = string.Empty;
      this.ShipToAddress2 = string.Empty;
      this.ShipToCity = string.Empty;
      this.ShipToState = string.Empty;
      this.ShipToZip = string.Empty;
      this.ShipToCounty = string.Empty;
      this.Telephone2 = string.Empty;
      this.JobNumber = string.Empty;
      this.CustomerType = string.Empty;
      this.SalesPerson1 = string.Empty;
      this.SalesPerson2 = string.Empty;
      this.MeasureDate = null;
      this.CustomerPurchaseOrderNumber = string.Empty;
      this.Occupied = Occupied.Unknown;
      this.Store = 0;
      this.Balance = 0.0;
      this.OrderDate = null;
      this.PromiseDate = null;
      this.InternalNote = null;
      this.CustomNote = null;
      this.WorkOrderNote = null;
      this.PickingTicketNote = null;
      this.PickLines = new List<PickingTicketLineJsonModel>();
      this.OrderTotalShipWeight = 0;
      this.OrderTotalShipWeightUOM = string.Empty;
      this.CustShipSeqNum = 0;

      this.CustomerShipToNote = null;
    }

    /// <summary>
    /// A null order leaves every default from the parameterless constructor in place and skips all
    /// database queries and comment loading.
    /// </summary>
    public PickingTicketJsonModel(Order order) : this()
    {
      if (order != null)
      {
        this.SeqNum = order.SeqNum;
        this.OrderNumber = order.Inv_Num;
        this.CustomerFirstName = order.CustomerFirstName;
        this.CustomerLastName = order.CustomerLastName;
        this.CustomerAddress1 = order.Cust_Addr1;
        this.CustomerAddress2 = order.Cust_Addr2;
        this.CustomerCity = order.Cust_City;
        this.CustomerState = order.Cust_State;
        this.CustomerZip = order.Cust_Zip;
        this.CustomerCounty = order.Cust_County;
        this.Telephone1 = JsonHelper.TelephoneToJson(order.Telephone1);
        this.ShipToFirstName = order.ShipToFirstName;
        this.ShipToLastName = order.ShipToLastName;
        this.ShipToAddress1 = order.JobAddr1;
        this.ShipToAddress2 = order.JobAddr2;
        this.ShipToCity = order.Job_City;
        this.ShipToState = order.Job_State;
        this.ShipToZip = order.Job_Zip;
        this.ShipToCounty = order.Job_County;
        this.Telephone2 = JsonHelper.TelephoneToJson(order.Telephone2);
        this.JobNumber = order.JobNumber;
        this.CustomerType = JobType.GetCustomerTypeFullName(order.Job_Type);
        this.SalesPerson1 = order.Salesman1;
        this.SalesPerson2 = order.Salesman2;
        this.MeasureDate = order.MeasureDate;
        this.CustomerPurchaseOrderNumber = order.LongPONum;
        this.Occupied = order.Occupied;
        this.Store = order.Store;
        this.Balance = order.Balance;
        this.OrderDate = order.Inv_Date;
        this.PromiseDate = order.Prom_Date;
        // Each note is stored as its Html rendering rather than as the note object.
        this.InternalNote = order.InternalNote.Html;
        this.CustomNote = order.CustomNote.Html;
        this.WorkOrderNote = order.WorkOrderNote.Html;
        // Claim orders never carry a picking-ticket note; it stays null.
        this.PickingTicketNote = !order.IsClaim ? order.PickingTicketNote.Html : null;

        // Picking rows sharing a roll/item key are folded into the first row seen by adding their
        // Available amounts onto it, so that row object is changed in place. Example: two rows for
        // key "R1|5" with Available 10 and 4 leave one entry with Available 14.
        Dictionary<string, PickingTicketDataRow> PickMatchDictionary = new Dictionary<string, PickingTicketDataRow>();
        foreach (PickingTicketDataRow pick in PickingTicketDataRow.GetList(this.OrderNumber))
        {
          if (PickMatchDictionary.ContainsKey(GetKey(pick)))
            PickMatchDictionary[GetKey(pick)].Available += pick.Available;
          else
            PickMatchDictionary.Add(GetKey(pick), pick);
        }

        foreach (OrderLine oLine in order.Lines)
        {
          // A line goes on the ticket only when a picking row has its key, it is ready for
          // picking-ticket processing, and its PickedBy is exactly the empty string; other lines
          // are dropped without error.
          if (PickMatchDictionary.ContainsKey(GetKey(oLine)) && oLine.ReadyToProcessPT && oLine.PickedBy == "")
            this.PickLines.Add(new PickingTicketLineJsonModel(oLine, PickMatchDictionary[GetKey(oLine)]));
        }

        //Load Reference Number....
        if (this.PickLines.Count > 0)
        {
          // Collects each pick line's PO number, including empty ones, as the value list for the
          // IN filter below.
          List<string> purchaseOrderNumbers = new List<string>();

          foreach (PickingTicketLineJsonModel pickLine in this.PickLines)
            purchaseOrderNumbers.Add(pickLine.PurchaseOrderNumber);

          using (SqlCommand cmd = Database.DbLogon.SqlCommand)
          {
            // The key compared is PONum followed by the line number padded to four digits: PoLine
            // 7 casts to "7", becomes "00007", and RIGHT keeps "0007", so PONum "A12" gives
            // "A120007".
            cmd.CommandText = "SELECT [PONum] + RIGHT('0000' + CAST(PoLine as VarChar(4)), 4), [RefNum] FROM dbo.[PurOrder] WITH(NOLOCK) WHERE [PONum] + RIGHT('0000' + CAST(PoLine as VarChar(4)), 4) IN @PO";

            SqlHelper.InlineAddCommaDelimitedList(cmd, "@PO", purchaseOrderNumbers);

            using (SqlDataReader reader = cmd.ExecuteReader())
            {
              while (reader.Read())
              {
                string poNumber = reader.GetString(0);
                // Each returned row updates only the first pick line whose PO number matches;
                // later lines with the same number keep the reference number taken from their
                // inventory info.
                foreach (PickingTicketLineJsonModel pickLine in this.PickLines)
                {
                  if (pickLine.PurchaseOrderNumber == poNumber)
                  {
                    pickLine.ReferenceNumber = reader.GetString(1);
                    break;
                  }
                }
              }
            }
          }

          //Calculate total Order weight
          Tuple<double, string> totalWeight = CalcOrderTotalWeight(this.PickLines);
          // A zero total, whether from no recognized units or an explicit zero, takes the same
          // path as a MIXED result and shows the mixed-units text with weight 0.
          if (totalWeight.Item1 != 0 && totalWeight.Item2 != "MIXED")
          {
            this.OrderTotalShipWeight = totalWeight.Item1;
            this.OrderTotalShipWeightUOM = totalWeight.Item2;
          }
          else
          {
            this.OrderTotalShipWeight = 0;
            this.OrderTotalShipWeightUOM = "Total Shipping Weight: Using Mixed Units";
          }
        }

        // Must run before Init, because the ship-to comment lookup reads CommentRecordSeqNum,
        // which returns this value.
        this.CustShipSeqNum = GetCustShipToSeqNum(order.CustSeqNum, order.Job_Name);

        this.Init(true);
      }
    }
    #endregion Constructor

    #region Methods

    /// <summary>
    /// Loads two comment bodies: the customer ship-to note keyed through this object's
    /// CommentRecordSeqNum, and the standard picking-ticket note keyed through a
    /// GlobalCommentSeqnumProvider.
    /// </summary>
    private void Init(bool loadComments)
    {
      CommentsBuffer csn = new CommentsBuffer(CommentType.CustomerShipToNote, this);
      this.CustomerShipToNote = csn.Html;
      GlobalCommentSeqnumProvider ig = new GlobalCommentSeqnumProvider();
      CommentsBuffer std = new CommentsBuffer(CommentType.PickingTicketStandard, ig);
      this.StandardPickingTicketNote = std.Html;
    }

    /// <summary>
    /// Builds "RollItemNumber|ItemSeqNum", e.g. "R1|5"; the OrderLine overload below must produce
    /// the same format so the two sides match in the dictionary.
    /// </summary>
    public static string GetKey(PickingTicketDataRow pick)
    {
      return pick.RollItemNumber + "|" + pick.ItemSeqNum.ToString();
    }

    public static string GetKey(OrderLine oLine)
    {
      return oLine.Roll_Item_Num + "|" + oLine.ItemSeqNum.ToString();
    }
    #endregion

    /// <summary>
    /// Returns the SeqNum of the CustShip row matching the customer id and ship name, or 0 when no
    /// row is found or any exception is thrown; with several matching rows only the first one read
    /// is used.
    /// </summary>
    private int GetCustShipToSeqNum(int custID, string shipName)
    {
      int retVal = 0;
      try
      {
        using (SqlCommand cmd = Database.DbLogon.SqlCommand)
        {
          cmd.CommandText = "Select [SeqNum] FROM dbo.CustShip with (nolock) Where [CustID] = @P1 AND [Ship_Name] = @P2";
          cmd.AddWithValue("@P1", custID);
          cmd.AddWithValue("@P2", shipName);
          cmd.DumpSqlCommand(false);

          using (SqlDataReader dr = cmd.ExecuteReader())
          {
            if (dr.Read())
            {
              retVal = dr.GetInt32(0);
            }
          }
        }
      }
      catch (Exception)
      {
        retVal = 0;
      }

      return (retVal);
    }
    #region Calculate Order Total Weight

    /// <summary>
    /// Returns a rounded total weight and its unit across all pick lines, recomputing each line as
    /// ShipWeight times Quantity instead of using the line's LineTotalShipWeight. Imperial units
    /// add into an ounce sum and metric units into a gram sum, while the estimate codes are summed
    /// separately. The result is recalculated after every line, so the last pass decides it; the
    /// flags stay set once raised, so a mix can never go back to a single unit.
    /// </summary>
    public Tuple<double, string> CalcOrderTotalWeight(List<PickingTicketLineJsonModel> PickList)
    {
      bool Weight_PopulatedFlag = false;
      bool Estimate_WeightFlag = false;
      double lineTotalShipWeight;
      double Shipweight_OZ = 0;
      double Shipweight_G = 0;
      double Estimated_Weight = 0;
      double SumWeight = 0;
      string SumWeight_Uom = "";
      int count_37 = 0;
      int count_3G = 0;
      int count_3I = 0;
      int count_FP = 0;
      int count_GE = 0;
      int count_ON = 0;
      foreach (PickingTicketLineJsonModel sData in PickList)
      {
        // Quantity here is the display-adjusted value set by the line constructor.
        lineTotalShipWeight = sData.ShipWeight * sData.Quantity;
        switch (sData.ShipWeightUOM.Trim().ToUpper())
        {
          case "OZ":
            Shipweight_OZ = Shipweight_OZ + lineTotalShipWeight;
            Weight_PopulatedFlag = true;
            break;
          case "LB":
            // One pound is 16 ounces; a line of 2 LB adds 32 oz.
            Shipweight_OZ = Shipweight_OZ + (lineTotalShipWeight * 16);
            Weight_PopulatedFlag = true;
            break;
          case "T":
            // One ton is 2000 lb, i.e. 32000 oz, so 0.5 T adds 16000 oz.
            Shipweight_OZ = Shipweight_OZ + (lineTotalShipWeight * 2000 * 16);
            Weight_PopulatedFlag = true;
            break;
          case "MG":
            // The metric accumulator is in grams. For example, 500 MG becomes 0.5
            // g.
            Shipweight_G = Shipweight_G + (lineTotalShipWeight / 1000);
            Weight_PopulatedFlag = true;
            break;
          case "G":
            Shipweight_G = Shipweight_G + (lineTotalShipWeight);
            Weight_PopulatedFlag = true;
            break;
          case "KG":
            Shipweight_G = Shipweight_G + (lineTotalShipWeight * 1000);
            Weight_PopulatedFlag = true;
            break;
          case "MT":
            Shipweight_G = Shipweight_G + (lineTotalShipWeight * 1000 * 1000);
            Weight_PopulatedFlag = true;
            break;

          // These codes are summed as-is with no unit conversion, apart from the real weight
          // units.
          case "37":
            Estimated_Weight = Estimated_Weight + (lineTotalShipWeight); // Carpet (less than 3/8 inch) (37)
            Estimate_WeightFlag = true;
            // Each count is set to 1 rather than incremented, so the sum below counts distinct
            // estimate codes, not lines.
            count_37 = 1;
            break;
          case "3G":
            Estimated_Weight = Estimated_Weight + (lineTotalShipWeight); // Carpet (greater than 3/8 inch) (3G)
            Estimate_WeightFlag = true;
            count_3G = 1;
            break;
          case "3I":
            Estimated_Weight = Estimated_Weight + (lineTotalShipWeight); // Inlay (3I)
            Estimate_WeightFlag = true;
            count_3I = 1;
            break;
          case "FP":
            Estimated_Weight = Estimated_Weight + (lineTotalShipWeight); // Floor Pad (FP)
            Estimate_WeightFlag = true;
            count_FP = 1;
            break;
          case "GE":
            Estimated_Weight = Estimated_Weight + (lineTotalShipWeight); // WoodFlooringle (GE)
            Estimate_WeightFlag = true;
            count_GE = 1;
            break;
          case "ON":
            Estimated_Weight = Estimated_Weight + (lineTotalShipWeight); // Unit (ON)
            Estimate_WeightFlag = true;
            count_ON = 1;
            break;
        }
        // Any mix of an estimate code with a real weight unit yields weight 0 and "MIXED".
        if (Estimate_WeightFlag && Weight_PopulatedFlag != false)
        {
          SumWeight = 0;
          SumWeight_Uom = "MIXED";
        }
        else if (Estimate_WeightFlag && !Weight_PopulatedFlag)
        {
          // Example: four 3G lines give TotalCount 1, so the summed weight is kept with the last
          // line's untrimmed unit text; adding a single FP line makes it 2 and the unit "MIXED".
          int TotalCount = count_37 + count_3G + count_3I + count_FP + count_GE + count_ON;
          if (TotalCount == 1)
          {
            SumWeight = Estimated_Weight;
            SumWeight_Uom = sData.ShipWeightUOM;
            // By this way - Irrespective of how many line items returned with the same estimated UOM (let say Order has 4 Line Items with Carpet(3G) so
            // By this way output UOM will be "Carpet(3G)" will be shown at "Total Shipping Weight: lb"
          }
          else
          {
            SumWeight_Uom = "MIXED";
          }
        }
        else if (!Estimate_WeightFlag)
        {
          {
            if (Weight_PopulatedFlag)
            {
              double totalOunces = Shipweight_OZ;
              if (Shipweight_G != 0)
              {
                // Grams fold into ounces at 28.3495 g per ounce; a 1 KG line gives 1000 g, about
                // 35.27 oz.
                totalOunces = totalOunces + (Shipweight_G / 28.3495);
              }
              // Ounces over 16 and under 32000 are shown in pounds: 35.27 oz becomes about 2.20
              // lb, and 40000 oz passes the T branch as 1.25 T. Totals of 16 oz or less stay in
              // ounces except exactly 16, which is shown as 1 lb.
              if (totalOunces > 16 && totalOunces < 32000)
              {
                SumWeight = totalOunces / 16;
                SumWeight_Uom = "lb";
              }
              else if (totalOunces == 16)
              {
                SumWeight = 1;
                SumWeight_Uom = "lb";
              }
              else if (totalOunces > 32000)
              {
                SumWeight = (totalOunces / 16) / 2000;
                SumWeight_Uom = "T";
              }
              else
              {
                SumWeight = totalOunces;
                SumWeight_Uom = "oz";
              }
            }
          }
        }
      }
      // Rounds to two decimal places; when no line has a recognized unit the result is 0 with an
      // empty unit.
      return new Tuple<double, string>(SumWeight.Round(2), SumWeight_Uom);
    }

    #endregion Calculate Order Total Weight
  }
}
