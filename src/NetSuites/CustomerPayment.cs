/*
 * Builds the JSON payload for a customer payment from a Receipt. The Receipt constructor fills in
 * the header fields and looks up the original invoice header for the customer ID and the deposit
 * flag. It then adds one line item pointing at the receipt's invoice.
 * ConvertToNetSuiteCustomerPayments maps receipts one to one, in order. Payment method and memo
 * are not set here and stay "".
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;


namespace Zenlavo.NetSuites
{
  [JsonObject]
  public class CustomerPayment
  {
    public CustomerPayment()
    {
      FieldsData = new Fields();
      LineitemData = new Lineitems();
    }


    public CustomerPayment(Receipt r) : this()
    {
      FieldsData.Date = r.Pay_Date != null ? r.Pay_Date.ToSlashDelimitedDDMMYYYY() : "";
      FieldsData.TransactionIdZenlavo = r.SystemRefNum.ToString();
      FieldsData.Checknum = "";
      // h is null when the original invoice header is not found. Both uses of h below check for
      // that.
      var h = Header.Get(r.Inv_Num, InvoiceType.OriginalInvoice);
      // A payment counts as a customer deposit only when the original invoice exists and has no
      // delivery date yet; when the invoice is missing the flag is false and the customer ID stays
      // "".
      FieldsData.CustomerDeposit = h != null && h.Del_Date == null;

      if (h != null)
      {
        FieldsData.CustomerIdZenlavo = h.CustSeqNum.ToString();
      }

      FieldsData.PaymentAmount = r.Tot_Amt.ToString();
      FieldsData.Type = "customerpayment";

      // Replaces the empty Lineitems made by the parameterless constructor, so the list holds
      // exactly one Item for this receipt.
      LineitemData = new Lineitems(r);
    }


    [JsonProperty("fields")]
    public Fields FieldsData { get; set; }

    [JsonProperty("lineitems")]
    public Lineitems LineitemData { get; set; }


    public static List<CustomerPayment> ConvertToNetSuiteCustomerPayments(List<Receipt> receipts)
    {
      var result = new List<CustomerPayment>();

      foreach (var r in receipts)
      {
        result.Add(new CustomerPayment(r));
      }

      return result;
    }


    public class Fields
    {
      public Fields()
      {
        Date = "";
        TransactionIdZenlavo = "";
        Checknum = "";
        CustomerIdZenlavo = "";
        PaymentAmount = "";
        PaymentMethod = "";
        Memo = "";
        Type = "";
      }


      [JsonProperty("Date")]
      public string Date { get; set; }

      [JsonProperty("Transaction_ID_ZENLAVO")]
      public string TransactionIdZenlavo { get; set; }

      [JsonProperty("checknum")]
      public string Checknum { get; set; }

      [JsonProperty("Customer_ID_ZENLAVO")]
      public string CustomerIdZenlavo { get; set; }

      [JsonProperty("Payment amount")]
      public string PaymentAmount { get; set; }

      [JsonProperty("payment method")]
      public string PaymentMethod { get; set; }

      [JsonProperty("memo")]
      public string Memo { get; set; }

      [JsonProperty("type")]
      public string Type { get; set; }

      [JsonProperty("Customer Deposit")]
      public bool CustomerDeposit { get; set; }
    }


    public class Lineitems
    {
      public Lineitems()
      {
        Item = new List<Item>();
      }


      public Lineitems(Receipt r) : this()
      {
        var i = new Item(r);
        Item.Add(i);
      }


      [JsonProperty("item")]
      public List<Item> Item { get; set; }
    }


    public class Item
    {
      public Item()
      {
        Amount = "";
        Doc = "";
        Discount = "";
      }


      public Item(Receipt r)
      {
        // When the total is zero the discount is sent as the amount, e.g. Tot_Amt 0 and Disc_Amt
        // 15 give amount "15" and discount "15", while Tot_Amt 120 gives amount "120"; Doc is the
        // invoice number the payment applies to.
        Amount = (r.Tot_Amt == 0 ? r.Disc_Amt : r.Tot_Amt).ToString();
        Doc = r.Inv_Num;
        Discount = r.Disc_Amt.ToString();
      }


      [JsonProperty("amount")]
      public string Amount { get; set; }

      [JsonProperty("doc")]
      public string Doc { get; set; }

      [JsonProperty("discount")]
      public string Discount { get; set; }
    }
  }
}
