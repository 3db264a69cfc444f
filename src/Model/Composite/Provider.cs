/*
 * Wraps one Installer record together with a note buffer, and passes most of the record's fields
 * through as properties so the pair can be edited and bound as one model. Derived properties work
 * out earnings, hours, display strings and database lookups. Three of them (product code, pay
 * status, provider source) cache their result in private fields until Refresh clears them. Static
 * helpers build providers for an order and compute earnings straight from Installer rows by
 * SeqNum, using the same rate rules as the Earnings property. Save writes the installer first and
 * the note only when that succeeded, while Delete removes only the installer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using NLog;

using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// Notes: This is a bit tricky, but here's the logic.
    ///        Provider (this) is a conglomeration of an Installer - which is a database record, that may not exist yet.
    ///        And a CommentBuffer for the Note.Note
    /// </summary>
    public class Provider : AbstractCompositeModel, ICommentRecSeqnumProvider
    {
        #region Private Data

        /// <summary>
        ///     The 'NLog' logging instance specific for this class instance.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger( typeof(Provider).FullName );

        /// <summary>
        /// Cached result of ProviderSource. Null means it has not been worked out yet, and Refresh
        /// sets it back to null.
        /// </summary>
        private string _providerSource;

        /// <summary>
        /// Cached result of PayStatusString. Null until the first successful read, and reset by
        /// Refresh.
        /// </summary>
        private string _payStatus;
        
        /// <summary>
        /// Cached product code descriptor, loaded by PC from the installer's Pr_Code on first read
        /// and cleared by Refresh.
        /// </summary>
        private ProdCodeDescriptor _pc = null;

        /// <summary>
        /// Note buffer, created on first read of Note. Save writes it after the installer.
        /// </summary>
        private CommentsBuffer _note = null;

        /// <summary>
        /// Backing record for almost every public property. The pass-through properties dereference
        /// it without a null check, so they throw if it is null. ToString, ExistsInDatabase, Save,
        /// Delete, Refresh and CommentRecordSeqNum do check it for null.
        /// </summary>
        private Installer _installer = null;

        #endregion

        #region Composite routines

        /// <summary>
        /// Set by the two-argument constructor. It is null when the provider is built from an
        /// installer alone.
        /// </summary>
        public Order OwningOrder { get; private set; }

        #endregion

        #region Public Installer properties

        /// <summary>
        /// Used by ToString and DefaultFriendlyIdentity, and matched against the keys returned by
        /// the static earnings calculation.
        /// </summary>
        public int SeqNum
        {
            get { return _installer.SeqNum; }
            set { _installer.SeqNum = value; }
        }

        public string Inv_Num
        {
            get { return _installer.Inv_Num; }
            set { _installer.Inv_Num = value; }
        }

        public Date Del_Date
        {
            get { return _installer.Del_Date; }
            set { _installer.Del_Date = value; }
        }

        public string FirstName
        {
            get { return _installer.FirstName; }
            set { _installer.FirstName = value; }
        }

        public string LastName
        {
            get { return _installer.LastName; }
            set { _installer.LastName = value; }
        }

        public EmployeePayType Pay_TypeFlag
        {
            get { return _installer.Pay_TypeFlag; }
            set { _installer.Pay_TypeFlag = value; }
        }

        public Date Inv_Date
        {
            get { return _installer.Inv_Date; }
            set { _installer.Inv_Date = value; }
        }

        public Date Install_Date
        {
            get { return _installer.Install_Date; }
            set { _installer.Install_Date = value; }
        }

        public string WorkOrderNum
        {
            get { return _installer.WorkOrderNum; }
            set { _installer.WorkOrderNum = value; }
        }

        /// <summary>
        /// Setting a new code does not clear the cached PC descriptor or the APLink, so those keep
        /// their earlier values until Refresh or a new APLink is set.
        /// </summary>
        public string Pr_Code
        {
            get { return _installer.Pr_Code; }
            set { _installer.Pr_Code = value; }
        }

        /// <summary>
        /// Regular hours. Earnings multiplies them by Rate for hourly pay, and TotalHours adds them
        /// to the overtime and double-time hours.
        /// </summary>
        public double RegHours
        {
            get { return _installer.RegHours; }
            set { _installer.RegHours = value; }
        }

        public double OvrHours
        {
            get { return _installer.OvrHours; }
            set { _installer.OvrHours = value; }
        }

        public double DoubHours
        {
            get { return _installer.DoubHours; }
            set { _installer.DoubHours = value; }
        }

        public double MiscEarn
        {
            get { return _installer.MiscEarn; }
            set { _installer.MiscEarn = value; }
        }

        /// <summary>
        /// Base rate. For hourly pay Earnings multiplies it by the hours; for any other non-misc
        /// pay type it multiplies it by QtyInstalled. When ProvRateSeqNum is 0, the overtime and
        /// double-time rates are derived from it as 1.5x and 2x.
        /// </summary>
        public double Rate
        {
            get { return _installer.Rate; }
            set { _installer.Rate = value; }
        }

        public Date Date_Paid
        {
            get { return _installer.Date_Paid; }
            set { _installer.Date_Paid = value; }
        }

        public Date HR_PayDate
        {
            get { return _installer.HR_PayDate; }
            set { _installer.HR_PayDate = value; }
        }

        public string Style
        {
            get { return _installer.Style; }
            set { _installer.Style = value; }
        }

        public string StyleNum
        {
            get { return _installer.StyleNum; }
            set { _installer.StyleNum = value; }
        }

        public int Store_Loc
        {
            get { return _installer.Store_Loc; }
            set { _installer.Store_Loc = value; }
        }

        /// <summary>
        /// Shown before the name in ProviderName when configured, and looked up in Personnel by
        /// ProviderSource. Changing it does not clear the cached source.
        /// </summary>
        public int WorkerNumber
        {
            get { return _installer.WorkerNumber; }
            set { _installer.WorkerNumber = value; }
        }

        public bool SpecialPeriod
        {
            get { return _installer.SpecialPeriod; }
            set { _installer.SpecialPeriod = value; }
        }

        /// <summary>
        /// Zero means OK to pay. Any other value is looked up as a SeqNum in the DoNotPay table by
        /// PayStatusString. Changing it does not clear the cached status.
        /// </summary>
        public byte DoNotPay
        {
            get { return _installer.DoNotPay; }
            set { _installer.DoNotPay = value; }
        }

        public double Load
        {
            get { return _installer.Load; }
            set { _installer.Load = value; }
        }

        /// <summary>
        /// When true, CertifiedString compares Earnings with CertTotal; when false, that string is
        /// empty.
        /// </summary>
        public bool CertPayroll
        {
            get { return _installer.CertPayroll; }
            set { _installer.CertPayroll = value; }
        }

        public double CertRate
        {
            get { return _installer.CertRate; }
            set { _installer.CertRate = value; }
        }

        public double CertRegHours
        {
            get { return _installer.CertRegHours; }
            set { _installer.CertRegHours = value; }
        }

        public double CertOvrHours
        {
            get { return _installer.CertOvrHours; }
            set { _installer.CertOvrHours = value; }
        }

        public double CertDoubHours
        {
            get { return _installer.CertDoubHours; }
            set { _installer.CertDoubHours = value; }
        }

        public double CertTotal
        {
            get { return _installer.CertTotal; }
            set { _installer.CertTotal = value; }
        }

        public bool DoNotAccrue
        {
            get { return _installer.DoNotAccrue; }
            set { _installer.DoNotAccrue = value; }
        }

        /// <summary>
        /// Read together with TiedToOE by IsProvider, and together with WorkerNumber by
        /// ProviderSource.
        /// </summary>
        public bool IsReferral
        {
            get { return _installer.IsReferral; }
            set { _installer.IsReferral = value; }
        }

        public string HR_ChkNum
        {
            get { return _installer.HR_ChkNum; }
            set { _installer.HR_ChkNum = value; }
        }

        public int SkillSeqNum
        {
            get { return _installer.SkillSeqNum; }
            set { _installer.SkillSeqNum = value; }
        }

        /// <summary>
        /// A non-zero value makes Earnings use the stored OTRate and DTRate instead of multiples of
        /// Rate.
        /// </summary>
        public int ProvRateSeqNum
        {
            get { return _installer.ProvRateSeqNum; }
            set { _installer.ProvRateSeqNum = value; }
        }

        public double Base
        {
            get { return _installer.Base; }
            set { _installer.Base = value; }
        }

        public double Fringe
        {
            get { return _installer.Fringe; }
            set { _installer.Fringe = value; }
        }

        public double Misc
        {
            get { return _installer.Misc; }
            set { _installer.Misc = value; }
        }

        public double Deduction
        {
            get { return _installer.Deduction; }
            set { _installer.Deduction = value; }
        }

        public double OTRate
        {
            get { return _installer.OTRate; }
            set { _installer.OTRate = value; }
        }

        public double DTRate
        {
            get { return _installer.DTRate; }
            set { _installer.DTRate = value; }
        }

        public double QtyInstalled
        {
            get { return _installer.QtyInstalled; }
            set { _installer.QtyInstalled = value; }
        }

        public int CertProvRateSeqNum
        {
            get { return _installer.CertProvRateSeqNum; }
            set { _installer.CertProvRateSeqNum = value; }
        }

        public double CertBase
        {
            get { return _installer.CertBase; }
            set { _installer.CertBase = value; }
        }

        public double CertFringe
        {
            get { return _installer.CertFringe; }
            set { _installer.CertFringe = value; }
        }

        public double CertOTRate
        {
            get { return _installer.CertOTRate; }
            set { _installer.CertOTRate = value; }
        }

        public double CertDTRate
        {
            get { return _installer.CertDTRate; }
            set { _installer.CertDTRate = value; }
        }

        public bool CalculateByPieceWork
        {
            get { return _installer.CalculateByPieceWork; }
            set { _installer.CalculateByPieceWork = value; }
        }

        /// <summary>
        /// Audit fields have internal setters, so only code in this assembly can change them.
        /// </summary>
        public string InsertedBy
        {
            get { return _installer.InsertedBy; }
            internal set { _installer.InsertedBy = value; }
        }
        
        public DateTime? InsertedDateTime
        {
            // Returns null when no timestamp is stored.
            get { return _installer.InsertedDateTime; }
            internal set { _installer.InsertedDateTime = value; }
        }

        public string LastChangedBy
        {
            get { return _installer.LastChangedBy; }
            internal set { _installer.LastChangedBy = value; }
        }

        public DateTime? LastChangedDateTime
        {
            // Returns null when no timestamp is stored.
            get { return _installer.LastChangedDateTime; }
            internal set { _installer.LastChangedDateTime = value; }
        }

        public string ProviderInvNum
        {
            get { return _installer.ProviderInvNum; }
            set { _installer.ProviderInvNum = value; }
        }

        public Date ProviderInvDate
        {
            get { return _installer.ProviderInvDate; }
            set { _installer.ProviderInvDate = value; }
        }

        /// <summary>
        /// Reads and writes the same MiscEarn field as the MiscEarn property, so a change through
        /// either name shows in both.
        /// </summary>
        public double ReferralAmount
        {
            get { return _installer.MiscEarn; }
            set { _installer.MiscEarn = value; }
        }

        public PayCycle Pay_CycleFlag
        {
            get { return _installer.Pay_CycleFlag; }
            set { _installer.Pay_CycleFlag = value; }
        }

        /// <summary>
        /// True only when IsReferral is false and Pay_CycleFlag is not Payable.
        /// </summary>
        public bool IsProvider
        {
            get
            {
                bool Ret = false;
                if (!IsReferral && !TiedToOE)
                {
                    Ret = true;
                }

                return Ret;
            }
        }

        /// <summary>
        /// Overhead is calculated only for lines with product code "00"; every other code gives 0.
        /// </summary>
        public double OverheadForJobCosting
        {
            get
            {
                double ret = 0;
                if (Pr_Code == "00")
                {
                    ret = Overhead.CalculateOverhead( this );
                }

                return ret;
            }
        }

        /// <summary>
        /// Created on first read with the ProviderNote type and this provider as its
        /// ICommentRecSeqnumProvider. HasNote and Save both go through this getter, so they create
        /// the buffer if it does not exist yet.
        /// </summary>
        public CommentsBuffer Note
        {
            get
            {
                if (_note == null)
                {
                    _note = new CommentsBuffer( CommentType.ProviderNote, this );
                }

                return _note;
            }
        }

        /// <summary>
        /// Looked up once from the current Pr_Code and then cached until Refresh.
        /// </summary>
        public ProdCodeDescriptor PC
        {
            get
            {
                if (_pc == null)
                {
                    _pc = ProdCode.Get( _installer.Pr_Code );
                }

                return _pc;
            }
        }

        /// <summary>
        /// AP link shown by TiedTo. TiedTo may fill it in when it is read.
        /// </summary>
        public APTOINS APLink { get; internal set; }

        // Need for XAML data binding.
        public string ProdCodeDescription
        {
            get
            {
                string Ret;
                // Code "00" gets a fixed text, so PC is never looked up for it.
                if (_installer.Pr_Code == "00")
                {
                    Ret = "00 - NOT TIED TO SERVICE LINE";
                }
                else
                {
                    Ret = PC.ProductCodeDescriptionString;
                }

                return Ret;
            }
        }

        /// <summary>
        /// Text form of DoNotPay, cached after the first successful read.
        /// </summary>
        public string PayStatusString
        {
            get
            {
                if (_payStatus == null)
                {
                    // A zero flag gives the fixed OK text without querying the database.
                    if (_installer.DoNotPay == 0)
                    {
                        _payStatus = "000 - Ok To Pay";
                    }
                    else
                    {
                        try
                        {
                            using (SqlCommand cnn = DbLogon.SqlCommand)
                            {
                                cnn.CommandText = "Select Reason From DoNotPay Where SeqNum = @P1";

                                SqlHelper.AddWithValue( cnn, "@P1", _installer.DoNotPay );
                                // The Reason for the DoNotPay row is prefixed with "001 - ". If
                                // the query throws, the error is logged and _payStatus stays null,
                                // so the getter returns null and queries again on the next read.
                                _payStatus = "001 - " + (string)cnn.ExecuteScalar();
                            }
                        }
                        catch (Exception e)
                        {
                            LOG.Error( e );
                        }
                    }
                }

                return _payStatus;
            }
        }

        /// <summary>
        /// Worked example for hourly pay with ProvRateSeqNum 0: Rate 20, RegHours 8, OvrHours 2,
        /// DoubHours 1 and MiscEarn 5 give overtime 30, double time 40, and 160 + 60 + 40 + 5 =
        /// 265.
        /// </summary>
        public double Earnings
        {
            get
            {
                double OTRate;
                // With no provider rate linked, overtime is 1.5 times Rate and double time (below)
                // is 2 times Rate.
                if (_installer.ProvRateSeqNum != 0)
                {
                    OTRate = _installer.OTRate;
                }
                else
                {
                    OTRate = _installer.Rate * 1.5;
                }

                double DTRate;
                if (_installer.ProvRateSeqNum != 0)
                {
                    DTRate = _installer.DTRate;
                }
                else
                {
                    DTRate = _installer.Rate * 2;
                }

                double AmountEarned;
                // MiscEarnings returns MiscEarn alone, not rounded. Hourly sums the parts. Any
                // other pay type is piecework: Rate times QtyInstalled plus MiscEarn, so Rate 2.5
                // with 120 installed gives 300.
                if (_installer.Pay_TypeFlag == EmployeePayType.MiscEarnings)
                {
                    AmountEarned = _installer.MiscEarn;
                }
                else if (_installer.Pay_TypeFlag == EmployeePayType.Hourly) 
                {
                    // Each product is rounded to two decimals before the sum, and the sum is
                    // rounded again.
                    AmountEarned = MathHelper.Round(
                        (_installer.MiscEarn
                        + Math.Round(_installer.Rate * _installer.RegHours, 2)
                        + MathHelper.Round(OTRate * _installer.OvrHours, 2)
                        + MathHelper.Round(DTRate * _installer.DoubHours, 2)
                        ), 2);
                }
                else 
                {
                    AmountEarned = MathHelper.Round(
                        (
                          _installer.MiscEarn 
                        + MathHelper.Round(_installer.Rate * _installer.QtyInstalled, 2)
                        ), 2);
                }

                return AmountEarned;
            }
        }

        /// <summary>
        /// Example: 8 + 2 + 1.25 gives 11.25.
        /// </summary>
        public double TotalHours
        {
            get { return MathHelper.Round( _installer.RegHours + _installer.OvrHours + _installer.DoubHours, 2 ); }
        }

        public string ProviderName
        {
            get
            {
                string ret;
                // When the payroll setting is on, the worker number is padded on the left to six
                // characters and followed by a space and the name, so 42 becomes "    42" plus the
                // name.
                if (DbLogon.SystemConfiguration.PayrollSettings.UseWorkerNumber)
                {
                    ret = string.Format( "{0,6:######}", _installer.WorkerNumber.ToString() ) + " " + StringHelper.ConcatName( _installer.FirstName, _installer.LastName );
                }
                else
                {
                    ret = StringHelper.ConcatName( _installer.FirstName, _installer.LastName );
                }

                return ret;
            }
        }

        /// <summary>
        /// Empty unless certified payroll is set. Otherwise it gives "MET" when Earnings is at
        /// least CertTotal and "NOT MET" when it is below.
        /// </summary>
        public string CertifiedString
        {
            get
            {
                string x;
                if (_installer.CertPayroll)
                {
                    if (Earnings >= _installer.CertTotal)
                    {
                        x = "MET";
                    }
                    else
                    {
                        x = "NOT MET";
                    }
                }
                else
                {
                    x = "";
                }

                return x;
            }
        }

        /// <summary>
        /// Classifies where the provider comes from, using WorkerNumber and IsReferral, and caches
        /// the text.
        /// </summary>
        public string ProviderSource
        {
            get
            {
                try
                {
                    if (_providerSource == null)
                    {
                        // A worker number on a non-referral line is checked against Personnel by
                        // counting the rows with that WorkerID.
                        if (_installer.WorkerNumber != 0 && !_installer.IsReferral)
                        {
                            using (SqlCommand cnn = DbLogon.SqlCommand)
                            {
                                cnn.CommandText = "Select Count(*) From Personnel With (NoLock) Where WorkerID = @P1";
                                SqlHelper.AddWithValue( cnn, "@P1", _installer.WorkerNumber );

                                int SeqNum = (int) cnn.ExecuteScalar();
                                // When exactly one row matches, a second query on the same
                                // command, with @P1 still bound, checks that first and last name
                                // also match. Only then is the source "Worker".
                                if (SeqNum == 1)
                                {
                                    cnn.CommandText =
                                        "Select Count(*) From Personnel With (NoLock) Where WorkerID = @P1 And FirstName = @P2 And LastName = @P3";
                                    SqlHelper.AddWithValue( cnn, "@P2", _installer.FirstName );
                                    SqlHelper.AddWithValue( cnn, "@P3", _installer.LastName );
                                    int count = (int) cnn.ExecuteScalar();
                                    if (count == 0)
                                    {
                                        _providerSource = "Worker (Name Mismatch)";
                                    }
                                    else
                                    {
                                        _providerSource = "Worker";
                                    }
                                }
                                else if (SeqNum > 1)
                                {
                                    _providerSource = "Multiple Workers with Worker Number";
                                }
                                else
                                {
                                    _providerSource = "Invalid Worker Number";
                                }
                            }
                        }
                        else if (_installer.WorkerNumber == 0 && _installer.IsReferral)
                        {
                            _providerSource = "Referral";
                        }
                        else if (_installer.WorkerNumber != 0 && _installer.IsReferral) 
                        {
                            _providerSource = "Impossible";
                        }
                        else if (_installer.WorkerNumber == 0 && !_installer.IsReferral)
                        {
                            using (SqlCommand cnn = DbLogon.SqlCommand)
                            {
                                cnn.CommandText = "Select Count(*) From Supplier With (NoLock) Where Supplier = @P1";
                                SqlHelper.AddWithValue( cnn, "@P1", _installer.LastName );
                                if ((int) cnn.ExecuteScalar() != 0)
                                {
                                    _providerSource = "Supplier";
                                }
                            }
                        }
                        else 
                        {
                            _providerSource = "Unknown";
                        }
                    }
                }
                catch (Exception e)
                {
                    LOG.Error( e );
                }

                return _providerSource;
            }
        }

        public string StoreDisplayString => Store.GetStoreDisplay( _installer.Store_Loc );

        /// <summary>
        /// For code "00" lines on the Payable cycle with no AP link yet, a link is looked up by the
        /// installer's Rate and kept in APLink. While that lookup finds nothing, it runs again on
        /// every read.
        /// </summary>
        public string TiedTo
        {
            get
            {
                if (_installer.Pr_Code == "00" && _installer.Pay_CycleFlag == PayCycle.Payable && APLink == null)
                {
                    APLink = APTOINS.GetFromInstallerRate( _installer.Rate );
                }

                if (APLink != null)
                {
                    // Shown as "Supplier : APInv_Num". With no link, the result is an empty
                    // string.
                    return APLink.Supplier + " : " + APLink.APInv_Num;
                }

                return "";
            }
        }

        /// <summary>
        /// A line counts as tied to order entry exactly when its pay cycle is Payable.
        /// </summary>
        public bool TiedToOE => Pay_CycleFlag == PayCycle.Payable;

        /// <summary>
        /// A note SeqNum of 0 means no stored note record. Reading Note here creates the buffer if
        /// needed.
        /// </summary>
        public bool HasNote
        {
            get
            {
                if (Note.SeqNum == 0)
                {
                    return false;
                }
                else 
                { 
                    return true; 
                }
            }
        }
 
        #endregion
        
        #region Public routines

        /// <summary>
        /// Builds one Provider per installer row for the order's Inv_Num, keeping the order given
        /// by GetInstallersForOrder. The order must not be null because its Inv_Num is read.
        /// </summary>
        public static List<Provider> GetProviders(Order inOrder )
        {
            List<Provider> ret = new List<Provider>();
            foreach (Installer installer in Installer.GetInstallersForOrder( inOrder.Inv_Num ))
            {
                Provider p = new Provider( inOrder, installer );
                ret.Add( p );
            }

            return ret;
        }

        /// <summary>
        /// The friendly name is the installer table name.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return Installer.TABLE; }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        
        /// <summary>
        ///     Calculates installer earnings.
        /// </summary>
        /// <remarks>
        ///     <para>
        ///         Please notice overhead is <b>not</b> calculated by this method. For overhead calculation, use the
        ///         Zenlavo.BusinessLogic.OrderEntry.Overhead class.
        ///     </para>
        /// </remarks>
        /// <param name="inSeqNum">SeqNum of the provider to calculate.</param>
        /// <returns>Amount earned for the installer specified in the provided SeqNumb.</returns>
        public static double CalculateInstallerEarnings( int inSeqNum )
        {
            // A missing row gives 0, which the caller cannot tell apart from real zero earnings.
            double ret = 0; // 0 means failure.

            Dictionary<int, double> d = CalculateInstallerEarnings( new List<int>() { inSeqNum } );
            // The batch method keys results by SeqNum, so a found row is the single entry under
            // inSeqNum.
            if (d != null && d.Count == 1 && d.ContainsKey( inSeqNum ))
            {
                ret = d[inSeqNum];
            }

            return ret;
        }
        
        /// <summary>
        ///     Calculates installers' earnings.
        /// </summary>
        /// <remarks>
        ///     <para>
        ///         Please notice overhead is <b>not</b> calculated by this method. For overhead calculation, use the
        ///         Zenlavo.BusinessLogic.OrderEntry.Overhead class.
        ///     </para>
        /// </remarks>
        /// <param name="inSeqNums">List of SeqNums of the providers we should calculate earnings for.</param>
        /// <returns>Dictionary keyed by Installer SeqNums whose values are the total earnings for that provider.</returns>
        public static Dictionary<int, double> CalculateInstallerEarnings( List<int> inSeqNums )
        {
            // A null or empty list returns an empty dictionary without touching the database.
            Dictionary<int, double> ret = new Dictionary<int, double>();

            int seqnum = 0;

            double OTRate = 0.0;
            double Rate = 0.0;
            double DTRate = 0.0;
            double MiscEarn = 0.0;
            double RegHours = 0.0;
            double OvrHours = 0.0;
            double DoubHours = 0.0;
            double QtyInstalled = 0.0;
            int ProvRate_SeqNum = 0;
            string Pay_Type = "";

            if (inSeqNums != null)
            {
                if (inSeqNums.Count > 0)
                {
                    using (SqlCommand cnn = DbLogon.SqlCommand)
                    {
                        // Columns are read by position below, so the select list order must stay
                        // in step with the indexes 0 to 10.
                        cnn.CommandText = @"Select [OTRate], [Rate], [DTRate], [MiscEarn], [RegHours], [OvrHours], [DoubHours], [QtyInstalled], [ProvRateSeqNum], [Pay_Type], [SeqNum] from dbo.[Installer] WITH (NoLock) where [Seqnum] In @P1";
                        // The SeqNums are written into the command text as a comma-separated list
                        // for the In clause.
                        SqlHelper.InlineAddCommaDelimitedList( cnn, "@P1", inSeqNums );
                        using (SqlDataReader rs = cnn.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                // column-index-based access to each row's data
                                OTRate = rs.GetDouble( 0 );
                                Rate = rs.GetDouble( 1 );
                                DTRate = rs.GetDouble( 2 );
                                MiscEarn = rs.GetDouble( 3 );
                                RegHours = rs.GetDouble( 4 );
                                OvrHours = rs.GetDouble( 5 );
                                DoubHours = rs.GetDouble( 6 );
                                QtyInstalled = rs.GetDouble( 7 );
                                // These typed getters throw on a NULL column value, and nothing
                                // catches the exception here, so it leaves this method.
                                ProvRate_SeqNum = rs.GetInt32( 8 );
                                Pay_Type = rs.GetString( 9 );
                                seqnum = rs.GetInt32( 10 );

                                // Each row's result is rounded to two decimals and keyed by its
                                // SeqNum. Requested SeqNums with no row are absent from the
                                // dictionary.
                                ret.Add( seqnum,
                                    MathHelper.Round( CalculateInstallerEarnings( OTRate, Rate, DTRate, MiscEarn, RegHours, OvrHours, DoubHours, QtyInstalled, ProvRate_SeqNum, Pay_Type ), 2 ) );
                            }
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Same rate rules as the Earnings property, but the pay type comes as a raw code: " "
        /// returns MiscEarn as is, "3" sums the hourly parts, and any other code is piecework.
        /// </summary>
        public static double CalculateInstallerEarnings( double OTRate, double Rate, double DTRate, double MiscEarn,
                                                         double RegHours, double OvrHours, double DoubHours, double QtyInstalled, int ProvRateSeqNum,
                                                         string PayType )
        {
            double ret = 0;

            double tmpOTRate = 0;
            double tmpDTRate = 0;
            if (ProvRateSeqNum != 0)
            {
                tmpOTRate = OTRate;
            }
            else
            {
                tmpOTRate = Rate * 1.5;
            }

            if (ProvRateSeqNum != 0)
            {
                tmpDTRate = DTRate;
            }
            else
            {
                tmpDTRate = Rate * 2;
            }

            if (PayType == " ")
            {
                ret = MiscEarn;
            }
            else if (PayType == "3")
            {
                // MiscEarn is also rounded here, and the sum itself is not rounded; the batch
                // caller rounds it. Example: Rate 20 with 7.333 regular hours gives 146.66.
                ret = MathHelper.Round( MiscEarn, 2 ) + MathHelper.Round( Rate * RegHours, 2 ) +
                      MathHelper.Round( tmpOTRate * OvrHours, 2 ) + MathHelper.Round( tmpDTRate * DoubHours, 2 );
            }
            else
            {
                // Piecework example: MiscEarn 10.004 rounds to 10, plus Rate 3 times 50 installed,
                // gives 160.
                ret = MathHelper.Round( MiscEarn, 2 ) + MathHelper.Round( Rate * QtyInstalled, 2 );
            }

            return ret;
        }

        #endregion

        #region CompositeModelBase Interface

        /// <summary>
        ///     Construct a Provider belonging to an order.
        /// </summary>
        /// <param name="inOrder">Order that owns the provider.</param>
        /// <param name="installer">Installer with information for Provider.</param>
        public Provider( Order inOrder, Installer installer )
        {
            // Keeps the owning order and the installer as given, without loading anything from the
            // database.
            OwningOrder = inOrder;
            _installer = installer;
        }
        
        /// <summary>
        ///     Construct a new Provider.
        /// </summary>
        /// <param name="installer">
        ///		Installer with information for Provider. This is used to construct a model, for XAML binding purposes.
        ///     Don't create a whole bunch of constructors with lists of the properties that should be used to construct.
        /// </param>
        public Provider(Installer installer )
        {
            // Used for binding where no order is known, so OwningOrder stays null.
            OwningOrder = null;
            _installer = installer;
        }

        #region ICommentRecSeqnumProvider interface

        /// <summary>
        /// Gives the installer's comment record SeqNum to the note buffer, or 0 when there is no
        /// installer.
        /// </summary>
        public int CommentRecordSeqNum
        {
            get
            {
                if (_installer != null)
                {
                    return _installer.CommentRecordSeqNum;
                }
                else
                {
                    return 0;
                }
            }
        }
        #endregion
        
        /// <summary>
        /// Insert or Update is chosen from ExistsInDatabase before anything is written. The note is
        /// saved only when the installer save reported no error.
        /// </summary>
        public override OperationResponseList Save( bool skipValidation = false )
        {
            OperationResponseList ret =
                new OperationResponseList( ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this );
            if (_installer != null)
            {
                ret.AddResults( _installer.Save(skipValidation) );
            }

            if (!ret.IsError)
            {
                ret.AddResults( Note.Save(skipValidation) );
            }

            return ret;
        }

        /// <summary>
        /// Only the installer record is deleted. The note is not deleted here.
        /// </summary>
        public override OperationResponseList Delete( bool skipValidation = false )
        {
            OperationResponseList ret = new OperationResponseList( ModelOperation.Delete, skipValidation, this );
            if (_installer != null)
            {
                ret.AddResults( _installer.Delete( skipValidation ) );
            }

            return ret;
        }

        /// <summary>
        /// Reads the installer record again and, once it has been read, the note; the cached
        /// product code, pay status and provider source are worked out again on their next read.
        /// </summary>
        public override bool Refresh()
        {
            // The note is refreshed only when the installer refresh succeeded and a buffer was
            // already created; an unread note loads fresh later through Note. The caches are
            // cleared whether or not the refresh worked, while APLink is kept.
            bool refreshed = _installer != null && _installer.Refresh();
            if (refreshed && _note != null)
            {
                refreshed &= _note.Refresh();
            }
            _pc = null;
            _payStatus = null;
            _providerSource = null;
            return refreshed;
        }

        #endregion




        /// <summary>
        /// Shows the installer's SeqNum, or an empty string when there is no installer.
        /// </summary>
        public override string ToString()
        {
            if (_installer != null)
            {
                return _installer.SeqNum.ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// False when there is no installer; otherwise the installer's own flag decides.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                if (_installer != null && _installer.ExistsInDatabase)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Always the opposite of ExistsInDatabase, so Save reports an Insert for a provider with
        /// no installer.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                if (ExistsInDatabase)
                {
                    return false;
                }

                return true;
            }
        }
    }
}
