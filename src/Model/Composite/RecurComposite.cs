/*
 * Groups one recurring AR header record with the line records that belong to it, so they are
 * loaded, saved and deleted as one unit. A caller gets an instance from Get: zero gives a blank
 * composite ready for insert, and any other number loads that header and then its lines by the
 * header's SeqNum. Nearly all public members are pass-through properties on the wrapped header
 * object, which is the shared state that Save later writes. Save and Delete each open one
 * transaction on a command from DbLogon. They commit only when the collected response holds no
 * error, and roll back otherwise or when an exception is thrown. Save writes the header before the
 * lines, while Delete removes the lines before the header.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// Exposes the header's columns as its own properties and keeps the header's lines in a list.
    /// It overrides the existence, naming, Save and Delete members of AbstractCompositeModel, so
    /// that the header and its lines are handled as one record with one SeqNum, the header's.
    /// </summary>
    public class RecurComposite : AbstractCompositeModel
    {
        /// <summary>
        /// The single backing object for every scalar property below, including SeqNum. Replacing
        /// it would change what every property reads. It is what Save and Delete pass to the
        /// header's own Save and Delete.
        /// </summary>
        private Zenlavo.Model.Common.Recur_AR_Head _recurHead;
        /// <summary>
        /// Lines owned by the header; Save and Delete overwrite each line's HeadSeqNum with the
        /// header's SeqNum before writing, so a line's own value is not kept.
        /// </summary>
        private List<Zenlavo.Model.Common.Recur_AR_Line> _recurLines;

        /// <summary>
        /// Private so that outside code reaches the blank state only through Get(0). Both fields
        /// start non-null here, so later code can read _recurHead and loop over _recurLines without
        /// null checks.
        /// </summary>
        private RecurComposite()
        {
            _recurHead = new Zenlavo.Model.Common.Recur_AR_Head();
            _recurLines = new List<Model.Common.Recur_AR_Line>();
        }

        /// <summary>
        /// Chains to the private constructor first, so a null argument still leaves an empty header
        /// and an empty line list in place.
        /// </summary>
        public RecurComposite(Zenlavo.Model.Common.Recur_AR_Head recur_AR_Head)
            : this()
        {
            // A non-null header is kept by reference, not copied, so later changes through these
            // properties also change the caller's header object.
            if (recur_AR_Head != null)
            {
                _recurHead = recur_AR_Head;
                // Lines are fetched by the header's current SeqNum, so the header must already
                // carry its key for its stored lines to be found.
                _recurLines = Zenlavo.Model.Common.Recur_AR_Line.GetFromRecurHeader(_recurHead.SeqNum);
            }
            else
                Get(0);
        }

        /// <summary>
        /// The setter swaps in the caller's list as is. Whatever list is here when Save or Delete
        /// runs is the set of lines written or deleted, and each of them is restamped with this
        /// header's SeqNum.
        /// </summary>
        public List<Zenlavo.Model.Common.Recur_AR_Line> RecurLines {
            get { return _recurLines; }
            set { _recurLines = value; }
        }

        /// <summary>
        /// The composite's key is the header's key. Zero means not yet stored, which drives
        /// ExistsInDatabase, IsInsert and whether Save inserts or updates.
        /// </summary>
        public int SeqNum
        {
            get
            {
                return _recurHead.SeqNum;
            }
            // Internal so that only this assembly can reset the key; Save uses it to return a
            // failed insert to zero.
            internal set
            {
                _recurHead.SeqNum = value;
            }
        }

        /// <summary>
        /// From here to TokenSeqNum each property reads or writes the same-named member of
        /// _recurHead with no check, conversion or side effect; a value set here reaches storage
        /// only when Save writes the header.
        /// </summary>
        public string Inv_Num
        {
            get
            {
                return _recurHead.Inv_Num;
            }
            set
            {
                _recurHead.Inv_Num = value;
            }
        }

        public string Inv_Type
        {
            get
            {
                return _recurHead.Inv_Type;
            }
            set
            {
                _recurHead.Inv_Type = value;
            }
        }

        /// <summary>
        /// The date properties use the model's own Date type rather than DateTime, and pass it
        /// through unchanged in both directions.
        /// </summary>
        public Date Inv_Date
        {
            get
            {
                return _recurHead.Inv_Date;
            }
            set
            {
                _recurHead.Inv_Date = value;
            }
        }

        public Date Del_Date
        {
            get
            {
                return _recurHead.Del_Date;
            }
            set
            {
                _recurHead.Del_Date = value;
            }
        }

        public Date Billing_Date
        {
            get
            {
                return _recurHead.Billing_Date;
            }
            set
            {
                _recurHead.Billing_Date = value;
            }
        }

        public Date Exp_Date
        {
            get
            {
                return _recurHead.Exp_Date;
            }
            set
            {
                _recurHead.Exp_Date = value;
            }
        }

        public Date Date_Paid
        {
            get
            {
                return _recurHead.Date_Paid;
            }
            set
            {
                _recurHead.Date_Paid = value;
            }
        }

        public Date DateEntered
        {
            get
            {
                return _recurHead.DateEntered;
            }
            set
            {
                _recurHead.DateEntered = value;
            }
        }

        public string Cust_Name
        {
            get
            {
                return _recurHead.Cust_Name;
            }
            set
            {
                _recurHead.Cust_Name = value;
            }
        }

        public string Cust_Addr1
        {
            get
            {
                return _recurHead.Cust_Addr1;
            }
            set
            {
                _recurHead.Cust_Addr1 = value;
            }
        }

        public string Cust_Addr2
        {
            get
            {
                return _recurHead.Cust_Addr2;
            }
            set
            {
                _recurHead.Cust_Addr2 = value;
            }
        }

        public string Cust_City
        {
            get
            {
                return _recurHead.Cust_City;
            }
            set
            {
                _recurHead.Cust_City = value;
            }
        }

        public string Cust_State
        {
            get
            {
                return _recurHead.Cust_State;
            }
            set
            {
                _recurHead.Cust_State = value;
            }
        }

        public string Cust_Zip
        {
            get
            {
                return _recurHead.Cust_Zip;
            }
            set
            {
                _recurHead.Cust_Zip = value;
            }
        }

        public string Cust_County
        {
            get
            {
                return _recurHead.Cust_County;
            }
            set
            {
                _recurHead.Cust_County = value;
            }
        }

        public string CustPONum
        {
            get
            {
                return _recurHead.CustPONum;
            }
            set
            {
                _recurHead.CustPONum = value;
            }
        }

        public string Telephone1
        {
            get
            {
                return _recurHead.Telephone1;
            }
            set
            {
                _recurHead.Telephone1 = value;
            }
        }

        public string Job_Name
        {
            get
            {
                return _recurHead.Job_Name;
            }
            set
            {
                _recurHead.Job_Name = value;
            }
        }

        public string JobAddr1
        {
            get
            {
                return _recurHead.JobAddr1;
            }
            set
            {
                _recurHead.JobAddr1 = value;
            }
        }

        public string JobAddr2
        {
            get
            {
                return _recurHead.JobAddr2;
            }
            set
            {
                _recurHead.JobAddr2 = value;
            }
        }

        public string Job_City
        {
            get
            {
                return _recurHead.Job_City;
            }
            set
            {
                _recurHead.Job_City = value;
            }
        }

        public string Job_State
        {
            get
            {
                return _recurHead.Job_State;
            }
            set
            {
                _recurHead.Job_State = value;
            }
        }

        public string Job_Zip
        {
            get
            {
                return _recurHead.Job_Zip;
            }
            set
            {
                _recurHead.Job_Zip = value;
            }
        }

        public string Job_County
        {
            get
            {
                return _recurHead.Job_County;
            }
            set
            {
                _recurHead.Job_County = value;
            }
        }

        public string Telephone2
        {
            get
            {
                return _recurHead.Telephone2;
            }
            set
            {
                _recurHead.Telephone2 = value;
            }
        }

        public string JobNumber
        {
            get
            {
                return _recurHead.JobNumber;
            }
            set
            {
                _recurHead.JobNumber = value;
            }
        }

        public int Job_Type
        {
            get
            {
                return _recurHead.Job_Type;
            }
            set
            {
                _recurHead.Job_Type = value;
            }
        }

        /// <summary>
        /// The amount properties are stored independently: setting Labor, MiscCharge or a tax here
        /// does not recompute Inv_Total, Grand_Inv_Total or Balance, so any totals have to be set
        /// by the caller.
        /// </summary>
        public double Mat_Only
        {
            get
            {
                return _recurHead.Mat_Only;
            }
            set
            {
                _recurHead.Mat_Only = value;
            }
        }

        public double Labor
        {
            get
            {
                return _recurHead.Labor;
            }
            set
            {
                _recurHead.Labor = value;
            }
        }

        public double MiscCharge
        {
            get
            {
                return _recurHead.MiscCharge;
            }
            set
            {
                _recurHead.MiscCharge = value;
            }
        }

        public double CC_Tax
        {
            get
            {
                return _recurHead.CC_Tax;
            }
            set
            {
                _recurHead.CC_Tax = value;
            }
        }

        public double MiscTax
        {
            get
            {
                return _recurHead.MiscTax;
            }
            set
            {
                _recurHead.MiscTax = value;
            }
        }

        public double Inv_Total
        {
            get
            {
                return _recurHead.Inv_Total;
            }
            set
            {
                _recurHead.Inv_Total = value;
            }
        }

        public double Grand_Inv_Total
        {
            get
            {
                return _recurHead.Grand_Inv_Total;
            }
            set
            {
                _recurHead.Grand_Inv_Total = value;
            }
        }

        public double Disc_Rate
        {
            get
            {
                return _recurHead.Disc_Rate;
            }
            set
            {
                _recurHead.Disc_Rate = value;
            }
        }

        public double Disc_Amt
        {
            get
            {
                return _recurHead.Disc_Amt;
            }
            set
            {
                _recurHead.Disc_Amt = value;
            }
        }

        public double Tot_FC_Charge
        {
            get
            {
                return _recurHead.Tot_FC_Charge;
            }
            set
            {
                _recurHead.Tot_FC_Charge = value;
            }
        }

        public double FC_Current
        {
            get
            {
                return _recurHead.FC_Current;
            }
            set
            {
                _recurHead.FC_Current = value;
            }
        }

        public double Tot_Pay
        {
            get
            {
                return _recurHead.Tot_Pay;
            }
            set
            {
                _recurHead.Tot_Pay = value;
            }
        }

        public double Balance
        {
            get
            {
                return _recurHead.Balance;
            }
            set
            {
                _recurHead.Balance = value;
            }
        }

        public string Control_Num
        {
            get
            {
                return _recurHead.Control_Num;
            }
            set
            {
                _recurHead.Control_Num = value;
            }
        }

        public string Orig_Inv_Type
        {
            get
            {
                return _recurHead.Orig_Inv_Type;
            }
            set
            {
                _recurHead.Orig_Inv_Type = value;
            }
        }

        public int PrevHead
        {
            get
            {
                return _recurHead.PrevHead;
            }
            set
            {
                _recurHead.PrevHead = value;
            }
        }

        public int NextHead
        {
            get
            {
                return _recurHead.NextHead;
            }
            set
            {
                _recurHead.NextHead = value;
            }
        }

        public bool Incl_CM
        {
            get
            {
                return _recurHead.Incl_CM;
            }
            set
            {
                _recurHead.Incl_CM = value;
            }
        }

        public bool Incl_Add_On
        {
            get
            {
                return _recurHead.Incl_Add_On;
            }
            set
            {
                _recurHead.Incl_Add_On = value;
            }
        }

        public string Terms
        {
            get
            {
                return _recurHead.Terms;
            }
            set
            {
                _recurHead.Terms = value;
            }
        }

        public string Tax_Status
        {
            get
            {
                return _recurHead.Tax_Status;
            }
            set
            {
                _recurHead.Tax_Status = value;
            }
        }

        public bool PartialBill
        {
            get
            {
                return _recurHead.PartialBill;
            }
            set
            {
                _recurHead.PartialBill = value;
            }
        }

        public Date OrigPBDate
        {
            get
            {
                return _recurHead.OrigPBDate;
            }
            set
            {
                _recurHead.OrigPBDate = value;
            }
        }

        public Date PBDate
        {
            get
            {
                return _recurHead.PBDate;
            }
            set
            {
                _recurHead.PBDate = value;
            }
        }

        public int PBSeqNum
        {
            get
            {
                return _recurHead.PBSeqNum;
            }
            set
            {
                _recurHead.PBSeqNum = value;
            }
        }

        public double PerRetainage
        {
            get
            {
                return _recurHead.PerRetainage;
            }
            set
            {
                _recurHead.PerRetainage = value;
            }
        }

        public int RetainageTerms
        {
            get
            {
                return _recurHead.RetainageTerms;
            }
            set
            {
                _recurHead.RetainageTerms = value;
            }
        }

        public bool RetainageBilled
        {
            get
            {
                return _recurHead.RetainageBilled;
            }
            set
            {
                _recurHead.RetainageBilled = value;
            }
        }

        public Date InvPrtDate
        {
            get
            {
                return _recurHead.InvPrtDate;
            }
            set
            {
                _recurHead.InvPrtDate = value;
            }
        }

        public int CustSeqNum
        {
            get
            {
                return _recurHead.CustSeqNum;
            }
            set
            {
                _recurHead.CustSeqNum = value;
            }
        }

        public string Salesman1
        {
            get
            {
                return _recurHead.Salesman1;
            }
            set
            {
                _recurHead.Salesman1 = value;
            }
        }

        public string Salesman2
        {
            get
            {
                return _recurHead.Salesman2;
            }
            set
            {
                _recurHead.Salesman2 = value;
            }
        }

        public bool Hold
        {
            get
            {
                return _recurHead.Hold;
            }
            set
            {
                _recurHead.Hold = value;
            }
        }

        public Date MeasureDate
        {
            get
            {
                return _recurHead.MeasureDate;
            }
            set
            {
                _recurHead.MeasureDate = value;
            }
        }

        public int RecDescSeq
        {
            get
            {
                return _recurHead.RecDescSeq;
            }
            set
            {
                _recurHead.RecDescSeq = value;
            }
        }

        public int Store
        {
            get
            {
                return _recurHead.Store;
            }
            set
            {
                _recurHead.Store = value;
            }
        }

        public string CC_RefNo
        {
            get
            {
                return _recurHead.CC_RefNo;
            }
            set
            {
                _recurHead.CC_RefNo = value;
            }
        }

        public Date CC_ExpDate
        {
            get
            {
                return _recurHead.CC_ExpDate;
            }
            set
            {
                _recurHead.CC_ExpDate = value;
            }
        }

        public string CC_CVV
        {
            get
            {
                return _recurHead.CC_CVV;
            }
            set
            {
                _recurHead.CC_CVV = value;
            }
        }

        public bool SalesRepLocked
        {
            get
            {
                return _recurHead.SalesRepLocked;
            }
            set
            {
                _recurHead.SalesRepLocked = value;
            }
        }

        public string Phase
        {
            get
            {
                return _recurHead.Phase;
            }
            set
            {
                _recurHead.Phase = value;
            }
        }

        public string Tract
        {
            get
            {
                return _recurHead.Tract;
            }
            set
            {
                _recurHead.Tract = value;
            }
        }

        public string Block
        {
            get
            {
                return _recurHead.Block;
            }
            set
            {
                _recurHead.Block = value;
            }
        }

        public string Lot
        {
            get
            {
                return _recurHead.Lot;
            }
            set
            {
                _recurHead.Lot = value;
            }
        }

        public string Email
        {
            get
            {
                return _recurHead.Email;
            }
            set
            {
                _recurHead.Email = value;
            }
        }

        public int AdSource
        {
            get
            {
                return _recurHead.AdSource;
            }
            set
            {
                _recurHead.AdSource = value;
            }
        }

        public bool TaxStatusLocked
        {
            get
            {
                return _recurHead.TaxStatusLocked;
            }
            set
            {
                _recurHead.TaxStatusLocked = value;
            }
        }

        public int OrderType
        {
            get
            {
                return _recurHead.OrderType;
            }
            set
            {
                _recurHead.OrderType = value;
            }
        }

        public int ServiceType
        {
            get
            {
                return _recurHead.ServiceType;
            }
            set
            {
                _recurHead.ServiceType = value;
            }
        }

        public int ContractType
        {
            get
            {
                return _recurHead.ContractType;
            }
            set
            {
                _recurHead.ContractType = value;
            }
        }

        public bool ShipToLocked
        {
            get
            {
                return _recurHead.ShipToLocked;
            }
            set
            {
                _recurHead.ShipToLocked = value;
            }
        }

        public double CommSplitPerc
        {
            get
            {
                return _recurHead.CommSplitPerc;
            }
            set
            {
                _recurHead.CommSplitPerc = value;
            }
        }

        public string CC_BillAddr1
        {
            get
            {
                return _recurHead.CC_BillAddr1;
            }
            set
            {
                _recurHead.CC_BillAddr1 = value;
            }
        }

        public string CC_Zip
        {
            get
            {
                return _recurHead.CC_Zip;
            }
            set
            {
                _recurHead.CC_Zip = value;
            }
        }

        public int TokenSeqNum
        {
            get
            {
                return _recurHead.TokenSeqNum;
            }
            set
            {
                _recurHead.TokenSeqNum = value;
            }
        }

        /// <summary>
        /// Any nonzero SeqNum counts as stored, including a negative one. For example, SeqNum 0
        /// gives false and SeqNum 17 gives true.
        /// </summary>
        public override bool ExistsInDatabase {
            get { return (SeqNum != 0); }
        }

        /// <summary>
        /// Always the opposite of ExistsInDatabase, so exactly one of the two is true for any
        /// SeqNum.
        /// </summary>
        public override bool IsInsert {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// Uses the header's TABLE constant, so the composite is named after its header table
        /// rather than a name of its own.
        /// </summary>
        public override string DefaultFriendlyName {
            get { return Zenlavo.Model.Common.Recur_AR_Head.TABLE; }
        }

        /// <summary>
        /// Only a positive key is shown. For example, SeqNum 42 gives "42", while 0 or a negative
        /// key gives an empty string.
        /// </summary>
        public override string DefaultFriendlyIdentity {
            get {
                string str = "";
                if (SeqNum > 0)
                    str = SeqNum.ToString();
                return str;
            }
        }

        /// <summary>
        /// Static entry point for callers, since the parameterless constructor is private. If the
        /// header lookup for a nonzero number yields null, the public constructor leaves the empty
        /// header and no lines, so SeqNum reads as whatever the new header holds.
        /// </summary>
        public static RecurComposite Get(int inRecurHeadSeqNum)
        {
            RecurComposite recurComposite = null;
            // Zero is the marker for a new record, so no database lookup is made for it.
            if ( inRecurHeadSeqNum == 0 ) {
                // lets get an insert record
                recurComposite = new RecurComposite();
            } else {
                // lets get an existing record
                recurComposite = new RecurComposite(Zenlavo.Model.Common.Recur_AR_Head.Get(inRecurHeadSeqNum));
            }
            return recurComposite;
        }

        /// <summary>
        /// Builds a response for the chosen operation, then writes the header and its lines inside
        /// one transaction. skipValidation reaches only the composite's own response, because the
        /// header and each line are saved with false. On a failed insert the keys are returned to
        /// zero so that a retry inserts again.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response;
            // The operation is chosen from the key before anything is written, and it stays fixed
            // for the whole call, including the key reset after a failure.
            if ( ExistsInDatabase )
                response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            else
                response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            // An error already present in the new response, for example from its own checks, stops
            // the save before any command or transaction is opened.
            if ( response.IsError == false )
            {
                // The command is disposed when the block ends, so the commit or rollback has to
                // happen inside this block.
                using ( SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand )
                {
                    Zenlavo.Database.DbLogon.BeginTransation(cmd);
                    try {
                        // The header is written first because each line is stamped with SeqNum as
                        // it stands after this save. Lines are skipped entirely if the header save
                        // reports an error.
                        response.AddResults(_recurHead.Save(false));
                        if ( response.IsError == false )
                        {
                            // The loop does not stop on a failed line. With three lines where the
                            // second fails, the third is still saved in the transaction, then
                            // IsError is true and all three are rolled back with the header. An
                            // empty list saves the header alone.
                            foreach (Recur_AR_Line recurLine in _recurLines)
                            {
                                recurLine.HeadSeqNum = SeqNum;
                                response.AddResults(recurLine.Save(false));
                            }
                        }
                        // One decision covers the whole transaction, so the header and lines are
                        // committed together or rolled back together.
                        if ( response.IsError == false ) {
                            Zenlavo.Database.DbLogon.Commit(cmd);
                        } else {
                            Zenlavo.Database.DbLogon.RollBack(cmd);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception from any header or line save is logged, added to the
                        // response so the caller sees it as an error, and the transaction is
                        // rolled back.
                        LOG.Error(ex, "Save RecurComposite");
                        response.AddResult("Save", ex);
                        Zenlavo.Database.DbLogon.RollBack(cmd);
                    }
                    // A rolled-back insert leaves the header and its lines unsaved, so their keys
                    // are cleared and the next Save inserts them again.
                    if ( response.Operation == ModelOperation.Insert && response.IsError ) {
                        // Uses the internal setter, which writes the header's SeqNum, so the
                        // composite reads as not stored again. A failed update keeps its keys,
                        // because those rows still exist.
                        SeqNum = 0;
                        foreach (Recur_AR_Line recurLine in _recurLines)
                            recurLine.SeqNum = 0;
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Removes the lines and then the header in one transaction, passing skipValidation on to
        /// each delete, and commits only if every part succeeded.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false) {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            if ( response.IsError == false ) {
                using ( SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand )
                {
                    Zenlavo.Database.DbLogon.BeginTransation(cmd);
                    try {
                        // Lines go before the header, and each is first restamped with the
                        // header's SeqNum. Every line is tried even after one fails, and with an
                        // empty list only the header is deleted.
                        foreach (Recur_AR_Line recurLine in _recurLines)
                        {
                            recurLine.HeadSeqNum = SeqNum;
                            response.AddResults(recurLine.Delete(skipValidation));
                        }
                        // The header delete is attempted only when all line deletes succeeded, so
                        // the header is never removed while any of its lines reported an error.
                        if ( response.IsError == false ) {
                            response.AddResults(_recurHead.Delete(skipValidation));
                        }
                        if ( response.IsError == false ) {
                            Zenlavo.Database.DbLogon.Commit(cmd);
                        } else {
                            Zenlavo.Database.DbLogon.RollBack(cmd);
                        }
                    } catch ( Exception ex ) {
                        // As in Save, an exception is logged, recorded in the response as an
                        // error, and the transaction is rolled back.
                        LOG.Error(ex, "Delete RecurComposite");
                        response.AddResult("Delete", ex);
                        Zenlavo.Database.DbLogon.RollBack(cmd);
                    }
                }
            }

            // The caller learns of success or failure only through this response, since errors and
            // exceptions are collected rather than thrown.
            return response;
        }

        public override bool Refresh()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// One shared logger for all instances, named after the class's full name, used only by the
        /// catch blocks in Save and Delete.
        /// </summary>
        private readonly static NLog.Logger LOG = LogManager.GetLogger(typeof(RecurComposite).FullName);
    }
}
