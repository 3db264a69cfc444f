/*
 * Builds the JSON payload for an invoice from an invoice Header. The Header constructor copies
 * dates, IDs and totals into Fields, then loads the invoice's product lines through Lineitems.
 * Lineitems looks up a cross-reference ID for each product. The constructor then derives a tax
 * percentage and moves the first discount line to the end. ConvertToNetSuiteInvoice keeps only
 * invoices that produced at least one line. A product with no cross-reference still becomes a line
 * with item "0" and is also recorded in ProductsWithNoNetsuiteMapping.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;


namespace Zenlavo.NetSuites
{
  [JsonObject]
  public class Invoice
  {
    public Invoice(Header h) : this()
    {
      // Dates are sent as day/month/year with slashes, and a null date becomes "".
      FieldsData.Date = h.Del_Date != null ? h.Del_Date.ToSlashDelimitedDDMMYYYY() : "";
      FieldsData.DueDate = h.Prom_Date != null ? h.Prom_Date.ToSlashDelimitedDDMMYYYY() : "";
      FieldsData.TransactionIdZenlavo = h.SeqNum.ToString();
      FieldsData.InvoiceNumber = h.Inv_Num;
      // We need to send PO Number as Long for version 2.0 
      FieldsData.PO = h.LongPONum;
      FieldsData.Name = h.Cust_Name;
      FieldsData.SalesRepIdZenlavo = Utilities.Base64Encode(h.Salesman1); //Sending base64encoded value for international customers; NS can't handle special characters
      FieldsData.CustomerIdZenlavo = h.CustSeqNum.ToString();
      // customer_sale call back makes this a -1, so we need to allow the -1 as valid
      // and not make it default to 0, so that the retail customer is handled correctly as 
      // a default result
      if (string.Equals(FieldsData.CustomerIdZenlavo, "0"))
        FieldsData.CustomerIdZenlavo = "-1";
      FieldsData.InvoiceTotal = h.Grand_Inv_Total;
      FieldsData.CCTax = h.CC_Tax;
      FieldsData.Balance = h.Balance;
      FieldsData.Memo = h.JobNumber;
      FieldsData.Type = "invoice";
      FieldsData.Email = h.Email;

      LineitemsData = new Lineitems(h);

      // Tax percentage is tax over the pre-tax total, e.g. Grand_Inv_Total 110 and CC_Tax 10 give
      // 10 / 100 * 100 = 10; when the pre-tax total is zero the property keeps its default of 0
      // and no division happens.
      if ((h.Grand_Inv_Total - h.CC_Tax) != 0)
        FieldsData.TaxPercentage = (h.CC_Tax / (h.Grand_Inv_Total - h.CC_Tax)) * 100;
      if (LineitemsData.Items.Count > 0)
      {
        // Only the first line whose description contains "discount", in any case, is moved; the
        // break matters because removing and appending shifts the indexes, and continuing would
        // revisit the moved line at the end.
        for (int i = 0; i < LineitemsData.Items.Count; i++)
        {
          if (
            LineitemsData.Items[i].Description.IndexOf(
              "discount", StringComparison.OrdinalIgnoreCase) > -1)
          {
            // Move the discount to the last Lineitem.
            var discount = LineitemsData.Items[i];
            LineitemsData.Items.RemoveAt(i);
            LineitemsData.Items.Add(discount);
            break;
          }
        }
      }
    }


    public Invoice()
    {
      FieldsData = new Fields();
      LineitemsData = new Lineitems();
    }


    [JsonProperty("fields")]
    public Fields FieldsData { get; set; }

    [JsonProperty("lineitems")]
    public Lineitems LineitemsData { get; set; }


    public static List<Invoice> ConvertToNetSuiteInvoice(List<Header> headers)
    {
      var result = new List<Invoice>();

      foreach (var h in headers)
      {
        var invoice = new Invoice(h);
        // An invoice whose number has no product lines is left out of the result.
        if (invoice.LineitemsData.Items.Count != 0)
        {
          result.Add(new Invoice(h));
        }
      }

      return result;
    }


    public class Fields
    {
      private string _email = "";

      public Fields()
      {
        Date = "";
        DueDate = "";
        TransactionIdZenlavo = "";
        InvoiceNumber = "";
        Name = "";
        CustomerIdZenlavo = "";
        SalesRepIdZenlavo = "";
        Memo = "";
        Type = "";
        //Tax Percentage and balance should be zero if values are not set.
        InvoiceTotal = 0;
        CCTax = 0;
        Balance = 0;
        Email = "";
      }


      [JsonProperty("Date")]
      public string Date { get; set; }

      [JsonProperty("Due Date")]
      public string DueDate { get; set; }

      [JsonProperty("Transaction_ID_ZENLAVO")]
      public string TransactionIdZenlavo { get; set; }

      [JsonProperty("Invoice number")]
      public string InvoiceNumber { get; set; }

      [JsonProperty("PO")]
      public string PO { get; set; }

      [JsonProperty("Name")]
      public string Name { get; set; }

      [JsonProperty("Customer_ID_ZENLAVO")]
      public string CustomerIdZenlavo { get; set; }

      [JsonProperty("Sales_Rep_ID_ZENLAVO")]
      public string SalesRepIdZenlavo { get; set; }

      [JsonProperty("Memo")]
      public string Memo { get; set; }

      [JsonProperty("Email")]
      public string Email
      {
        get
        {
          return _email;
        }
        set
        {
          try
          {
            // Keeps only the first address of a semicolon-separated list, e.g. "a@x;b@y" becomes
            // "a@x"; a null value makes Split throw, and the catch then stores null.
            _email = value.Split(';')[0];
          }
          catch (Exception)
          {
            _email = value;
          }
        }
      }

      [JsonProperty("Type")]
      public string Type { get; set; }

      /// <summary>
      /// The internal setters limit writes to code in this assembly, such as the Header
      /// constructor; these values serialize as JSON numbers.
      /// </summary>
      [JsonProperty("Tax Percentage")]
      public double TaxPercentage { get; internal set; }
      [JsonProperty("Invoice Total")]
      public double InvoiceTotal { get; internal set; }
      [JsonProperty("CCTax")]
      public double CCTax { get; internal set; }
      [JsonProperty("Balance")]
      public double Balance { get; internal set; }
    }

    public class Lineitems
    {
      public Lineitems()
      {
        Items = new List<Item>();
        // Each tuple holds product code, style and invoice number, in that order.
        ProductsWithNoNetsuiteMapping = new List<Tuple<string, string, string>>();
      }


      public Lineitems(Header h) : this()
      {
        var products = CustLine.Get(h.Inv_Num);
        var nsxref = new NetSuiteXRef();

        foreach (var p in products)
        {
          Item item = new Item();

          nsxref = NetSuiteXRef.Get(p.Pr_Code, p.Style);

          // An ID of 0 counts as no mapping: the product is recorded, and the line is still added
          // below with item "0".
          if (nsxref.ID == 0)
          {
            Validated = false;
            ProductsWithNoNetsuiteMapping.Add(new Tuple<string, string, string>(p.Pr_Code, p.Style, h.Inv_Num));
          }

          item.ItemItem = nsxref.ID.ToString();
          item.Description = p.Style + " " + p.Color;
          item.Quantity = p.Qty.ToString();
          // The unit rate is the line total divided by the quantity, rounded to 4 places. For
          // example, 100 / 3 gives 33.3333. A zero quantity leaves the rate at its default.
          if (p.Qty != 0)
            item.Rate = MathHelper.Round(p.Line_Tot / p.Qty, 4).ToString();
          item.InvoiceDate = h.Inv_Date != null ? h.Inv_Date.ToSlashDelimitedDDMMYYYY() : "";
          item.DeliveredDate = h.Del_Date != null ? h.Del_Date.ToSlashDelimitedDDMMYYYY() : "";
          // Start and end dates both carry the invoice date, the same value as InvoiceDate.
          item.StartDate = h.Inv_Date != null ? h.Inv_Date.ToSlashDelimitedDDMMYYYY() : "";
          item.EndDate = h.Inv_Date != null ? h.Inv_Date.ToSlashDelimitedDDMMYYYY() : "";
          item.TaxAmount = "0";
          item.TaxPercentage = "0";
          item.LineTotal = p.Line_Tot;

          Items.Add(item);
        }
      }


      private bool Validated { get; set; }

      [JsonProperty("item")]
      public List<Item> Items { get; set; }

      public List<Tuple<string, string, string>> ProductsWithNoNetsuiteMapping { get; set; }
    }

    public class Item
    {
      public Item()
      {
        ItemItem = "";
        Description = "";
        Quantity = "";
        Rate = "";
        StartDate = "";
        EndDate = "";
        TaxPercentage = "";
        TaxAmount = "";
        LineTotal = 0;
      }


      public Item(Header h)
      {
      }


      [JsonProperty("item")]
      public string ItemItem { get; set; }

      [JsonProperty("description")]
      public string Description { get; set; }

      /// <summary>
      /// When Quantity is null the key is left out of the JSON instead of being sent as null.
      /// </summary>
      [JsonProperty("quantity", NullValueHandling = NullValueHandling.Ignore)]
      public string Quantity { get; set; }

      [JsonProperty("rate")]
      public string Rate { get; set; }

      [JsonProperty("start date")]
      public string StartDate { get; set; }

      [JsonProperty("end date")]
      public string EndDate { get; set; }

      [JsonProperty("tax percentage")]
      public string TaxPercentage { get; set; }

      [JsonProperty("tax amount")]
      public string TaxAmount { get; set; }

      [JsonProperty("invoice date")]
      public string InvoiceDate { get; set; }

      [JsonProperty("delivered date")]
      public string DeliveredDate { get; set; }

      [JsonIgnore]
      //we need this to determine whether the line item is empty, and we want to ignore it when sending json to netsuite
      public double LineTotal { set; get; }
    }
  }
}
