/*
 * Wraps one Supplier record with its SuppShip ship-to rows and a CommentsBuffer note that is
 * created lazily. Its properties pass the supplier's fields through, and it also splits the two
 * combined city/state/zip fields into parts. Ship-tos are loaded in the constructor or on first
 * read; the static GetAll and GetAllActive loaders instead fill them with one batch query keyed by
 * supplier SeqNum. Save validates everything and then writes the supplier, each ship-to and the
 * note, in that order, inside one transaction that commits only if no step reported an error.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;

using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Common;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Common.Attachments;
using NLog;

namespace Zenlavo.Model.Composite
{
    public class SupplierComposite : AbstractCompositeModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider
    {
        /// <summary>
        /// Backing record that every pass-through property reads and writes. Both constructor
        /// branches set it.
        /// </summary>
        private Supplier _supplier;
        /// <summary>
        /// Created on first read of Note, so it stays null until a caller asks for the note.
        /// </summary>
        private CommentsBuffer _note;
        /// <summary>
        /// Ship-to rows for this supplier. A null value means not yet loaded, and the next ShipTos
        /// read fills it from the database.
        /// </summary>
        private List<SuppShip> _shipTos;
        /// <summary>
        /// The Note buffer is built with this composite as its provider, so this member and the
        /// attachment members below forward straight to the supplier record.
        /// </summary>
        public int CommentRecordSeqNum => _supplier.CommentRecordSeqNum;

        /// <summary>
        /// Returns the picture group for jobs in the Job table.
        /// </summary>
        public PictureGroups AttachmentPictureGroup => _supplier.AttachmentPictureGroup;

        /// <summary>
        /// Passed through from the supplier record unchanged, as are the three attachment
        /// parameters.
        /// </summary>
        public bool HasValidParams => _supplier.HasValidParams;

        public string AttachmentParam1 => _supplier.AttachmentParam1;

        public string AttachmentParam2 => _supplier.AttachmentParam2;

        public string AttachmentParam3 => _supplier.AttachmentParam3;

        /// <summary>
        /// Builds the buffer on first access with the supplier-note comment type and this composite
        /// as the sequence-number provider, then returns that same buffer on later reads.
        /// </summary>
        public CommentsBuffer Note
        {
            get
            {
                if (_note == null)
                {
                    _note = new CommentsBuffer(CommentType.SupplierNote, this);
                }

                return _note;
            }
        }

        /// <summary>
        /// Reading this goes through Note, so it creates the buffer if none exists yet. It is true
        /// only when the buffer's SeqNum is nonzero.
        /// </summary>
        public bool HasNote
        {
            get
            {
                return Note.SeqNum != 0;
            }
        }
        /// <summary>
        /// With bulkLoad set, no per-supplier ship-to query runs; the caller must fill ShipTos
        /// itself, as GetAll and GetAllActive do.
        /// </summary>
        public SupplierComposite(Supplier inSupplier, bool bulkLoad = false)
        {
            if (inSupplier != null)
            {
                _supplier = inSupplier;
                // SeqNum reads _supplier, so this line must stay after the assignment above. A
                // bulk-loaded supplier starts with an empty list for the loader's batch query.
                _shipTos = bulkLoad ? new List<SuppShip>() : SuppShip.List(SeqNum);
            }
            else
            {
                // A null argument gives a blank Supplier and an empty ship-to list, so nothing is
                // read from the database.
                _supplier = new Supplier();
                _shipTos = new List<SuppShip>();
            }
        }



        /// <summary>
        /// Unique sequential number given to the client at the time of insertion.
        /// </summary>
        public int SeqNum
        {
            get
            {
                return _supplier.SeqNum;
            }
            // Changing SeqNum does not reload _shipTos; the list already held stays attached.
            set { _supplier.SeqNum = value; }
        }

        public string Supplier
        {
            get
            {
                return _supplier.Description;
            }
            set { _supplier.Description = value; }
        }

        public string Supl_Address1
        {
            get
            {
                return _supplier.Supl_Address1;
            }
            set { _supplier.Supl_Address1 = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string Supl_Address2
        {
            get
            {
                return _supplier.Supl_Address2;
            }
            set { _supplier.Supl_Address2 = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string Supl_City_State
        {
            get
            {
                return _supplier.Supl_City_State;
            }
            set { _supplier.Supl_City_State = value; }
        }

        /// <summary>
        /// Each of these three getters reruns ParseCityStateZip on the whole Supl_City_State field.
        /// For "Springfield, IL 62704" they return Springfield, IL and 62704 in turn.
        /// </summary>
        public string SupplierCity
        {
            get
            {
                return ParseCityStateZip(Supl_City_State).Item1;
            }
        }

        public string SupplierState
        {
            get
            {
                return ParseCityStateZip(Supl_City_State).Item2;
            }
        }

        public string SupplierZip
        {
            get
            {
                return ParseCityStateZip(Supl_City_State).Item3;
            }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string Supl_Cont
        {
            get
            {
                return _supplier.Supl_Cont;
            }
            set { _supplier.Supl_Cont = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string Supl_Cont_Phone
        {
            get
            {
                return _supplier.Supl_Cont_Phone;
            }
            set { _supplier.Supl_Cont_Phone = value; }
        }

        public string Pay_To
        {
            get
            {
                return _supplier.Pay_To;
            }
            set { _supplier.Pay_To = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string Address1
        {
            get
            {
                return _supplier.Address1;
            }
            set { _supplier.Address1 = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string Address2
        {
            get
            {
                return _supplier.Address2;
            }
            set { _supplier.Address2 = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string City_State
        {
            get
            {
                return _supplier.City_State;
            }
            set { _supplier.City_State = value; }
        }

        /// <summary>
        /// Same parsing as the supplier address parts, but applied to City_State. A null field
        /// makes these getters throw, because Regex.Match rejects null.
        /// </summary>
        public string PayeeCity
        {
            get
            {
                return ParseCityStateZip(City_State).Item1;
            }
        }

        public string PayeeState
        {
            get
            {
                return ParseCityStateZip(City_State).Item2;
            }
        }

        public string PayeeZip
        {
            get
            {
                return ParseCityStateZip(City_State).Item3;
            }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string Payee_Cont
        {
            get
            {
                return _supplier.Payee_Cont;
            }
            set { _supplier.Payee_Cont = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string Payee_Cont_Phone
        {
            get
            {
                return _supplier.Payee_Cont_Phone;
            }
            set { _supplier.Payee_Cont_Phone = value; }
        }

        public short Terms_Days
        {
            get
            {
                return _supplier.Terms_Days;
            }
            set { _supplier.Terms_Days = value; }
        }

        public double Disc_Perc
        {
            get
            {
                return _supplier.Disc_Perc;
            }
            set { _supplier.Disc_Perc = value; }
        }


        /// <summary>
        /// Entry field
        /// </summary>
        public double Ytd_Purch_Grs
        {
            get
            {
                return _supplier.Ytd_Purch_Grs;
            }
            set { _supplier.Ytd_Purch_Grs = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public double Ytd_Purch_Net
        {
            get
            {
                return _supplier.Ytd_Purch_Net;
            }
            set { _supplier.Ytd_Purch_Net = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string Account_No
        {
            get
            {
                return _supplier.Account_No;
            }
            set { _supplier.Account_No = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string SS_Number
        {
            get
            {
                return _supplier.SS_Number;
            }
            set { _supplier.SS_Number = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string EMail
        {
            get
            {
                return _supplier.EMail;
            }
            set { _supplier.EMail = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public double Load
        {
            get
            {
                return _supplier.Load;
            }
            set { _supplier.Load = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string Supl_Cont_FaxNumber
        {
            get
            {
                return _supplier.Supl_Cont_FaxNumber;
            }
            set { _supplier.Supl_Cont_FaxNumber = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string FaxNumber
        {
            get
            {
                return _supplier.FaxNumber;
            }
            set { _supplier.FaxNumber = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string OrderDesk
        {
            get
            {
                return _supplier.OrderDesk;
            }
            set { _supplier.OrderDesk = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string CustomerService
        {
            get
            {
                return _supplier.CustomerService;
            }
            set { _supplier.CustomerService = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string SalesRepPhone
        {
            get
            {
                return _supplier.SalesRepPhone;
            }
            set { _supplier.SalesRepPhone = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string SalesRepCell
        {
            get
            {
                return _supplier.SalesRepCell;
            }
            set { _supplier.SalesRepCell = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string SalesRepEMail
        {
            get
            {
                return _supplier.SalesRepEMail;
            }
            set { _supplier.SalesRepEMail = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string DistrictManager
        {
            get
            {
                return _supplier.DistrictManager;
            }
            set { _supplier.DistrictManager = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string CreditDept
        {
            get
            {
                return _supplier.CreditDept;
            }
            set { _supplier.CreditDept = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string BankActNumber
        {
            get
            {
                return _supplier.BankActNumber;
            }
            set { _supplier.BankActNumber = value; }
        }

        /// <summary>
        /// Entry field
        /// </summary>
        public string TRNumber
        {
            get
            {
                return _supplier.TRNumber;
            }
            set { _supplier.TRNumber = value; }
        }

        public string Type
        {
            get
            {
                return _supplier.Type;
            }
            set { _supplier.Type = value; }
        }


        public bool PreNote
        {
            get
            {
                return _supplier.PreNote;
            }
            set { _supplier.PreNote = value; }
        }

        public bool InActive
        {
            get
            {
                return _supplier.InActive;
            }
            set { _supplier.InActive = value; }
        }

        /// <summary>
        /// PayStatus for this Vendor, if set to true the 
        /// job line will not be included in the pay run.
        /// </summary>
        public SupplierPayStatus DoNotPay
        {
            get
            {
                // Converted with GetSupplierPayStatus in both directions, so the stored value and
                // the enum stay in step.
                return _supplier.DoNotPay.GetSupplierPayStatus();
            }
            set { _supplier.DoNotPay = value.GetSupplierPayStatus(); }
        }

        /// <summary>
        /// PayStatus for this Vendor, if set to true the 
        /// job line will not be accrued
        /// </summary>
        public bool DoNotAccrue
        {
            get
            {
                return _supplier.DoNotAccrue;
            }
            set { _supplier.DoNotAccrue = value; }
        }

        public string RemittanceEMail
        {
            get
            {
                return _supplier.RemittanceEMail;
            }
            set { _supplier.RemittanceEMail = value; }
        }

        public string LodgementRef
        {
            get
            {
                return _supplier.LodgementRef;
            }
            set { _supplier.LodgementRef = value; }
        }

        public bool NoTaxDoc
        {
            get
            {
                return _supplier.NoTaxDoc;
            }
            set { _supplier.NoTaxDoc = value; }
        }

        /// <summary>
        /// Entry Field
        /// </summary>
        public string ContractorLic
        {
            get
            {
                return _supplier.ContractorLic;
            }
            set { _supplier.ContractorLic = value; }
        }

        public Date ContractorLicBegin
        {
            get
            {
                return _supplier.ContractorLicBegin;
            }
            set { _supplier.ContractorLicBegin = value; }
        }

        public Date ContractorLicEnd
        {
            get
            {
                return _supplier.ContractorLicEnd;
            }
            set { _supplier.ContractorLicEnd = value; }
        }

        /// <summary>
        /// Entry Field
        /// </summary>
        public string SpecialtyLic
        {
            get
            {
                return _supplier.SpecialtyLic;
            }
            set { _supplier.SpecialtyLic = value; }
        }

        public Date SpecialtyLicBegin
        {
            get
            {
                return _supplier.SpecialtyLicBegin;
            }
            set { _supplier.SpecialtyLicBegin = value; }
        }

        public Date SpecialtyLicEnd
        {
            get
            {
                return _supplier.SpecialtyLicEnd;
            }
            set { _supplier.SpecialtyLicEnd = value; }
        }

        /// <summary>
        /// Entry Field
        /// </summary>
        public string SelfInsCert
        {
            get
            {
                return _supplier.SelfInsCert;
            }
            set { _supplier.SelfInsCert = value; }
        }

        public Date SelfInsCertBegin
        {
            get
            {
                return _supplier.SelfInsCertBegin;
            }
            set { _supplier.SelfInsCertBegin = value; }
        }

        public Date SelfInsCertEnd
        {
            get
            {
                return _supplier.SelfInsCertEnd;
            }
            set { _supplier.SelfInsCertEnd = value; }
        }

        /// <summary>
        /// Entry Field
        /// </summary>
        public string WorkCompPolicy
        {
            get
            {
                return _supplier.WorkCompPolicy;
            }
            set { _supplier.WorkCompPolicy = value; }
        }

        public Date WorkCompPolicyBegin
        {
            get
            {
                return _supplier.WorkCompPolicyBegin;
            }
            set { _supplier.WorkCompPolicyBegin = value; }
        }

        public Date WorkCompPolicyEnd
        {
            get
            {
                return _supplier.WorkCompPolicyEnd;
            }
            set { _supplier.WorkCompPolicyEnd = value; }
        }


        /// <summary>
        /// The Authority that inserted this record.
        /// </summary>
        public string InsertedBy
        {
            get
            {
                return _supplier.InsertedBy;
            }
            set { _supplier.InsertedBy = value; }
        }

        /// <summary>
        /// The insertion date and time.
        /// </summary>
        public DateTime? InsertedDateTime
        {
            get
            {
                return _supplier.InsertedDateTime;
            }
            set { _supplier.InsertedDateTime = value; }
        }

        /// <summary>
        /// The Authority that last updated this record.
        /// </summary>
        public string LastChangedBy
        {
            get
            {
                return _supplier.LastChangedBy;
            }
            set { _supplier.LastChangedBy = value; }
        }

        /// <summary>
        /// The date and time of the last update.
        /// </summary>
        public DateTime? LastChangedDateTime
        {
            get
            {
                return _supplier.LastChangedDateTime;
            }
            set { _supplier.LastChangedDateTime = value; }
        }


        public string GST_Number
        {
            get
            {
                return _supplier.GST_Number;
            }
            set { _supplier.GST_Number = value; }
        }



        /// <summary>
        ///  true if this is a treasury software payment
        /// </summary>
        public bool UseTreasurySoftware
        {
            // True only when both fields hold exactly these uppercase marker strings; the ==
            // comparison is ordinal and case-sensitive.
            get
            {
                bool value = false;
                if (BankActNumber == "TREASURY" && TRNumber == "SOFTWARE")
                {
                    value = true;
                }

                return value;
            }
            set
            {
                // Setting true overwrites the bank account and TR numbers with the marker strings.
                // Setting false blanks both fields, whatever they held before.
                if (value == true)
                {
                    BankActNumber = "TREASURY";
                    TRNumber = "SOFTWARE";
                }
                else
                {
                    BankActNumber = "";
                    TRNumber = "";
                }
            }
        }


        public List<SuppShip> ShipTos
        {
            get
            {
                // If the list is still null when read, it comes from the database for the
                // current SeqNum.
                if (_shipTos == null)
                {
                    _shipTos = SuppShip.List(SeqNum);
                }
                return _shipTos;
            }
            // Assigning null makes the next read load ship-tos again for the current SeqNum.
            set { _shipTos = value; }
        }

        public bool Active
        {
            get
            {
                return _supplier.Active;
            }
            set
            {
                _supplier.Active = value;
            }
        }



        /// <summary>
        /// Gets the default friendly name - mostly for logging purposes
        /// </summary>
        public override string DefaultFriendlyName
        {
            // Uses the table name constant from the Supplier record class.
            get { return Common.Supplier.TABLE; }
        }


        /// <summary>
        /// Gets the default friendly identity instance - mostly for logging purposes
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                string retVal = "";

                // Returns the supplier description, or an empty string when the description is
                // null.
                if (Supplier != null)
                {
                    retVal = Supplier;
                }

                return retVal;
            }
        }



        /// <summary>
        /// Splits a combined "city state zip" string into a city, state, zip tuple. The input must
        /// not be null, because Regex.Match throws ArgumentNullException on null.
        /// </summary>
        public static Tuple<string, string, string> ParseCityStateZip(string inStr)
        {
            string city = "";
            string st = "";
            string zip = "";

            // Working copy of the input; the matched state/zip text is removed from it to leave
            // the city.
            string isThis = inStr;
            // The leftmost match in the string wins, and at each position the alternatives are
            // tried in the order written, so an earlier position can match a later alternative
            // first.
            Regex regexCityStZip = new Regex(
                    @"\b\w{2,3}\s+\d{2,}$" +                    // USA
                    @"|\b\w{2,3}\s+\b\w\d\w.+$" +               // CANADA
                    @"|\b\d{4,}$" +                             // AUST
                    @"|\b\w+\s+.{3}\s+.{4}|[A-Za-z]\d[A-Za-z]\s\d[A-Za-z]\d"           // UK
                    );

            // When nothing matches, city, state and zip all stay empty, even if the input had
            // text.
            Match mcitystzip = regexCityStZip.Match(isThis); // run the regex 
            if (mcitystzip.Success)
            {
                //find the zip(s)
                string isZip = mcitystzip.Groups[0].Value;
                // A letter-digit-letter sequence anywhere in the matched text sends it to the
                // Canada/UK branch; everything else is treated as Australian or US.
                Regex regexZip = new Regex(
                                             @"[A-Za-z]\d[A-Za-z]\s?"           // UK
                                            );

                if (regexZip.Match(isZip).Success)        //CANADA/UK
                {
                    // In this branch the whole match becomes the zip, the state stays empty and
                    // the city is the input with the match removed.
                    zip = mcitystzip.Groups[0].Value;
                    isThis = isThis.Replace(isZip, "");
                    city = isThis.Trim();       // city

                    // Only a city containing "CANADA" has a trailing comma stripped; the else
                    // branch leaves the city unchanged.
                    if (city.Contains("CANADA"))
                    {
                        if (city.EndsWith(","))
                        {
                            city = (city.Substring(0, city.Length - 1));        //cring trailing comma    
                        }
                        else
                            city = city.Substring(0, city.Length);
                    }
                }
                else     //AUST/USA
                {
                    //remove the zip(s)
                    isThis = isThis.Replace(isZip, "");

                    city = isThis.Trim();       // city

                    if (city.EndsWith(","))
                    {
                        city = (city.Substring(0, city.Length - 1));        //cring trailing comma    
                    }

                    // The first two- or three-character word in the match is taken as the state,
                    // and whatever is left of the match becomes the zip. For the match "IL 62704",
                    // st is IL and zip is " 62704" until trimmed.
                    Regex regexState = new Regex(@"\b\w{2,3}\b");   //AUST/USA state

                    Match mstate = regexState.Match(isZip);     //run the regex
                    if (mstate.Success)
                    {
                        st = mstate.Groups[0].Value;
                        isZip = isZip.Replace(st, "");
                        zip = isZip;
                    }
                    else
                        zip = isZip;
                }
            }

            // Trimming here removes the spaces left behind by the Replace calls.
            return new Tuple<string, string, string>(city.Trim(), st.Trim(), zip.Trim());
        }

        /// <summary>
        /// Reads every supplier whose InActive column is 0 in one query, then attaches ship-tos
        /// from one batch SuppShip.Get call instead of one query per supplier.
        /// </summary>
        public static List<SupplierComposite> GetAllActive()
        {
            // Maps SeqNum to composite so each batch-loaded ship-to can find its owner. dict.Add
            // throws on a duplicate SeqNum.
            Dictionary<int, SupplierComposite> dict = new Dictionary<int, SupplierComposite>();

            List<SupplierComposite> returnList = new List<SupplierComposite>();
            List<int> suppSeqNumList = new List<int>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = Common.Supplier.BASE_QUERY + " Where InActive = 0";
                    using (SqlDataReader dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            Supplier supplier = new Supplier(dataReader);
                            // The bulkLoad flag gives each composite an empty ship-to list and
                            // skips a database call per row.
                            SupplierComposite suppComposite = new SupplierComposite(supplier, true);
                            returnList.Add(suppComposite);
                            dict.Add(suppComposite.SeqNum, suppComposite);
                            suppSeqNumList.Add(supplier.SeqNum);
                        }
                    }

                    // now attach all ship tos - The return from Get will always have SuppSeqNum set
                    foreach (SuppShip sup in SuppShip.Get(suppSeqNumList))
                    {
                        // Ship-tos whose SuppSeqNum is not in the dictionary are skipped.
                        if (dict.ContainsKey(sup.SuppSeqNum))
                        {
                            // Each bulk-loaded supplier starts with an empty ShipTos list, so no
                            // lazy load runs here. Within this loop the batch query fills the
                            // list.
                            dict[sup.SuppSeqNum].ShipTos.Add(sup);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged and swallowed. The caller gets the composites read so
                // far, possibly with their ship-tos not attached.
                LOG.Error(e);
            }

            return returnList;
        }


        /// <summary>
        /// Same loading flow as GetAllActive, but with no InActive filter, so every supplier row is
        /// returned.
        /// </summary>
        public static List<SupplierComposite> GetAll()
        {
            Dictionary<int, SupplierComposite> dict = new Dictionary<int, SupplierComposite>();

            List<int> suppSeqNumList = new List<int>();
            List<SupplierComposite> returnList = new List<SupplierComposite>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = Common.Supplier.BASE_QUERY + " Where 1=1";
                    using (SqlDataReader dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            Supplier supplier = new Supplier(dataReader);
                            SupplierComposite suppComposite = new SupplierComposite(supplier, true);
                            returnList.Add(suppComposite);
                            dict.Add(suppComposite.SeqNum, suppComposite);
                            suppSeqNumList.Add(supplier.SeqNum);
                        }
                    }

                    // now attach all ship tos - The return from Get will always have SuppSeqNum set
                    foreach (SuppShip sup in SuppShip.Get(suppSeqNumList))
                    {
                        if (dict.ContainsKey(sup.SuppSeqNum))
                        {
                            // Each bulk-loaded composite starts with an empty list, so this append
                            // fills it without triggering a lazy load.
                            dict[sup.SuppSeqNum].ShipTos.Add(sup);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and the list built so far is returned.
                LOG.Error(e);
            }

            return returnList;
        }



        /// <summary>
        /// Looks a supplier up by description and returns the stored Inactive column converted to
        /// bool.
        /// </summary>
        public static bool IsActive(string inSupplier)
        {
            bool retVal = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = "Select Inactive From dbo.[supplier] Where Supplier = @Supplier";
                    SqlHelper.AddWithValue(cmd, "@Supplier", inSupplier);
                    // When the query finds no row or cannot convert the value, the fallback is
                    // false; any exception is logged and also yields false.
                    retVal = Utilities.ConvertType<bool>(SqlHelper.ExecuteScalar<int>(cmd, 0), false);
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
            }
            return retVal;
        }

        public override OperationResponseList Save(bool skipValidation = false)
        {
            ModelOperation op = ModelOperation.Insert;
            // The operation is chosen from whether the supplier record is already stored: Update
            // if so, Insert if not.
            if (this.ExistsInDatabase)
            {
                op = ModelOperation.Update;
            }

            OperationResponseList retVal = new OperationResponseList(op, skipValidation, this);

            if (!skipValidation)
            {
                // The composite validator covers the supplier and every ship-to. When
                // skipValidation is true, no validation runs at all.
                IDataValidator validator = GetDataValidator();
                retVal.Validation = validator.Validate(op);
            }

            // A validation error returns at once, with no transaction started and nothing written.
            if (!retVal.IsError)
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    DbLogon.BeginTransation(cmd);
                    if (_supplier != null)
                    {
                        // Validation has already been handled above, so the parts are saved with
                        // validation skipped.
                        retVal.AddResults(_supplier.Save(true));
                    }
                    if (!retVal.IsError)
                    {
                        List<SuppShip> newList = new List<SuppShip>();
                        foreach (SuppShip supp in ShipTos)
                        {
                            // Stamps each ship-to with the supplier's SeqNum. This runs after the
                            // supplier save so each row carries the value that save left.
                            supp.SuppSeqNum = this.SeqNum;

                            // Ship-tos flagged for deletion are deleted instead of saved and are
                            // left out of the rebuilt list.
                            if (!supp.DeleteSupplierShipTo)
                            {
                                retVal.AddResults(supp.Save(true));
                                if (!retVal.IsError)
                                {
                                    newList.Add(supp);
                                }
                            }
                            else
                            {
                                retVal.AddResults(supp.Delete(true));
                            }

                            // Stops at the first failing ship-to, so any later ship-tos are not
                            // touched.
                            if (retVal.IsError)
                            {
                                break;
                            }
                        }

                        if (!retVal.IsError)
                        {
                            // Only on full success does the in-memory list drop deleted ship-tos;
                            // after an error the old list, flags included, stays as it was.
                            ShipTos = newList;
                        }
                    }

                    if (!retVal.IsError)
                    {
                        // The note is saved with validation on, and the Note getter creates the
                        // buffer first if needed.
                        retVal.AddResults(Note.Save(false));
                    }

                    if (!retVal.IsError)
                    {
                        // One commit covers all the writes above; any error recorded in retVal
                        // leads to RollBack instead.
                        DbLogon.Commit(cmd);
                    }
                    else
                    {
                        DbLogon.RollBack(cmd);
                    }
                }
            }

            return retVal;
        }



        /// <summary>
        /// Deletes every ship-to before the supplier row, inside one transaction. The note is not
        /// deleted here.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList retVal = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                DbLogon.BeginTransation(cmd);

                if (_supplier != null)
                {
                    // Stops at the first failed ship-to delete; the supplier row is deleted only
                    // if every ship-to delete succeeded.
                    foreach (SuppShip supp in ShipTos)
                    {
                        retVal.AddResults(supp.Delete(false));

                        if (retVal.IsError)
                        {
                            break;
                        }
                    }

                    // The list is emptied before checking for errors, so it is empty after this
                    // call whether or not the deletes succeeded.
                    this.ShipTos = new List<SuppShip>();

                    if (!retVal.IsError)
                    {
                        retVal.AddResults(_supplier.Delete(false));
                    }

                    if (!retVal.IsError)
                    {
                        DbLogon.Commit(cmd);
                    }
                    else
                    {
                        DbLogon.RollBack(cmd);
                    }
                }
            }

            return retVal;
        }


        /// <summary>
        /// Reads the supplier again, reloads its ship-tos and, once it has been read, its note;
        /// unsaved changes are dropped. True only when every part was read.
        /// </summary>
        public override bool Refresh()
        {
            bool refreshed = _supplier != null && _supplier.Refresh();
            if (refreshed)
            {
                // Replaces the ship-to list with a fresh read, so unsaved ship-tos and deletion
                // flags are lost.
                _shipTos = SuppShip.List(SeqNum);
                // A note never read has no buffer to refresh, so it does not count against the
                // result.
                if (_note != null)
                {
                    refreshed &= _note.Refresh();
                }
            }
            return refreshed;
        }

        /// <summary>
        /// Gets the default 'to string'
        /// </summary>
        /// <returns>The default to string value on an empty string if the internal model value is null</returns>
        public override string ToString()
        {
            if (_supplier != null)
            {
                // Returns the SeqNum as text, which is "0" for a supplier that was never given
                // one.
                return _supplier.SeqNum.ToString();
            }
            else
            {
                return "";
            }
        }


        /// <summary>
        /// indicates whether this object instance has persisted, i.e. exists in the database
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                // Stays false as long as the supplier record itself reports that it is not stored.
                return _supplier != null && _supplier.ExistsInDatabase;
            }
        }



        /// <summary>
        /// indicates whether this isntance should be persisted as an insert.
        /// The same object could be saved as an insert multiple times if ExistsInDatabase returns false.
        /// 
        /// Some instances may need logic based on the current state of ExistsInDatabase when
        /// isInsert returns true.
        /// </summary>
        public override bool IsInsert
        {
            // The exact negation of ExistsInDatabase.
            get
            {
                if (this.ExistsInDatabase)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }


        /// <summary>
        /// A data validator instance.
        /// </summary>
        /// <returns>A validator instance</returns>
        public override IDataValidator GetDataValidator()
        {
            SupplierCompositeValidator retVal = new SupplierCompositeValidator(this);

            retVal.AddValidator(_supplier.GetDataValidator());

            // Reading ShipTos here may load ship-tos from the database if the list is still null.
            foreach (SuppShip supShipt in ShipTos)
            {
                retVal.AddValidator(supShipt.GetDataValidator());
            }

            return retVal;
        }


        /// <summary>
        /// Shared by the static loaders and IsActive to log the exceptions they swallow.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(SupplierComposite).FullName);
    }
}
