/*
 * Loads summary rows for orders, web orders, claims and quotes from the database and exposes them
 * as JSON-serializable objects with read-only properties. Query, GetOrders and GetQuotes each fill
 * the BASE_QUERY template with either the header table and its view or the estimate table and its
 * view. They then add filters as command parameters and turn each reader row into an object
 * through the private row constructor. That constructor reads fixed column ordinals, so the
 * BASE_QUERY select list and those ordinals must change together. The two GetOpenOrders methods
 * only preset query parameters and hand off to Query, and the three query methods return an empty
 * list when anything inside them fails.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo;
using Zenlavo.Core.Api.CMM;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Query;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Core.Api.LightWeight
{
    /// <summary>
    /// Equality and hashing both use InvoiceNumber alone, so two instances with the same number,
    /// even an order and a quote, count as one item in sets and dictionaries.
    /// </summary>
    [JsonObject]
    public class LightWeightOrder
    {
        /// <summary>
        /// Json.NET calls this private constructor and then sets the private setters of the
        /// [JsonProperty] members, so any property missing from the JSON keeps the default assigned
        /// here; the row constructor also chains to it, so anything it leaves unset keeps these
        /// values.
        /// </summary>
        [JsonConstructor]
        private LightWeightOrder()
        {
            SeqNum = 0;
            InvoiceNumber = "";
            IsQuote = false;
            IsClaim = false;
            // Defaults to true, so an object deserialized without IsWebOrder, or built from a row
            // whose order type matches none of the row constructor's checks, reports itself as a
            // web order.
            IsWebOrder = true;
            InvoiceType = InvoiceType.OriginalInvoice;
            CustomerType = "";
            OrderDate = "";
            DateEntered = "";
            CustomerFirstName = "";
            CustomerLastName = "";
            CustomerAddress1 = "";
            CustomerAddress2 = "";
            CustomerCity = "";
            CustomerState = "";
            CustomerPostalCode = "";
            CustomerCounty = "";
            Phone1 = "";
            InvoiceTotal = 0;
            GrandInvoiceTotal = 0;
            Email = "";
            Exported = false;
            PSMemberNumber = 0;
            PSMemberName = "";
            PSBusinessName = "";
            JobNumber = "";
            PONumber = "";
            AgeFrom = "";
            Balance = 0;
            OriginalQuoteNum = "";
            DeliveryDate = "";
            SalesPerson1 = "";
            SalesPerson2 = "";
            Store = 0;
            Voided = false;
            // Starts as an empty list so non-quote objects never hold null here; only the quote
            // path in the row constructor replaces it.
            ExportHistory = new List<OrderTrackingHistory>();
            BillingGroup = 0;
        }

        /// <summary>
        /// Reads the row the caller has just advanced with Read(); ordinals 0 to 31 must follow the
        /// BASE_QUERY select list, and orderType comes from the caller, not the row. A DBNull in
        /// any column read with GetString, GetInt32, GetDouble or GetByte makes that getter throw,
        /// which the calling loader catches; the COALESCE wrappers keep the referring-member and
        /// billing-group columns from being NULL.
        /// </summary>
        private LightWeightOrder(SqlDataReader rs, OrderTypeFlag orderType) : this()
        {
            SeqNum = rs.GetInt32(0);
            InvoiceNumber = rs.GetString(1);

            // Set from the row first so that the claim branch below can override it.
            InvoiceType = InvoiceTypeMethods.GetInvoiceType(rs.GetString(2));
            // The checks run in this order and the first match wins; if none match, the three
            // flags keep the defaults from the parameterless constructor.
            if (OrderTypeFlagHelper.IsOrder(orderType))
            {
                IsQuote = false;
                IsWebOrder = false;
                IsClaim = false;
            }
            else if (OrderTypeFlagHelper.IsWebOrder(orderType))
            {
                IsQuote = false;
                IsWebOrder = true;
                IsClaim = false;
            }
            else if (OrderTypeFlagHelper.IsClaim(orderType))
            {
                IsQuote = false;
                IsWebOrder = false;
                IsClaim = true;
                // A claim always reports InvoiceType.Claim, whatever the Inv_Type column held.
                InvoiceType = InvoiceType.Claim;
            }
            else if (OrderTypeFlagHelper.IsQuote(orderType))
            {
                IsQuote = true;
                IsWebOrder = false;
                IsClaim = false;
            }

            // The numeric Job_Type becomes its full name here, and Query's customer-type filter
            // takes that same full name as input.
            CustomerType = JobType.GetCustomerTypeFullName(rs.GetInt32(3));
            OrderDate = rs.GetString(4);
            DateEntered = rs.GetString(5);
            // Math.Round with two digits rounds half to even by default; for example 12.3456
            // becomes 12.35. Balance below is stored as read, without rounding.
            InvoiceTotal = Math.Round(rs.GetDouble(6), 2);
            GrandInvoiceTotal = Math.Round(rs.GetDouble(7), 2);

            string name = rs.GetString(8);
            // The test is case-sensitive and matches the marker anywhere in the name, so such a
            // name marks the order voided even when the Voided column is zero.
            if (name.Contains("VOID"))
            {
                Voided = true;
            }

            // The Voided column at ordinal 29 is read only when the name has not already set the
            // flag, so the column can add a void but never clear one.
            if (!Voided)
            {
                Voided = Utilities.ConvertType<bool>(rs.GetByte(29), false);
            }

            // The raw name, including any void marker, is passed on, and elements 0 and 1 of the
            // result become the first and last name.
            string[] splitName = Customer.Split(name);
            CustomerFirstName = splitName[0];
            CustomerLastName = splitName[1];
            CustomerAddress1 = rs.GetString(9);
            CustomerAddress2 = rs.GetString(10);
            CustomerCity = rs.GetString(11);
            CustomerState = rs.GetString(12);
            CustomerPostalCode = rs.GetString(13);
            Phone1 = rs.GetString(14);
            Email = rs.GetString(15);
            // The byte is converted with false as the fallback value; Query's exported filter for
            // quotes tests this same column against zero.
            Exported = Utilities.ConvertType<bool>(rs.GetByte(16), false);
            PSMemberNumber = rs.GetInt32(17);
            PSMemberName = rs.GetString(18);
            PSBusinessName = rs.GetString(19);
            JobNumber = rs.GetString(20);
            PONumber = rs.GetString(21);
            AgeFrom = rs.GetString(22);
            Balance = rs.GetDouble(23);
            OriginalQuoteNum = rs.GetString(24);
            DeliveryDate = rs.GetString(25);
            SalesPerson1 = rs.GetString(26);
            SalesPerson2 = rs.GetString(27);
            Store = rs.GetInt32(28);
            CustomerCounty = rs.GetString(30);
            BillingGroup = rs.GetInt32(31);

            // Export history needs one more lookup per quote row, made while the outer reader is
            // still open; every other order type keeps the empty list.
            if (IsQuote)
            {
                ExportHistory = OrderTrackingHistory.GetExportedOrders(SeqNum);
            }            
        }

        /// <summary>
        /// SeqNum for the database table
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; private set; }

        /// <summary>
        /// The invoice number
        /// </summary>
        [JsonProperty]
        public string InvoiceNumber { get; private set; }

        /// <summary>
        /// True if the order is a quote, flase otherwise
        /// </summary>
        [JsonProperty]
        public bool IsQuote { get; private set; }

        /// <summary>
        /// True if the order is a web order, false otherwise
        /// </summary>
        [JsonProperty]
        public bool IsWebOrder { get; private set; }

        /// <summary>
        /// True if the order is a claim, false otherwise.
        /// </summary>
        [JsonProperty]
        public bool IsClaim { get; private set; }

        /// <summary>
        /// The invoice type.  If this is a quote, the invoice type will not have a value since quotes do not have an invoice type.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), InvoiceType.OriginalInvoice)]
        public InvoiceType InvoiceType { get; private set; }

        /// <summary>
        /// The customers type name
        /// </summary>
        [JsonProperty]
        public string CustomerType { get; private set; }

        /// <summary>
        /// The date on the order
        /// </summary>
        [JsonProperty]
        public string OrderDate { get; private set; }

        /// <summary>
        /// the date the order was entered into the system
        /// </summary>
        [JsonProperty]
        public string DateEntered { get; private set; }

        /// <summary>
        /// The customer's first name
        /// </summary>
        [JsonProperty]
        public string CustomerFirstName { get; private set; }

        /// <summary>
        /// The customer's last name
        /// </summary>
        [JsonProperty]
        public string CustomerLastName { get; private set; }

        /// <summary>
        /// The address line 1 on the order
        /// </summary>
        [JsonProperty]
        public string CustomerAddress1 { get; private set; }

        /// <summary>
        /// The address line 2 on the order
        /// </summary>
        [JsonProperty]
        public string CustomerAddress2 { get; private set; }

        /// <summary>
        /// The city on the order
        /// </summary>
        [JsonProperty]
        public string CustomerCity { get; private set; }

        /// <summary>
        /// The state on the order
        /// </summary>
        [JsonProperty]
        public string CustomerState { get; private set; }

        /// <summary>
        /// The postal code on the order
        /// </summary>
        [JsonProperty]
        public string CustomerPostalCode { get; private set; }

        /// <summary>
        /// The county on the order
        /// </summary>
        [JsonProperty]
        public string CustomerCounty { get; private set; }

        /// <summary>
        /// Phone number 1 on the order
        /// </summary>
        [JsonProperty]
        public string Phone1 { get; private set; }

        /// <summary>
        /// The total prior to tax on the order
        /// </summary>
        [JsonProperty]
        public double InvoiceTotal { get; private set; }

        /// <summary>
        /// Thot total including tax on the order
        /// </summary>
        [JsonProperty]
        public double GrandInvoiceTotal { get; private set; }

        /// <summary>
        /// The email address on the order
        /// </summary>
        [JsonProperty]
        public string Email { get; private set; }

        /// <summary>
        /// True if the order has exported the order, false otherwise
        /// </summary>
        [JsonProperty]
        public bool Exported { get; private set; }

        /// <summary>
        /// The number [S-E] of the primary sales contact (if exists) for the customer making the sale
        /// </summary>
        [JsonProperty]
        public int PSMemberNumber { get; private set; }

        /// <summary>
        /// The name of the primary sales contact (if exists) for the customer making the sale
        /// </summary>
        [JsonProperty]
        public string PSMemberName { get; private set; }

        /// <summary>
        /// The business name of the primary sales contact (if exists) for the customer making the sale
        /// </summary>
        [JsonProperty]
        public string PSBusinessName { get; private set; }

        /// <summary>
        /// The job number as chosen by the user for this order
        /// </summary>
        [JsonProperty]
        public string JobNumber { get; private set; }

        /// <summary>
        /// The PO number as entered by the user for this order
        /// </summary>
        [JsonProperty]
        public string PONumber { get; private set; }

        /// <summary>
        /// The age from date of the invoice/order
        /// </summary>
        [JsonProperty]
        public string AgeFrom { get; private set; }

        /// <summary>
        /// The balance on the order
        /// </summary>
        [JsonProperty]
        public double Balance { get; private set; }

        /// <summary>
        /// The original quote number used to generate the order (if any)
        /// </summary>
        [JsonProperty]
        public string OriginalQuoteNum { get; private set; }

        /// <summary>
        /// The delivery date of the invoice/order
        /// </summary>
        [JsonProperty]
        public string DeliveryDate { get; private set; }

        /// <summary>
        /// The sales rep for the order
        /// </summary>
        [JsonProperty]
        public string SalesPerson1 { get; private set; }

        /// <summary>
        /// The sales manager for the order
        /// </summary>
        [JsonProperty]
        public string SalesPerson2 { get; private set; }

        /// <summary>
        /// The store number for this order
        /// </summary>
        [JsonProperty]
        public int Store { get; private set; }

        /// <summary>
        /// True if the order has been voided, false otherwise
        /// </summary>
        [JsonProperty]
        public bool Voided { get; private set; }

        /// <summary>
        /// The export history for the order (only valid for quotes)
        /// </summary>
        [JsonProperty]
        public List<OrderTrackingHistory> ExportHistory { get; private set; }

        /// <summary>
        /// The billing group seqnum that this order belongs to (if any)
        /// </summary>
        [JsonProperty]
        public int BillingGroup { get; private set; }

        /// <summary>
        /// Returns only the invoice number, so lists and logs show just that number.
        /// </summary>
        public override string ToString()
        {
            return InvoiceNumber;
        }

        public override bool Equals(object obj)
        {
            // Compares InvoiceNumber alone with ordinal string equality; the type flags, SeqNum
            // and totals play no part.
            return ((obj != null) && (obj is LightWeightOrder) && (((LightWeightOrder)obj).InvoiceNumber == InvoiceNumber));
        }

        public override int GetHashCode()
        {
            // Hashes the same single field that Equals compares, so equal objects always share a
            // hash code.
            return InvoiceNumber.GetHashCode();
        }

        /// <summary>
        /// Runs one filtered query and returns one object per row, newest Inv_Date first. With no
        /// ORDER_TYPE the type defaults to Order, which picks the header table, but no Inv_Type
        /// filter is added, because that filter needs ORDER_TYPE to be set explicitly.
        /// </summary>
        public static List<LightWeightOrder> Query(QueryParameters queryParameters)
        {
            List<LightWeightOrder> results = new List<LightWeightOrder>();

            try
            {
                // Each GetParameter call falls back to the given default when the parameter is
                // absent, so null dates mean no date bound and blank or whitespace strings mean no
                // customer-type or salesman filter.
                OrderTypeFlag orderType = queryParameters.GetParameter<OrderTypeFlag>(ParameterNames.ORDER_TYPE, OrderTypeFlag.Order);
                Exported exported = queryParameters.GetParameter<Exported>(ParameterNames.EXPORTED, Zenlavo.Model.Flags.Exported.Both);
                Date dateFrom = queryParameters.GetParameter<Date>(ParameterNames.DATE_FROM, null);
                Date dateTo = queryParameters.GetParameter<Date>(ParameterNames.DATE_TO, null);
                Billed billed = queryParameters.GetParameter<Billed>(ParameterNames.BILLED, Billed.Both);
                string customerType = queryParameters.GetParameter<string>(ParameterNames.CUSTOMER_TYPE, "");
                string salesman1 = queryParameters.GetParameter<string>(ParameterNames.SALESMAN1, "");
                string salesman2 = queryParameters.GetParameter<string>(ParameterNames.SALESMAN2, "");
                int customerSeqNum = queryParameters.GetParameter<int>(ParameterNames.CUSTOMER_SEQNUM, 0);

                // The estimate table and quote view are used whenever the order type is not an
                // order, web order or claim.
                string customerTable = "estimate";
                string customerViewTable = "rf_fv_Quote";
                if (OrderTypeFlagHelper.IsOrderWebOrderClaim(orderType))
                {
                    customerTable = "header";
                    customerViewTable = "rf_fv_Header";
                }

                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // Cleared so that only the parameters added below are sent, whatever the
                    // command held when DbLogon handed it out.
                    command.Parameters.Clear();
                    // WHERE 1=1 is always true and lets every later filter begin with AND,
                    // whichever filters end up present.
                    command.CommandText = string.Format(BASE_QUERY, customerTable, customerViewTable) + "WHERE 1=1 ";
                    // OrderWebOrder matches two invoice types at once: @InvType1 carries
                    // OriginalInvoice and @InvType2 carries WebOrder, joined by OR.
                    if (queryParameters.HasParameter(ParameterNames.ORDER_TYPE) && orderType == OrderTypeFlag.OrderWebOrder)
                    {
                        command.CommandText += " AND (H.[Inv_Type]=@InvType1 OR H.[Inv_Type]=@InvType2) ";
                        command.Parameters.AddWithValue("@InvType1", InvoiceTypeMethods.GetInvoiceTypeString(InvoiceType.OriginalInvoice));
                        command.Parameters.AddWithValue("@InvType2", InvoiceTypeMethods.GetInvoiceTypeString(InvoiceType.WebOrder));
                    }
                    else if (queryParameters.HasParameter(ParameterNames.ORDER_TYPE) && !OrderTypeFlagHelper.IsQuote(orderType))
                    {
                        // Any other explicit non-quote type maps to one invoice type through
                        // GetFromOrderType; quotes get no type filter because the estimate table
                        // already selects them.
                        command.CommandText += " AND H.[Inv_Type]=@InvType ";
                        command.Parameters.AddWithValue("@InvType", InvoiceTypeMethods.GetInvoiceTypeString(InvoiceTypeMethods.GetFromOrderType(orderType)));
                    }
                    // Search tokens are matched against the FindCol column of the joined view
                    // under the @SearchTerm parameter name.
                    if (queryParameters.QueryStringTokens.Count > 0)
                    {
                        queryParameters.AddParametersToSql(command, "V.[FindCol]", "@SearchTerm", true);
                    }
                    if (dateFrom != null)
                    {
                        command.CommandText += " AND H.[Inv_Date]>=@DateFrom ";
                        // Both date bounds are inclusive, and each Date is sent as its ToString()
                        // text.
                        command.Parameters.AddWithValue("@DateFrom", dateFrom.ToString());
                    }
                    if (dateTo != null)
                    {
                        command.CommandText += " AND H.[Inv_Date]<=@DateTo ";
                        command.Parameters.AddWithValue("@DateTo", dateTo.ToString());
                    }
                    // The exported filter applies only to quotes, so Exported.Both or any
                    // non-quote order type leaves the Exported column unfiltered.
                    if (OrderTypeFlagHelper.IsQuote(orderType))
                    {
                        if (exported == Zenlavo.Model.Flags.Exported.Exported)
                        {
                            command.CommandText += " AND H.[Exported]!=0 ";
                        }
                        else if (exported == Zenlavo.Model.Flags.Exported.NotExported)
                        {
                            command.CommandText += " AND H.[Exported]=0 ";
                        }
                    }
                    // The billed filter applies only to orders and web orders and tests whether
                    // AgeFrom is blank: Billed keeps rows where it is not, Unbilled keeps rows
                    // where it is, and claims and quotes ignore the setting.
                    if (OrderTypeFlagHelper.IsOrderWebOrder(orderType))
                    {
                        if (billed != Billed.Both)
                        {
                            if (billed == Billed.Billed)
                            {
                                command.CommandText += " AND H.[AgeFrom]!='' ";
                            }
                            else if (billed == Billed.Unbilled)
                            {
                                command.CommandText += " AND H.[AgeFrom]='' ";
                            }
                        }
                    }
                    if (!String.IsNullOrWhiteSpace(customerType))
                    {
                        // The full type name is mapped back to Job_Type codes through the JobType
                        // table, the reverse of the GetCustomerTypeFullName call in the row
                        // constructor.
                        command.CommandText += " AND H.[Job_Type] IN (SELECT [JobType] FROM [dbo].[JobType] WITH(NOLOCK) WHERE [JobTypeFullName]=@JobTypeFullName) ";
                        command.Parameters.AddWithValue("@JobTypeFullName", customerType);
                    }
                    if (!String.IsNullOrWhiteSpace(salesman1))
                    {
                        command.CommandText += " AND H.[Salesman1]=@Salesman1 ";
                        command.Parameters.AddWithValue("@Salesman1", salesman1);
                    }
                    if (!String.IsNullOrWhiteSpace(salesman2))
                    {
                        command.CommandText += " AND H.[Salesman2]=@Salesman2 ";
                        command.Parameters.AddWithValue("@Salesman2", salesman2);
                    }
                    // Zero or a negative number means no customer filter.
                    if (customerSeqNum > 0)
                    {
                        command.CommandText += " AND H.[CustSeqNum]=@CustSeqNum ";
                        command.Parameters.AddWithValue("@CustSeqNum", customerSeqNum);
                    }

                    // Limits the rows to the stores visible to the current user, for every order
                    // type and on top of all other filters.
                    SqlHelper.AddSqlInClause(command, "@Vis", "H.[Store]", DbLogon.SystemConfiguration.OrderEntry.OrderEntryStoresVisibleToUser(), true, false);
                    command.CommandText += " ORDER BY H.[Inv_Date] DESC";

                    // Each row is built with the requested orderType, so a query for OrderWebOrder
                    // gives rows of both invoice types the same flags.
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            results.Add(new LightWeightOrder(rs, orderType));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including a database error partway through reading, discards
                // partial results and returns an empty list, so callers cannot tell an error from
                // no matches.
                results = new List<LightWeightOrder>();
            }

            return results;
        }

        /// <summary>
        /// Sets ORDER_TYPE and BILLED on the caller's own QueryParameters object, so it still holds
        /// them after the call; other filters the caller set, such as customer type, pass through
        /// to Query.
        /// </summary>
        public static List<LightWeightOrder> GetOpenOrdersByCustomerType(QueryParameters queryParameters)
        {
            queryParameters.AddParameter(ParameterNames.ORDER_TYPE, OrderTypeFlag.Order);
            queryParameters.AddParameter(ParameterNames.BILLED, Billed.Unbilled);

            return Query(queryParameters);
        }

        /// <summary>
        /// Builds fresh parameters: unbilled orders whose Salesman1 equals the logged-in user's
        /// name, with store visibility the only other limit.
        /// </summary>
        public static List<LightWeightOrder> GetOpenOrdersBySalesman()
        {
            QueryParameters queryParameters = new QueryParameters();
            queryParameters.AddParameter(ParameterNames.ORDER_TYPE, OrderTypeFlag.Order);
            queryParameters.AddParameter(ParameterNames.SALESMAN1, DbLogon.SystemConfiguration.ZenlavoUser.ZENLAVOName);
            queryParameters.AddParameter(ParameterNames.BILLED, Billed.Unbilled);

            return Query(queryParameters);
        }

        /// <summary>
        /// Looks up orders and web orders by invoice number, sorted by Inv_Num ascending; numbers
        /// with no matching row are left out. An empty list returns at once without a query, and a
        /// null list throws inside the try, which also yields an empty list.
        /// </summary>
        public static List<LightWeightOrder> GetOrders(List<string> orderNumbers)
        { 
            List<LightWeightOrder> results = new List<LightWeightOrder>();

            try
            {
                if (orderNumbers.Count > 0)
                {
                    using (SqlCommand command = DbLogon.SqlCommand)
                    {
                        // The Inv_Type test keeps only rows whose type is one of the two literals,
                        // before the IN clause on invoice numbers is appended.
                        command.CommandText = string.Format(BASE_QUERY, "header", "rf_fv_Header") + "WHERE H.[Inv_Type] IN (' ', 'W') ";
                        SqlHelper.AddSqlInClause(command, "@P", "H.[Inv_Num]", orderNumbers, true, false);
                        command.CommandText += " ORDER BY H.[Inv_Num] ASC";
                        using (SqlDataReader rs = command.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                // The type is chosen per row: an Inv_Type that equals W in any
                                // case after trimming, such as " w", gives OrderWebOrder and
                                // anything else gives Order, so one result list can mix both.
                                results.Add(new LightWeightOrder(rs, rs.GetString(2).Trim().Equals("W", StringComparison.InvariantCultureIgnoreCase) ? OrderTypeFlag.OrderWebOrder : OrderTypeFlag.Order));
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                results = new List<LightWeightOrder>();
            }

            return results;
        }

        /// <summary>
        /// Looks up quotes by number in the estimate table and builds every row as a quote, so each
        /// one also loads its export history.
        /// </summary>
        public static List<LightWeightOrder> GetQuotes(List<string> quoteNumbers)
        {
            List<LightWeightOrder> results = new List<LightWeightOrder>();

            try
            {
                if (quoteNumbers.Count > 0)
                {
                    using (SqlCommand command = DbLogon.SqlCommand)
                    {
                        // The text ends right after WHERE, so the IN clause added next is the only
                        // condition; this call passes false where GetOrders, whose WHERE already
                        // holds a condition, passes true.
                        command.CommandText = string.Format(BASE_QUERY, "estimate", "rf_fv_Quote") + "WHERE ";
                        SqlHelper.AddSqlInClause(command, "@P", "H.[Inv_Num]", quoteNumbers, false, false);
                        command.CommandText += " ORDER BY H.[Inv_Num] ASC";
                        using (SqlDataReader rs = command.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                results.Add(new LightWeightOrder(rs, OrderTypeFlag.Quote));
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // As in the other query methods, any failure yields an empty list, not an
                // exception.
                results = new List<LightWeightOrder>();
            }

            return results;
        }

        // 0    1           2           3           4           5           6               7                   8              9           10          11          12          13              14          15     16    17    18    19    20         21          22       23        24       25         26           27          
        // 0:SeqNum,1:Inv_Num, 2:Inv_Type, 3:Job_Type, 4:Inv_Date, 5:DateEntered, 6:Inv_Total, 7:Grand_Inv_Total, 8:Cust_Name, 9:Cust_Addr1, 10:Cust_Addr2,11:Cust_City,12:Cust_State,13:Cust_Zip, 14:Telephone1,15:Email,16:Exported
        // 17               18               19        20        21               22          23       24            25          26          27           28     29      30            31
        // 17:PSMemberNum,18:PSMember,19:PSBusinessName,20:JobNum,21:LongPONum,22:AgeFrom, 23:Balance, 24:OrigQuoteNum, 25:Del_Date, 26:Salesman1,27:Salesman2,28:Store,29:Voided,30:Cust_County,31:BillingGroup
        public static string BASE_QUERY =
            "SELECT " +
            "H.[SeqNum]," +
            "H.[Inv_Num]," +
            "H.[Inv_Type]," +
            "H.[Job_Type]," +
            "H.[Inv_Date]," +
            "H.[DateEntered]," +
            "H.[Inv_Total]," +
            "H.[Grand_Inv_Total]," +
            "H.[Cust_Name]," +
            "H.[Cust_Addr1]," +
            "H.[Cust_Addr2]," +
            "H.[Cust_City]," +
            "H.[Cust_State]," +
            "H.[Cust_Zip]," +
            "H.[Telephone1]," +
            "H.[Email]," +
            "H.[Exported]," +
            "COALESCE(C1.[SeqNum], 0) AS[PSMemberNum], " +
            "COALESCE(C1.[Cust_Name], '') AS[PSMember]," +
            "COALESCE(C1.[Bus_Sold], '') AS[PSBusinessName]," +
            "H.[JobNumber]," +
            "H.[LongPONum]," +
            "H.[AgeFrom]," +
            "H.[Balance]," +
            "H.[OrigQuoteNum]," +
            "H.[Del_Date]," +
            "H.[Salesman1]," +
            "H.[Salesman2]," +
            "H.[Store]," +
            "H.[Voided]," +
            "H.[Cust_County]," +
            "COALESCE((SELECT DISTINCT GH.[SeqNum] FROM [dbo].[GroupHead] GH WITH(NOLOCK) JOIN [dbo].[GroupDetail] D ON GH.[SeqNum]=D.[GroupHeadSeqNum] WHERE GH.[PrimaryInvoice]= H.[SeqNum] OR D.[HeaderSeqNum]= H.[SeqNum]), 0) " +
            "FROM [dbo].[{0}] H WITH(NOLOCK) " +
            "JOIN [dbo].[{1}] V WITH(NOLOCK) ON H.[SeqNum]=V.[SeqNum] " +
            "LEFT OUTER JOIN [dbo].[Customer] C WITH(NOLOCK) ON H.[CustSeqNum]=C.[SeqNum] " +
            "LEFT OUTER JOIN [dbo].[Customer] C1 WITH(NOLOCK) ON C.[ReferringMember]=C1.[SeqNum] ";
    }
}
