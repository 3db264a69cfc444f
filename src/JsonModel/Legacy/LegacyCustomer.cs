/*
 * LegacyCustomer is a JSON snapshot of one customer record, filled either from a stored customer
 * composite or from an order's customer and ship-to fields. GetModel turns it back into a customer
 * composite. Both public constructors chain to the private one, so every field first gets a
 * non-null default and only the fields the source supplies are overwritten. Query builds an SQL
 * filter from the query parameters, reads matching sequence numbers and loads each customer,
 * sharing one county dictionary across all rows. Equality and hashing depend on SeqNum alone.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Zenlavo.Core.Api;
using Zenlavo.Core.Api.CMM;
using Zenlavo.Database;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Query;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.JsonModel.Legacy
{
    [JsonObject]
    public class LegacyCustomer
    {
        /// <summary>
        /// Json.NET calls this private constructor when deserializing because of the attribute;
        /// values present in the JSON then replace these defaults through the private setters,
        /// which [JsonProperty] makes writable.
        /// </summary>
        [JsonConstructor] private LegacyCustomer()
        {
            //initialize internal model
            SeqNum = 0;
            FromExisting = false;
            UpSeqNum = 0;

            //initialize public fields
            CustomerFirstName = "";
            CustomerLastName = "";
            BusinessSoldName = "";
            BusinessShipName = "";
            Email = "";
            Phone1 = "";
            Phone2 = "";
            Phone3 = "";
            CustomerAddress1 = "";
            CustomerAddress2 = "";
            CustomerCity = "";
            CustomerState = "";
            CustomerCounty = "";
            CustomerCountry = "";
            CustomerPostalCode = "";
            ShipToFirstName = "";
            ShipToLastName = "";
            ShipToAddress1 = "";
            ShipToAddress2 = "";
            ShipToCity = "";
            ShipToState = "";
            ShipToCounty = "";
            ShipToCountry = "";
            ShipToPostalCode = "";
            SalesPerson1 = "";
            SalesPerson2 = "";

            // Both business-name flags start from the same system setting; the composite
            // constructor later replaces them with per-customer values.
            UseSoldBusinessName = DbLogon.SystemConfiguration.CustomerSettings.CustomerNameExport == CustomerNameExport.Business;
            UseShipBusinessName = DbLogon.SystemConfiguration.CustomerSettings.CustomerNameExport == CustomerNameExport.Business;
            Store = DbLogon.SystemConfiguration.OrderEntry.DefaultStore;
            FoundCount = 0;
            CustomerType = "";
            ReferringMember = 0;
            MemberType = MemberType.Standalone;
            ReferringMemberName = "";
            ReferringMemberBusinessName = "";
            ProspectFlag = ProspectFlag.Customer;
            LmsId = "";
            CreditLimits = 0.0;
            Terms = "";
            TermDays = 0;
            TaxStatus = TaxStatus.Tax;
            DefaultPriceLevel = 0;
            TaxMethod = TaxMethod.SalesTax;
            SSN = "";
            TaxId = "";
            ExistingSeqNum = 0;
            Note = "";
            // Mail and call permissions are derived from the single configured contact type, so a
            // new record follows the system policy until a customer supplies its own.
            AllowMail = CustomerContactTypeHelper.AllowMail(DbLogon.SystemConfiguration.CustomerSettings.CustomerContactType);
            AllowCalls = CustomerContactTypeHelper.AllowCalls(DbLogon.SystemConfiguration.CustomerSettings.CustomerContactType);
            ShipToAddresses = new List<CustShipJsonModel>();
            ExtendedDataFlags = new List<ExtendedDataFlags>();
            Attachments = new List<LegacyAttachmentDescriptor>();
            Remarks = new List<Remark>();
            Tasks = new List<Task>();
            Appointments = new List<Appointment>();
        }

        /// <summary>
        /// A null customer leaves every default in place, including FoundCount 0. A loaded customer
        /// sets FoundCount to 1. The extended-data flags decide which extra lookups by SeqNum are
        /// made.
        /// </summary>
        public LegacyCustomer(CustomerComposite customer, List<ExtendedDataFlags> extendedDataFlags, Dictionary<string, County> countyDct) : this()
        {
            if (customer != null)
            {
                //initialize internal model
                SeqNum = customer.SeqNum;
                // This records whether the composite already exists in the database. SeqNum and
                // ExistingSeqNum both take the composite's number.
                FromExisting = customer.ExistsInDatabase;

                //initialize public fields
                CustomerFirstName = customer.Firstname;
                CustomerLastName = customer.Lastname;
                BusinessSoldName = customer.Bus_Sold;
                BusinessShipName = customer.Bus_Ship;
                Email = customer.EMail;
                Phone1 = customer.Telephone1;
                Phone2 = customer.Telephone2;
                Phone3 = customer.Telephone3;
                CustomerAddress1 = customer.Cust_Addr1;
                CustomerAddress2 = customer.Cust_Addr2;
                CustomerCity = customer.City;
                CustomerState = customer.State;
                CustomerCountry = customer.Country;
                CustomerPostalCode = customer.Zip;
                ShipToFirstName = customer.ShipFirstname;
                ShipToLastName = customer.ShipLastname;
                ShipToAddress1 = customer.Ship_Addr1;
                ShipToAddress2 = customer.Ship_Addr2;
                ShipToCity = customer.Ship_City;
                ShipToState = customer.Ship_State;
                ShipToCountry = customer.Ship_Country;
                ShipToPostalCode = customer.Ship_Zip;
                SalesPerson1 = customer.Salesman1;
                SalesPerson2 = customer.Salesman2;
                UseSoldBusinessName = customer.UseSoldBusinessName == CustomerNameExport.Business;
                UseShipBusinessName = customer.UseShipBusinessName == CustomerNameExport.Business;
                Store = customer.StoreCode;
                FoundCount = 1;
                // The stored type code is turned into a full name here; GetModel turns the name
                // back into a flag with GetCustomerTypeFlag, so the two lookups must stay in step.
                CustomerType = JobType.GetCustomerTypeFullName(customer.Cust_Type);
                ReferringMember = customer.ReferringMember;
                MemberType = customer.MemberType;
                (_, ReferringMemberName, ReferringMemberBusinessName) = Zenlavo.Model.Common.Customer.GetReferringMemberName(customer.ReferringMember);
                ProspectFlag = customer.CMProspect;
                LmsId = customer.LMSID;
                CreditLimits = customer.Credit_Limit;
                Terms = customer.Terms;
                TermDays = customer.TermDays;
                TaxStatus = TaxStatusHelper.GetTaxStatus(customer.TaxType);
                // The price level is looked up by SeqNum rather than read from the composite;
                // GetModel writes it back into the composite's Change field.
                DefaultPriceLevel = Zenlavo.Model.Common.Customer.GetDefaultPriceLevel(SeqNum);
                TaxMethod = customer.TaxMethod;
                SSN = customer.SS_FEIN;
                TaxId = customer.Tax_ID;
                ExistingSeqNum = customer.SeqNum;
                // The internal note comes from the comments buffer by SeqNum, not from the
                // composite.
                Note = CommentsBuffer.GetCustomerInternalNote(SeqNum, true);
                AllowMail = customer.AllowMail;
                AllowCalls = customer.AllowCalls;

                // Each ship composite is wrapped in its JSON model and appended to the empty list
                // created by the private constructor.
                foreach (CustShipComposite shipComposite in customer.CustShipComposites)
                {
                    ShipToAddresses.Add(new CustShipJsonModel(shipComposite));
                }

                //set the customer county
                if (countyDct != null)
                {
                    CustomerCounty = County.GetCountyName(CustomerCity, CustomerState, CustomerPostalCode, countyDct);
                    ShipToCounty = County.GetCountyName(ShipToCity, ShipToState, ShipToPostalCode, countyDct);
                }

                // With null flags, ExtendedDataFlags stays the empty default list and none of the
                // remarks, attachments, tasks or appointments are fetched. Otherwise the caller's
                // list instance is stored, and each flag it contains triggers its own lookup by
                // SeqNum.
                if (extendedDataFlags != null)
                {
                    ExtendedDataFlags = extendedDataFlags;

                    if (extendedDataFlags.Contains(Zenlavo.Core.Api.ExtendedDataFlags.Remarks))
                    {
                        Remarks = Remark.GetRemarks(SourceDestinationTable.Customer, SeqNum);
                    }

                    if (extendedDataFlags.Contains(Zenlavo.Core.Api.ExtendedDataFlags.Attachments))
                    {
                        List<Attachment> attachments = Attachment.GetCustomerAttachementDescriptors(SeqNum);
                        foreach (Attachment attachment in attachments)
                        {
                            Attachments.Add(new LegacyAttachmentDescriptor(attachment));
                        }
                    }

                    if (extendedDataFlags.Contains(Zenlavo.Core.Api.ExtendedDataFlags.Tasks))
                    {
                        // The same flag list is passed on, so task and appointment loading can
                        // apply the flags themselves.
                        Tasks = Task.GetForCustomer(SeqNum, null, null, extendedDataFlags);
                    }

                    if (extendedDataFlags.Contains(Zenlavo.Core.Api.ExtendedDataFlags.Appointments))
                    {
                        Appointments = Appointment.GetForCustomer(SeqNum, null, null, extendedDataFlags);
                    }
                }
            }
        }

        /// <summary>
        /// Only order fields are copied: SeqNum stays 0 and FromExisting stays false, so Equals
        /// treats every order-built instance as the same customer. Fields the order lacks, such as
        /// Phone3, the business names and the countries, stay empty strings.
        /// </summary>
        public LegacyCustomer(Order order) : this()
        {
            if (order != null)
            {
                // UpSeqNum is looked up from order tracking using the order's own SeqNum, not the
                // customer's.
                UpSeqNum = OrderTracking.GetUpIdForQuote(order.SeqNum);
                CustomerFirstName = order.CustomerFirstName;
                CustomerLastName = order.CustomerLastName;
                Email = order.Email;
                Phone1 = order.Telephone1;
                Phone2 = order.Telephone2;
                CustomerAddress1 = order.Cust_Addr1;
                CustomerAddress2 = order.Cust_Addr2;
                CustomerCity = order.Cust_City;
                CustomerState = order.Cust_State;
                CustomerCounty = order.Cust_County;
                CustomerPostalCode = order.Cust_Zip;
                ShipToFirstName = order.ShipToFirstName;
                ShipToLastName = order.ShipToLastName;
                ShipToAddress1 = order.JobAddr1;
                ShipToAddress2 = order.JobAddr2;
                ShipToCity = order.Job_City;
                ShipToState = order.Job_State;
                ShipToCounty = order.Job_County;
                ShipToPostalCode = order.Job_Zip;
                SalesPerson1 = order.Salesman1;
                SalesPerson2 = order.Salesman2;
                // The type name comes from the order's job-type object rather than a stored type
                // code.
                CustomerType = order.Job_TypeObject.JobTypeFullName;
                FoundCount = 1;
                Store = order.Store;
                Terms = order.Terms;
                TaxStatus = order.Tax_StatusFlag;

                // The default store's price is used only when price levels are enabled; otherwise
                // DefaultPriceLevel keeps its default of 0.
                if (DbLogon.SystemConfiguration.CommonSettings.UsePriceLevel != 0)
                {
                    DefaultPriceLevel = DbLogon.SystemConfiguration.OrderEntry.DefaultStoreInfo.DefaultPrice;
                }

                // The tax method is derived from the ship-to city, state and postal code copied
                // just above, so this call depends on those assignments coming first.
                TaxMethod = TaxMethodHelper.GetTaxMethod(ShipToCity, ShipToState, ShipToPostalCode);

                // Saved ship-to addresses are loaded only when the order is linked to a customer,
                // that is when CustSeqNum is above 0.
                if (order.CustSeqNum > 0)
                {
                    List<CustShip> custShipList = CustShip.GetForCustomer(order.CustSeqNum);
                    foreach (CustShip custShip in custShipList)
                    {
                        ShipToAddresses.Add(new CustShipJsonModel(custShip));
                    }
                }
            }
        }

        [JsonProperty] public int SeqNum { get; private set; }
        [JsonProperty] public bool FromExisting { get; private set; }
        [JsonProperty] public int UpSeqNum { get; private set; }
        /// <summary>
        /// This property has no setter, so the constant is written out but never read back.
        /// </summary>
        [JsonProperty] public string CustomerSource { get { return "Customer"; } }
        [JsonProperty] public string CustomerFirstName { get; private set; }
        [JsonProperty] public string CustomerLastName { get; private set; }
        [JsonProperty] public string BusinessSoldName { get; private set; }
        [JsonProperty] public string BusinessShipName { get; private set; }
        [JsonProperty] public string Email { get; private set; }
        [JsonProperty] public string Phone1 { get; private set; }
        [JsonProperty] public string Phone2 { get; private set; }
        [JsonProperty] public string Phone3 { get; private set; }
        [JsonProperty] public string CustomerAddress1 { get; private set; }
        [JsonProperty] public string CustomerAddress2 { get; private set; }
        [JsonProperty] public string CustomerCity { get; private set; }
        [JsonProperty] public string CustomerState { get; private set; }
        [JsonProperty] public string CustomerCounty { get; private set; }
        [JsonProperty] public string CustomerCountry { get; private set; }
        [JsonProperty] public string CustomerPostalCode { get; private set; }
        [JsonProperty] public string ShipToFirstName { get; private set; }
        [JsonProperty] public string ShipToLastName { get; private set; }
        [JsonProperty] public string ShipToAddress1 { get; private set; }
        [JsonProperty] public string ShipToAddress2 { get; private set; }
        [JsonProperty] public string ShipToCity { get; private set; }
        [JsonProperty] public string ShipToState { get; private set; }
        [JsonProperty] public string ShipToCounty { get; private set; }
        [JsonProperty] public string ShipToCountry { get; private set; }
        [JsonProperty] public string ShipToPostalCode { get; private set; }
        [JsonProperty] public string SalesPerson1 { get; private set; }
        [JsonProperty] public string SalesPerson2 { get; private set; }
        [JsonProperty] public int FoundCount { get; private set; }
        [JsonProperty] public string CustomerType { get; private set; }
        [JsonProperty] public int ReferringMember { get; private set; }
        [JsonProperty] [JsonConverter(typeof(ZenlavoEnumConverter), MemberType.Standalone)] public MemberType MemberType { get; private set; }
        [JsonProperty] public string ReferringMemberName { get; private set; }
        [JsonProperty] public string ReferringMemberBusinessName { get; private set; }
        [JsonProperty] [JsonConverter(typeof(ZenlavoEnumConverter), ProspectFlag.Customer)] public ProspectFlag ProspectFlag { get; private set; }
        [JsonProperty] public int Store { get; private set; }
        /// <summary>
        /// The property is left out of the JSON only when it is null; the constructor default is an
        /// empty string, so it is written unless the source customer's LMSID is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] public string LmsId { get; private set; }
        [JsonProperty] public double CreditLimits { get; private set; }
        [JsonProperty] public string Terms { get; private set; }
        [JsonProperty] public int TermDays { get; private set; }
        [JsonProperty] [JsonConverter(typeof(ZenlavoEnumConverter), TaxStatus.Tax)] public TaxStatus TaxStatus { get; private set; }
        [JsonProperty] public int DefaultPriceLevel { get; private set; }
        [JsonProperty] public bool UseSoldBusinessName { get; private set; }
        [JsonProperty] public bool UseShipBusinessName { get; private set; }
        [JsonProperty] public bool AllowMail { get; private set; }
        [JsonProperty] public bool AllowCalls { get; private set; }
        [JsonProperty] public string Note { get; private set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), TaxMethod.SalesTax)]
        public TaxMethod TaxMethod { get; private set; }

        [JsonProperty] public string SSN { get; private set; }
        [JsonProperty] public string TaxId { get; private set; }
        /// <summary>
        /// This property is excluded from JSON, so a deserialized instance always has 0 here. Only
        /// the composite constructor sets it.
        /// </summary>
        [JsonIgnore] public int ExistingSeqNum { get; private set; }
        [JsonProperty] public List<CustShipJsonModel> ShipToAddresses { get; private set; }

        /// <summary>
        /// Each flag is written as its enum name rather than as a number.
        /// </summary>
        [JsonProperty(ItemConverterType = typeof(StringEnumConverter))]
        public List<ExtendedDataFlags> ExtendedDataFlags { get; private set; }

        [JsonProperty] public List<LegacyAttachmentDescriptor> Attachments { get; private set; }

        [JsonProperty] public List<Remark> Remarks { get; private set; }

        [JsonProperty] public List<Task> Tasks { get; private set; }

        [JsonProperty] public List<Appointment> Appointments { get; private set; }

        /// <summary>
        /// GetModel starts from the stored customer with this SeqNum, or from a new customer when
        /// none is found, and then overwrites it with this object's values. The counties,
        /// TaxMethod, the referring-member names, UpSeqNum and the remark, attachment, task and
        /// appointment lists are not written back.
        /// </summary>
        public CustomerComposite GetModel()
        {
            CustomerComposite customerComposite = null;

            Zenlavo.Model.Common.Customer customer = Zenlavo.Model.Common.Customer.Get(SeqNum);
            if (customer == null)
            {
                customer = new Zenlavo.Model.Common.Customer();
            }

            customerComposite = new CustomerComposite(customer, true);
            customerComposite.Firstname = CustomerFirstName;
            customerComposite.Lastname = CustomerLastName;
            customerComposite.Bus_Sold = BusinessSoldName;
            customerComposite.Bus_Ship = BusinessShipName;
            customerComposite.EMail = Email;
            customerComposite.Telephone1 = Phone1;
            customerComposite.Telephone2 = Phone2;
            customerComposite.Telephone3 = Phone3;
            customerComposite.Cust_Addr1 = CustomerAddress1;
            customerComposite.Cust_Addr2 = CustomerAddress2;
            customerComposite.City = CustomerCity;
            customerComposite.State = CustomerState;
            customerComposite.Country = CustomerCountry;
            customerComposite.Zip = CustomerPostalCode;
            customerComposite.ShipFirstname = ShipToFirstName;
            customerComposite.ShipLastname = ShipToLastName;
            customerComposite.Ship_Addr1 = ShipToAddress1;
            customerComposite.Ship_Addr2 = ShipToAddress2;
            customerComposite.Ship_City = ShipToCity;
            customerComposite.Ship_State = ShipToState;
            customerComposite.Ship_Country = ShipToCountry;
            customerComposite.Ship_Zip = ShipToPostalCode;
            customerComposite.Salesman1 = SalesPerson1;
            customerComposite.Salesman2 = SalesPerson2;
            // This reverses the constructor's comparison: true becomes Business and false becomes
            // Individual.
            customerComposite.UseSoldBusinessName = UseSoldBusinessName ? CustomerNameExport.Business : CustomerNameExport.Individual;
            customerComposite.UseShipBusinessName = UseShipBusinessName ? CustomerNameExport.Business : CustomerNameExport.Individual;
            customerComposite.StoreCode = Store;
            customerComposite.Cust_Type = JobType.GetCustomerTypeFlag(CustomerType);
            customerComposite.ReferringMember = ReferringMember;
            customerComposite.MemberType = MemberType;
            customerComposite.CMProspect = ProspectFlag;
            customerComposite.LMSID = LmsId;
            customerComposite.Credit_Limit = CreditLimits;
            customerComposite.Terms = Terms;
            customerComposite.TermDays = TermDays;
            customerComposite.Tax_ID = TaxId;
            customerComposite.SS_FEIN = SSN;
            // DefaultPriceLevel goes into the composite's Change field, mirroring the lookup made
            // in the composite constructor.
            customerComposite.Change = DefaultPriceLevel;
            // The enum is converted back into the string form held by TaxType, reversing
            // GetTaxStatus.
            customerComposite.TaxType = TaxStatusHelper.GetTaxStatusString(TaxStatus);
            customerComposite.AllowMail = AllowMail;
            customerComposite.AllowCalls = AllowCalls;
            // The note text is assigned as HTML to the composite's existing Note object.
            customerComposite.Note.Html = Note;

            // Each ship-to model rebuilds its own model, which is wrapped and appended to the
            // composite's ship list.
            foreach (CustShipJsonModel shipToAddress in ShipToAddresses)
            {
                customerComposite.CustShipComposites.Add(new CustShipComposite(shipToAddress.GenerateModel()));
            }

            return customerComposite;
        }

        public override string ToString()
        {
            // The display text is built from the first and last names only.
            return Zenlavo.Model.Common.Customer.Format(CustomerFirstName, CustomerLastName);
        }

        public override bool Equals(object obj)
        {
            // Only SeqNum is compared, so two instances from different sources with the same
            // number are equal. All instances left at SeqNum 0, such as order-built ones, are also
            // equal to each other.
            return obj != null && obj is LegacyCustomer && ((LegacyCustomer)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            // The hash uses the same single key as Equals, which keeps hashed collections
            // consistent.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// With no parameters set, only active customers are included; prospects, leads and the
        /// members-only filter are off. Every exception is caught and produces an empty list, so
        /// callers cannot tell a failed query from one with no matches.
        /// </summary>
        public static List<LegacyCustomer> Query(QueryParameters queryParameters, List<ExtendedDataFlags> extendedDataFlags = null)
        {
            List<LegacyCustomer> customerList = new List<LegacyCustomer>();
            try
            {
                bool includeCustomers = queryParameters.GetParameter<bool>(ParameterNames.INCLUDE_CUSTOMERS, true);
                bool includProspects = queryParameters.GetParameter<bool>(ParameterNames.INCLUDE_PROSPECTS, false);
                bool includeLeads = queryParameters.GetParameter<bool>(ParameterNames.INCLUDE_LEADS, false);
                bool membersOnly = queryParameters.GetParameter<bool>(ParameterNames.MEMBERS_ONLY, false);
                bool activeOnly = queryParameters.GetParameter<bool>(ParameterNames.ACTIVE_ONLY, true);

                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // The base query excludes the row with SeqNum 0 and joins the search view that
                    // supplies the searchable column.
                    sqlCommand.CommandText = "SELECT C.[SeqNum] FROM [dbo].[Customer] C WITH(NOLOCK) " +
                                                " JOIN [dbo].[rf_fv_Customer] S WITH(NOLOCK) ON C.[SeqNum]=S.[SeqNum] WHERE C.[SeqNum]!=0 ";

                    // The search term is applied to S.[FindCol] through the @SearchTerm parameter,
                    // before any of the filters appended below.
                    queryParameters.AddParametersToSql(sqlCommand, "S.[FindCol]", "@SearchTerm", true);

                    // The included types become an IN list: for example, customers plus leads
                    // gives "IN (0,2)". If all three flags are false, no CMProspect filter is
                    // added and every type matches.
                    if (includeCustomers || includProspects || includeLeads)
                    {
                        sqlCommand.CommandText += " AND C.[CMProspect] IN (";

                        if (includeCustomers)
                        {
                            sqlCommand.CommandText += "0,";
                        }

                        if (includProspects)
                        {
                            sqlCommand.CommandText += "1,";
                        }

                        if (includeLeads)
                        {
                            sqlCommand.CommandText += "2,";
                        }

                        // The trailing comma left by the last included value is removed before the
                        // list is closed.
                        sqlCommand.CommandText = sqlCommand.CommandText.TrimEnd(',');

                        sqlCommand.CommandText += ") ";
                    }

                    if (membersOnly)
                    {
                        // Members-only keeps rows with P_Type 'Member' that have no referring
                        // member, that is ReferringMember 0.
                        sqlCommand.CommandText += " AND (C.[ReferringMember]=0 AND C.[P_Type]='Member') ";
                    }

                    if (activeOnly)
                    {
                        sqlCommand.CommandText += " AND C.[Status]=1 ";
                    }

                    // Ordering by Cust_Name happens in SQL; loading each row afterwards keeps that
                    // order.
                    sqlCommand.CommandText += " ORDER BY C.[Cust_Name] ASC";

                    // The county dictionary is loaded once here and shared by every customer built
                    // in the loop.
                    Dictionary<string, County> countyDct = County.GetCountyDct();

                    using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                    {
                        while (sqlDataReader.Read())
                        {
                            // Each matching SeqNum is loaded again as a full customer and wrapped
                            // in a composite before conversion. The extended flags then add
                            // further lookups per row.
                            customerList.Add(new LegacyCustomer(
                                new CustomerComposite(Zenlavo.Model.Common.Customer.Get(sqlDataReader.GetInt32(0)), true)
                                , extendedDataFlags, countyDct));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Rows already added are discarded, so a failure partway through returns nothing
                // rather than a partial list.
                customerList = new List<LegacyCustomer>();
            }

            return customerList;
        }
    }
}
