/*
 * Gathers one supplier's EDI setup from three record types behind a single composite model: an
 * EComm record, a PO EDI supplier record and a list of EComm2 records. Most of its properties pass
 * through to the first two. The three-key constructor loads each record by its key, while the
 * parameterless one builds new unsaved records with one blank EComm2. Save writes EComm, then the
 * supplier, then each EComm2 in one transaction, and commits only when no step reported an error.
 * LoadECommValuesFromXFer copies linked vendor settings into the EComm and supplier records in
 * memory only, so they persist only after a later Save.
 */
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Composite
{
   public class ECMaster_PartialData_SupplierInfo : AbstractCompositeModel
    {
        /// <summary>
        /// Only code in this assembly can replace the records. Other callers can change their
        /// fields only through the pass-through properties.
        /// </summary>
        public ECMaster_EComm EComm { get; internal set; }
        public List<ECMaster_EComm2> EComm2List { get; internal set; }
        public ECMaster_PO_EDI_Suppliers Supplier { get; internal set; }

        /// <summary>
        /// The EComm key is read-only here, and LoadECommValuesFromXFer uses it to find the linked
        /// vendor.
        /// </summary>
        public int Ecomm_SQL_SeqNum { get { return EComm.SQL_SeqNum; } }
        /// <summary>
        /// Supp_Name lives on the EComm record, while SupplierName below lives on the supplier
        /// record. LoadECommValuesFromXFer fills both from the same vendor name.
        /// </summary>
        public string Supp_Name { get { return EComm.Supp_Name; } set { EComm.Supp_Name = value; } }//Vendor Name

        public string Server {get {return EComm.Server;}set {EComm.Server = value;}}//Ftp Server Name
        public string UserName { get { return EComm.UserName; } set { EComm.UserName = value; } }//Ftp Username
        public string Password { get { return EComm.Password; } set { EComm.Password = value; } }//Ftp Password
        public string DownloadPath { get { return EComm.DownloadPath; } set { EComm.DownloadPath = value; } }//Ftp receive path
        public string UploadPath { get { return EComm.UploadPath; } set { EComm.UploadPath = value; } }//Ftp send path
        public bool Rec810 { get { return EComm.Rec810; } set { EComm.Rec810 = value; } }//Receive type 810
        public bool Rec832 { get { return EComm.Rec832; } set { EComm.Rec832 = value; } }//Receive type 832
        /// <summary>
        /// A byte rather than a flag like the Rec properties. LoadECommValuesFromXFer copies the
        /// vendor's Doc850 value into it unchanged.
        /// </summary>
        public byte Snd850 { get { return EComm.Snd850; } set { EComm.Snd850 = value; } }//Send Type 850
        public int FTP_Port { get { return EComm.FTP_Port; } set { EComm.FTP_Port = value; } }//FTP Port
        public string SCAC { get { return EComm.SCAC; } set { EComm.SCAC = value; } }//SCAC LOOKUP
        public string Ship_Via { get { return EComm.Ship_Via; } set { EComm.Ship_Via = value; } }//Ship Via
        public bool Rec856 { get { return EComm.Rec856; } set { EComm.Rec856 = value; } }//Receive type 856
        public bool SFTP { get { return EComm.SFTP; } set { EComm.SFTP = value; } }//SFTP
        public string SFTP_SshHostKeyFingerprint { get { return EComm.SFTP_SshHostKeyFingerprint; } set { EComm.SFTP_SshHostKeyFingerprint = value; } }//SFTP SSH Host Key fingerprint
        public string SFTP_ServerName { get { return EComm.SFTP_ServerName; } set { EComm.SFTP_ServerName = value; } }//SFTP Server Name
        public int SFTP_Port { get { return EComm.SFTP_Port; } set { EComm.SFTP_Port = value; } }//SFTP Port
        public string SFTP_UserName { get { return EComm.SFTP_UserName; } set { EComm.SFTP_UserName = value; } }//SFTP UserName
        public string SFTP_Password { get { return EComm.SFTP_Password; } set { EComm.SFTP_Password = value; } }//SFTP Password
        public string SFTP_DownloadPath { get { return EComm.SFTP_DownloadPath; } set { EComm.SFTP_DownloadPath = value; } }//SFTP receive path
        public string SFTP_UploadPath { get { return EComm.SFTP_UploadPath; } set { EComm.SFTP_UploadPath = value; } }//SFTP send path

        /// <summary>
        /// The supplier key is read-only.
        /// </summary>
        public int Supplier_SQL_SeqNum { get { return Supplier.SQL_SeqNum; } }
        public string SupplierName { get { return Supplier.Supplier; } set { Supplier.Supplier = value; } }//Supplier Name
        public string Supplier_Add_1 { get { return Supplier.Supplier_Add_1; } set { Supplier.Supplier_Add_1 = value; } }//Supplier Address 1
        public string Supplier_Add_2 { get { return Supplier.Supplier_Add_2; } set { Supplier.Supplier_Add_2 = value; } }//Supplier Address 2     
        public string Supplier_City { get { return Supplier.Supplier_City; } set { Supplier.Supplier_City = value; } }//Supplier City
        public string Supplier_State { get { return Supplier.Supplier_State; } set { Supplier.Supplier_State = value; } }//Supplier State
        public string Supplier_Zip { get { return Supplier.Supplier_Zip; } set { Supplier.Supplier_Zip = value; } }//Supplier Zip Code
        public string Supplier_Telephone { get { return Supplier.Supplier_Telephone; } set { Supplier.Supplier_Telephone = value; } }//Supplier Phone Number
        public string Supplier_Fax { get { return Supplier.Supplier_Fax; } set { Supplier.Supplier_Fax = value; } }//Supplier Fax Number
        public string Class_of_Contract { get { return Supplier.Class_of_Contract; } set { Supplier.Class_of_Contract = value; } }//Supplier Class of Contract
        public string AcctNum_with_Vendor { get{ return Supplier.AcctNum_with_Vendor; } set{ Supplier.AcctNum_with_Vendor = value; } }//Acct Num with Vendor
        public string Department_Number { get { return Supplier.Department_Number; } set { Supplier.Department_Number = value; } }
        /// <summary>
        /// The supplier's SeqNum. It is settable, unlike the SQL_SeqNum keys, and it serves as this
        /// model's friendly identity.
        /// </summary>
        public int Seq_Num { get { return Supplier.SeqNum; } set{Supplier.SeqNum = value; } }
        public string Vendor_Num { get { return Supplier.Vendor_Num; } set { Supplier.Vendor_Num = value; } }
        public string Dir_Path { get { return Supplier.Dir_Path; } set { Supplier.Dir_Path = value; } }
        public int Down_Config_SeqNum { get { return Supplier.Down_Config_SeqNum; } set { Supplier.Down_Config_SeqNum = value; } }
        public string ID_Qualifier { get { return Supplier.ID_Qualifier; } set { Supplier.ID_Qualifier = value; } }
        public string Receiver_ID { get { return Supplier.Receiver_ID; } set { Supplier.Receiver_ID = value; } }//Receive ID
        public string Sender_ID_Qualifier { get { return Supplier.Sender_ID_Qualifier; } set { Supplier.Sender_ID_Qualifier = value; } }
        public string Sender_ID { get { return Supplier.Sender_ID; } set { Supplier.Sender_ID = value; } }
      
        /// <summary>
        /// The getter reads only the EComm flag, but the setter writes both records. A value placed
        /// directly on Supplier.Active is therefore not what this getter returns.
        /// </summary>
        public bool Active { get{ return EComm.Active; }set{ Supplier.Active = value; EComm.Active = value;}}//Active

        /// <summary>
        /// Read-only and taken from the EComm record.
        /// </summary>
        public string ClientPhone { get { return EComm.ClientPhone; } }

        public override string DefaultFriendlyName
        {
            get { return "ECMaster_ParialData_SupplierInfo";}
        }
        public override string DefaultFriendlyIdentity
        {
            get {
                // For example, a supplier SeqNum of 12 gives "12".
                return this.Seq_Num.ToString();
            }
        }

        /// <summary>
        /// The argument order is EComm key, EComm2 keys, then supplier key. ECMaster_FullData
        /// passes the SQL_SeqNum values it read from ECMaster_EComm, ECMaster_EComm2 and
        /// ECMaster_PO_EDI_Suppliers.
        /// </summary>
        public ECMaster_PartialData_SupplierInfo(int ECommSeqNum, List<int> EComm2SeqNums, int SupplierSeqNum)
        {

            EComm = ECMaster_EComm.Get(ECommSeqNum);
            EComm2List = ECMaster_EComm2.Get(EComm2SeqNums);
            Supplier = ECMaster_PO_EDI_Suppliers.Get(SupplierSeqNum);
            
            
        }
        public ECMaster_PartialData_SupplierInfo()
        {
            EComm = new ECMaster_EComm();
            EComm2List = new List<ECMaster_EComm2>();
            // The one blank EComm2 means a Save of a new supplier writes an EComm2 row along with
            // the other two records.
            EComm2List.Add(new ECMaster_EComm2());
            Supplier = new ECMaster_PO_EDI_Suppliers();

        }
        /// <summary>
        /// Collects the SeqNum column, not SQL_SeqNum, of every EComm2 row for the phone. A phone
        /// with no rows gives an empty list.
        /// </summary>
        private static List<int> GetEComm2SeqNums(string phone1)
        {
            List<int> Ecomm2SeqNums = new List<int>();
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = "Select SeqNum From ECMaster_EComm2 Where ECMaster_EComm2.ClientPhone = @Phone1";
                    SqlHelper.AddWithValue(cmd, "@Phone1", phone1);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        Ecomm2SeqNums.Add(reader.GetInt32(0));
                    }
                }
                return Ecomm2SeqNums;
        }
        /// <summary>
        /// Same pattern for supplier rows: one SeqNum per matching row, or an empty list.
        /// </summary>
        private static List<int> GetSuppliersSeqNums(string phone1)
        {
            List<int> SuppliersSeqNums = new List<int>();

                using (SqlCommand cmd = DbLogon.SqlCommand)
                {

                    cmd.CommandText = "Select SeqNum From ECMaster_PO_EDI_Suppliers Where ECMaster_PO_EDI_Suppliers.ClientPhone = @Phone1";
                    SqlHelper.AddWithValue(cmd, "@Phone1", phone1);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        SuppliersSeqNums.Add(reader.GetInt32(0));
                    }
                }
                return SuppliersSeqNums;
        }
        /// <summary>
        /// Same pattern for EComm rows matched on client phone.
        /// </summary>
        private static List<int> GetECommSeqNums(string phone1)
        {

            List<int> EcommSeqNums = new List<int>();
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {

                cmd.CommandText = "Select SeqNum From ECMaster_EComm Where ECMaster_EComm.ClientPhone = @Phone1";
                SqlHelper.AddWithValue(cmd, "@Phone1", phone1);
                using (SqlDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    EcommSeqNums.Add(reader.GetInt32(0));
                }
            }
            return EcommSeqNums;
        }
        public override bool ExistsInDatabase
        {
            get
            {
                // Both records must exist and be stored, and EComm2 rows are not considered. For
                // example, a new EComm paired with a stored supplier reads false, so Save reports
                // Insert.
                return EComm != null && Supplier != null && EComm.ExistsInDatabase && Supplier.ExistsInDatabase;
            }

        }
        public override bool IsInsert
        {
            get
            {
                // Always the opposite of ExistsInDatabase.
                if (ExistsInDatabase) { return false; }
                else return true;
            }

        }

        public override OperationResponseList Delete(bool skipValidation)
        {
            throw new NotImplementedException();
        }

        public override bool Refresh()
        {
            throw new NotImplementedException();
        }

        public override OperationResponseList Save(bool skipValidation)
        {
            // Update or Insert is fixed here, before any part is saved, so the result keeps that
            // operation even after the parts gain keys.
            OperationResponseList ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            // Checked before any transaction is opened. A list that already holds an error skips
            // all writes.
            if (!ret.IsError)
            {
                using (SqlCommand txCmd = DbLogon.SqlCommand)
                {
                    // Begun outside the try, so an exception raised while opening the transaction
                    // propagates rather than being added to ret.
                    DbLogon.BeginTransation(txCmd);
                    try
                    {
                        // Order is EComm, then the supplier, then each EComm2. Each part's
                        // results are added to ret, so any of them can stop the commit.
                        ret.AddResults(EComm.Save(skipValidation));
                        if (!ret.IsError)
                        {
                            ret.AddResults(Supplier.Save(skipValidation));
                            if (!ret.IsError)
                            {
                                foreach (ECMaster_EComm2 e in EComm2List)
                                {
                                    // Checked on each pass, so after the first failing EComm2 the
                                    // remaining ones are skipped.
                                    if(!ret.IsError)
                                        ret.AddResults(e.Save(false));
                                }
                            }
                        }
                        // Commits only when EComm, the supplier and every EComm2 that was
                        // attempted reported no error.
                        if (!ret.IsError)
                        {
                            DbLogon.Commit(txCmd);
                        }
                        else
                        {
                            DbLogon.RollBack(txCmd);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception rolls back all parts and is added to ret.
                        ret.AddResult("Save", ex);
                        DbLogon.RollBack(txCmd);
                    }
                }
            }
            return ret;
        }


        /// <summary>
        /// Finds the vendor linked to this EComm through its VendorXFer row tagged 'ECOMM' and
        /// keyed by the EComm SQL_SeqNum. It copies the vendor's settings into EComm and Supplier
        /// without saving. With no linking row, both records are left as they were. Only the first
        /// matching row is read.
        /// </summary>
        public void LoadECommValuesFromXFer()
        {
            ECMaster_Vendor Vendor;
            string sql = "Select ECMaster_VendorXFer.VendorSeqNum " +
                        "From ECMaster_EComm " +
                        "Inner Join ECMaster_VendorXFer " +
                            "ON ECMaster_EComm.SQL_SeqNum = ECMaster_VendorXFer.SQLTableSeqNum " +
                        "WHERE ECMaster_EComm.SQL_SeqNum = @SEQNUM " +
                        "AND ECMaster_VendorXFer.SQLTable = 'ECOMM'";

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = sql;
                // Ecomm_SQL_SeqNum reads EComm, so EComm must be non-null before this call.
                SqlHelper.AddWithValue(cmd, "@SEQNUM", this.Ecomm_SQL_SeqNum);
                using (SqlDataReader reader = cmd.ExecuteReader())
                if (reader.Read())
                {
                    Vendor = ECMaster_Vendor.Get(reader.GetInt32(0));
                    //Ecomm Load
                    this.EComm.Active = Vendor.Active;
                    this.EComm.Supp_Name = Vendor.VendorName;
                    this.EComm.Server = Vendor.ServerName;
                    this.EComm.DownloadPath = Vendor.DownloadPath;
                    this.EComm.UploadPath = Vendor.UploadPath;
                    // A document count above zero becomes a true flag. For example, Doc810 of 2
                    // sets Rec810 true, and 0 sets it false.
                    if (Vendor.Doc810 > 0)
                    {
                        this.EComm.Rec810 = true;
                    }
                    else
                    {
                        this.EComm.Rec810 = false;
                    }
                    if (Vendor.Doc832 > 0)
                    {
                        this.EComm.Rec832 = true;
                    }
                    else
                    {
                        this.EComm.Rec832 = false;
                    }
                    if (Vendor.Doc832 > 0)
                    {
                        this.EComm.Rec832 = true;
                    }
                    else
                    {
                        this.EComm.Rec832 = false;
                    }
                    // Copied as the raw value, not reduced to true or false.
                    this.EComm.Snd850 = Vendor.Doc850;
                    if (Vendor.Doc856 > 0)
                    {
                        this.EComm.Rec856 = true;
                    }
                    else
                    {
                        this.EComm.Rec856 = false;
                    }
                    this.EComm.FTP_Port = Vendor.FTPPort;
                    this.EComm.SFTP = Vendor.SFTP;
                    this.EComm.SFTP_SshHostKeyFingerprint = Vendor.SFTP_SshHostKeyFingerprint;
                    this.EComm.SFTP_ServerName = Vendor.SFTP_ServerName;
                    this.EComm.SFTP_Port = Vendor.SFTP_Port;
                    this.EComm.SFTP_DownloadPath = Vendor.DownloadPath;
                    this.EComm.SFTP_UploadPath = Vendor.UploadPath;

                    // The supplier record receives the same name and Active value as EComm, which
                    // keeps the Active getter and setter in agreement after a load.
                    this.Supplier.Supplier = Vendor.VendorName;
                    this.Supplier.Active = Vendor.Active;
                    this.Supplier.ID_Qualifier = Vendor.ReceiverIDQualifier;
                    this.Supplier.Receiver_ID = Vendor.ReceiverID;
                    this.Supplier.Sender_ID_Qualifier = Vendor.SenderIDQualifier;
                    this.Supplier.Sender_ID = Vendor.SenderID;
                }
            }
        }
    }
}
