/*
 * Combines a PO EDI setup record and a store record into one model that reads and writes both
 * through flat pass-through properties and saves or deletes them as one unit. Each property
 * forwards to either PO_EDI_Setup or Store, so both parts must be set before any property is
 * touched. The composite counts as existing in the database only when both parts do. Save and
 * Delete run the setup's operation first and the store's second inside one transaction, and commit
 * only when neither part added an error to the shared response list.
 */
using Zenlavo.Model.Common;
using System;

namespace Zenlavo.Model.Composite
{

    public class ECMaster_Store_Setup : AbstractCompositeModel
    {
        /// <summary>
        /// Creates fresh instances of both parts so that every pass-through property has a target;
        /// whether they count as existing comes from each part's own ExistsInDatabase.
        /// </summary>
        public ECMaster_Store_Setup()
        {
            PO_EDI_Setup = new ECMaster_PO_EDI_Setup();
            Store = new ECMaster_Store();
           
        }
        /// <summary>
        /// Loads the setup by v1 and the store by v2 through their Get methods, and the two keys
        /// are independent of each other. If either Get returns null, properties forwarding to that
        /// part throw NullReferenceException and ExistsInDatabase returns false.
        /// </summary>
        public ECMaster_Store_Setup(int v1, int v2)
        {
           
            PO_EDI_Setup = ECMaster_PO_EDI_Setup.Get(v1);
            Store = ECMaster_Store.Get(v2);   


        }

        #region POWER_EDI
        /// <summary>
        /// Every property in this region reads and writes PO_EDI_Setup directly, so a change lands
        /// in that part at once and reaches the database only when Save runs.
        /// </summary>
        public int Setup_SQL_SeqNum { get { return PO_EDI_Setup.SQL_SeqNum; }set { PO_EDI_Setup.SQL_SeqNum = value; } }//SQLSeqNum
        /// <summary>
        /// StoreID maps to PO_EDI_Setup.Store, not to the Store part, and it is separate from STORE
        /// and SeqNum below; nothing in this class keeps them in step.
        /// </summary>
        public int StoreID { get { return PO_EDI_Setup.Store; } set { PO_EDI_Setup.Store = value; } }//Store/Vendor/Warehouse/DropShip
        public string Store_Name { get { return PO_EDI_Setup.Store_Name; } set { PO_EDI_Setup.Store_Name = value; } }
        public string Store_Address_1 { get { return PO_EDI_Setup.Store_Address_1; } set { PO_EDI_Setup.Store_Address_1 = value; } }
        public string Store_Address_2 { get { return PO_EDI_Setup.Store_Address_2; } set { PO_EDI_Setup.Store_Address_2 = value; } }
        public string Store_City { get { return PO_EDI_Setup.Store_City; } set { PO_EDI_Setup.Store_City = value; } }
        public string Store_State { get { return PO_EDI_Setup.Store_State; } set { PO_EDI_Setup.Store_State = value; } }
        public string Store_Zip { get { return PO_EDI_Setup.Store_Zip; } set { PO_EDI_Setup.Store_Zip = value; } }
        public string Store_Telephone { get{ return PO_EDI_Setup.Store_Telephone; }set { PO_EDI_Setup.Store_Telephone = value; }}
        public string Store_Fax { get { return PO_EDI_Setup.Store_Fax; } set { PO_EDI_Setup.Store_Fax = value; } }//Fax Number
        public string BillTo_Name { get { return PO_EDI_Setup.BillTo_Name; } set { PO_EDI_Setup.BillTo_Name = value; } }//Bill To --Bill To goes with Bill-From
        public string BillTo_Address_1 { get{ return PO_EDI_Setup.BillTo_Address_1; } set{ PO_EDI_Setup.BillTo_Address_1 = value; } }
        public string BillTo_Address_2 { get{ return PO_EDI_Setup.BillTo_Address_2; } set { PO_EDI_Setup.BillTo_Address_2 = value; } }
        public string BillTo_City { get { return PO_EDI_Setup.BillTo_City; } set { PO_EDI_Setup.BillTo_City = value; } }
        public string BillTo_State { get { return PO_EDI_Setup.BillTo_State; } set{ PO_EDI_Setup.BillTo_State = value;}}
        public string BillTo_Zip { get { return PO_EDI_Setup.BillTo_Zip; } set { PO_EDI_Setup.BillTo_Zip = value; } }
        public string Class_of_Contract { get { return PO_EDI_Setup.Class_of_Contract;}set{ PO_EDI_Setup.Class_of_Contract = value;}}
        public string SCAC_Code_Default { get{ return PO_EDI_Setup.SCAC_Code_Default;}set{ PO_EDI_Setup.SCAC_Code_Default = value;}}//SCACDefault
        public string Ship_Via_Default { get { return PO_EDI_Setup.Ship_Via_Default;}set{PO_EDI_Setup.Ship_Via_Default = value;}}//Ship Via Default
        public string ShipTo_Name { get { return PO_EDI_Setup.ShipTo_Name;}set { PO_EDI_Setup.ShipTo_Name = value;}}//Ship To Name --Ship To From Dropship Setup File
        public string ShipTo_Address_1 { get { return PO_EDI_Setup.ShipTo_Address_1;}set { PO_EDI_Setup.ShipTo_Address_1 = value;}}
        public string ShipTo_Address_2 { get { return PO_EDI_Setup.ShipTo_Address_2;}set { PO_EDI_Setup.ShipTo_Address_2 = value;}}
        public string ShipTo_City { get { return PO_EDI_Setup.ShipTo_City;}set { PO_EDI_Setup.ShipTo_City = value;}}
        public string ShipTo_State { get { return PO_EDI_Setup.ShipTo_State;}set { PO_EDI_Setup.ShipTo_State = value;}}
        public string ShipTo_Zip { get { return PO_EDI_Setup.ShipTo_Zip;}set { PO_EDI_Setup.ShipTo_Zip = value;}}
        public string FOB_Ship_Point { get{ return PO_EDI_Setup.FOB_Ship_Point;}set{ PO_EDI_Setup.FOB_Ship_Point = value;}}//Ship Point FOB
        /// <summary>
        /// Min_Length and Max_Length are strings here, and this class applies no conversion or
        /// range check to them.
        /// </summary>
        public string Min_Length { get{ return PO_EDI_Setup.Min_Length;}set{ PO_EDI_Setup.Min_Length = value;}}
        public string Max_Length { get { return PO_EDI_Setup.Max_Length;}set{ PO_EDI_Setup.Max_Length = value;}}
        public string SCAC_Code { get { return PO_EDI_Setup.SCAC_Code;}set{ PO_EDI_Setup.SCAC_Code = value;}}//SCAC Lookup PO_Edi_Ship_Via
        public string Ship_Line_Via { get { return PO_EDI_Setup.Ship_Line_Via;}set{ PO_EDI_Setup.Ship_Line_Via = value;}}//PO_EDI_SCAC
        /// <summary>
        /// These int date fields pass through unchanged, and this class applies no rule to them.
        /// </summary>
        public int Ship_Date_Req { get { return PO_EDI_Setup.Ship_Date_Req;}set{PO_EDI_Setup.Ship_Date_Req = value;}}//If Ship Type= Req
        public int Ship_Date_Mand { get { return PO_EDI_Setup.Ship_Date_Mand;}set{ PO_EDI_Setup.Ship_Date_Mand = value;}}//If Ship Type= Man Item
        public int Ship_Not_Before { get{ return PO_EDI_Setup.Ship_Not_Before;}set{ PO_EDI_Setup.Ship_Not_Before = value;}}//If Ship Type=Req Need to ADD DAYS
        public int Delivery_Date { get{ return PO_EDI_Setup.Delivery_Date;}set{ PO_EDI_Setup.Delivery_Date = value;}}//If Delivery Set
        public int Cancel_Date { get{ return PO_EDI_Setup.Cancel_Date;}set{PO_EDI_Setup.Cancel_Date = value;}}//If Cancel Set
        public string Duns_Number { get{ return PO_EDI_Setup.Duns_Number;}set{ PO_EDI_Setup.Duns_Number = value;}}//GLN
        public string ID_Qualifier { get{ return PO_EDI_Setup.ID_Qualifier;}set{ PO_EDI_Setup.ID_Qualifier = value;}}//ReceivierID Qualifier Send to the partner 00(Duns)(GLN),14-Duns+4 
        public string Sender_ID { get{ return PO_EDI_Setup.Sender_ID;}set{ PO_EDI_Setup.Sender_ID = value;}}//Receiving ID to send too
        /// <summary>
        /// ShipTo_FileCode is a byte, so it only holds values from 0 to 255.
        /// </summary>
        public byte ShipTo_FileCode { get{ return PO_EDI_Setup.ShipTo_FileCode;}set{ PO_EDI_Setup.ShipTo_FileCode = value;}}//Set ship to file code
        public string Extra { get{ return PO_EDI_Setup.Extra;}set{ PO_EDI_Setup.Extra = value;}}//Extra for Refernece number
        #endregion
        #region Store Setup

        /// <summary>
        /// Every property in this region forwards to the Store part in the same way.
        /// </summary>
        public int SeqNum {get {return Store.SeqNum; } set { Store.SeqNum = value; } }//ECMaster Store SeqNum
        /// <summary>
        /// Setting ECPrimaryID writes the value to both Store.ECPrimaryID and
        /// PO_EDI_Setup.ClientPhone, so one assignment changes both parts. The getter reads only
        /// Store, so a later direct change to ClientPhone does not show through this property.
        /// </summary>
        public string ECPrimaryID { get { return Store.ECPrimaryID; }set { Store.ECPrimaryID = value; PO_EDI_Setup.ClientPhone = value; } }//Primary ID from Store Setup
        public double UseTaxPerc {get{ return Store.UseTaxPerc;}set{ Store.UseTaxPerc = value;}}//Use Tax Percent
        public double SalesTaxPerc { get{ return Store.SalesTaxPerc;}set{ Store.SalesTaxPerc = value;}}
        public double MiscTaxPerc { get{ return Store.MiscTaxPerc;}set{ Store.MiscTaxPerc = value;}}
        public string TaxMethod { get{ return Store.TaxMethod;}set{ Store.TaxMethod = value;}}
        public string SalesTaxBase { get{ return Store.SalesTaxBase;}set{ Store.SalesTaxBase = value;}}
        public string Address1 { get { return Store.Address1; } set { Store.Address1 = value; } }
        public string Address2 { get { return Store.Address2; } set { Store.Address2 = value; } }
        public string City { get{ return Store.City;}set{ Store.City = value;}}
        public string State { get{ return Store.State;}set{ Store.State = value;}}
        public string Zip { get{ return Store.Zip;}set{ Store.Zip = value;}}
        public string County { get{ return Store.County;}set{ Store.County = value;}}
        public string Telephone { get{ return Store.Telephone;}set{ Store.Telephone = value;}}
        public string Fax { get{ return Store.Fax;}set{ Store.Fax = value;}}
        public string Modem { get{ return Store.Modem;}set{ Store.Modem = value;}}
        public string MiscTaxBase { get{ return Store.MiscTaxBase;}set{ Store.MiscTaxBase = value;}}
        public string PayTaxWhen { get { return Store.PayTaxWhen;}set{ Store.PayTaxWhen = value;}}
        public string Division { get{ return Store.Division;}set{ Store.Division = value;}}
        public bool CheckDuplicate { get{ return Store.CheckDuplicate;}set{ Store.CheckDuplicate = value;}}
        public bool RequireStyles { get{ return Store.RequireStyles;}set{ Store.RequireStyles = value;}}
        public string Mp2Site { get{ return Store.Mp2Site;}set{ Store.Mp2Site = value;}}    
        /// <summary>
        /// STORE reads Store.STORE, which is a different value from StoreID above even though the
        /// names are alike.
        /// </summary>
        public int STORE { get{ return Store.STORE;}set{ Store.STORE = value;}}
        public bool InActive { get{ return Store.InActive;}set{ Store.InActive = value;}}
        public string InvoicePrefix { get{ return Store.InvoicePrefix;}set{Store.InvoicePrefix = value;}}
        public string QuotePrefix { get{ return Store.QuotePrefix;}set { Store.QuotePrefix = value; }}
        public string BidproPrefix { get { return Store.BidproPrefix; }set { Store.BidproPrefix = value; }}
        public string XMemberNumber { get { return Store.XMemberNumber; }set { Store.XMemberNumber = value; }}
        public string TaxCode { get { return Store.TaxCode; }set { Store.TaxCode = value; }}
        #endregion

        #region Composite
        /// <summary>
        /// Both parts are publicly settable, so a caller can swap in another record. Setting either
        /// one to null makes ExistsInDatabase false, and the properties forwarding to that part
        /// then throw.
        /// </summary>
        public ECMaster_PO_EDI_Setup PO_EDI_Setup { get;set;}
        public ECMaster_Store Store { get;set;} 

        #endregion
        #region Abstract Base
        public override string DefaultFriendlyName { get { return "ECMaster_Store_Setup"; } }

        /// <summary>
        /// The identity is the Store part's SeqNum, so SeqNum 42 gives "42"; the setup's SQL_SeqNum
        /// plays no role here.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }
        /// <summary>
        /// IsInsert is simply the negation of ExistsInDatabase. A composite where only one of the
        /// two parts already exists therefore counts as an insert.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                if (ExistsInDatabase) { return false; }
                else return true;
            }

        }
        /// <summary>
        /// Both parts must be non-null and both must exist. For example, an existing setup paired
        /// with a new store yields false, and Save then builds its response for Insert.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return PO_EDI_Setup != null && Store != null
                    && PO_EDI_Setup.ExistsInDatabase && Store.ExistsInDatabase;
            }

        }

        
        /// <summary>
        /// skipValidation is passed on to Store.Save, but PO_EDI_Setup.Save always receives false,
        /// so the setup part's own save is called with false no matter what the caller passed.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Update or Insert is chosen once from ExistsInDatabase, before either part is saved.
            OperationResponseList ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            // If ret already reports an error straight after construction, nothing is saved and no
            // transaction is opened; ret is returned as it is.
            if (!ret.IsError)
            {
                // The command is disposed when this block ends, after the commit or rollback has
                // run.
                using (System.Data.SqlClient.SqlCommand txCmd = Database.DbLogon.SqlCommand)
                {
                    Database.DbLogon.BeginTransation(txCmd);
                    try
                    {
                        // The setup is saved first, and its results join the store's in ret to
                        // decide between commit and rollback.
                        ret.AddResults(PO_EDI_Setup.Save(false));
                        // The store is saved only when the setup save added no error, so a failed
                        // setup leaves the store untouched.
                        if (!ret.IsError)
                        {
                            ret.AddResults(Store.Save(skipValidation));
                        }
                        // One error from either part is enough to roll back the whole transaction.
                        if (!ret.IsError)
                        {
                            Database.DbLogon.Commit(txCmd);
                        }
                        else
                        {
                            Database.DbLogon.RollBack(txCmd);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception rolls back both parts and is added to ret.
                        ret.AddResult("Save", ex);
                        Database.DbLogon.RollBack(txCmd);
                    }
                }

            }
            return ret;
        }
        /// <summary>
        /// Unlike Save, Delete passes skipValidation to both parts, and the operation is always
        /// Delete whatever ExistsInDatabase reports.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            // If ret already reports an error straight after construction, nothing is deleted and
            // no transaction is opened; ret is returned as it is.
            if (!ret.IsError)
            {
                using (System.Data.SqlClient.SqlCommand txCmd = Database.DbLogon.SqlCommand)
                {
                    Database.DbLogon.BeginTransation(txCmd);
                    try
                    {
                        // The setup is deleted before the store, and the store delete runs only
                        // when the setup delete added no error.
                        ret.AddResults(PO_EDI_Setup.Delete(skipValidation));
                        if (!ret.IsError)
                        {
                            ret.AddResults(Store.Delete(skipValidation));
                        }
                        // An error from either delete rolls back both, so the two records are
                        // either both removed or both kept.
                        if (!ret.IsError)
                        {
                            Database.DbLogon.Commit(txCmd);
                        }
                        else
                        {
                            Database.DbLogon.RollBack(txCmd);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions roll back here too and are added to ret.
                        ret.AddResult("Delete", ex);
                        Database.DbLogon.RollBack(txCmd);
                    }
                }

            }
            return ret;
        }
        public override bool Refresh()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
