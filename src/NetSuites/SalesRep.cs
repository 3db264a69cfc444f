/*
 * Builds the JSON record for a salesman. The SlmnMast constructor splits the name on spaces into
 * first and last name and sends the full name Base64-encoded as the ID, the same encoding Invoice
 * applies to Salesman1. ConvertToNetSuiteSalesReps maps a list one to one. Email stays "" and Type
 * is "salesrep".
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.Utility;


namespace Zenlavo.NetSuites
{
  public class SalesRep
  {
    public SalesRep()
    {
      RecordData = new Record();
    }


    public SalesRep(SlmnMast s) : this()
    {
      // Only the first two words are used, e.g. "X Y Z" gives first name "X" and last name "Y"; a
      // one-word name leaves the last name "".
      var name = s.Salesman.Split(' ');
      if (name.Length > 0)
      {
        RecordData.FirstName = name[0];
        RecordData.LastName = name.Length > 1 ? name[1] : "";
      }

      RecordData.SalesRepIdZenlavo = Utilities.Base64Encode(s.Salesman);
    }


    public static List<SalesRep> ConvertToNetSuiteSalesReps(List<SlmnMast> salesReps)
    {
      var result = new List<SalesRep>();

      foreach (SlmnMast s in salesReps)
      {
        result.Add(new SalesRep(s));
      }

      return result;
    }


    [JsonProperty("record")]
    public Record RecordData { get; set; }


    public class Record
    {
      public Record()
      {
        FirstName = "";
        LastName = "";
        SalesRepIdZenlavo = "";
        Email = "";
        Type = "salesrep";
      }


      [JsonProperty("First Name")]
      public string FirstName { get; set; }

      [JsonProperty("Last Name")]
      public string LastName { get; set; }

      [JsonProperty("Sales_Rep_ID_ZENLAVO")]
      public string SalesRepIdZenlavo { get; set; }

      [JsonProperty("Email")]
      public string Email { get; set; }

      [JsonProperty("Type")]
      public string Type { get; set; }
    }
  }
}
