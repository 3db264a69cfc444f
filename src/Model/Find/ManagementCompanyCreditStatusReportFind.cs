/*
 * Builds the customer filter for a management company credit status report. It keeps Member and
 * Client customers, optionally limits them to chosen stores, and then either closes the statement
 * or narrows it to one main customer and its referrals.
 */
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.Model.Find
{
  public class ManagementCompanyCreditStatusReportFind : AbstractFindFilter
  {
    public ManagementCompanyCreditStatusReportFind() : base("", "", "", null)
    {
      this.Reset();
    }
    protected override string RefreshListColumn
    {
      get
      {
        return null;
      }
    }
    public List<int> Stores { get; set; }
    public bool CombineStores { get; set; }
    public int MainCustomerSeqNum { get; set; }
    public override void Reset()
    {
      Stores = null;
      CombineStores = false;
      MainCustomerSeqNum = 0;
    }

    protected override void ApplyFilters()
    {
      var pTypes = new List<string>() { "Member", "Client" };
      AddInClause("[Customer].[P_Type]", pTypes);
      // The last argument is true only when Stores holds as many entries as Store.List(true)
      // returns; a null Stores passes false.
      AddInClause("[Customer].[StoreCode]", Stores, true, (Stores != null && Stores.Count == Store.List(true).Count));
      if (MainCustomerSeqNum == 0)
      {
        SqlCommand.CommandText += "); ";
      }
      else
      {
        //include only main customer and child
        SqlCommand.CommandText += " AND (ReferringMember = @P1 OR SeqNum = @P1 ));";
        // @P1 is added once but appears twice in the appended text, so it matches both the main
        // customer's own SeqNum and rows whose ReferringMember points to it.
        SqlCommand.Parameters.AddWithValue("@P1", MainCustomerSeqNum);
      }
    }
  }
}
