/*
 * Loads customer rows for a grid from the customer table with one SELECT, turning each reader row
 * into a CustomerDataRow and then filling in derived name and county fields. Query gives the
 * caller's CustomerFind a new command and sets the base SELECT on it. It then lets the find object
 * add its filter and reads every row through the internal constructor, which maps fixed column
 * ordinals to properties. After reading, a parallel pass splits the stored bill-to and ship-to
 * names into first and last names and looks up both counties. The column order in the SELECT and
 * the ordinals in the constructor must match one to one.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Resolvers;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading.Tasks;
using Zenlavo.Communication.Center;
using Zenlavo.Database;

namespace Zenlavo.Model.GridDataSources
{
    /// <summary>
    /// One customer as shown in a grid; Equals and GetHashCode use SeqNum alone, so two rows with
    /// the same SeqNum count as equal even when their other fields differ.
    /// </summary>
    public class CustomerDataRow : ICommunicationsCounts
    {
        /// <summary>
        /// Sets every string to empty and every Has* count to -1, so no string property is null and
        /// any count not loaded from the reader stays -1.
        /// </summary>
        private CustomerDataRow()
        {
            SeqNum = 0;
            Firstname = "";
            Lastname = "";
            BusinessName = "";
            Address1 = "";
            Address2 = "";
            City = "";
            State = "";
            Zip = "";
            County = "";
            Country = "";
            ShipFirstname = "";
            ShipLastname = "";
            ShipBusinessName = "";
            ShipAddress1 = "";
            ShipAddress2 = "";
            ShipCity = "";
            ShipState = "";
            ShipZip = "";
            ShipCounty = "";
            ShipCountry = "";
            Telephone1 = "";
            Telephone2 = "";
            Telephone3 = "";
            Email = "";
            Contact1 = "";
            Contact2 = "";
            CustomerType = "";
            Prospect = ProspectFlag.Customer;
            MemberType = MemberType.Main;
            Store = 0;
            Salesperson1 = "";
            Salesperson2 = "";
            Active = false;
            HasAttachments = -1;
            HasNotes = -1;
            HasRemarks = -1;
            HasContacts = -1;
            HasPDFHistory = -1;
            HasOrderTracking = -1;
            HasInterofficeMail = -1;
            SaveName = "";
            SaveShipName = "";
            HoldTypeSeqNum = 0;
            HoldTypeName = "";
            MemberClientCredit = false;
            ReferringMember = 0;
            ReferringMemberName = "";
        }

        /// <summary>
        /// Maps reader columns by ordinal, from 0 for SeqNum to 45 for the referring member name,
        /// so it depends on the exact column order of the SELECT in Query. GetString throws on a
        /// database NULL, which is why the SELECT wraps the job type, hold description and
        /// referring member name in IsNull, COALESCE or CASE. Any throw ends the read loop, and the
        /// catch in Query then returns an empty list.
        /// </summary>
        internal CustomerDataRow(SqlDataReader rs, Dictionary<int, StoreDisplay> instoreDCT) : this()
        {
            SeqNum = rs.GetInt32(0);
            // The raw stored name goes into SaveName; Firstname and Lastname stay empty here and
            // are filled only by the split in Query.
            SaveName = rs.GetString(1);
            BusinessName = rs.GetString(2);
            Address1 = rs.GetString(3);
            Address2 = rs.GetString(4);
            City = rs.GetString(5);
            State = rs.GetString(6);
            Zip = rs.GetString(7);
            Country = rs.GetString(8);
            SaveShipName = rs.GetString(9);
            ShipBusinessName = rs.GetString(10);
            ShipAddress1 = rs.GetString(11);
            ShipAddress2 = rs.GetString(12);
            ShipCity = rs.GetString(13);
            ShipState = rs.GetString(14);
            ShipZip = rs.GetString(15);
            ShipCountry = rs.GetString(16);
            Telephone1 = rs.GetString(17);
            Telephone2 = rs.GetString(18);
            Telephone3 = rs.GetString(19);
            Email = rs.GetString(20);
            Contact1 = rs.GetString(21);
            Contact2 = rs.GetString(22);
            // Column 23 is the job type's full name from the left join, or empty when no job type
            // matches the customer's type.
            CustomerType = rs.GetString(23);
            // Enum and bool columns are converted from their stored string or byte form, with
            // Utilities.ConvertType given a default of the target type as its second argument.
            MemberType = MemberTypeExtension.FromDatabaseString(rs.GetString(24));
            Prospect = Utilities.ConvertType(rs.GetByte(25), ProspectFlag.Customer);
            Store = rs.GetInt32(26);
            Salesperson1 = rs.GetString(27);
            Salesperson2 = rs.GetString(28);
            Active = Utilities.ConvertType(rs.GetByte(29), true);
            HasAttachments = rs.GetInt32(30);
            HasNotes = rs.GetInt32(31);
            HasRemarks = rs.GetInt32(32);
            HasContacts = rs.GetInt32(33);
            HasInterofficeMail = rs.GetInt32(36);
            // The inserted and last-changed dates go through SqlHelper.GetNullableDate into
            // DateTime? properties, so these two can be null.
            InsertedDateTime = SqlHelper.GetNullableDate(rs, 37);
            InsertedBy = rs.GetString(38);
            LastChangedDateTime = SqlHelper.GetNullableDate(rs, 39);
            LastChangedBy = rs.GetString(40);
            HoldTypeSeqNum = rs.GetInt32(41);
            HoldTypeName = rs.GetString(42);
            MemberClientCredit = Utilities.ConvertType(rs.GetByte(43), true);
            ReferringMember = rs.GetInt32(44);
            ReferringMemberName = rs.GetString(45);
            // The store captions come from the dictionary that Query loads once and passes to
            // every row, so no per-row store lookup hits the database here.
            var storeResult = StoreResolver.ResolveDisplayStore(Store, instoreDCT, false);
            StoreCaptionLong = storeResult.StoreCaptionLong;
            StoreCaptionShort = storeResult.StoreCaptionShort;
        }

        public int SeqNum { get; private set; }
        public string SaveName { get; set; }
        public string Firstname { get; private set; }
        public string Lastname { get; private set; }
        public string BusinessName { get; private set; }
        public string Address1 { get; private set; }
        public string Address2 { get; private set; }
        public string City { get; private set; }
        public string State { get; private set; }
        public string Zip { get; private set; }
        public string County { get; private set; }
        public string Country { get; private set; }
        public string SaveShipName { get; set; }
        public string ShipFirstname { get; private set; }
        public string ShipLastname { get; private set; }
        public string ShipBusinessName { get; private set; }
        public string ShipAddress1 { get; private set; }
        public string ShipAddress2 { get; private set; }
        public string ShipCity { get; private set; }
        public string ShipState { get; private set; }
        public string ShipZip { get; private set; }
        public string ShipCounty { get; private set; }
        public string ShipCountry { get; private set; }
        public string Telephone1 { get; private set; }
        public string Telephone2 { get; private set; }
        public string Telephone3 { get; private set; }
        public string Email { get; private set; }
        public string Contact1 { get; private set; }
        public string Contact2 { get; private set; }
        public string CustomerType { get; private set; }
        public ProspectFlag Prospect { get; private set; }
        public MemberType MemberType { get; private set; }
        public int Store { get; private set; }
        public string Salesperson1 { get; private set; }
        public string Salesperson2 { get; private set; }
        public bool Active { get; private set; }
        public int HasAttachments { get; private set; }
        public int HasNotes { get; private set; }
        public int HasRemarks { get; private set; }
        public int HasContacts { get; private set; }
        public int HasPDFHistory { get; private set; }
        public int HasOrderTracking { get; private set; }
        public int HasInterofficeMail { get; private set; }
        public DateTime? InsertedDateTime { get; private set; }
        public string InsertedBy { get; private set; }
        public DateTime? LastChangedDateTime { get; private set; }
        public string LastChangedBy { get; private set; }
        public int HoldTypeSeqNum { get; private set; }
        public string HoldTypeName { get; private set; }
        public bool MemberClientCredit { get; private set; }
        public int ReferringMember { get; private set; }
        public string ReferringMemberName { get; private set; }
        public string StoreCaptionLong { get; set; }
        public string StoreCaptionShort { get; set; }

        /// <summary>
        /// Uses only the split names, so a row built by the reader constructor alone shows as
        /// empty. Example: Firstname "" and Lastname "Smith" give " Smith", trimmed to "Smith".
        /// </summary>
        public override string ToString()
        {
            return (Firstname + " " + Lastname).Trim();
        }

        /// <summary>
        /// Two rows are equal when both are CustomerDataRow objects with the same SeqNum; this
        /// agrees with GetHashCode below.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is CustomerDataRow && ((CustomerDataRow)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Returns an empty list both when customerFind is null and when any step of the load
        /// throws, so a caller cannot tell a failure from a search with no matches.
        /// </summary>
        public static List<CustomerDataRow> Query(CustomerFind customerFind)
        {
            var customers = new List<CustomerDataRow>();

            if (customerFind != null)
            {
                try
                {
                    // The new command is stored on customerFind so that its filter can be built on
                    // it, and the using disposes it when loading ends, so customerFind.SqlCommand
                    // refers to a disposed command after Query returns.
                    using (var sqlCommand = customerFind.SqlCommand = DbLogon.SqlCommand)
                    {
                        // NOTE THE OFFSETS BELOW MUST BE KEPT IN SYNC WITH CONSTRUCTOR ABOVE DataRow(SqlDataReader rs)
                        customerFind.SqlCommand.CommandText = "SELECT [Customer].[SeqNum],[Customer].[Cust_Name],[Customer].[Bus_sold],[Customer].[Cust_Addr1],[Customer].[Cust_Addr2],[Customer].[City],[Customer].[State],[Customer].[Zip],[Customer].[Country],[Customer].[Ship_Name],[Customer].[Bus_Ship],[Customer].[Ship_Addr1],[Customer].[Ship_Addr2],[Customer].[Ship_City],[Customer].[Ship_State],[Customer].[Ship_Zip],[Customer].[Ship_Country],[Customer].[Telephone1],[Customer].[Telephone2],[Customer].[Telephone3],[Customer].[Email],[Customer].[Contact1],[Customer].[Contact2],IsNull([JobType].[JobTypeFullName],'') AS [JobType],[Customer].[P_Type],[Customer].[CMProspect],[Customer].[StoreCode],[Customer].[Salesman1],[Customer].[Salesman2],[Customer].[Status],(SELECT COUNT(*) FROM[dbo].[ZENLAVOPict] WITH(NOLOCK) WHERE [ZENLAVOPict].[ParamOne]=[Customer].[SeqNum] AND [ZENLAVOPict].[InvType] = 19) AS [HasAttachments],(SELECT COUNT(*) FROM[dbo].[Comments] WITH(NOLOCK) WHERE [FileCode]='039' AND [RecSeqNum]=[Customer].[SeqNum]) AS [HasNotes],(SELECT COUNT(*) FROM[dbo].[CMNOTES] WITH(NOLOCK) WHERE [RelatedTable]= 1 AND [RelatedTableID]=[Customer].[SeqNum])  AS [HasRemarks],(SELECT COUNT(*) FROM[dbo].[CMCNTCTS] WITH(NOLOCK) WHERE [RelatedTable]= 1 AND [RelatedTableID]=[Customer].[SeqNum]) AS [HasContacts],(SELECT COUNT(*) FROM[dbo].[PDFHistory] WITH(NOLOCK) WHERE [SourceTable]= 1 AND [SourceID]=[Customer].[SeqNum]) AS [HasPDFHistory],(SELECT COUNT(*) FROM[dbo].[OrderTracking] WITH(NOLOCK) WHERE([SourceTable]=1 AND [SourceID]=[Customer].[SeqNum]) OR ([DestinationTable]=1 AND [DestinationID]=[Customer].[SeqNum])) AS [HasOrderTracking],(SELECT COUNT(*) FROM[dbo].[RFMSMAIL] WITH(NOLOCK) WHERE [TableName]='Customer' AND [RelatedTableID]=[Customer].[SeqNum]) AS [HasInterofficeMail],[Customer].[InsertedDateTime],[Customer].[InsertedBy],[Customer].[LastChangedDateTime],[Customer].[LastChangedBy],[Customer].[HoldTypeSeqNum],COALESCE([Holds].[Description],''),[Customer].[MemberClientCredit], [Customer].[ReferringMember], Case When [Customer].[ReferringMember] != 0 Then [rf_vMemberClientList].[MemberName] Else '' End FROM [dbo].[customer] WITH(NOLOCK) LEFT OUTER JOIN [JobType] WITH(NOLOCK) ON [Customer].[Cust_Type]=[JobType].[JobType] LEFT OUTER JOIN [Holds] WITH(NOLOCK) ON [Customer].[HoldTypeSeqNum]=[Holds].[SeqNum] LEFT OUTER JOIN [rf_vMemberClientList] WITH(NOLOCK) ON [Customer].[SeqNum] = [rf_vMemberClientList].[CustSeqNum]";

                        // BuildFilter is called only after the base SELECT text is in place on the
                        // command.
                        customerFind.BuildFilter(false);

                        Dictionary<int, StoreDisplay> storeDct;
                        // The store dictionary is loaded once per query and shared by every row
                        // the constructor builds.
                        storeDct = StoreResolver.GetStoresDct();
                        using (var sr = customerFind.SqlCommand.ExecuteReader())
                        {
                            // Each reader row becomes one list entry, in the order the database
                            // returns them.
                            while (sr.Read())
                                customers.Add(new CustomerDataRow(sr, storeDct));
                        }
                        // The county dictionary is loaded once before the parallel pass and is
                        // only read inside it.
                        var countyDct = Zenlavo.Model.Common.County.GetCountyDct();
                        // Reformat Name/ ShipName      
                        Parallel.ForEach(customers, r =>
                        {
                            // FIRST/LAST NAME
                            var names = Customer.Split(r.SaveName);
                            // Each parallel iteration writes only to its own row, so the rows
                            // share no mutable state. names[0] is taken as the first name and
                            // names[1] as the last name, so Customer.Split must return at least
                            // two entries.
                            r.Firstname = names[0];
                            r.Lastname = names[1];

                            // SHIP_FIRST / SHIP_LAST
                            names = Customer.Split(r.SaveShipName);
                            r.ShipFirstname = names[0];
                            r.ShipLastname = names[1];

                            // COUNTY
                            r.County = Zenlavo.Model.Common.County.GetCountyName(r.City, r.State, r.Zip, countyDct);
                            // Both the bill-to and ship-to counties are looked up from city, state
                            // and zip against the shared countyDct.
                            r.ShipCounty = Zenlavo.Model.Common.County.GetCountyName(r.ShipCity, r.ShipState, r.ShipZip, countyDct);
                        });
                    }
                }
                catch (Exception)
                {
                    // Any failure, including a NULL in a GetString column or an error in the
                    // parallel pass, discards rows already read.
                    customers = new List<CustomerDataRow>();
                }
            }

            // The list keeps the reader's row order; the parallel pass changes fields only, not
            // order.
            return customers;
        }
    }
}
