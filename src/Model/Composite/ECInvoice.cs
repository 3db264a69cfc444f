/*
 * ECInvoice wraps one ECInvoiceH header record and its list of ECInvoiceDetail lines, so callers
 * can treat them as one unit. Almost every header column is exposed through a property that reads
 * or writes the header directly. Construction either takes a header object or loads one by
 * sequence number; Init then supplies a blank header if needed and loads detail rows only when the
 * header's Seq_Num is nonzero. Save saves the header and then each detail between
 * DbLogon.BeginTransation and a commit or rollback. Delete and Refresh apply to the header and to
 * every detail. Static helpers query invoices through an ECInvoiceFind filter, pick the best open
 * discount term, derive a receiving status from CombineInv rows, and bulk-cancel pending invoices.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find;
using Zenlavo.Utility;

namespace Zenlavo.Model.Composite
{
  /// <summary>
  /// Composite model over one header and its details. Nearly every property dereferences _header,
  /// so it must not be null; both public constructors call Init, which guarantees that.
  /// </summary>
  public class ECInvoice : AbstractCompositeModel
  {
    #region private

    /// <summary>
    /// Header record that backs the pass-through properties. After a public constructor has run it
    /// is never null, because Init substitutes a new ECInvoiceH when the supplied or loaded header
    /// is null.
    /// </summary>
    Common.ECInvoiceH _header;
    /// <summary>
    /// Detail lines. This is an empty list for a header whose Seq_Num is 0; otherwise it holds the
    /// rows loaded by ECInvoiceDetail.List. The Details setter can replace it with any list, or
    /// with null, and Delete, Refresh and Save skip their detail loops when it is null.
    /// </summary>
    List<ECInvoiceDetail> _details;

    #endregion //private

    #region fields

    /// <summary>
    /// Returns the live header instance, not a copy. Changes made through it show up at once in
    /// this object's pass-through properties.
    /// </summary>
    public Common.ECInvoiceH HeaderObject { get { return _header; } }

    /// <summary>
    /// From here on, most properties get and set the matching header field with no conversion. The
    /// exceptions are PurOrder_Num, TotalFreightWithAdditions, Status, Terms_to_Use and the
    /// read-only computed members near the end of this region.
    /// </summary>
    public String Header
    {
      get { return _header.Header; }
      set { _header.Header = value; }
    }

    public String SenderID
    {
      get { return _header.SenderID; }
      set { _header.SenderID = value; }
    }

    public String ReceiverID
    {
      get { return _header.ReceiverID; }
      set { _header.ReceiverID = value; }
    }

    public Types.Date TransDate
    {
      get { return _header.TransDate; }
      set { _header.TransDate = value; }
    }

    public int Control_Num
    {
      get { return _header.Control_Num; }
      set { _header.Control_Num = value; }
    }

    public String Test_Prod
    {
      get { return _header.Test_Prod; }
      set { _header.Test_Prod = value; }
    }

    public Types.Date Invoice_Date
    {
      get { return _header.Invoice_Date; }
      set { _header.Invoice_Date = value; }
    }

    public String Invoice_Num
    {
      get { return _header.Invoice_Num; }
      set { _header.Invoice_Num = value; }
    }

    public Types.Date PurOrder_Date
    {
      get { return _header.PurOrder_Date; }
      set { _header.PurOrder_Date = value; }
    }

    public String PurOrder_Num
    {
      get 
      {
        // The getter returns the stored value unless it begins with "ST" in any letter case, in
        // which case it adds a "#" in front: "st1234" becomes "#st1234", while "AB12", "S", null
        // and blank values come back unchanged. The length check keeps Substring from throwing on
        // one-character values. The setter stores the raw value, so writing back a value that was
        // read stores the prefixed form. InventoryStatus passes this prefixed form to its query.
        String Result = _header.PurOrder_Num;
        if (!String.IsNullOrWhiteSpace(_header.PurOrder_Num) && _header.PurOrder_Num.Length >= 2 && _header.PurOrder_Num.Substring(0, 2).ToUpper() == "ST")
          Result = "#" + _header.PurOrder_Num;
        return Result;
      }
      set { _header.PurOrder_Num = value; }
    }

    public String OrderedBy
    {
      get { return _header.OrderedBy; }
      set { _header.OrderedBy = value; }
    }

    public String Division
    {
      get { return _header.Division; }
      set { _header.Division = value; }
    }

    public bool Trans_Type
    {
      get { return _header.Trans_Type; }
      set { _header.Trans_Type = value; }
    }
    
    public String CurrencyCode
    {
      get { return _header.CurrencyCode; }
      set { _header.CurrencyCode = value; }
    }

    public String Account_Num
    {
      get { return _header.Account_Num; }
      set { _header.Account_Num = value; }
    }

    public String Pay_Meth
    {
      get { return _header.Pay_Meth; }
      set { _header.Pay_Meth = value; }
    }

    public String Ship_From
    {
      get { return _header.Ship_From; }
      set { _header.Ship_From = value; }
    }

    public String Res_Num
    {
      get { return _header.Res_Num; }
      set { _header.Res_Num = value; }
    }

    public String Sidemark
    {
      get { return _header.Sidemark; }
      set { _header.Sidemark = value; }
    }

    public String Supp_Name
    {
      get { return _header.Supp_Name; }
      set { _header.Supp_Name = value; }
    }

    public String Supp_Add1
    {
      get { return _header.Supp_Add1; }
      set { _header.Supp_Add1 = value; }
    }

    public String Supp_Add2
    {
      get { return _header.Supp_Add2; }
      set { _header.Supp_Add2 = value; }
    }

    public String Supp_City
    {
      get { return _header.Supp_City; }
      set { _header.Supp_City = value; }
    }

    public String Supp_State
    {
      get { return _header.Supp_State; }
      set { _header.Supp_State = value; }
    }

    public String Supp_Zip
    {
      get { return _header.Supp_Zip; }
      set { _header.Supp_Zip= value; }
    }
    public String Supp_Country
    {
      get { return _header.Supp_Country; }
      set { _header.Supp_Country = value; }
    }

    public String Store_Name
    {
      get { return _header.Store_Name; }
      set { _header.Store_Name = value; }
    }

    public String Store_Add1
    {
      get { return _header.Store_Add1; }
      set { _header.Store_Add1 = value; }
    }

    public String Store_Add2
    {
      get { return _header.Store_Add2; }
      set { _header.Store_Add2 = value; }
    }

    public String Store_City
    {
      get { return _header.Store_City; }
      set { _header.Store_City = value; }
    }

    public String Store_State
    {
      get { return _header.Store_State; }
      set { _header.Store_State = value; }
    }

    public String Store_Zip
    {
      get { return _header.Store_Zip; }
      set { _header.Store_Zip = value; }
    }
    public String Store_Country
    {
      get { return _header.Store_Country; }
      set { _header.Store_Country = value; }
    }
    public String ShipTo_Name
    {
      get { return _header.ShipTo_Name; }
      set { _header.ShipTo_Name = value; }
    }

    public String ShipTo_Add1
    {
      get { return _header.ShipTo_Add1; }
      set { _header.ShipTo_Add1 = value; }
    }

    public String ShipTo_Add2
    {
      get { return _header.ShipTo_Add2; }
      set { _header.ShipTo_Add2 = value; }
    }

    public String ShipTo_City
    {
      get { return _header.ShipTo_City; }
      set { _header.ShipTo_City = value; }
    }

    public String ShipTo_State
    {
      get { return _header.ShipTo_State; }
      set { _header.ShipTo_State = value; }
    }

    public String ShipTo_Zip
    {
      get { return _header.ShipTo_Zip; }
      set { _header.ShipTo_Zip = value; }
    }
    public String ShipTo_Country
    {
      get { return _header.ShipTo_Country; }
      set { _header.ShipTo_Country = value; }
    }
    public String ShipTo_Telephone
    {
      get { return _header.ShipTo_Telephone; }
      set { _header.ShipTo_Telephone = value; }
    }
    public String BillTo_Name
    {
      get { return _header.BillTo_Name; }
      set { _header.BillTo_Name = value; }
    }

    public String BillTo_Add1
    {
      get { return _header.BillTo_Add1; }
      set { _header.BillTo_Add1 = value; }
    }

    public String BillTo_Add2
    {
      get { return _header.BillTo_Add2; }
      set { _header.BillTo_Add2 = value; }
    }

    public String BillTo_City
    {
      get { return _header.BillTo_City; }
      set { _header.BillTo_City = value; }
    }

    public String BillTo_State
    {
      get { return _header.BillTo_State; }
      set { _header.BillTo_State = value; }
    }

    public String BillTo_Zip
    {
      get { return _header.BillTo_Zip; }
      set { _header.BillTo_Zip = value; }
    }

    public String BillTo_Country
    {
      get { return _header.BillTo_Country; }
      set { _header.BillTo_Country = value; }
    }

    public String BillTo_ChainStoreNum
    {
      get { return _header.BillTo_ChainStoreNum; }
      set { _header.BillTo_ChainStoreNum = value; }
    }

    public String BillTo_Telephone
    {
      get { return _header.BillTo_Telephone; }
      set { _header.BillTo_Telephone = value; }
    }

    public String Header_Notes
    {
      get { return _header.Header_Notes; }
      set { _header.Header_Notes = value; }
    }

    public Types.Date Net_Due_Date
    {
      get { return _header.Net_Due_Date; }
      set { _header.Net_Due_Date = value; }
    }

    public String Terms_Type_Code1
    {
      get { return _header.Terms_Type_Code1; }
      set { _header.Terms_Type_Code1 = value; }
    }

    public Double Disc_Percent1
    {
      get { return _header.Disc_Percent1; }
      set { _header.Disc_Percent1 = value; }
    }

    public Types.Date Disc_Due_Date1
    {
      get { return _header.Disc_Due_Date1; }
      set { _header.Disc_Due_Date1 = value; }
    }

    public int Days_Due1
    {
      get { return _header.Days_Due1; }
      set { _header.Days_Due1 = value; }
    }

    public int Terms_Net_Days1
    {
      get { return _header.Terms_Net_Days1; }
      set { _header.Terms_Net_Days1 = value; }
    }

    public Double Disc_Amount1
    {
      get { return _header.Disc_Amount1; }
      set { _header.Disc_Amount1 = value; }
    }

    public Types.Date Deferred_Due_Date1
    {
      get { return _header.Deferred_Due_Date1; }
      set { _header.Deferred_Due_Date1 = value; }
    }

    public Double Deferred_Amt_Due1
    {
      get { return _header.Deferred_Amt_Due1; }
      set { _header.Deferred_Amt_Due1 = value; }
    }
    public String Terms_Type_Code2
    {
      get { return _header.Terms_Type_Code2; }
      set { _header.Terms_Type_Code2 = value; }
    }

    public Double Disc_Percent2
    {
      get { return _header.Disc_Percent2; }
      set { _header.Disc_Percent2 = value; }
    }

    public Types.Date Disc_Due_Date2
    {
      get { return _header.Disc_Due_Date2; }
      set { _header.Disc_Due_Date2 = value; }
    }

    public int Days_Due2
    {
      get { return _header.Days_Due2; }
      set { _header.Days_Due2 = value; }
    }

    public int Terms_Net_Days2
    {
      get { return _header.Terms_Net_Days2; }
      set { _header.Terms_Net_Days2 = value; }
    }

    public Double Disc_Amount2
    {
      get { return _header.Disc_Amount2; }
      set { _header.Disc_Amount2 = value; }
    }

    public Types.Date Deferred_Due_Date2
    {
      get { return _header.Deferred_Due_Date2; }
      set { _header.Deferred_Due_Date2 = value; }
    }

    public Double Deferred_Amt_Due2
    {
      get { return _header.Deferred_Amt_Due2; }
      set { _header.Deferred_Amt_Due2 = value; }
    }

    public String Terms_Type_Code3
    {
      get { return _header.Terms_Type_Code3; }
      set { _header.Terms_Type_Code3 = value; }
    }

    public Double Disc_Percent3
    {
      get { return _header.Disc_Percent3; }
      set { _header.Disc_Percent3 = value; }
    }

    public Types.Date Disc_Due_Date3
    {
      get { return _header.Disc_Due_Date3; }
      set { _header.Disc_Due_Date3 = value; }
    }

    public int Days_Due3
    {
      get { return _header.Days_Due3; }
      set { _header.Days_Due3 = value; }
    }

    public int Terms_Net_Days3
    {
      get { return _header.Terms_Net_Days3; }
      set { _header.Terms_Net_Days3 = value; }
    }

    public Double Disc_Amount3
    {
      get { return _header.Disc_Amount3; }
      set { _header.Disc_Amount3 = value; }
    }

    public Types.Date Deferred_Due_Date3
    {
      get { return _header.Deferred_Due_Date3; }
      set { _header.Deferred_Due_Date3 = value; }
    }

    public Double Deferred_Amt_Due3
    {
      get { return _header.Deferred_Amt_Due3; }
      set { _header.Deferred_Amt_Due3 = value; }
    }

    public String Terms_Type_Code4
    {
      get { return _header.Terms_Type_Code4; }
      set { _header.Terms_Type_Code4 = value; }
    }

    public Double Disc_Percent4
    {
      get { return _header.Disc_Percent4; }
      set { _header.Disc_Percent4 = value; }
    }

    public Types.Date Disc_Due_Date4
    {
      get { return _header.Disc_Due_Date4; }
      set { _header.Disc_Due_Date4 = value; }
    }

    public int Days_Due4
    {
      get { return _header.Days_Due4; }
      set { _header.Days_Due4 = value; }
    }

    public int Terms_Net_Days4
    {
      get { return _header.Terms_Net_Days4; }
      set { _header.Terms_Net_Days4 = value; }
    }

    public Double Disc_Amount4
    {
      get { return _header.Disc_Amount4; }
      set { _header.Disc_Amount4 = value; }
    }

    public Types.Date Deferred_Due_Date4
    {
      get { return _header.Deferred_Due_Date4; }
      set { _header.Deferred_Due_Date4 = value; }
    }

    public Double Deferred_Amt_Due4
    {
      get { return _header.Deferred_Amt_Due4; }
      set { _header.Deferred_Amt_Due4 = value; }
    }

    public String Terms_Type_Code5
    {
      get { return _header.Terms_Type_Code5; }
      set { _header.Terms_Type_Code5 = value; }
    }

    public Double Disc_Percent5
    {
      get { return _header.Disc_Percent5; }
      set { _header.Disc_Percent5 = value; }
    }

    public Types.Date Disc_Due_Date5
    {
      get { return _header.Disc_Due_Date5; }
      set { _header.Disc_Due_Date5 = value; }
    }

    public int Days_Due5
    {
      get { return _header.Days_Due5; }
      set { _header.Days_Due5 = value; }
    }

    public int Terms_Net_Days5
    {
      get { return _header.Terms_Net_Days5; }
      set { _header.Terms_Net_Days5 = value; }
    }

    public Double Disc_Amount5
    {
      get { return _header.Disc_Amount5; }
      set { _header.Disc_Amount5 = value; }
    }

    public Types.Date Deferred_Due_Date5
    {
      get { return _header.Deferred_Due_Date5; }
      set { _header.Deferred_Due_Date5 = value; }
    }

    public Double Deferred_Amt_Due5
    {
      get { return _header.Deferred_Amt_Due5; }
      set { _header.Deferred_Amt_Due5 = value; }
    }

    public String Terms_Type_Code6
    {
      get { return _header.Terms_Type_Code6; }
      set { _header.Terms_Type_Code6 = value; }
    }

    public Double Disc_Percent6
    {
      get { return _header.Disc_Percent6; }
      set { _header.Disc_Percent6 = value; }
    }

    public Types.Date Disc_Due_Date6
    {
      get { return _header.Disc_Due_Date6; }
      set { _header.Disc_Due_Date6 = value; }
    }

    public int Days_Due6
    {
      get { return _header.Days_Due6; }
      set { _header.Days_Due6 = value; }
    }

    public int Terms_Net_Days6
    {
      get { return _header.Terms_Net_Days6; }
      set { _header.Terms_Net_Days6 = value; }
    }

    public Double Disc_Amount6
    {
      get { return _header.Disc_Amount6; }
      set { _header.Disc_Amount6 = value; }
    }

    public Types.Date Deferred_Due_Date6
    {
      get { return _header.Deferred_Due_Date6; }
      set { _header.Deferred_Due_Date6 = value; }
    }

    public Double Deferred_Amt_Due6
    {
      get { return _header.Deferred_Amt_Due6; }
      set { _header.Deferred_Amt_Due6 = value; }
    }

    public String Terms_Desc
    {
      get { return _header.Terms_Desc; }
      set { _header.Terms_Desc = value; }
    }

    public double Inv_Tot
    {
      get { return _header.Inv_Tot; }
      set { _header.Inv_Tot = value; }
    }

    public Double Disc_Amt
    {
      get { return _header.Disc_Amt; }
      set { _header.Disc_Amt = value; }
    }

    public Types.Date Ship_Date
    {
      get { return _header.Ship_Date; }
      set { _header.Ship_Date = value; }
    }

    public double Ship_Charge
    {
      get { return _header.Ship_Charge; }
      set { _header.Ship_Charge = value; }
    }

    public double Delivery_Charge
    {
      get { return _header.Delivery_Charge; }
      set { _header.Delivery_Charge = value; }
    }

    public double Fuel_Charge
    {
      get { return _header.Fuel_Charge; }
      set { _header.Fuel_Charge = value; }
    }

    public double Tax_Charge
    {
      get { return _header.Tax_Charge; }
      set { _header.Tax_Charge = value; }
    }

    public double Freight
    {
      get { return _header.Freight; }
      set { _header.Freight = value; }
    }

    /// <summary>
    /// Recomputed on every read by InvoiceCalculateCharges.TotalFreight, using this whole invoice.
    /// The setter discards the value, so assigning it has no effect on the invoice.
    /// </summary>
    public double TotalFreightWithAdditions
    {
      get { return Zenlavo.BusinessLogic.ECommerce.Costing.InvoiceCalculateCharges.TotalFreight(this); }
      set { }
    }

    public double Special_Finish
    {
      get { return _header.Special_Finish; }
      set { _header.Special_Finish = value; }
    }

    public double Pallet_Charge
    {
      get { return _header.Pallet_Charge; }
      set { _header.Pallet_Charge = value; }
    }

    public double Discount
    {
      get { return _header.Discount; }
      set { _header.Discount = value; }
    }

    public double Advertising_Charge
    {
      get { return _header.Advertising_Charge; }
      set { _header.Advertising_Charge = value; }
    }

    public String SCAC
    {
      get { return _header.SCAC; }
      set { _header.SCAC = value; }
    }

    public String Carrier_Name
    {
      get { return _header.Carrier_Name; }
      set { _header.Carrier_Name = value; }
    }

    public String BOL_Num
    {
      get { return _header.BOL_Num; }
      set { _header.BOL_Num = value; }
    }

    public String Fill
    {
      get { return _header.Fill; }
      set { _header.Fill = value; }
    }


    public int Seq_Num
    {
      get { return _header.Seq_Num;}
      set { _header.Seq_Num = value;}
    }

    public Flags.ECInvoiceStatus Status
    {
      // Converts the header's stored status to the ECInvoiceStatus enum on read. The setter
      // converts back through the other Get overload, so the header keeps its own representation.
      get { return Flags.ECInvoiceStatusHelper.Get(_header.Status); }
      set { _header.Status = Flags.ECInvoiceStatusHelper.Get(value); }
    }

    public Flags.TermsToUseStatus Terms_to_Use
    {
      // Converts between TermsToUseStatus and the header's stored form in both directions, the
      // same way Status does.
      get { return Flags.TermsToUseHelper.Get(_header.Terms_to_Use); }
      set { _header.Terms_to_Use = Flags.TermsToUseHelper.Get(value); }
    }

    public int Total_Lines
    {
      get { return _header.Total_Lines; }
      set { _header.Total_Lines = value; }
    }

    public double Tot_Paid_Amt
    {
      get { return _header.Tot_Paid_Amt; }
      set { _header.Tot_Paid_Amt = value; }
    }

    public String Header_Note
    {
      get { return _header.Header_Note; }
      set { _header.Header_Note = value; }
    }

    public Types.Date Date_Prepared
    {
      get { return _header.Date_Prepared; }
      set { _header.Date_Prepared = value; }
    }

    public Types.Date Date_Processed
    {
      get { return _header.Date_Processed; }
      set { _header.Date_Processed = value; }
    }

    public String ZENLAVO_Invoice_Num
    {
      get { return _header.ZENLAVO_Invoice_Num; }
      set { _header.ZENLAVO_Invoice_Num = value; }
    }

    public String ZENLAVO_Supplier
    {
      get { return _header.ZENLAVO_Supplier; }
      set { _header.ZENLAVO_Supplier = value; }
    }

    public String Original_FileName
    {
      get { return _header.Original_FileName; }
      set { _header.Original_FileName = value; }
    }

    public int SeqNum_997
    {
      get { return _header.SeqNum_997; }
      set { _header.SeqNum_997 = value; }
    }

    public String Child_Acct_Num
    {
      get { return _header.Child_Acct_Num; }
      set { _header.Child_Acct_Num = value; }
    }

    public String Filler
    {
      get { return _header.Filler; }
      set { _header.Filler = value; }
    }

    public DateTime? InsertDateTime
    {
      get { return _header.InsertDateTime; }
      set { _header.InsertDateTime = value; }
    }

    public String DLFileName
    {
      get { return _header.DLFileName; }
      set { _header.DLFileName = value; }
    }

    public String SendDelNum
    {
      get { return _header.SendDelNum; }
      set { _header.SendDelNum = value; }
    }

    public bool CreditInv
    {
      get { return _header.CreditInv; }
      set { _header.CreditInv = value; }
    }

    public String Orginal_InvNum
    {
      get { return _header.Orginal_InvNum; }
      set { _header.Orginal_InvNum = value; }
    }

    public Types.Date Orginal_InvDate
    {
      get { return _header.Orginal_InvDate; }
      set { _header.Orginal_InvDate = value; }
    }

    public double Recycle_Charge
    {
      get { return _header.Recycle_Charge; }
      set { _header.Recycle_Charge = value; }
    }

    public String InsertedBy
    {
      get { return _header.InsertedBy; }
      set { _header.InsertedBy = value; }
    }

    public DateTime? InsertedDateTime
    {
      get { return _header.InsertedDateTime; }
      set { _header.InsertedDateTime = value; }
    }

    public string LastChangedBy
    {
      get { return _header.LastChangedBy; }
      set { _header.LastChangedBy = value; }
    }

    public DateTime? LastChangedDateTime
    {
      get { return _header.LastChangedDateTime; }
      set { _header.LastChangedDateTime = value; }
    }

    /// <summary>
    /// Returns the live list, so adding or removing items changes the invoice directly. Assigning
    /// replaces the whole list, including with null.
    /// </summary>
    public List<ECInvoiceDetail> Details
    {
      get
      {
        return _details;
      }
      set
      { 
        _details = value;
      }
    }

    public override string DefaultFriendlyName { get { return "ECInvoice"; } }
    /// <summary>
    /// Identifies the invoice by its sequence number. An invoice that has not been stored yet shows
    /// "0".
    /// </summary>
    public override string DefaultFriendlyIdentity
    {
      get
      {
        return Seq_Num.ToString();
      }
    }

    /// <summary>
    /// Runs a database query on each read through GetInventoryStatus. It passes the display form of
    /// PurOrder_Num, including any added "#", and the current Status. Any status other than Pending
    /// returns NotEligible without querying.
    /// </summary>
    public Flags.InventoryStatusEcommerceCosting InventoryStatus { get { return GetInventoryStatus(PurOrder_Num, Status); } }
    public string CostingSupplier {get {
        // Looks up a cross-referenced supplier name from the raw Account_Num and SenderID. If the
        // lookup gives null, empty or whitespace, Supp_Name is used instead.
        string Result = Common.EC_832SupplierXRef.GetXRefSupplierName(_header.Account_Num, _header.SenderID);
        if (string.IsNullOrWhiteSpace(Result)) Result = Supp_Name;
        return Result;
      } }

    /// <summary>
    /// Recomputed on each read by CostingProcess.IsAutoMatchValid, with this invoice as the
    /// argument.
    /// </summary>
    public bool IsAutoMatchEligible {  get { return Zenlavo.BusinessLogic.ECommerce.Costing.CostingProcess.IsAutoMatchValid(this); } }
    #endregion //fields
    /// <summary>
    /// Logger for exceptions caught in Query and Save.
    /// </summary>
    private static readonly Logger LOG = LogManager.GetLogger(typeof(ECInvoice).FullName);

    #region constructors

    /// <summary>
    /// Sets both fields to null. The public constructors chain here and then call Init, so the
    /// nulls never last past a public constructor.
    /// </summary>
    private ECInvoice()
    {
      this._header = null;
      this._details = null;
    }

    public ECInvoice(Model.Common.ECInvoiceH inHeader) : this()
    {
      this._header = inHeader;
      this.Init();
    }

    /// <summary>
    /// Loads the header by sequence number. If nothing is returned, Init substitutes a blank
    /// header, and that blank header's Seq_Num then decides whether details are loaded.
    /// </summary>
    public ECInvoice(int inSeqNum) : this()
    {
      this._header = Model.Common.ECInvoiceH.Get(inSeqNum);
      this.Init();
    }

    /// <summary>
    /// Must run after _header is assigned, because the choice of detail source reads Seq_Num
    /// through the header.
    /// </summary>
    private void Init()
    {
      if (this._header == null)
        this._header = new Zenlavo.Model.Common.ECInvoiceH();

      // A Seq_Num of 0 marks a header that has not been stored yet, so no detail query is made and
      // the list starts empty.
      if (this.Seq_Num == 0)
        this._details = new List<ECInvoiceDetail>();
      else
        this._details = ECInvoiceDetail.List(this.Seq_Num);      
    }

    #endregion //constructors

    #region static get
    /// <summary>
    /// Factory wrapper around the header constructor. It has the same Init behaviour as calling the
    /// constructor directly.
    /// </summary>
    public static ECInvoice Get(Model.Common.ECInvoiceH inHeader)
    {
      return new ECInvoice(inHeader);
    }

    /// <summary>
    /// Factory wrapper that loads the header, and its details if the Seq_Num is nonzero, by
    /// sequence number.
    /// </summary>
    public static ECInvoice Get(int inSeqNum)
    {
      return new ECInvoice(inSeqNum);
    }
    #endregion //static get


    #region static query
    /// <summary>
    /// Attaches a new command to the find object, starts from the header base query and lets
    /// BuildFilter add the filter, then turns each result row into an ECInvoice. Any exception is
    /// logged and the result is replaced with an empty list, so rows read before the failure are
    /// dropped and a failure looks the same to callers as no matches.
    /// </summary>
    public static List<ECInvoice> Query(ECInvoiceFind inFind)
    {
      List<ECInvoice> Result = new List<ECInvoice>();

      try
      {
        using (SqlCommand Cmd = DbLogon.SqlCommand)
        {
          inFind.SqlCommand = Cmd;
          inFind.SqlCommand.CommandText = Common.ECInvoiceH.BASE_QUERY;
          inFind.BuildFilter(false);
          Utility.SqlHelper.DumpSqlCommand(inFind.SqlCommand, false);
          using (SqlDataReader Reader = inFind.SqlCommand.ExecuteReader())
          {
            while (Reader.Read())
            {
              // Each row gets its own header and composite. Init then runs a separate detail query
              // for every row with a nonzero Seq_Num, so N rows lead to N further detail loads.
              ECInvoice InventoryLocation = new ECInvoice(new Common.ECInvoiceH(Reader));
              Result.Add(InventoryLocation);
            }
          }
        }
      }
      catch (Exception Ex)
      {
        LOG.Error(Ex);
        Result = new List<ECInvoice>();
      }
      return Result;
    }
    #endregion // static query

    #region search functions
    /// <summary>
    /// Searches Details in order and returns the first detail whose own Seq_Num equals inSeqNum, or
    /// null when none matches. It compares detail sequence numbers, not the invoice's.
    /// </summary>
    public ECInvoiceDetail GetDetailByPrimarySeqNum(int inSeqNum)
    {
      ECInvoiceDetail Result = null;

      foreach (ECInvoiceDetail InvDetail in Details)
        if (InvDetail.Seq_Num == inSeqNum)
        {
          Result = InvDetail;
          break;
        }
      return Result;
    }

    #endregion //search

    #region database

    /// <summary>
    /// False when there is no header or the header reports it is not stored. Save uses this to
    /// label the operation as Update or Insert.
    /// </summary>
    public override bool ExistsInDatabase
    {
      get { return this._header != null && this._header.ExistsInDatabase; }
    }
    /// <summary>
    /// Based only on the header's Seq_Num being 0. This is a separate test from ExistsInDatabase,
    /// which asks the header itself.
    /// </summary>
    public override bool IsInsert
    {
      get
      {
        if (this._header.Seq_Num == 0)
        {
          return true;
        }
        else
        {
          return false;
        }
      }
    }
    /// <summary>
    /// Deletes the header first and then each detail, gathering every result into one list. No
    /// transaction is opened here, and an error on the header does not stop the detail deletes.
    /// </summary>
    public override OperationResponseList Delete(bool skipValidation)
    {
      OperationResponseList Result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);


      Result.AddResults(_header.Delete(skipValidation));

      if (Details != null)
        foreach (ECInvoiceDetail detail in Details)
          Result.AddResults(detail.Delete(skipValidation));

      return Result;
    }

    public override bool Refresh()
    {
      bool Result = true;
      // The &= operator evaluates its right side every time, so every detail is still refreshed
      // after an earlier failure. The method returns true only if the header and all details
      // refresh successfully.
      Result &= _header.Refresh();

      if (Details != null)
        foreach (ECInvoiceDetail detail in Details)
          Result &= detail.Refresh();

      return Result;
    }

    public override OperationResponseList Save(bool skipValidation)
    {
      // The operation label comes from ExistsInDatabase at the moment Save is called.
      OperationResponseList Result = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);

      // The error check runs before anything is written; if the new response list already reports
      // an error, nothing is saved and that list is returned.
      if (!Result.IsError)
      {
        using (SqlCommand Cmd = DbLogon.SqlCommand)
        {
          // Opens a transaction on a fresh command before the header and detail saves. The commit
          // or rollback below is issued on this same command.
          DbLogon.BeginTransation(Cmd);
          // The header is saved before its details, and all their results go into one list that
          // decides the commit.
          Result.AddResults(_header.Save(skipValidation));

          if (Details != null)
            foreach (ECInvoiceDetail detail in Details)
            {
              Result.AddResults(detail.Save(skipValidation));
            }

          try
          {
            // Commits only when neither the header save nor any detail save reported an error; a
            // single failing detail rolls back the whole transaction.
            if (!Result.IsError)
            {
              DbLogon.Commit(Cmd);
            }
            else
            {
              DbLogon.RollBack(Cmd);
            }
          }
          catch (Exception ex)
          {
            // Only the commit or rollback step is inside this try. If it throws, the exception is
            // logged, added to the result under "Save", and a rollback is attempted.
            LOG.Error(ex);
            Result.AddResult("Save", ex);
            DbLogon.RollBack(Cmd);
          }
        }
      }
      return Result;
    }

    #endregion //database

    #region object

    /// <summary>
    /// Prints only the sequence number, which matches DefaultFriendlyIdentity.
    /// </summary>
    public override string ToString()
    {
      return this.Seq_Num.ToString();
    }

    /// <summary>
    /// Two invoices are equal when both are ECInvoice objects with the same Seq_Num, whatever their
    /// other fields hold. Two unsaved invoices, both with Seq_Num 0, therefore compare equal.
    /// </summary>
    public override bool Equals(object obj)
    {
      bool result = false;

      if (obj != null && obj is ECInvoice && ((ECInvoice)obj).Seq_Num == this.Seq_Num)
      {
        result = true;
      }

      return result;
    }
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
    #endregion // object

    #region static Helper
    /// <summary>
    /// Checks the six discount term slots in order. A slot is taken when its discount due date is
    /// on or after now and its percent is strictly greater than the best so far, so on a tie the
    /// earlier slot wins. Example: Term1 2% due tomorrow, Term2 3% due yesterday, Term3 2% next
    /// week; Term2 has expired and Term3 is not greater, so the result is (0.02, Disc_Amount1,
    /// Disc_Due_Date1, Term1).
    /// </summary>
    public static (double percent, double amt, Types.Date due, Flags.TermsToUseStatus usedterms) GetBestTerms(ECInvoice invoice)
    {
      Zenlavo.Model.Types.Date Now = new Zenlavo.Model.Types.Date(Zenlavo.Model.Types.Date.Now);
      // Starting at 0 means a slot with a zero or negative percent is never chosen. If no slot
      // qualifies, the result is (0, 0, Net_Due_Date, Unknown).
      double CurrentDisc = 0;

      double CurrentAmt = 0;
      Zenlavo.Model.Types.Date CurrentDate = invoice.Net_Due_Date;
      Flags.TermsToUseStatus TermsUsed = Flags.TermsToUseStatus.Unknown;
      if (invoice.Disc_Due_Date1 >= Now && invoice.Disc_Percent1 > CurrentDisc)
      {
        CurrentDisc = invoice.Disc_Percent1;
        CurrentAmt = invoice.Disc_Amount1;
        CurrentDate = invoice.Disc_Due_Date1;
        TermsUsed = Flags.TermsToUseStatus.Term1;
      }
      if (invoice.Disc_Due_Date2 >= Now && invoice.Disc_Percent2 > CurrentDisc)
      {
        CurrentDisc = invoice.Disc_Percent2;
        CurrentAmt = invoice.Disc_Amount2;
        CurrentDate = invoice.Disc_Due_Date2;
        TermsUsed = Flags.TermsToUseStatus.Term2;
      }
      if (invoice.Disc_Due_Date3 >= Now && invoice.Disc_Percent3 > CurrentDisc)
      {
        CurrentDisc = invoice.Disc_Percent3;
        CurrentAmt = invoice.Disc_Amount3;
        CurrentDate = invoice.Disc_Due_Date3;
        TermsUsed = Flags.TermsToUseStatus.Term3;
      }
      if (invoice.Disc_Due_Date4 >= Now && invoice.Disc_Percent4 > CurrentDisc)
      {
        CurrentDisc = invoice.Disc_Percent4;
        CurrentAmt = invoice.Disc_Amount4;
        CurrentDate = invoice.Disc_Due_Date4;
        TermsUsed = Flags.TermsToUseStatus.Term4;
      }
      if (invoice.Disc_Due_Date5 >= Now && invoice.Disc_Percent5 > CurrentDisc)
      {
        CurrentDisc = invoice.Disc_Percent5;
        CurrentAmt = invoice.Disc_Amount5;
        CurrentDate = invoice.Disc_Due_Date5;
        TermsUsed = Flags.TermsToUseStatus.Term5;
      }
      if (invoice.Disc_Due_Date6 >= Now && invoice.Disc_Percent6 > CurrentDisc)
      {
        CurrentDisc = invoice.Disc_Percent6;
        CurrentAmt = invoice.Disc_Amount6;
        CurrentDate = invoice.Disc_Due_Date6;
        TermsUsed = Flags.TermsToUseStatus.Term6;
      }

      // Percent is returned as a fraction, so a stored 2 comes back as 0.02. The amount and date
      // are returned exactly as stored in the chosen slot.
      return (CurrentDisc / 100d, CurrentAmt, CurrentDate, TermsUsed);
    }

    /// <summary>
    /// Gives a receiving status only for Pending invoices. It reads the CombineInv rows whose
    /// PONumber matches the given purchase order number through a LIKE parameter.
    /// </summary>
    static Flags.InventoryStatusEcommerceCosting GetInventoryStatus(String PurchaseOrderNumber, Flags.ECInvoiceStatus status)
    {
      Flags.InventoryStatusEcommerceCosting Result = Flags.InventoryStatusEcommerceCosting.Unknown;
      if (status == Flags.ECInvoiceStatus.Pending)
      {
        using (SqlCommand Cmd = DbLogon.SqlCommand)
        {
          Cmd.CommandText = "Select PONumber, Date_Rcvd, Inv_Num From CombineInv with (NoLock) Where PONumber like @PoNumber";
          Utility.SqlHelper.AddWithLikeValue(Cmd, "@PoNumber", PurchaseOrderNumber, true);
          Utility.SqlHelper.DumpSqlCommand(Cmd, false);
          using (SqlDataReader Reader = Cmd.ExecuteReader())
          {
            if (Reader.HasRows)
            {
              bool HasAllReceived = false;
              bool HasAllNotReceived = false;
              while (Reader.Read())
              {
                // Only rows with an empty Inv_Num, the third column, are counted. Among those, an
                // empty Date_Rcvd marks the row as not received; any other value marks it as
                // received.
                if (Reader.GetString(2) == "")
                {
                  // Despite their names, each flag turns true as soon as one counted row matches
                  // it, not when all rows do.
                  if (Reader.GetString(1) == "")
                    HasAllNotReceived = true;
                  else
                    HasAllReceived = true;
                }
              }

              // Received and not-received rows together give PartialReceived, and received rows
              // alone give AllReceived. Not-received rows alone give NotEligible, and so do rows
              // that all carry an Inv_Num. If the query returns no rows at all, the result is
              // NotFound.
              if (HasAllReceived && HasAllNotReceived)
                Result = Flags.InventoryStatusEcommerceCosting.PartialReceived;
              else if (HasAllReceived && !HasAllNotReceived)
                Result = Flags.InventoryStatusEcommerceCosting.AllReceived;
              else if (!HasAllReceived && HasAllNotReceived)
                Result = Flags.InventoryStatusEcommerceCosting.NotEligible;
              else if (!HasAllReceived && !HasAllNotReceived)
                Result = Flags.InventoryStatusEcommerceCosting.NotEligible;
            }
            else
              Result = Flags.InventoryStatusEcommerceCosting.NotFound;
          }
        }
      }
      else
      {
        Result = Flags.InventoryStatusEcommerceCosting.NotEligible;
      }
      return Result;
    }

    /// <summary>
    /// Runs a single UPDATE that moves invoices from Pending to Cancelled, limited to the sequence
    /// numbers in the list. Invoices in any other status are left alone, so repeating a call
    /// changes nothing more.
    /// </summary>
    public static OperationResponseList Cancel(List<int> cancelLiat)
    {
      OperationResponseList Result = new OperationResponseList(ModelOperation.Unknown, true, "Ecommerce.Cancel");
      try
      {
        using (SqlCommand Cmd = DbLogon.SqlCommand)
        {
          Cmd.CommandText = "Update EcInvoiceH Set [Status] = @cancel where [Status] = @penmding";
          SqlHelper.AddWithValue(Cmd, "@cancel", Flags.ECInvoiceStatusHelper.Get(Flags.ECInvoiceStatus.Cancelled));
          SqlHelper.AddWithValue(Cmd, "@penmding", Flags.ECInvoiceStatusHelper.Get(Flags.ECInvoiceStatus.Pending));
          // Adds the Seq_Num list filter through AddSqlInClause. The statement text above contains
          // no @list placeholder, so the filter clause is added by this helper.
          SqlHelper.AddSqlInClause(Cmd, "@list", "[Seq_Num]", cancelLiat, true, false);
          SqlHelper.DumpSqlCommand(Cmd, false);
          // The affected-row count is not checked, so ids that were not Pending give no error. The
          // response list only records an exception, under "Ecommerce.Cancel".
          Cmd.ExecuteNonQuery();
        }
      }
      catch (Exception ex)
      {
        Result.AddResult("Ecommerce.Cancel", ex);
      }
      return Result;
    }
    #endregion static
  } // class
} // namspace
