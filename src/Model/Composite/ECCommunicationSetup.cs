/*
 * Combines one EComm row, its PO_EDI_Suppliers row and its list of EComm2 rows into one editable
 * model, with the columns of the first two exposed as flat properties. A constructor loads or
 * receives the EComm row, and Init then loads the two child parts by Seq_Num, or creates empty
 * ones when Seq_Num is 0. Save validates all parts together. It then opens a transaction, assigns
 * a new Seq_Num on insert, copies the supplier name and Seq_Num into the EDI supplier row, and
 * saves EComm, the EDI supplier row and the EComm2 rows in that order. Delete removes the children
 * before the EComm row, and both methods commit only when no collected result reports an error.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation.Composite;
using NLog;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// After any public constructor has run, _eComm is non-null and the two child fields hold
    /// either loaded rows or empty new ones.
    /// </summary>
    public class ECCommunicationSetup : AbstractCompositeModel
    {
        /// <summary>
        /// Failures caught in List, GetNextSeqNum, IsDuplicateSupplier and in the commit steps of
        /// Delete and Save are written to this logger instead of being rethrown.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ECCommunicationSetup).FullName);

        /// <summary>
        /// The main row; every property in the first half of the class reads and writes straight
        /// through to it.
        /// </summary>
        private EComm _eComm;
        /// <summary>
        /// Child rows whose parent is identified by this setup's Seq_Num. The public EComm2s setter
        /// can replace the list, so Save and Delete check it for null.
        /// </summary>
        private List<EComm2> _eComm2s;

        /// <summary>
        /// The EDI supplier row found by the same Seq_Num; the properties from POEDISuppliersSeqNum
        /// onward read and write straight through to it.
        /// </summary>
        private PO_EDI_Suppliers _pO_EDI_Suppliers;

        #region "Constructors / Init"

        /// <summary>
        /// Only reachable through constructor chaining, so the public constructors start with every
        /// field null and then rely on Init to fill them in.
        /// </summary>
        private ECCommunicationSetup()
        {
            _eComm = null;
            _eComm2s = null;
            _pO_EDI_Suppliers = null;
        }

        public ECCommunicationSetup(EComm inEComm)
            : this()
        {
            _eComm = inEComm;
            Init();
        }

        /// <summary>
        /// If the lookup yields null, Init substitutes a new EComm, so an unknown number produces
        /// an unsaved setup rather than an exception here.
        /// </summary>
        public ECCommunicationSetup(int inSeqNum)
            : this()
        {
            _eComm = EComm.Get(inSeqNum);
            Init();
        }

        /// <summary>
        /// Must run after _eComm is assigned, because it reads Seq_Num from that row to decide
        /// whether to query for child rows.
        /// </summary>
        private void Init()
        {
            if (_eComm == null)
            {
                _eComm = new EComm();
            }

            // A Seq_Num of 0 marks a setup that has no number yet, so no query is made and the
            // children start empty; Save assigns the real number later.
            if (Seq_Num == 0)
            {
                _eComm2s = new List<EComm2>();
                _pO_EDI_Suppliers = new PO_EDI_Suppliers();
            }
            else
            {
                _eComm2s = EComm2.GetBySeq_Num(Seq_Num);
                _pO_EDI_Suppliers = PO_EDI_Suppliers.GetBySeq_Num(Seq_Num);
            }
        }

        #endregion "Constructors / Init"

        #region "ECommunicationSetup Properties"

        /// <summary>
        /// Maps SQL_SeqNum, which is a different column from Seq_Num below. IsInsert, Equals,
        /// ToString and DefaultFriendlyIdentity use this one, while child rows are keyed by
        /// Seq_Num.
        /// </summary>
        public int SeqNum
        {
            get { return _eComm.SQL_SeqNum; }
            set { _eComm.SQL_SeqNum = value; }
        }

        public string Supplier
        {
            get { return _eComm.Supp_Name; }
            set { _eComm.Supp_Name = value; }
        }

        public string Server
        {
            get { return _eComm.Server; }
            set { _eComm.Server = value; }
        }

        public string UserName
        {
            get { return _eComm.UserName; }
            set { _eComm.UserName = value; }
        }

        public string Password
        {
            get { return _eComm.Password; }
            set { _eComm.Password = value; }
        }

        public string DownloadPath
        {
            get { return _eComm.DownloadPath; }
            set { _eComm.DownloadPath = value; }
        }

        public string UploadPath
        {
            get { return _eComm.UploadPath; }
            set { _eComm.UploadPath = value; }
        }

        public bool Invoice
        {
            get { return _eComm.Rec810; }
            set { _eComm.Rec810 = value; }
        }

        public bool ProductCatalog
        {
            get { return _eComm.Rec832; }
            set { _eComm.Rec832 = value; }
        }

        public ECommPurchaseOrder PurchaseOrder
        {
            // Stored as a byte, and both directions use a plain cast, so no range check happens
            // here.
            get { return (ECommPurchaseOrder)_eComm.Snd850; }
            set { _eComm.Snd850 = (byte)value; }
        }

        public bool Active
        {
            get { return _eComm.Active; }
            set { _eComm.Active = value; }
        }

        /// <summary>
        /// The key used to load and link EComm2 and PO_EDI_Suppliers rows; Save sets it from
        /// GetNextSeqNum for new setups.
        /// </summary>
        public int Seq_Num
        {
            get { return _eComm.Seq_Num; }
            set { _eComm.Seq_Num = value; }
        }

        public int FtpPort
        {
            get { return _eComm.FTP_Port; }
            set { _eComm.FTP_Port = value; }
        }
        
        public string SCAC
        {
            get { return _eComm.SCAC; }
            set { _eComm.SCAC = value; }
        }

        public string ShipVia
        {
            get { return _eComm.Ship_Via; }
            set { _eComm.Ship_Via = value; }
        }

        public bool AdvancedShipNotice
        {
            get { return _eComm.Rec856; }
            set { _eComm.Rec856 = value; }
        }

        public bool SFTP
        {
            get { return _eComm.SFTP; }
            set { _eComm.SFTP = value; }
        }

        public string SFTPSshHostKeyFingerprint
        {
            get { return _eComm.SFTP_SshHostKeyFingerprint; }
            set { _eComm.SFTP_SshHostKeyFingerprint = value; }
        }

        public string SFTPServerName
        {
            get { return _eComm.SFTP_ServerName; }
            set { _eComm.SFTP_ServerName = value; }
        }

        public int SFTPPort
        {
            get { return _eComm.SFTP_Port; }
            set { _eComm.SFTP_Port = value; }
        }

        public string SFTPUserName
        {
            get { return _eComm.SFTP_UserName; }
            set { _eComm.SFTP_UserName = value; }
        }

        public string SFTPPassword
        {
            get { return _eComm.SFTP_Password; }
            set { _eComm.SFTP_Password = value; }
        }

        public string SFTPDownloadPath
        {
            get { return _eComm.SFTP_DownloadPath; }
            set { _eComm.SFTP_DownloadPath = value; }
        }

        public string SFTPUploadPath
        {
            get { return _eComm.SFTP_UploadPath; }
            set { _eComm.SFTP_UploadPath = value; }
        }

        public string ECommInsertedBy
        {
            get { return _eComm.InsertedBy; }
            set { _eComm.InsertedBy = value; }
        }

        public DateTime? ECommInsertedDateTime
        {
            get { return _eComm.InsertedDateTime; }
            set { _eComm.InsertedDateTime = value; }
        }

        public string ECommLastChangedBy
        {
            get { return _eComm.LastChangedBy; }
            set { _eComm.LastChangedBy = value; }
        }

        public DateTime? ECommLastChangedDateTime
        {
            get { return _eComm.LastChangedDateTime; }
            set { _eComm.LastChangedDateTime = value; }
        }

        /// <summary>
        /// Save resets this to 0 on insert so the EDI supplier row is written as a new row.
        /// </summary>
        public int POEDISuppliersSeqNum
        {
            get { return _pO_EDI_Suppliers.SQL_SeqNum; }
            set { _pO_EDI_Suppliers.SQL_SeqNum = value; }
        }

        /// <summary>
        /// Overwritten with Supplier on every save, so any value set here directly does not survive
        /// a Save.
        /// </summary>
        public string POEDISupplier
        {
            get { return _pO_EDI_Suppliers.Supplier; }
            set { _pO_EDI_Suppliers.Supplier = value; }
        }

        public string SupplierAddress1
        {
            get { return _pO_EDI_Suppliers.Supplier_Add_1; }
            set { _pO_EDI_Suppliers.Supplier_Add_1 = value; }
        }

        public string SupplierAddress2
        {
            get { return _pO_EDI_Suppliers.Supplier_Add_2; }
            set { _pO_EDI_Suppliers.Supplier_Add_2 = value; }
        }

        public string SupplierCity
        {
            get { return _pO_EDI_Suppliers.Supplier_City; }
            set { _pO_EDI_Suppliers.Supplier_City = value; }
        }

        public string SupplierState
        {
            get { return _pO_EDI_Suppliers.Supplier_State; }
            set { _pO_EDI_Suppliers.Supplier_State = value; }
        }

        public string SupplierZip
        {
            get { return _pO_EDI_Suppliers.Supplier_Zip; }
            set { _pO_EDI_Suppliers.Supplier_Zip = value; }
        }

        public string SupplierTelephone
        {
            get { return _pO_EDI_Suppliers.Supplier_Telephone; }
            set { _pO_EDI_Suppliers.Supplier_Telephone = value; }
        }

        public string SupplierFax
        {
            get { return _pO_EDI_Suppliers.Supplier_Fax; }
            set { _pO_EDI_Suppliers.Supplier_Fax = value; }
        }

        public string ClassOfContract
        {
            get { return _pO_EDI_Suppliers.Class_of_Contract; }
            set { _pO_EDI_Suppliers.Class_of_Contract = value; }
        }

        public string AccountNumberWithVendor
        {
            get { return _pO_EDI_Suppliers.AcctNum_with_Vendor; }
            set { _pO_EDI_Suppliers.AcctNum_with_Vendor = value; }
        }

        public string Department_Number
        {
            get { return _pO_EDI_Suppliers.Department_Number; }
            set { _pO_EDI_Suppliers.Department_Number = value; }
        }

        public bool EDIActive
        {
            get { return _pO_EDI_Suppliers.Active; }
            set { _pO_EDI_Suppliers.Active = value; }
        }

        /// <summary>
        /// Links the EDI supplier row back to Seq_Num; Save overwrites it each time so the link
        /// always matches the current Seq_Num.
        /// </summary>
        public int ECommSeqNum
        {
            get { return _pO_EDI_Suppliers.SeqNum; }
            set { _pO_EDI_Suppliers.SeqNum = value; }
        }

        public string DUNSNumber
        {
            get { return _pO_EDI_Suppliers.Vendor_Num; }
            set { _pO_EDI_Suppliers.Vendor_Num = value; }
        }

        public string DirectoryPath
        {
            get { return _pO_EDI_Suppliers.Dir_Path; }
            set { _pO_EDI_Suppliers.Dir_Path = value; }
        }

        public int Down_Config_SeqNum
        {
            get { return _pO_EDI_Suppliers.Down_Config_SeqNum; }
            set { _pO_EDI_Suppliers.Down_Config_SeqNum = value; }
        }

        public string ReceiverIDQualifier
        {
            get { return _pO_EDI_Suppliers.ID_Qualifier; }
            set { _pO_EDI_Suppliers.ID_Qualifier = value; }
        }

        public string ReceiverID
        {
            get { return _pO_EDI_Suppliers.Receiver_ID; }
            set { _pO_EDI_Suppliers.Receiver_ID = value; }
        }

        public string SenderIDQualifier
        {
            get { return _pO_EDI_Suppliers.Sender_ID_Qualifier; }
            set { _pO_EDI_Suppliers.Sender_ID_Qualifier = value; }
        }

        public string SenderID
        {
            get { return _pO_EDI_Suppliers.Sender_ID; }
            set { _pO_EDI_Suppliers.Sender_ID = value; }
        }

        public string EDIInsertedBy
        {
            get { return _pO_EDI_Suppliers.InsertedBy; }
            set { _pO_EDI_Suppliers.InsertedBy = value; }
        }

        public DateTime? EDIInsertedDateTime
        {
            get { return _pO_EDI_Suppliers.InsertedDateTime; }
            set { _pO_EDI_Suppliers.InsertedDateTime = value; }
        }

        public string EDILastChangedBy
        {
            get { return _pO_EDI_Suppliers.LastChangedBy; }
            set { _pO_EDI_Suppliers.LastChangedBy = value; }
        }

        public DateTime? EDILastChangedDateTime
        {
            get { return _pO_EDI_Suppliers.LastChangedDateTime; }
            set { _pO_EDI_Suppliers.LastChangedDateTime = value; }
        }

        /// <summary>
        /// Replacing the list changes which child rows Save and Delete act on. A null list is
        /// skipped by both.
        /// </summary>
        public List<EComm2> EComm2s
        {
            get { return _eComm2s; }
            set { _eComm2s = value; }
        }
        #endregion "ECommunicationSetup Properties"

        #region "ModelBase"

        public override string DefaultFriendlyName
        {
            get { return "ECCommunicationSetup"; }
        }

        /// <summary>
        /// Because this is based on SQL_SeqNum, every setup that has not been saved yet reports
        /// "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        #endregion "ModelBase"

        #region "Static Methods"

        public static ECCommunicationSetup Get(EComm inEComm)
        {
            return new ECCommunicationSetup(inEComm);
        }

        public static ECCommunicationSetup Get(int inSeqNum)
        {
            return new ECCommunicationSetup(inSeqNum);
        }

        /// <summary>
        /// Each row from EComm.BASE_QUERY is wrapped through the EComm constructor, whose Init runs
        /// its own child queries, so one query per listed row follows the main read.
        /// </summary>
        public static List<ECCommunicationSetup> List()
        {
            List<ECCommunicationSetup> list = new List<ECCommunicationSetup>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = EComm.BASE_QUERY;

                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            ECCommunicationSetup t = new ECCommunicationSetup(new EComm(rdr));
                            list.Add(t);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                list = new List<ECCommunicationSetup>();
            }
            return list;
        }

        #endregion "Static Methods"

        #region "Instance Methods"

        /// <summary>
        /// Combines the composite's own rules with the validators of the EComm row, each EComm2 row
        /// and the EDI supplier row, so one Validate call checks every part.
        /// </summary>
        public override Zenlavo.Model.Validation.IDataValidator GetDataValidator()
        {
            ECCommunicationSetupValidator validator = new ECCommunicationSetupValidator(this);

            validator.AddValidator(_eComm.GetDataValidator());
            foreach (EComm2 ec in _eComm2s)
            {
                validator.AddValidator(ec.GetDataValidator());
            }
            validator.AddValidator(_pO_EDI_Suppliers.GetDataValidator());

            return validator;
        }

        /// <summary>
        /// Save uses this test to choose Update or Insert, while the insert branch inside Save uses
        /// IsInsert, which instead checks SQL_SeqNum for 0.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return _eComm != null && _eComm.ExistsInDatabase; }
        }

        public override bool IsInsert
        {
            get { return (_eComm.SQL_SeqNum == 0); }
        }

        /// <summary>
        /// Children go first and the EComm row last. Every result is collected before a single
        /// decision to commit or roll back is made.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation)
        {
            OperationResponseList results = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
                DbLogon.BeginTransation(sqlCommand);

                if (_eComm2s != null)
                {
                    foreach (EComm2 ec in _eComm2s)
                    {
                        results.AddResults(ec.Delete(skipValidation));
                    }
                }
                // Runs even when the EDI supplier row was created empty by Init, so its own Delete
                // decides what happens to an unsaved row.
                results.AddResults(_pO_EDI_Suppliers.Delete(skipValidation));
                results.AddResults(_eComm.Delete(skipValidation));

                try
                {
                    if (!results.IsError)
                    {
                        DbLogon.Commit(sqlCommand);
                    }
                    else
                    {
                        DbLogon.RollBack(sqlCommand);
                    }
                }
                catch (Exception ex)
                {
                    LOG.Error(ex);
                    results.AddResult("Delete", ex);
                    DbLogon.RollBack(sqlCommand);
                }
            }
            return results;
        }

        /// <summary>
        /// Init runs after the reload so the child rows are fetched again with the reloaded
        /// Seq_Num; any unsaved edits to them are lost. The return value reflects only the EComm
        /// refresh.
        /// </summary>
        public override bool Refresh()
        {
            bool result = _eComm.Refresh();
            Init();
            return result;
        }

        public override OperationResponseList Save(bool skipValidation)
        {
            ModelOperation modelOperation = (ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert);
            OperationResponseList results = new OperationResponseList(modelOperation, skipValidation, this);

            // The parts' own Save calls below pass true and skip validation, so this combined
            // check is the only validation when skipValidation is false.
            if (!skipValidation)
            {
                Zenlavo.Model.Validation.IDataValidator validator = GetDataValidator();
                results.Validation = validator.Validate(modelOperation);
            }

            // If validation failed, no transaction is opened and nothing is written.
            if (!results.IsError)
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    DbLogon.BeginTransation(sqlCommand);

                    // The value is captured before any row is saved, so the EComm2 setup step
                    // further down still knows this was an insert.
                    bool wasInsert = IsInsert;
                    if (IsInsert)
                    {
                        POEDISuppliersSeqNum = 0;
                        // The number is MAX(Seq_Num)+1; for example, a highest value of 41 gives
                        // 42, and an empty table gives 1. A 0 means the read failed. The saves
                        // below still run, but the added error makes the final step roll back.
                        Seq_Num = GetNextSeqNum();
                        if (Seq_Num == 0)
                        {
                            results.AddResult("Save", new InvalidOperationException("The next Seq_Num could not be read."));
                        }
                    }

                    // These two copies keep the EDI supplier row matched to the EComm row by name
                    // and by number before either row is written.
                    POEDISupplier = Supplier;
                    ECommSeqNum = Seq_Num;

                    results.AddResults(_eComm.Save(true));
                    results.AddResults(_pO_EDI_Suppliers.Save(true));
                    if (wasInsert)
                    {
                        if (EComm2s == null)
                        {
                            EComm2s = new List<EComm2>();
                        }
                        // On insert, the list and the new Seq_Num are passed to
                        // EComm2.AddPO_EDI_Setups, and the list it returns replaces the current
                        // one before the loop below saves it.
                        EComm2s = EComm2.AddPO_EDI_Setups(EComm2s, Seq_Num);
                    }
                    if (_eComm2s != null)
                    {
                        foreach (EComm2 ec in _eComm2s)
                        {
                            // Each child is stamped with the current Seq_Num before saving, so
                            // rows loaded or added earlier point to this setup.
                            ec.EComm_Seq_Num = this.Seq_Num;
                            results.AddResults(ec.Save(true));
                        }
                    }
                    // As in Delete, a commit failure is logged, recorded as a "Save" error and
                    // rolled back.
                    try
                    {
                        if (!results.IsError)
                        {
                            DbLogon.Commit(sqlCommand);
                        }
                        else
                        {
                            DbLogon.RollBack(sqlCommand);
                        }
                    }

                    catch (Exception ex)
                    {
                        LOG.Error(ex);
                        results.AddResult("Save", ex);
                        DbLogon.RollBack(sqlCommand);
                    }
                }
            }
            return results;
        }

        public override string ToString()
        {
            return SeqNum.ToString();
        }

        /// <summary>
        /// Equality uses SeqNum (SQL_SeqNum) only, so any two setups that have not been saved, both
        /// 0, compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {

            return (obj != null && obj is ECCommunicationSetup && ((ECCommunicationSetup)obj).SeqNum == this.SeqNum);

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion "Instance Methods"

        #region "Static Helpers"
        /// <summary>
        /// Returns 0 instead of throwing when the query fails; Save treats that 0 as an error.
        /// </summary>
        public static int GetNextSeqNum()
        {
            int result = 0;

            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = "SELECT MAX([Seq_Num]) FROM dbo.[EComm]";

                    using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // A NULL MAX means the table is empty, so numbering starts at 1.
                            result = dataReader.IsDBNull(0) ? 1 : dataReader.GetInt32(0) + 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }

            return result;
        }
        #endregion "Static Helpers"

        /// <summary>
        /// Only new setups are checked, so an already saved setup always returns false, even if
        /// another row has the same name.
        /// </summary>
        public bool IsDuplicateSupplier()
        {
            bool result = false;

            if (IsInsert)
            {
                try
                {
                    using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                    {
                        // The name is matched with an equality test on Supp_Name, so case and
                        // trailing-space handling follow the database collation.
                        sqlCommand.CommandText = "SELECT Count(*) FROM dbo.[EComm] WHERE [Supp_Name] = @Supplier";
                        SqlHelper.AddWithValue(sqlCommand, "@Supplier", Supplier);
                        SqlHelper.DumpSqlCommand(sqlCommand);

                        using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                if (dataReader.GetInt32(0) != 0)
                                {
                                    result = true;
                                }
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failed query is logged and leaves the result false, so an error reads as
                    // "not a duplicate".
                    LOG.Error(ex);
                }
            }

            return result;
        }
    }
}
