/*
 * Holds the criteria for a customer search and turns them into SQL. Reset clears every criterion.
 * ApplyFilters appends an AND fragment to SqlCommand.CommandText, in order, for each criterion
 * that is set. Most criteria go through the inherited AddInClause, AddRangeClause, AddLikeClause
 * and AddTelephoneLikeClause helpers, and the rest are written by hand with named parameters. Some
 * hand-written branches raise FilterActive and others do not, so FilterActive reflects only part
 * of what is applied. Two conditions at the end are appended on every call, whatever the criteria.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using M = Zenlavo.Model;

namespace Zenlavo.Model.Find
{
    public class CustomerFind : AbstractFindFilter
    { 
        /// <summary>
        /// Calling Reset here gives a new instance the same starting state as a cleared one,
        /// including non-null range objects.
        /// </summary>
        public CustomerFind() : base("rf_fv_Customer", "[Customer].[SeqNum]", "CF", null)
        {
            Reset();
        }

        protected override string RefreshListColumn  { get { return "[Customer].[SeqNum]"; } }

        /// <summary>
        /// Each of these three selects a customer kind by the first character of P_Type. Null and
        /// false act alike and leave that kind out of the list.
        /// </summary>
        public bool? ShowMain { get; set; }
        public bool? ShowBranch { get; set; }
        public bool? ShowStandAlone { get; set; }

        public List<int> Stores { get; set; }
        public string SalesPerson { get; set; }
        public bool? ActiveOnly { get; set; }
        public bool? MailingCustomersOnly { get; set; }
        /// <summary>
        /// ApplyFilters knows three values here: 0, 1 and 2. Any other number, or null, adds no
        /// CMProspect condition from this property.
        /// </summary>
        public int? IncludeProspects { get; set; }
        public bool? RecentEditedOnly { get; set; }
        public bool? RecentAddedOnly { get; set; }

        public ValueRange<Date> DateEntered { get; set; }
        public ValueRange<Date> MemberSince { get; set; }
        public ValueRange<Date> RenewalDate { get; set; }
        public ValueRange<Date> LastPurchase { get; set; }

        public List<int> CustomerTypes { get; set; }

        public string BusinessSold { get; set; }
        public string BusinessShip { get; set; }

        public string CustomerName { get; set; }
        public string CustomerAddress1 { get; set; }
        public string CustomerAddress2 { get; set; }
        public string CustomerCity { get; set; }
        public string CustomerState { get; set; }
        public string CustomerCountry { get; set; }
        public ValueRange<string> CustomerZip { get; set; }

        public string ShipName { get; set; }
        public string ShipAddress1 { get; set; }
        public string ShipAddress2 { get; set; }
        public string ShipCity { get; set; }
        public string ShipState { get; set; }
        public string ShipCountry { get; set; }
        public ValueRange<string> ShipZip { get; set; }

        public string Telephone1 { get; set; }
        public string Telephone2 { get; set; }
        public string Telephone3 { get; set; }
        public string Telephone4 { get; set; }
        public string Telephone5 { get; set; }
        public string Email { get; set; }
        public string Contact1 { get; set; }
        public string Contact2 { get; set; }
        public int? OwnerID { get; set; }
        public int? MemberID { get; set; }

        /// <summary>
        /// Scalar and list criteria go back to null, which ApplyFilters treats as unset. Each range
        /// criterion gets a fresh ValueRange instance, so the range properties are not null
        /// afterwards.
        /// </summary>
        public override void Reset()
        {
            ShowMain = null;
            ShowBranch = null;
            ShowStandAlone = null;
            Stores = null;
            SalesPerson = null;
            ActiveOnly = null;
            MailingCustomersOnly = null;
            IncludeProspects = null;
            RecentEditedOnly = null;
            RecentAddedOnly = null;
            DateEntered = new ValueRange<Date>();
            MemberSince = new ValueRange<Date>();
            RenewalDate = new ValueRange<Date>();
            LastPurchase = new ValueRange<Date>();
            CustomerTypes = null;
            BusinessSold = null;
            BusinessShip = null;
            CustomerName = null;
            CustomerAddress1 = null;
            CustomerAddress2 = null;
            CustomerCity = null;
            CustomerState = null;
            CustomerCountry = null;
            CustomerZip = new ValueRange<string>();
            ShipName = null;
            ShipAddress1 = null;
            ShipAddress2 = null;
            ShipCity = null;
            ShipState = null;
            ShipCountry = null;
            ShipZip = new ValueRange<string>();
            Telephone1 = null;
            Telephone2 = null;
            Telephone3 = null;
            Telephone4 = null;
            Telephone5 = null;
            Email = null;
            Contact1 = null;
            Contact2 = null;
            OwnerID = null;
            MemberID = null;
        }

        protected override void ApplyFilters()
        {
            // The fourth argument is true only when a store list is given and its count equals the
            // number of stores returned by Store.List(). With null Stores it is false.
            AddInClause("[Customer].[StoreCode]", Stores, true, Stores != null && Stores.Count == M.Common.Store.List().Count);

            if (!string.IsNullOrWhiteSpace(SalesPerson))
            {
                // Both salesman columns are compared against the same parameter, so a customer
                // matches when the name is in either slot.
                SqlCommand.CommandText += " AND ([Customer].Salesman1=@SalesPerson OR [Customer].Salesman2=@SalesPerson) ";
                SqlHelper.AddWithValue(SqlCommand, "@SalesPerson", SalesPerson);
                FilterActive = true;
            }

            // Collects the quoted type codes for the ticked kinds. Example: ShowMain true,
            // ShowBranch true and ShowStandAlone null give 'M','C' and the clause IN ('M','C').
            // FilterActive is set because only two of the three kinds were chosen.
            var types = new List<string>();
            string typecl = null;
            if (ShowMain.HasValue)
            {
                if (ShowMain.Value)
                {
                    types.Add("'M'");
                }
            }
            if (ShowBranch.HasValue)
            {
                if (ShowBranch.Value)
                {
                    types.Add("'C'");
                }
            }
            if (ShowStandAlone.HasValue)
            {
                if (ShowStandAlone.Value)
                {
                    types.Add("'P'");
                }
            }
            if (types.Count > 0)
            {
                typecl = string.Join(",", types.ToArray());
            }
            // With no kind ticked no clause is added, so every kind is returned. With all three
            // ticked the clause is added but FilterActive stays as it was.
            if (typecl != null)
            {
                SqlCommand.CommandText += " AND SUBSTRING([Customer].[P_Type],1,1) IN (" + typecl + ") ";
                if (types.Count != 3)
                {
                    FilterActive = true;
                }
            }

            // ActiveOnly adds its Status condition without touching FilterActive, unlike
            // MailingCustomersOnly on the next line.
            if (ActiveOnly.HasValue) { if (ActiveOnly.Value) { SqlCommand.CommandText += " AND [Customer].[Status]=1 "; } }
            if (MailingCustomersOnly.HasValue) { if (MailingCustomersOnly.Value) { SqlCommand.CommandText += " AND [Customer].[AllowMail]=1 "; FilterActive = true; } }

            if (IncludeProspects.HasValue)
            {
                // Option 0 keeps CMProspect 0, option 1 admits 0 and 1, and option 2 keeps only 1.
                // Only option 2 marks FilterActive.
                switch (IncludeProspects.Value)
                {
                    case 0: SqlCommand.CommandText += " AND [Customer].[CMProspect]=0 "; break;
                    case 1: SqlCommand.CommandText += " AND [Customer].[CMProspect] IN (0,1) "; break;
                    case 2: SqlCommand.CommandText += " AND [Customer].[CMProspect]=1 "; FilterActive = true; break;
                }
            }

            // Both recent-change filters match SeqNum against TableID rows in RecordChanges with
            // TableEquate = 1. Edited means a non-empty FieldChanged other than INSERT. Added
            // means INSERT rows whose Reference is not MANUAL.
            if (RecentEditedOnly.HasValue) { if (RecentEditedOnly.Value) { SqlCommand.CommandText += " AND [Customer].[SeqNum] In (Select TableID From RecordChanges With (NoLock) Where TableEquate = 1 And FieldChanged <> '' And FieldChanged <> 'INSERT')"; FilterActive = true; } }
            if (RecentAddedOnly.HasValue) { if (RecentAddedOnly.Value) { SqlCommand.CommandText += " AND [Customer].[SeqNum] IN (Select TableID From RecordChanges With (NoLock) Where TableEquate = 1 And FieldChanged = 'INSERT' And Reference <> 'MANUAL') "; FilterActive = true; } }

            // The date ranges pass false as a third argument, which the zip ranges below leave
            // out.
            AddRangeClause("[Customer].[DateEntered]", DateEntered, false);
            AddRangeClause("[Customer].[MemberSince]", MemberSince, false);
            AddRangeClause("[Customer].[RenewalDate]", RenewalDate, false);
            AddRangeClause("[Customer].[LastOrderDate]", LastPurchase, false);

            // The fourth argument compares the number of chosen customer types with the count from
            // JobType.List().
            AddInClause("[Customer].[Cust_Type]", CustomerTypes, true, CustomerTypes != null && CustomerTypes.Count == M.Common.JobType.List().Count);

            AddLikeClause("[Customer].[Cust_Name]", CustomerName);
            AddLikeClause("[Customer].[Cust_Addr1]", CustomerAddress1);
            AddLikeClause("[Customer].[Cust_Addr2]", CustomerAddress2);
            AddLikeClause("[Customer].[City]", CustomerCity);
            AddLikeClause("[Customer].[State]", CustomerState);
            AddRangeClause("[Customer].[Zip]", CustomerZip);
            AddLikeClause("[Customer].[Country]", CustomerCountry);

            AddLikeClause("[Customer].[Ship_Name]", ShipName);
            AddLikeClause("[Customer].[Ship_Addr1]", ShipAddress1);
            AddLikeClause("[Customer].[Ship_Addr2]", ShipAddress2);
            AddLikeClause("[Customer].[Ship_City]", ShipCity);
            AddLikeClause("[Customer].[Ship_State]", ShipState);
            AddLikeClause("[Customer].[Ship_Country]", ShipCountry);
            AddRangeClause("[Customer].[Ship_Zip]", ShipZip);

            AddLikeClause("[Customer].[Bus_Sold]", BusinessSold);
            AddLikeClause("[Customer].[Bus_Ship]", BusinessShip);

            // Telephone4 and Telephone5 map to the Tele4 and Tele5 columns, not to columns named
            // like the properties.
            AddTelephoneLikeClause("[Customer].[Telephone1]", Telephone1);
            AddTelephoneLikeClause("[Customer].[Telephone2]", Telephone2);
            AddTelephoneLikeClause("[Customer].[Telephone3]", Telephone3);
            AddTelephoneLikeClause("[Customer].[Tele4]", Telephone4);
            AddTelephoneLikeClause("[Customer].[Tele5]", Telephone5);
            AddLikeClause("[Customer].[Email]", Email);
            AddLikeClause("[Customer].[Contact1]", Contact1);
            AddLikeClause("[Customer].[Contact2]", Contact2);

            // A zero OwnerID is treated like null. Otherwise the owning customer itself (SeqNum)
            // matches, and so does every customer whose OwnerID points to it.
            if (OwnerID.HasValue)
            {
                if (OwnerID.Value != 0)
                {
                    SqlCommand.CommandText += " AND ([Customer].[SeqNum]=@OwnerID OR [Customer].[OwnerID]=@OwnerID) ";
                    SqlHelper.AddWithValue(SqlCommand, "@OwnerID", OwnerID);
                    FilterActive = true;
                }
            }
            // Same pattern as OwnerID: a MemberID of zero adds nothing. Otherwise the member
            // itself matches, and so do customers whose ReferringMember equals it.
            if (MemberID.HasValue)
            {
                if (MemberID.Value != 0)
                {
                    SqlCommand.CommandText += " AND ([Customer].[SeqNum]=@MemberID OR [Customer].[ReferringMember]=@MemberID) ";
                    SqlHelper.AddWithValue(SqlCommand, "@MemberID", MemberID);
                    FilterActive = true;
                }
            }

            // Appended on every call, whatever the criteria, and without setting FilterActive.
            SqlCommand.CommandText += " AND [Customer].[Cust_Name] != '**NONAME**'";

            // CMProspect values 2 and 3 go to AddNotInClause on every call, independently of the
            // IncludeProspects choice above.
            AddNotInClause("[Customer].[CMProspect]", new List<int> { 2, 3 } , true);
        }
    }
}
