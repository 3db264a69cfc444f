/*
 * Maps domain customer records to the customer JSON payload. Each Customer wraps a Fields object
 * under "fields", and the copy constructor fills in the ID, name, contact and billing values and
 * sets type to "customer". ConvertToNetSuiteCustomers maps a list one to one, in order.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model;
using Zenlavo.Model.Common;


namespace Zenlavo.NetSuites
{
  public class Customer
  {

    public Customer()
    {
      Fields = new Fields();
    }


    public Customer(Model.Common.Customer customer) : this()
    {
      Fields.CustomerIdZenlavo = customer.SeqNum.ToString();
      Fields.Name = customer.Cust_Name;
      Fields.Email = customer.EMail;
      Fields.Phone = customer.Telephone1;
      Fields.Billaddr1 = customer.Cust_Addr1;
      Fields.Billcity = customer.City;
      Fields.Billzip = customer.Zip.ToString();
      Fields.Type = "customer";
    }


    public static List<Customer> ConvertToNetSuiteCustomers(List<Model.Common.Customer> customers)
    {
      var result = new List<Customer>();

      foreach (var customer in customers)
      {
        // A null list throws in the foreach, and a null element throws inside the constructor when
        // its SeqNum is read.
        result.Add(new Customer(customer));
      }

      return result;
    }


    [JsonProperty("fields")]
    public Fields Fields { get; set; }
  }

  /// <summary>
  /// Namespace-level Fields used only by Customer, separate from the nested Fields classes of
  /// CustomerPayment and Invoice; every string starts as "", so values the copy constructor does
  /// not set, such as billaddressee and vatregnumber, serialize as "" rather than null.
  /// </summary>
  public class Fields
  {
    public Fields()
    {
      CustomerIdZenlavo = "";
      Name = "";
      Email = "";
      Phone = "";
      Billaddressee = "";
      Billaddr1 = "";
      Billcity = "";
      Billzip = "";
      Vatregnumber = "";
      Type = "";
    }


    [JsonProperty("Customer_Id_Zenlavo")]
    public string CustomerIdZenlavo { get; set; }

    [JsonProperty("Name")]
    public string Name { get; set; }

    [JsonProperty("Email")]
    public string Email { get; set; }

    [JsonProperty("Phone")]
    public string Phone { get; set; }

    [JsonProperty("billaddressee")]
    public string Billaddressee { get; set; }

    [JsonProperty("billaddr1")]
    public string Billaddr1 { get; set; }

    [JsonProperty("billcity")]
    public string Billcity { get; set; }

    [JsonProperty("billzip")]
    public string Billzip { get; set; }

    [JsonProperty("vatregnumber")]
    public string Vatregnumber { get; set; }

    [JsonProperty("type")]
    public string Type { get; set; }
  }
}
