/*
 * Wraps one Customer record together with the rows that hang off it (ship-to composites, tax
 * certifications, extra commissions, holds, card tokens, discount levels, branches and an optional
 * note buffer), so they load, validate, save, delete and refresh as one unit. The public
 * constructor reads all of these around the given customer, and nearly every property just reads
 * or writes the wrapped Customer. Save and Delete each open a transaction on one command and write
 * the customer before its children. Each commits only when no step recorded an error. A static
 * helper counts how many tables refer to a customer sequence number. The class also supplies the
 * lock, attachment, comment-record and communication-count values its interfaces ask for.
 */
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Communication.Center;
using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// Every data property forwards to _customer, so the wrapped record must exist before any
    /// member is read; the public constructor guarantees this by putting a new blank Customer in
    /// place of a null one. The lock it reports is keyed on SeqNum alone.
    /// </summary>
    public class CustomerComposite : AbstractCompositeModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider, ICommunicationsCounts, Locking.ILockable
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CustomerComposite).FullName);

        ///<summary> 
        ///Helper method to query how many places the customer's SeqNum appears across the database
        ///<para>Returns a dictionary: key is the table name plus any condition placed on the count, value is the count retrieved from the database</para>
        ///</summary>
        ///<param name="customerSeqNumber">Customer Seqnum to query</param>
        ///<returns>A dictionary of table names and the count of entries</returns>
        public static Dictionary<String, int> ListCustomerUsed(int customerSeqNumber)
        {
            Dictionary<String, int> customersUsed = new Dictionary<String, int>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Each of the seven SELECTs returns exactly one row, because COUNT without
                    // GROUP BY yields a row even when nothing matches, so a successful call fills
                    // seven entries, zeros included. Each row carries its own literal label, which
                    // keeps UNION from merging rows and keeps the dictionary keys distinct. The
                    // counts are read under NOLOCK, so they can include uncommitted rows.
                    cmd.CommandText = "SELECT 'Order',COUNT([CustSeqNum]) FROM [dbo].[header] WITH(NOLOCK) WHERE [CustSeqNum]=@CustomerSeqNumber " + System.Environment.NewLine;
                    cmd.CommandText += "UNION " + System.Environment.NewLine;
                    cmd.CommandText += "SELECT 'Quote',COUNT([CustSeqNum]) FROM [dbo].[Estimate] WITH(NOLOCK) WHERE [CustSeqNum]=@CustomerSeqNumber " + System.Environment.NewLine;
                    cmd.CommandText += "UNION " + System.Environment.NewLine;
                    cmd.CommandText += "SELECT 'Bid',COUNT([Cust_SeqNumber]) FROM [dbo].[JeHdrWin] WITH(NOLOCK) WHERE [Cust_SeqNumber]=@CustomerSeqNumber " + System.Environment.NewLine;
                    cmd.CommandText += "UNION " + System.Environment.NewLine;
                    cmd.CommandText += "SELECT 'Letter',COUNT([CustSeqNum]) FROM [dbo].[CMCOLHDR] WITH(NOLOCK) WHERE [CustSeqNum]=@CustomerSeqNumber " + System.Environment.NewLine;
                    cmd.CommandText += "UNION " + System.Environment.NewLine;
                    cmd.CommandText += "SELECT 'Ups',COUNT([CusSeqNum]) FROM [dbo].[CMUPS] WITH(NOLOCK) WHERE [CusSeqNum]=@CustomerSeqNumber " + System.Environment.NewLine;
                    cmd.CommandText += "UNION " + System.Environment.NewLine;
                    cmd.CommandText += "SELECT 'Project Overview',COUNT([PrimaryCustomerID]) FROM [dbo].[VProjectOverview] WITH(NOLOCK) WHERE [PrimaryCustomerID]=@CustomerSeqNumber " + System.Environment.NewLine;
                    cmd.CommandText += "UNION " + System.Environment.NewLine;
                    // Contact rows are counted only where RelatedTable is 1; contact rows holding
                    // the same number under another RelatedTable value are left out of the count.
                    cmd.CommandText += "SELECT 'Contacts',COUNT([RelatedTableID]) FROM [dbo].[CMCNTCTS] WITH(NOLOCK) WHERE [RelatedTableID]=@CustomerSeqNumber AND [RelatedTable]=1";

                    // The one parameter is shared by all seven SELECTs, so the number is bound
                    // once.
                    cmd.AddWithValue("@CustomerSeqNumber", customerSeqNumber);

                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            // Column 0 is the label and column 1 the count. For example, customer
                            // 42 with three header rows and nothing else gives Order=3 and six
                            // other entries of 0. UNION does not fix the row order, which does not
                            // matter for a dictionary.
                            customersUsed.Add(rdr.GetString(0), rdr.GetInt32(1));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, whether in getting the command, running the query or reading,
                // returns null rather than a partial dictionary. Callers must therefore tell null
                // (lookup failed) apart from a dictionary of zeros (customer unused). The
                // exception itself is discarded.
                customersUsed = null;
            }
            return customersUsed;
        }

        #region "Fields"

        /// <summary>
        /// The record behind nearly every property below; the public constructor always leaves it
        /// non-null.
        /// </summary>
        private Customer _customer;
        /// <summary>
        /// Stays null unless the constructor was asked to load notes; Save, Delete and Refresh skip
        /// the note while it is null.
        /// </summary>
        private CommentsBuffer _note;
        private List<JCXTComm> _additionalCommissions;
        /// <summary>
        /// The private constructor replaces this initializer. Only certificates whose file code is
        /// Customer end up in this list; ship-to certificates go onto their ship-to composite
        /// instead.
        /// </summary>
        private List<Certification> _customerTaxCertifications = new List<Certification>();

        /// <summary>
        /// Name halves split out of Cust_Name and Ship_Name at construction. The name setters
        /// recombine them, so these fields and the wrapped names stay in step only through those
        /// setters.
        /// </summary>
        private string _firstNameSold;
        private string _lastNameSold;
        private string _firstNameShip;
        private string _lastNameShip;
        private List<CustShipComposite> _custShipComposites;

        /// <summary>
        /// Worked out once from the ship-to city, state and zip in the constructor and exposed
        /// read-only; later changes to the Ship_ properties leave it as it is.
        /// </summary>
        private TaxMethod _taxMethod;

        private List<HoldAction> _holds;
        private List<TokenInfo> _creditCardTokens;
        private List<DiscLevel> _discountLevels;

        /// <summary>
        /// Cache filled on first read of ReferringMemberName.
        /// </summary>
        private string _referringMemberName;

        /// <summary>
        /// Snapshot of ReferringMember taken when the composite was built; Save compares against it
        /// to spot a changed referrer on update.
        /// </summary>
        private int _referringMember_Save;

        /// <summary>
        /// Counts copied from the communications center at construction; they stay 0 when the
        /// composite wraps a new blank customer.
        /// </summary>
        private int _hasAttachments = 0;
        private int _hasNotes = 0;
        private int _hasRemarks = 0;
        private int _hasContacts = 0;
        private int _hasPDFHistory = 0;
        private int _hasOrderTracking = 0;
        private int _hasInterofficeMail = 0;

        /// <summary>
        /// Branch rows loaded for this customer's SeqNum at construction.
        /// </summary>
        private List<BranchDataRow> _branches;

        #endregion

        #region "Constructors"

        /// <summary>
        /// This constructor will only initialize the object. Use this constructor only if specifically
        /// requesting to create an empty object
        /// </summary>
        private CustomerComposite()
        {
            // Puts every collection into an empty state, so the public constructor can append to
            // _holds and _customerTaxCertifications without null checks. Sales tax is the tax
            // method until the ship-to address is examined.
            _referringMember_Save = 0;
            _customer = null;
            _firstNameSold = "";
            _lastNameSold = "";
            _firstNameShip = "";
            _lastNameShip = "";
            _taxMethod = TaxMethod.SalesTax;
            _note = null;
            _additionalCommissions = new List<JCXTComm>();
            _customerTaxCertifications = new List<Certification>();
            _custShipComposites = new List<CustShipComposite>();
            _holds = new List<HoldAction>();
            _creditCardTokens = new List<TokenInfo>();
            _discountLevels = new List<DiscLevel>();

            _branches = new List<BranchDataRow>();
        }

        /// <summary>
        /// Loads in a fixed order: the customer and its counts, then the split names and referrer
        /// snapshot, tax method, ship-tos, holds, commissions, certificates, card tokens, discount
        /// levels, the optional note and branches. None of these loads is wrapped in a try, so an
        /// exception from any of them escapes the constructor.
        /// </summary>
        public CustomerComposite(Customer customer, Boolean loadNotes)
            : this()
        {
            // A null customer becomes a new blank one so every property has a record to forward
            // to. In that case the communication counts are not queried and stay 0, but all the
            // loads below still run against the blank record's SeqNum.
            if (customer == null)
            {
                _customer = new Customer();
            }
            else
            {
                _customer = customer;

                // Find out if we have communications
                CommunicationsCountsJsonModel communicationCounts = CommunicationsCenter.GetCounts(_customer);
                _hasAttachments = communicationCounts.Attachments;
                _hasNotes = communicationCounts.Notes;
                _hasRemarks = communicationCounts.Remarks;
                _hasContacts = communicationCounts.Contacts;
                _hasPDFHistory = communicationCounts.PdfHistory;
                _hasOrderTracking = communicationCounts.OrderTracking;
                _hasInterofficeMail = communicationCounts.InterofficMail;
            }

            // This runs after _customer is settled, because the forwarding properties need it.
            // Customer.Split fills both halves through out parameters.
            Customer.Split(_customer.Cust_Name, out _firstNameSold, out _lastNameSold);
            Customer.Split(_customer.Ship_Name, out _firstNameShip, out _lastNameShip);

            // Taken before any caller can change the referrer, so Save can detect a change. For
            // example, loading with referrer 17 and then setting 22 makes an update delete the
            // contracts returned for this customer.
            _referringMember_Save = ReferringMember;

            // Ship_City, Ship_State and Ship_Zip all read from _customer, so this call must follow
            // its assignment.
            _taxMethod = TaxMethodHelper.GetTaxMethod(Ship_City, Ship_State, Ship_Zip);

            // Ship-tos load before the certificates because the lookup built next routes ship-to
            // certificates onto them. The composite passes itself while still under construction;
            // only _customer and the fields set above are filled at this point.
            _custShipComposites = CustShipComposite.GetForCustomer(this);

            // Keyed by ship-to SeqNum. Add throws if two loaded ship-tos share a SeqNum, and that
            // aborts construction.
            Dictionary<int, CustShipComposite> shipTo = new Dictionary<int, CustShipComposite>();

            foreach (CustShipComposite shipComp in _custShipComposites)
            {
                shipTo.Add(shipComp.SeqNum, shipComp);
            }

            // HoldSystem is queried with this SeqNum and 0 as its second argument; its holds are
            // appended to the empty list from the private constructor.
            HoldSystem hSystem = new HoldSystem(SeqNum, 0);
            foreach (HoldAction ha in hSystem.Holds)
            {
                _holds.Add(ha);
            }

            // Commissions recorded against this customer under the Customer order type.
            _additionalCommissions = JCXTComm.List(SeqNum, AddCommOrderType.Customer);

            //Get the certifications and sort the ones we need
            foreach (Certification cert in Certification.Get(this))
            {
                // Certificates are split three ways. A Customer file code goes to this composite's
                // list. A Shipped code with a matching loaded ship-to goes onto that ship-to's
                // ShipToTaxCertificates. Any other certificate, including a shipped one whose
                // ship-to was not loaded, is kept nowhere.
                if (cert.FileCode == TaxFileCode.Customer)
                {
                    _customerTaxCertifications.Add(cert);
                }
                else if (cert.FileCode == TaxFileCode.Shipped && shipTo.ContainsKey(cert.CustShipSeqNum))
                {
                    shipTo[cert.CustShipSeqNum].ShipToTaxCertificates.Add(cert);
                }
            }

            // Card tokens, discount levels and branches are loaded only here; Refresh does not
            // reload them.
            _creditCardTokens = Model.Common.TokenInfo.List(SeqNum, false, true);
            _discountLevels = DiscLevel.CustomerDiscounts(SeqNum);

            // The note buffer is created only on request. It is given this composite, which
            // implements the comment-record provider interface.
            if (loadNotes)
            {
                _note = new CommentsBuffer(CommentType.CustomerNote, this);
            }

            _branches = Model.GridDataSources.BranchDataRow.List(SeqNum);
        }

        #endregion

        #region "Implementation of Interfaces"

        /// <summary>
        /// The comment-record number, picture group, validity flag and first attachment parameter
        /// come straight from the wrapped customer.
        /// </summary>
        public int CommentRecordSeqNum
        {
            get
            {
                return _customer.CommentRecordSeqNum;
            }
        }

        public PictureGroups AttachmentPictureGroup
        {
            get
            {
                return _customer.AttachmentPictureGroup;
            }
        }

        public bool HasValidParams
        {
            get { return _customer.HasValidParams; }
        }

        public string AttachmentParam1
        {
            get
            {
                return _customer.AttachmentParam1;
            }
        }

        /// <summary>
        /// A customer is identified by the first attachment parameter only; the second and third
        /// are always null.
        /// </summary>
        public string AttachmentParam2
        {
            get
            {
                return null;
            }
        }

        public string AttachmentParam3
        {
            get
            {
                return null;
            }
        }

        // ICommunicationsCounts
        public int HasAttachments
        {
            // These return the counts captured at construction. They are ints, not flags, and stay
            // unchanged when attachments, notes or contacts are added later through this object's
            // lifetime.
            get
            {
                return _hasAttachments;
            }
        }

        public int HasNotes
        {
            get
            {
                return _hasNotes;
            }
        }

        public int HasRemarks
        {
            get
            {
                return _hasRemarks;
            }
        }

        public int HasContacts
        {
            get
            {
                return _hasContacts;
            }
        }

        public int HasPDFHistory
        {
            get
            {
                return _hasPDFHistory;
            }
        }

        public int HasOrderTracking
        {
            get
            {
                return _hasOrderTracking;
            }
        }

        public int HasInterofficeMail
        {
            get
            {
                return _hasInterofficeMail;
            }
        }

        /// <summary>
        /// Locks use the customer lock type keyed by SeqNum alone; the second and third lock values
        /// are always null. For an unsaved customer the key is whatever SeqNum the blank record
        /// holds.
        /// </summary>
        public LockType LockType
        {
            get
            {
                return LockType.Customer;
            }
        }

        public object LockValue1
        {
            get
            {
                return SeqNum;
            }
        }

        public object LockValue2
        {
            get
            {
                return null;
            }
        }

        public object LockValue3
        {
            get
            {
                return null;
            }
        }

        #endregion

        #region "Parameters"

        /// <summary>
        /// SeqNum is the key every child load and save uses. Setting it changes only the wrapped
        /// customer, not the children already loaded or the snapshot values.
        /// </summary>
        public int SeqNum
        {
            get
            {
                return _customer.SeqNum;
            }
            set
            {
                _customer.SeqNum = value;
            }
        }

        /// <summary>
        /// Cust_Name has no setter here; it changes only through Firstname and Lastname, which
        /// rebuild it with Customer.Format.
        /// </summary>
        public string Cust_Name
        {
            get
            {
                return _customer.Cust_Name;
            }
        }

        public string Firstname
        {
            get
            {
                return _firstNameSold;
            }
            // Both halves are passed on every set, so a half that was never set keeps the value
            // split out at construction. For example, setting only Firstname formats the new first
            // name with the original last name.
            set
            {
                _firstNameSold = value;
                _customer.Cust_Name = Customer.Format(_firstNameSold, _lastNameSold);
            }
        }

        public string Lastname
        {
            get
            {
                return _lastNameSold;
            }
            set
            {
                _lastNameSold = value;
                _customer.Cust_Name = Customer.Format(_firstNameSold, _lastNameSold);
            }
        }

        public string Cust_Addr1
        {
            get
            {
                return _customer.Cust_Addr1;
            }
            set
            {
                _customer.Cust_Addr1 = value;
            }
        }

        public string Cust_Addr2
        {
            get
            {
                return _customer.Cust_Addr2;
            }
            set
            {
                _customer.Cust_Addr2 = value;
            }
        }

        public string City
        {
            get
            {
                return _customer.City;
            }
            set
            {
                _customer.City = value;
            }
        }

        public string State
        {
            get
            {
                return _customer.State;
            }
            set
            {
                _customer.State = value;
            }
        }

        public string Zip
        {
            get
            {
                return _customer.Zip;
            }
            set
            {
                _customer.Zip = value;
            }
        }

        public string Country
        {
            get
            {
                return _customer.Country;
            }
            set
            {
                _customer.Country = value;
            }
        }

        /// <summary>
        /// Ship_Name is likewise read-only here and is rebuilt by ShipFirstname and ShipLastname.
        /// </summary>
        public string Ship_Name
        {
            get
            {
                return _customer.Ship_Name;
            }
        }

        public string ShipFirstname
        {
            get
            {
                return _firstNameShip;
            }
            set
            {
                // Mirrors Firstname for the ship-to name: the two ship halves are recombined into
                // Ship_Name on each set.
                _firstNameShip = value;
                _customer.Ship_Name = Customer.Format(_firstNameShip, _lastNameShip);
            }
        }

        public string ShipLastname
        {
            get
            {
                return _lastNameShip;
            }
            set
            {
                _lastNameShip = value;
                _customer.Ship_Name = Customer.Format(_firstNameShip, _lastNameShip);
            }
        }

        public string Ship_Addr1
        {
            get
            {
                return _customer.Ship_Addr1;
            }
            set
            {
                _customer.Ship_Addr1 = value;
            }
        }

        public string Ship_Addr2
        {
            get
            {
                return _customer.Ship_Addr2;
            }
            set
            {
                _customer.Ship_Addr2 = value;
            }
        }

        /// <summary>
        /// Changing the ship-to city, state or zip leaves TaxMethod as computed at construction.
        /// </summary>
        public string Ship_City
        {
            get
            {
                return _customer.Ship_City;
            }
            set
            {
                _customer.Ship_City = value;
            }
        }

        public string Ship_State
        {
            get
            {
                return _customer.Ship_State;
            }
            set
            {
                _customer.Ship_State = value;
            }
        }

        public string Ship_Zip
        {
            get
            {
                return _customer.Ship_Zip;
            }
            set
            {
                _customer.Ship_Zip = value;
            }
        }

        public string Ship_Country
        {
            get
            {
                return _customer.Ship_Country;
            }
            set
            {
                _customer.Ship_Country = value;
            }
        }

        public string Ship_Via
        {
            get
            {
                return _customer.Ship_Via;
            }
            set
            {
                _customer.Ship_Via = value;
            }
        }

        public string Telephone1
        {
            get
            {
                return _customer.Telephone1;
            }
            set
            {
                _customer.Telephone1 = value;
            }
        }

        public string Telephone2
        {
            get
            {
                return _customer.Telephone2;
            }
            set
            {
                _customer.Telephone2 = value;
            }
        }

        public string Telephone3
        {
            get
            {
                return _customer.Telephone3;
            }
            set
            {
                _customer.Telephone3 = value;
            }
        }

        public string Salesman1
        {
            get
            {
                return _customer.Salesman1;
            }
            set
            {
                _customer.Salesman1 = value;
            }
        }

        public string Salesman2
        {
            get
            {
                return _customer.Salesman2;
            }
            set
            {
                _customer.Salesman2 = value;
            }
        }

        /// <summary>
        /// BusinessLicenseNumber reads and writes the customer's Account_ID field.
        /// </summary>
        public string BusinessLicenseNumber
        {
            get
            {
                return _customer.Account_ID;
            }
            set
            {
                _customer.Account_ID = value;
            }
        }

        public string Tax_ID
        {
            get
            {
                return _customer.Tax_ID;
            }
            set
            {
                _customer.Tax_ID = value;
            }
        }

        public string Contact1
        {
            get
            {
                return _customer.Contact1;
            }
            set
            {
                _customer.Contact1 = value;
            }
        }

        public string Contact2
        {
            get
            {
                return _customer.Contact2;
            }
            set
            {
                _customer.Contact2 = value;
            }
        }

        public double Credit_Limit
        {
            get
            {
                return _customer.Credit_Limit;
            }
            set
            {
                _customer.Credit_Limit = value;
            }
        }

        public int Cust_Type
        {
            get
            {
                return _customer.Cust_Type;
            }
            set
            {
                _customer.Cust_Type = value;
            }
        }

        public string CustomerID
        {
            get
            {
                return _customer.CustomerID;
            }
            set
            {
                _customer.CustomerID = value;
            }
        }

        public string Terms
        {
            get
            {
                return _customer.Terms;
            }
            set
            {
                _customer.Terms = value;
            }
        }

        public double Change
        {
            get
            {
                return _customer.Change;
            }
            set
            {
                _customer.Change = value;
            }
        }

        public bool RequirePO
        {
            get
            {
                return _customer.RequirePO;
            }
            set
            {
                _customer.RequirePO = value;
            }
        }

        public int TermDays
        {
            get
            {
                return _customer.TermDays;
            }
            set
            {
                _customer.TermDays = value;
            }
        }

        public bool Temp
        {
            get
            {
                return _customer.Temp;
            }
            set
            {
                _customer.Temp = value;
            }
        }

        public bool Status
        {
            get
            {
                return _customer.Status;
            }
            set
            {
                _customer.Status = value;
            }
        }

        public string P_Type
        {
            get
            {
                return _customer.P_Type;
            }
            set
            {
                _customer.P_Type = value;
            }
        }

        public string Classification
        {
            get
            {
                return _customer.Classification;
            }
            set
            {
                _customer.Classification = value;
            }
        }

        public string Sal_Sold
        {
            get
            {
                return _customer.Sal_Sold;
            }
            set
            {
                _customer.Sal_Sold = value;
            }
        }

        public string Bus_Sold
        {
            get
            {
                return _customer.Bus_Sold;
            }
            set
            {
                _customer.Bus_Sold = value;
            }
        }

        public string Sal_Ship
        {
            get
            {
                return _customer.Sal_Ship;
            }
            set
            {
                _customer.Sal_Ship = value;
            }
        }

        public string Bus_Ship
        {
            get
            {
                return _customer.Bus_Ship;
            }
            set
            {
                _customer.Bus_Ship = value;
            }
        }

        public string EMail
        {
            get
            {
                return _customer.EMail;
            }
            set
            {
                _customer.EMail = value;
            }
        }

        public string Tele4
        {
            get
            {
                return _customer.Tele4;
            }
            set
            {
                _customer.Tele4 = value;
            }
        }

        public string Extension
        {
            get
            {
                return _customer.Extension;
            }
            set
            {
                _customer.Extension = value;
            }
        }

        public string Tele5
        {
            get
            {
                return _customer.Tele5;
            }
            set
            {
                _customer.Tele5 = value;
            }
        }

        public int ReferringMember
        {
            get
            {
                return _customer.ReferringMember;
            }
            set
            {
                _customer.ReferringMember = value;
            }
        }

        public String ReferringMemberName
        {
            get
            {
                // The lookup runs only when ReferringMember is positive and nothing non-blank is
                // cached. Once found, the name is reused on later reads, also after
                // ReferringMember is set to another value. When the referrer is 0 or less, or the
                // lookup yields null, the cached value is returned, which is null if it was never
                // filled.
                if (_customer.ReferringMember > 0)
                {
                    if (string.IsNullOrWhiteSpace(_referringMemberName))
                    {
                        Customer referrer = Customer.Get(_customer.ReferringMember);
                        if (referrer != null)
                        {
                            _referringMemberName = referrer.Cust_Name;
                        }
                    }
                }

                return _referringMemberName;
            }
        }

        public int PSMemberNumber
        {
            get
            {
                return _customer.PSMemberNumber;
            }
            set
            {
                _customer.PSMemberNumber = value;
            }
        }

        public Date RenewalDate
        {
            get
            {
                return _customer.RenewalDate;
            }
            set
            {
                _customer.RenewalDate = value;
            }
        }

        public string Source
        {
            get
            {
                return _customer.Source;
            }
            set
            {
                _customer.Source = value;
            }
        }

        public string SS_FEIN
        {
            get
            {
                return _customer.SS_FEIN;
            }
            set
            {
                _customer.SS_FEIN = value;
            }
        }

        public string DL
        {
            get
            {
                return _customer.DL;
            }
            set
            {
                _customer.DL = value;
            }
        }

        public string DL_State
        {
            get
            {
                return _customer.DL_State;
            }
            set
            {
                _customer.DL_State = value;
            }
        }

        public Date DOB
        {
            get
            {
                return _customer.DOB;
            }
            set
            {
                _customer.DOB = value;
            }
        }

        public string TaxType
        {
            get
            {
                return _customer.TaxType;
            }
            set
            {
                _customer.TaxType = value;
            }
        }

        public bool BusCard
        {
            get
            {
                return _customer.BusCard;
            }
            set
            {
                _customer.BusCard = value;
            }
        }

        public bool AllowMail
        {
            get
            {
                return _customer.AllowMail;
            }
            set
            {
                _customer.AllowMail = value;
            }
        }

        public int PriceLevel
        {
            get
            {
                return _customer.PriceLevel;
            }
            set
            {
                _customer.PriceLevel = value;
            }
        }

        public int Default_Installer
        {
            get
            {
                return _customer.Default_Installer;
            }
            set
            {
                _customer.Default_Installer = value;
            }
        }

        public Date DateEntered
        {
            get
            {
                return _customer.DateEntered;
            }
            set
            {
                _customer.DateEntered = value;
            }
        }

        public Date DateEdited
        {
            get
            {
                return _customer.DateEdited;
            }
            set
            {
                _customer.DateEdited = value;
            }
        }

        public string Install_Status
        {
            get
            {
                return _customer.Install_Status;
            }
            set
            {
                _customer.Install_Status = value;
            }
        }

        public bool Installer
        {
            get
            {
                return _customer.Installer;
            }
            set
            {
                _customer.Installer = value;
            }
        }

        public bool Service1
        {
            get
            {
                return _customer.Service1;
            }
            set
            {
                _customer.Service1 = value;
            }
        }

        public bool Service2
        {
            get
            {
                return _customer.Service2;
            }
            set
            {
                _customer.Service2 = value;
            }
        }

        public bool Service3
        {
            get
            {
                return _customer.Service3;
            }
            set
            {
                _customer.Service3 = value;
            }
        }

        public bool Service4
        {
            get
            {
                return _customer.Service4;
            }
            set
            {
                _customer.Service4 = value;
            }
        }

        public bool Service5
        {
            get
            {
                return _customer.Service5;
            }
            set
            {
                _customer.Service5 = value;
            }
        }

        public bool Service6
        {
            get
            {
                return _customer.Service6;
            }
            set
            {
                _customer.Service6 = value;
            }
        }

        public bool Service7
        {
            get
            {
                return _customer.Service7;
            }
            set
            {
                _customer.Service7 = value;
            }
        }

        public bool Service8
        {
            get
            {
                return _customer.Service8;
            }
            set
            {
                _customer.Service8 = value;
            }
        }

        public bool Service9
        {
            get
            {
                return _customer.Service9;
            }
            set
            {
                _customer.Service9 = value;
            }
        }

        public bool Service10
        {
            get
            {
                return _customer.Service10;
            }
            set
            {
                _customer.Service10 = value;
            }
        }

        public Date MemberSince
        {
            get
            {
                return _customer.MemberSince;
            }
            set
            {
                _customer.MemberSince = value;
            }
        }

        public Date LastOrderDate
        {
            get
            {
                return _customer.LastOrderDate;
            }
            set
            {
                _customer.LastOrderDate = value;
            }
        }

        public Date LastDelDate
        {
            get
            {
                return _customer.LastDelDate;
            }
            set
            {
                _customer.LastDelDate = value;
            }
        }

        public Date TaxExpireDate
        {
            get
            {
                return _customer.TaxExpireDate;
            }
            set
            {
                _customer.TaxExpireDate = value;
            }
        }

        public double RenewalAmt
        {
            get
            {
                return _customer.RenewalAmt;
            }
            set
            {
                _customer.RenewalAmt = value;
            }
        }

        public CustomerNameExport UseSoldBusinessName
        {
            get
            {
                return _customer.UseSoldBusinessName;
            }
            set
            {
                _customer.UseSoldBusinessName = value;
            }
        }

        public CustomerNameExport UseShipBusinessName
        {
            get
            {
                return _customer.UseShipBusinessName;
            }
            set
            {
                _customer.UseShipBusinessName = value;
            }
        }

        public int RecurSeqNum
        {
            get
            {
                return _customer.RecurSeqNum;
            }
            set
            {
                _customer.RecurSeqNum = value;
            }
        }

        public string ReferralCalc
        {
            get
            {
                return _customer.ReferralCalc;
            }
            set
            {
                _customer.ReferralCalc = value;
            }
        }

        public string User1
        {
            get
            {
                return _customer.User1;
            }
            set
            {
                _customer.User1 = value;
            }
        }

        public string User2
        {
            get
            {
                return _customer.User2;
            }
            set
            {
                _customer.User2 = value;
            }
        }

        /// <summary>
        /// Save replaces a store code of 0 or less with the configured default store.
        /// </summary>
        public int StoreCode
        {
            get
            {
                return _customer.StoreCode;
            }
            set
            {
                _customer.StoreCode = value;
            }
        }

        // CRM Fields

        public bool CMRecord
        {
            get
            {
                return _customer.CMRecord;
            }
            set
            {
                _customer.CMRecord = value;
            }
        }

        /// <summary>
        /// CMProspect reads and writes the customer's ProspectFlag.
        /// </summary>
        public ProspectFlag CMProspect
        {
            get
            {
                return _customer.ProspectFlag;
            }
            set
            {
                _customer.ProspectFlag = value;
            }
        }

        public string CMSource
        {
            get
            {
                return _customer.CMSource;
            }
            set
            {
                _customer.CMSource = value;
            }
        }

        public int CMLocationID
        {
            get
            {
                return _customer.CMLocationID;
            }
            set
            {
                _customer.CMLocationID = value;
            }
        }

        public string Gender
        {
            get
            {
                return _customer.Gender;
            }
            set
            {
                _customer.Gender = value;
            }
        }

        public string AgeGroup
        {
            get
            {
                return _customer.AgeGroup;
            }
            set
            {
                _customer.AgeGroup = value;
            }
        }

        public string MaritalStatus
        {
            get
            {
                return _customer.MaritalStatus;
            }
            set
            {
                _customer.MaritalStatus = value;
            }
        }

        public int Children
        {
            get
            {
                return _customer.Children;
            }
            set
            {
                _customer.Children = value;
            }
        }

        public string Profession
        {
            get
            {
                return _customer.Profession;
            }
            set
            {
                _customer.Profession = value;
            }
        }

        public int AdSourceID
        {
            get
            {
                return _customer.AdSourceID;
            }
            set
            {
                _customer.AdSourceID = value;
            }
        }

        public int PromoID
        {
            get
            {
                return _customer.PromoID;
            }
            set
            {
                _customer.PromoID = value;
            }
        }

        /// <summary>
        /// Gets/Sets the reason a newly made prospect was unsuccessfully made into a customer.
        /// </summary>
        public string LostReason
        {
            get
            {
                return _customer.LostReason;
            }
            set
            {
                _customer.LostReason = value;
            }
        }

        public string CMCreatedBy
        {
            get
            {
                return _customer.CMCreatedBy;
            }
            set
            {
                _customer.CMCreatedBy = value;
            }
        }

        public string CMEditedBy
        {
            get
            {
                return _customer.CMEditedBy;
            }
            set
            {
                _customer.CMEditedBy = value;
            }
        }

        public ViewingRights CMViewingRights
        {
            get
            {
                // Stored on the customer as a byte and converted both ways by ViewingRightsHelper,
                // so callers work only with the ViewingRights value.
                return ViewingRightsHelper.GetViewingRights(_customer.CMViewingRights);
            }
            set
            {
                _customer.CMViewingRights = ViewingRightsHelper.GetViewingRightsByte(value);
            }
        }

        public string Affiliation
        {
            get
            {
                return _customer.Affiliation;
            }
            set
            {
                _customer.Affiliation = value;
            }
        }

        public byte ProspectOutlook
        {
            get
            {
                return _customer.ProspectOutlook;
            }
            set
            {
                _customer.ProspectOutlook = value;
            }
        }

        public int YearlyVolume
        {
            get
            {
                return _customer.YearlyVolume;
            }
            set
            {
                _customer.YearlyVolume = value;
            }
        }

        public string InsertedBy
        {
            get
            {
                return _customer.InsertedBy;
            }
            set
            {
                _customer.InsertedBy = value;
            }
        }

        public DateTime? InsertedDateTime
        {
            get
            {
                return _customer.InsertedDateTime;
            }
            set
            {
                _customer.InsertedDateTime = value;
            }
        }

        public string LastChangedBy
        {
            get
            {
                return _customer.LastChangedBy;
            }
            set
            {
                _customer.LastChangedBy = value;
            }
        }

        public DateTime? LastChangedDateTime
        {
            get
            {
                return _customer.LastChangedDateTime;
            }
            set
            {
                _customer.LastChangedDateTime = value;
            }
        }

        /// <summary>
        /// Save rewrites this value before writing, based on which salesmen are set; the rules are
        /// traced there.
        /// </summary>
        public double CommSplitPerc
        {
            get
            {
                return _customer.CommSplitPerc;
            }
            set
            {
                _customer.CommSplitPerc = value;
            }
        }

        public int Owner
        {
            get
            {
                return _customer.Owner;
            }
            set
            {
                _customer.Owner = value;
            }
        }

        public bool InheritMainSoldTo
        {
            get
            {
                return _customer.InheritMainSoldTo;
            }
            set
            {
                _customer.InheritMainSoldTo = value;
            }
        }

        public int OwnerID
        {
            get
            {
                return _customer.OwnerID;
            }
            set
            {
                _customer.OwnerID = value;
            }
        }

        public bool MemberClientCredit
        {
            get
            {
                return _customer.MemberClientCredit;
            }
            set
            {
                _customer.MemberClientCredit = value;
            }
        }

        public string LMSID
        {
            get
            {
                return _customer.LMSID;
            }
            set
            {
                _customer.LMSID = value;
            }
        }

        public bool NoBatchInvoice
        {
            get
            {
                return _customer.NoBatchInvoice;
            }
            set
            {
                _customer.NoBatchInvoice = value;
            }
        }

        public int EDIExportType
        {
            get
            {
                return _customer.EDIExportType;
            }
            set
            {
                _customer.EDIExportType = value;
            }
        }

        public string StatementEMail
        {
            get
            {
                return _customer.StatementEMail;
            }
            set
            {
                _customer.StatementEMail = value;
            }
        }

        public string MaterialsEmail
        {
            get
            {
                return _customer.MaterialsEmail;
            }
            set
            {
                _customer.MaterialsEmail = value;
            }
        }

        public bool AllowCalls
        {
            get
            {
                return _customer.AllowCalls;
            }
            set
            {
                _customer.AllowCalls = value;
            }
        }

        public bool CreditHold
        {
            get
            {
                return _customer.CreditHold;
            }
            set
            {
                _customer.CreditHold = value;
            }
        }

        public int HoldTypeSeqNum
        {
            get
            {
                return _customer.HoldTypeSeqNum;
            }
            set
            {
                _customer.HoldTypeSeqNum = value;
            }
        }

        public String CertType
        {
            get
            {
                return _customer.CertType;
            }
            set
            {
                _customer.CertType = value;
            }
        }

        /// <summary>
        /// Read-only and fixed at construction from the ship-to address.
        /// </summary>
        public TaxMethod TaxMethod
        {
            get
            {
                return _taxMethod;
            }
        }

        /// <summary>
        /// The lists are returned by reference, so callers add, flag and edit entries in place.
        /// Save then drops entries flagged for deletion and swaps in a new list object, so a
        /// reference taken before Save still holds the old list.
        /// </summary>
        public List<JCXTComm> AdditionalCommissions
        {
            get
            {
                return _additionalCommissions;
            }
        }

        public List<Certification> CustomerTaxCertifications
        {
            get
            {
                return _customerTaxCertifications;
            }
        }

        public MemberType MemberType
        {
            get
            {
                return _customer.MemberType;
            }
            set
            {
                _customer.MemberType = value;
            }
        }

        /// <summary>
        /// Null when the composite was built without notes.
        /// </summary>
        public CommentsBuffer Note
        {
            get
            {
                return _note;
            }
        }

        public List<CustShipComposite> CustShipComposites
        {
            get
            {
                return _custShipComposites;
            }
            // The setter replaces the list wholesale; Save, Refresh and GetDataValidator work on
            // whatever list is set when they run.
            set
            {
                _custShipComposites = value;
            }
        }

        public List<HoldAction> Holds
        {
            get
            {
                return _holds;
            }
            set
            {
                _holds = value;
            }
        }

        /// <summary>
        /// Read-only properties, but the lists they return can still be edited; Save writes neither
        /// tokens nor discount levels.
        /// </summary>
        public List<TokenInfo> CreditCardTokens
        {
            get
            {
                return _creditCardTokens;
            }
        }

        public List<DiscLevel> DiscountLevels
        {
            get
            {
                return _discountLevels;
            }
        }

        #endregion

        #region "Methods"

        public override bool ExistsInDatabase
        {
            get { return _customer.ExistsInDatabase; }
        }

        public override bool IsInsert
        {
            // Derived, not stored: it flips as soon as the wrapped customer reports that it
            // exists.
            get { return ExistsInDatabase == false; }
        }

        public override string DefaultFriendlyName
        {
            get { return "Customer"; }
        }

        public override string DefaultFriendlyIdentity
        {
            // Uses SeqNum, the same value ToString returns.
            get { return SeqNum.ToString(); }
        }

        public List<BranchDataRow> Branches
        {
            get { return _branches; }
        }

        /// <summary>
        /// Builds a new composite validator on each call. The customer is added first, then every
        /// commission, customer-level certificate and ship-to, including entries flagged for
        /// deletion. Certificates attached to ship-tos are not added here directly, and holds,
        /// tokens, discount levels and the note are not added at all.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            CustomerCompositeValidator compVal = new CustomerCompositeValidator(this);

            compVal.AddValidator(_customer.GetDataValidator());

            foreach (JCXTComm comm in _additionalCommissions)
            {
                compVal.AddValidator(comm.GetDataValidator());
            }

            foreach (Certification cert in _customerTaxCertifications)
            {
                compVal.AddValidator(cert.GetDataValidator());
            }

            foreach (CustShipComposite ship in _custShipComposites)
            {
                compVal.AddValidator(ship.GetDataValidator());
            }

            return compVal;
        }

        public override OperationResponseList Save(Boolean skipValidation = false)
        {
            // The operation is fixed before any write: an unsaved customer is inserted and an
            // existing one updated. The same choice drives validation and the referrer check
            // below.
            ModelOperation operation = (ExistsInDatabase) ? ModelOperation.Update : ModelOperation.Insert;

            OperationResponseList listResponse = new OperationResponseList(operation, skipValidation, this);

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                bool completed = false;
                try
                {
                    // The transaction is opened on this command before any check or write; the
                    // finally block below always ends it with a commit or a rollback.
                    DbLogon.BeginTransation(cmd);

                    // When _customer is null nothing below runs; completed is still set, and the
                    // empty transaction commits.
                    if (_customer != null)
                    {
                        //fix Sales1 and Sales2, avoid Sales1 null
                        if (string.IsNullOrWhiteSpace(this.Salesman1) &&
                            !string.IsNullOrWhiteSpace(this.Salesman2))
                        {
                            // Moving the second salesman into the empty first slot means the
                            // checks below see a single salesman, and the split is set to 1.0. For
                            // example, Salesman1 blank and Salesman2 JS become JS and blank, with
                            // CommSplitPerc 1.0.
                            this.Salesman1 = this.Salesman2;
                            this.Salesman2 = "";
                            this.CommSplitPerc = 1.0;
                        }

                        //CommSplitPerc cannot greater than 1.0 (Bug 12984)
                        if (CommSplitPerc > 1.0 || CommSplitPerc < 0.0)
                        {
                            // Any split outside 0.0 to 1.0 is reset to 1.0, so after this no value
                            // below zero reaches the checks that follow; -0.2 and 1.4 both become
                            // 1.0.
                            CommSplitPerc = 1.0;
                        }

                        //Sales1 and Sales2 are all have value, CommSplitPerc is invalid, set to default (Bug 12984)
                        if (!string.IsNullOrWhiteSpace(this.Salesman1) &&
                            !string.IsNullOrWhiteSpace(this.Salesman2) &&
                            CommSplitPerc <= 0.0)
                        {
                            // With two salesmen, a split of exactly 0.0 becomes an even 0.5; any
                            // split above 0 up to 1 is kept as it is.
                            CommSplitPerc = 0.5;
                        }

                        //Only Sales1, CommSplitPerc is invalid, set to default (Bug 12984)
                        if (!string.IsNullOrWhiteSpace(this.Salesman1) &&
                            string.IsNullOrWhiteSpace(this.Salesman2) &&
                            CommSplitPerc <= 0.0)
                        {
                            // With a single salesman, a split of 0.0 becomes 1.0.
                            CommSplitPerc = 1.0;
                        }

                        //No Sales
                        if (string.IsNullOrWhiteSpace(this.Salesman1) &&
                            string.IsNullOrWhiteSpace(this.Salesman2))
                        {
                            // With no salesman at all the split is forced to 0.0, even if the
                            // range check above had just set 1.0. Because this check runs last it
                            // wins: 1.4 with no salesmen ends at 0.0.
                            CommSplitPerc = 0.0;
                        }

                        //fix StoreCode to dafault store (Bug 8109)
                        if (this.StoreCode <= 0)
                        {
                            // The default store is filled in before validation runs, so the
                            // validator never sees a store code of 0 or less.
                            this.StoreCode = DbLogon.SystemConfiguration.OrderEntry.DefaultStore;
                        }

                        //need to recalculate excess discount for contracts: bug 12390
                        if (operation == ModelOperation.Update && _referringMember_Save != ReferringMember)
                        {
                            // This runs only on update, and only when the referrer differs from
                            // the snapshot taken at load. Every contract returned for this SeqNum
                            // is then deleted and its results merged. An error here makes the
                            // later IsError checks skip all writes and sends the finally block to
                            // roll back.
                            foreach (PM_Contract contract in PM_Contract.GetForReferringMember(this.SeqNum))
                            {
                                listResponse.AddResults(contract.Delete(false));
                            }
                        }

                        //first set everything that can be deleted to 5 because
                        //delete is the greedy operation
                        foreach (JCXTComm comm in _additionalCommissions)
                        {
                            // Only entries not flagged for deletion receive 5; flagged ones keep
                            // their key. The 5 stays until the save loops below write SeqNum into
                            // each surviving entry, and those loops run only if validation and the
                            // customer save succeed.
                            if (!comm.DeleteFlag)
                            {
                                comm.HeadSeqNum = 5;
                            }
                        }

                        // Certificates and ship-tos get the same treatment through CustomerSeqNum,
                        // so all three child kinds carry 5 when GetDataValidator runs below.
                        foreach (Certification cert in _customerTaxCertifications)
                        {
                            if (!cert.DeleteFlag)
                            {
                                cert.CustomerSeqNum = 5;
                            }
                        }

                        foreach (CustShipComposite ship in this._custShipComposites)
                        {
                            if (!ship.DeleteFlag)
                            {
                                ship.CustomerSeqNum = 5;
                            }
                        }

                        // With skipValidation set, Validation keeps whatever the response was
                        // created with, and only write results can raise an error.
                        if (!skipValidation)
                        {
                            IDataValidator validator = GetDataValidator();

                            listResponse.Validation = validator.Validate(operation);
                        }

                        if (!listResponse.IsError)
                        {
                            // The customer is written before any child, so SeqNum, read below,
                            // holds whatever key the customer has after its save. Children are
                            // written only if this raised no error.
                            listResponse.AddResults(_customer.Save(true));

                            if (!listResponse.IsError)
                            {
                                // Within each child kind, deletes run before saves, and each phase
                                // is skipped once any earlier step has recorded an error.
                                foreach (JCXTComm comm in _additionalCommissions)
                                {
                                    if (comm.DeleteFlag)
                                    {
                                        listResponse.AddResults(comm.Delete(false));
                                    }
                                }

                                List<JCXTComm> newComms = new List<JCXTComm>();

                                foreach (JCXTComm comm in _additionalCommissions)
                                {
                                    if (comm.DeleteFlag == false)
                                    {
                                        // Surviving commissions are pointed at this customer and
                                        // stamped with the Customer order type on every save,
                                        // whatever they held before.
                                        comm.HeadSeqNum = SeqNum;

                                        comm.OrderTypeFlag = AddCommOrderType.Customer;

                                        listResponse.AddResults(comm.Save(false));
                                        newComms.Add(comm);
                                    }
                                }

                                // The list is replaced with the surviving entries, so deleted
                                // commissions leave the composite; a reference taken earlier still
                                // lists them.
                                this._additionalCommissions = newComms;
                            }

                            if (!listResponse.IsError)
                            {
                                foreach (Certification cert in _customerTaxCertifications)
                                {
                                    if (cert.DeleteFlag)
                                    {
                                        listResponse.AddResults(cert.Delete(false));
                                    }
                                }

                                List<Certification> newCerts = new List<Certification>();

                                foreach (Certification cert in _customerTaxCertifications)
                                {
                                    if (cert.DeleteFlag == false)
                                    {
                                        cert.CustomerSeqNum = SeqNum;

                                        // FileCode is forced to Customer, so any certificate in
                                        // this list is saved as a customer-level certificate
                                        // whatever code it had.
                                        cert.FileCode = TaxFileCode.Customer;

                                        listResponse.AddResults(cert.Save(true));
                                        newCerts.Add(cert);
                                    }
                                }

                                this._customerTaxCertifications = newCerts;
                            }

                            if (!listResponse.IsError)
                            {
                                foreach (CustShipComposite ship in _custShipComposites)
                                {
                                    if (ship.DeleteFlag == true)
                                    {
                                        listResponse.AddResults(ship.Delete(false));
                                    }
                                }

                                List<CustShipComposite> newShipTo = new List<CustShipComposite>();

                                foreach (CustShipComposite ship in _custShipComposites)
                                {
                                    if (ship.DeleteFlag == false)
                                    {
                                        // Ship-tos take their key from _customer.SeqNum, the same
                                        // value the SeqNum property returns.
                                        ship.CustomerSeqNum = this._customer.SeqNum;
                                        listResponse.AddResults(ship.Save(true));
                                        newShipTo.Add(ship);
                                    }
                                }

                                this._custShipComposites = newShipTo;
                            }

                            // The note is saved last, and only when nothing before it failed.
                            if (_note != null && !listResponse.IsError)
                            {
                                listResponse.AddResults(_note.Save(false));
                            }
                        }
                    }
                    // Reaching this line means no exception escaped the try block; it does not
                    // mean the save succeeded, which IsError decides in the finally block.
                    completed = true;
                }
                finally
                {
                    // The transaction commits only when the try block completed and no error was
                    // recorded. If an exception escapes the try block, this still runs and rolls
                    // back, and the exception then propagates.
                    if (!completed || listResponse.IsError)
                    {
                        DbLogon.RollBack(cmd);
                    }
                    else
                    {
                        DbLogon.Commit(cmd);
                    }
                }
            }

            return listResponse;
        }

        public override OperationResponseList Delete(Boolean skipValidation = false)
        {
            // Delete always reports ModelOperation.Delete and validates the whole composite,
            // children included, against that operation.
            OperationResponseList listResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                bool completed = false;
                try
                {
                    DbLogon.BeginTransation(cmd);

                    if (_customer != null)
                    {
                        if (!skipValidation)
                        {
                            IDataValidator validator = GetDataValidator();

                            listResponse.Validation = validator.Validate(ModelOperation.Delete);
                        }

                        if (!listResponse.IsError)
                        {
                            // The customer row is deleted first, then every commission in the list
                            // whatever its DeleteFlag. The commission deletes run even when the
                            // customer delete recorded an error, but that error still sends the
                            // finally block to roll back. Certificates, ship-tos, holds and the
                            // other loaded lists are not deleted here.
                            listResponse.AddResults(_customer.Delete(true));

                            foreach (JCXTComm comm in _additionalCommissions)
                            {
                                listResponse.AddResults(comm.Delete(true));
                            }

                            // The note is deleted only when nothing before it recorded an error.
                            if (_note != null && !listResponse.IsError)
                            {
                                listResponse.AddResults(_note.Delete(true));
                            }
                        }
                    }
                    completed = true;
                }
                finally
                {
                    // Commits when the try block completed with no error recorded and rolls back
                    // otherwise. When _customer is null nothing runs and an empty transaction is
                    // committed.
                    if (completed && !listResponse.IsError)
                    {
                        DbLogon.Commit(cmd);
                    }
                    else
                    {
                        DbLogon.RollBack(cmd);
                    }
                }
            }
            return listResponse;
        }

        public override Boolean Refresh()
        {
            // Uses &= rather than && so every part is refreshed even after one fails. The result
            // is true only when the customer, the note if loaded, and every certificate,
            // commission and ship-to report success; empty lists leave it unchanged.
            Boolean result = true;

            // The split names, tax method, holds, tokens, discount levels, branches, referrer
            // snapshot and communication counts are set only by the constructor and are not
            // touched here.
            result &= _customer.Refresh();

            if (_note != null)
            {
                result &= _note.Refresh();
            }

            foreach (Certification cert in _customerTaxCertifications)
            {
                result &= cert.Refresh();
            }

            foreach (JCXTComm comm in _additionalCommissions)
            {
                result &= comm.Refresh();
            }

            foreach (CustShipComposite ship in _custShipComposites)
            {
                result &= ship.Refresh();
            }

            return result;
        }

        public static CustomerComposite Get(int customerSeqnum, Boolean loadNotes)
        {
            // Customer.Get's result goes straight to the overload below, so when it yields null
            // the caller gets null rather than a composite around a blank customer.
            return Get(Customer.Get(customerSeqnum), loadNotes);
        }

        public static CustomerComposite Get(Customer inCustomer, Boolean loadNotes)
        {
            if (inCustomer != null)
            {
                // Only this path turns a null customer into a null result; calling the constructor
                // directly with null builds a composite around a new blank record.
                return new CustomerComposite(inCustomer, loadNotes);
            }

            return null;
        }

        public override string ToString()
        {
            // Identifies the composite by SeqNum only, so an unsaved blank customer prints its
            // default key.
            return SeqNum.ToString();
        }

        private void ValidateStoreValue()
        {
            //prefer fix StoreCode to dafault store than -1
            if (StoreCode < 0)
            {
                StoreCode = DbLogon.SystemConfiguration.OrderEntry.DefaultStore;
                return;
            }

            bool found = false;

            // A linear scan over the configured store keys that stops at the first match.
            foreach (KeyValuePair<int, StoreInfo> kv in DbLogon.SystemConfiguration.OrderEntry.StoreInfo)
            {
                if (StoreCode == kv.Key)
                {
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                this.StoreCode = DbLogon.SystemConfiguration.OrderEntry.DefaultStore;
            }
        }
        #endregion
    }
}
