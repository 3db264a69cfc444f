using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// Holds the keys of one supplier row set: the EComm row key, the supplier row key, and every
    /// EComm2 row key found for that pair.
    /// </summary>
    public class SupplierInfoSeqNumCombo
    {
        /// <summary>
        /// This contains the value stored in the ECMaste_EComm.SQL_SeqNum column
        /// </summary>
        public int SeqNum1 { get; set; }
        /// <summary>
        /// This value is store in the ECMaster_PO_EDI_Suppliers.SeqNum column
        /// </summary>
        public int SeqNum2 { get; set; }
        /// <summary>
        /// This is store in the ECMaster_EComm2.SQL_SeqNum column
        /// </summary>
        public List<int> SeqNum3 { get; set; }

        public SupplierInfoSeqNumCombo(int seqNum1, int seqNum2)
        {
            this.SeqNum1 = seqNum1;
            this.SeqNum2 = seqNum2;
            // Starts empty; PopulateSupplierInfo fills it for each pair, and it stays empty when
            // no EComm2 rows match.
            this.SeqNum3 = new List<int>();
        }
    }

    /// <summary>
    /// Aggregates an e-commerce client with its supplier, store, shipping, web-setup and comment
    /// records, all keyed by the client's Phone1 or SeqNum.
    /// </summary>
    public class ECMaster_FullData : AbstractCompositeModel
    {
        public ECMasterClient ECMasterInstance { get; set; }
        public List<ECMaster_Comments> CommentList { get; set; }
        public List<ECMaster_PartialData_SupplierInfo> SupplierInfoList { get; set; }
        public ECMaster_PartialData_StoreSetupInfo StoreSetupInfo { get; set; }
        public List<ECMaster_WebSetup> ECMaster_WebSetupList { get; set; }
        public string ClientPhone { get; set; }

        public ECMaster_FullData()
        {
            ECMasterInstance = null;
            CommentList = new List<ECMaster_Comments>();
            SupplierInfoList = new List<ECMaster_PartialData_SupplierInfo>();
            StoreSetupInfo = new ECMaster_PartialData_StoreSetupInfo();
            ECMaster_WebSetupList = new List<ECMaster_WebSetup>();
        }

        public ECMaster_FullData(ECMasterClient eCMaster)
        {
            ECMasterInstance = eCMaster;
            CommentList = new List<ECMaster_Comments>();
            SupplierInfoList = new List<ECMaster_PartialData_SupplierInfo>();
            // StoreSetupInfo stays null here until PopulateAll runs, unlike the other
            // constructors; reading it before then needs a null check.
            StoreSetupInfo = null;
            ECMaster_WebSetupList = new List<ECMaster_WebSetup>();
            ClientPhone = eCMaster.Phone1;
        }

        public ECMaster_FullData(int ECMasterSeqNum)
        {
            // Loads the client and its web-setup rows immediately, but supplier, store and comment
            // data still need PopulateAll.
            ECMasterInstance = new ECMasterClient(ECMaster.Get(ECMasterSeqNum));
            CommentList = new List<ECMaster_Comments>();
            SupplierInfoList = new List<ECMaster_PartialData_SupplierInfo>();
            StoreSetupInfo = new ECMaster_PartialData_StoreSetupInfo();
            ECMaster_WebSetupList = ECMaster_WebSetup.Get(GetWebSetupSeqNums(ECMasterInstance.Phone1));
        }

        public override string DefaultFriendlyName
        {
            get { return "ECMaster_FullData"; }
        }

        public override string DefaultFriendlyIdentity
        {
            get { return ""; }
        }

        public override bool IsInsert
        {
            get { if (ExistsInDatabase) { return false; } return true; }
        }

        /// <summary>
        /// The client's record decides whether the whole set is stored.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return ECMasterInstance != null && ECMasterInstance.ExistsInDatabase; }
        }

        /// <summary>
        /// The parts in save order: the client first, then its suppliers, store setup, web setups
        /// and comments.
        /// </summary>
        private List<IModel> Parts()
        {
            List<IModel> parts = new List<IModel>();
            if (ECMasterInstance != null) parts.Add(ECMasterInstance);
            parts.AddRange(SupplierInfoList);
            if (StoreSetupInfo != null) parts.Add(StoreSetupInfo);
            parts.AddRange(ECMaster_WebSetupList);
            parts.AddRange(CommentList);
            return parts;
        }

        /// <summary>
        /// Saves every part in one transaction; the first error stops the saves and rolls them all
        /// back.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation)
        {
            OperationResponseList ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            return CompositeTransaction.Run(ret, Parts(), part => part.Save(skipValidation));
        }

        /// <summary>
        /// Deletes the stored parts in the reverse of save order, the client last, in one
        /// transaction.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation)
        {
            List<IModel> parts = Parts().Where(part => part.ExistsInDatabase).ToList();
            parts.Reverse();
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            return CompositeTransaction.Run(ret, parts, part => part.Delete(skipValidation));
        }

        /// <summary>
        /// Reads the client again and, when it is still stored, rebuilds every other part from the
        /// database as PopulateAll does.
        /// </summary>
        public override bool Refresh()
        {
            bool refreshed = ECMasterInstance != null && ECMasterInstance.Refresh();
            if (refreshed)
            {
                ClientPhone = ECMasterInstance.Phone1;
                PopulateAll();
            }
            return refreshed;
        }

        /// <summary>
        /// Web-setup rows are matched only by phone, so changing a client's Phone1 without updating
        /// those rows detaches them.
        /// </summary>
        private static List<int> GetWebSetupSeqNums(string phone1)
        {
            List<int> SeqNums = new List<int>();
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
                sqlCommand.CommandText = "Select SeqNum From ECMaster_WebSetup" +
                " Where ECMaster_WebSetup.ClientPhone = @Phone1";
                SqlHelper.AddWithValue(sqlCommand, "@Phone1", phone1);
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                while (sqlDataReader.Read())
                {
                    // Since the SeqNum field is part of the Primary Index and the field in NOT NULL we will not need a if statemenet checking for null values.
                    SeqNums.Add(sqlDataReader.GetInt32(0));
                }
            }
            return SeqNums;
        }

        /// <summary>
        /// The store setup is replaced with a fresh object before it is filled, so calling this
        /// twice does not duplicate ship or store entries.
        /// </summary>
        public void PopulateAll()
        {
            PopulateSupplierInfo();
            StoreSetupInfo = new ECMaster_PartialData_StoreSetupInfo();
            PopulateStoreSetupInfo();
            // Web-setup rows are read again even when the constructor already loaded them, so the
            // list reflects the database at this call.
            ECMaster_WebSetupList = ECMaster_WebSetup.Get(GetWebSetupSeqNums(ECMasterInstance.Phone1));
            PopulateCommentList();
        }

        /// <summary>
        /// Comments are matched on the client's SeqNum, while every other child table here is
        /// matched on Phone1.
        /// </summary>
        private void PopulateCommentList()
        {
            CommentList = new List<ECMaster_Comments>();

            string CommandText = "Select SeqNum From ECMaster_Comments" +
                " Where TableSeqNum = @SeqNum";
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
                sqlCommand.CommandText = CommandText;
                SqlHelper.AddWithValue(sqlCommand, "@SeqNum", ECMasterInstance.SeqNum);
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                while (sqlDataReader.Read())
                {
                    // Since the SeqNum field is part of the Primary Index and the field in NOT NULL we will not need a if statemenet checking for null values.  
                    CommentList.Add(ECMaster_Comments.Get(sqlDataReader.GetInt32(0)));
                }
            }
        }

        /// <summary>
        /// Requires StoreSetupInfo and its two lists to be non-null; PopulateAll creates them right
        /// before calling this.
        /// </summary>
        private void PopulateStoreSetupInfo()
        {
            // Get the ECMaster_ECShip SeqNum values
            string CommandText = "Select SQL_SeqNum From ECMaster_ECShip" +
                " Where ClientPhone = @Phone1";
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
                sqlCommand.CommandText = CommandText;
                SqlHelper.AddWithValue(sqlCommand, "@Phone1", ECMasterInstance.Phone1);
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                while (sqlDataReader.Read())
                {
                    // Since the SeqNum field is part of the Primary Index and the field in NOT NULL we will not need a if statemenet checking for null values.
                    StoreSetupInfo.ECShipList.Add(ECMaster_ECShip.Get(sqlDataReader.GetInt32(0)));
                }
            }

            // Get the SeqNum values for the ECMaster_Store table and the SQL_SeqNum value for the ECMaster_PO_EDI_Setup table
            string CommntText = "Select SQL_SeqNum, ECMaster_Store.SeqNum" +
                " FROM ECMaster_PO_EDI_Setup" +
                " INNER Join ECMaster_Store ON" +
                " ECMaster_Store.ECPrimaryID = ECMaster_PO_EDI_Setup.ClientPhone AND" +
                " ECMaster_Store.STORE = ECMaster_PO_EDI_Setup.Store ";

            // Store rows are paired with setup rows on phone and store code, so a setup row with
            // no matching store row is not listed.
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
                sqlCommand.CommandText = CommntText +
                     "WHERE ECMaster_PO_EDI_Setup.ClientPhone = @Phone1";
                SqlHelper.AddWithValue(sqlCommand, "@Phone1", ECMasterInstance.Phone1);
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                while (sqlDataReader.Read())
                {
                    // This creates a strongly typed un-initialized object where the first param is the SQL_SeqNum from the ECMaster_PO_EDI_Setup table and the second param is the SeqNum from the ECMaster_Store table
                    StoreSetupInfo.StoreShipInfoList.Add(new ECMaster_Store_Setup(sqlDataReader.GetInt32(0), sqlDataReader.GetInt32(1)));
                }
            }
        }

        /// <summary>
        /// Runs one query for the key pairs, then one more query per pair to collect its EComm2
        /// keys, so cost grows with the number of suppliers.
        /// </summary>
        private void PopulateSupplierInfo()
        {
            List<SupplierInfoSeqNumCombo> sqlSeqNums = new List<SupplierInfoSeqNumCombo>();
            string CommandText = "Select" +
                " [ECMaster_EComm].[SQL_SeqNum]," +
                " [ECMaster_PO_EDI_Suppliers].[SQL_SeqNum]" +
                " From [ECMaster_EComm]" +
                " Inner Join [ECMaster_PO_EDI_Suppliers] ON" +
                " [ECMaster_EComm].[Seq_Num] = [ECMaster_PO_EDI_Suppliers].[SeqNum] AND" +
                " [ECMaster_EComm].[ClientPhone] = [ECMaster_PO_EDI_Suppliers].[ClientPhone] ";
            // The phone goes in as a query parameter through the filter builder rather than being
            // joined into the command text.
            FilterBuilder fb = new FilterBuilder();
            fb.Add("[ECMaster_EComm].[ClientPhone] = @Phone1 ");
            fb.AddParameter("@Phone1", ECMasterInstance.Phone1);
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
                sqlCommand.CommandText = CommandText + " WHERE " + fb.GetFilter();
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                while (sqlDataReader.Read())
                {
                    // Since the SeqNum field is part of the Primary Index and the field in NOT NULL we will not need a if statemenet checking for null values.  
                    sqlSeqNums.Add(new SupplierInfoSeqNumCombo(sqlDataReader.GetInt32(0), sqlDataReader.GetInt32(1)));
                }
            }
            // The first reader is closed by its using block before these per-pair queries run on
            // new commands.
            foreach (SupplierInfoSeqNumCombo CX in sqlSeqNums)
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = "Select " +
                     " [ECMaster_EComm2].[SQL_SeqNum]" +
                    " From [ECMaster_EComm]" +
                     " Inner Join[ECMaster_EComm2] " +
                    " ON" +
                     "[ECMaster_EComm].[Seq_Num] = [ECMaster_EComm2].[EComm_Seq_Num] AND" +
                     "[ECMaster_EComm].[ClientPhone] = [ECMaster_EComm2].[ClientPhone]" +
                    " Inner Join" +
                     "[ECMaster_PO_EDI_Suppliers] ON" +
                     "[ECMaster_EComm].[Seq_Num] = [ECMaster_PO_EDI_Suppliers].[SeqNum] AND" +
                     "[ECMaster_EComm].[ClientPhone] = [ECMaster_PO_EDI_Suppliers].[ClientPhone]" +
                " Where " +
                     "[ECMaster_EComm].[ClientPhone] = @Phone1 AND " +
                     "[ECMaster_EComm].[SQL_SeqNum] = @ECommSQLSeqNum AND " +
                     "[ECMaster_PO_EDI_Suppliers].[SQL_SeqNum] = @SupplierSQLSeqNum";
                    SqlHelper.AddWithValue(sqlCommand, "@Phone1", ECMasterInstance.Phone1);
                    SqlHelper.AddWithValue(sqlCommand, "@ECommSQLSeqNum", CX.SeqNum1);
                    SqlHelper.AddWithValue(sqlCommand, "@SupplierSQLSeqNum", CX.SeqNum2);
                    using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                    while (sqlDataReader.Read())
                    {
                        CX.SeqNum3.Add(sqlDataReader.GetInt32(0));
                    }
                }
                // The constructor takes the EComm key, the EComm2 keys and the supplier key in
                // that order, which differs from the field numbering.
                SupplierInfoList.Add(new ECMaster_PartialData_SupplierInfo(CX.SeqNum1, CX.SeqNum3, CX.SeqNum2));
            }
        }
    }

    public class ECMaster_PartialData_StoreSetupInfo : AbstractCompositeModel
    {
        public override string DefaultFriendlyName
        {
            get { return "ECMaster_PartialData_StoreSetupInfo"; }
        }

        public override string DefaultFriendlyIdentity
        {
            get { return ""; }
        }

        public List<ECMaster_ECShip> ECShipList { get; set; }
        public List<ECMaster_Store_Setup> StoreShipInfoList { get; set; }

        private List<IModel> Parts()
        {
            List<IModel> parts = new List<IModel>();
            if (ECShipList != null) parts.AddRange(ECShipList);
            if (StoreShipInfoList != null) parts.AddRange(StoreShipInfoList);
            return parts;
        }

        /// <summary>
        /// Stored once any of its shipping or store rows is.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return Parts().Any(part => part.ExistsInDatabase); }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// Saves every shipping row and store setup in one transaction.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation)
        {
            OperationResponseList ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            return CompositeTransaction.Run(ret, Parts(), part => part.Save(skipValidation));
        }

        /// <summary>
        /// Deletes the stored shipping rows and store setups in one transaction.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            return CompositeTransaction.Run(ret, Parts().Where(part => part.ExistsInDatabase).ToList(), part => part.Delete(skipValidation));
        }

        /// <summary>
        /// Reads each shipping row and store setup again; true only if all were read.
        /// </summary>
        public override bool Refresh()
        {
            bool refreshed = true;
            foreach (IModel part in Parts())
            {
                refreshed &= part.Refresh();
            }
            return refreshed;
        }

        /// <summary>
        /// This overload leaves both lists null; adding to them before assigning new lists throws.
        /// </summary>
        public ECMaster_PartialData_StoreSetupInfo(int SetupSeqNum)
        {
        }

        public ECMaster_PartialData_StoreSetupInfo()
        {
            ECShipList = new List<ECMaster_ECShip>();
            StoreShipInfoList = new List<ECMaster_Store_Setup>();
        }

        private static List<int> GetSetupSeqNums(string phone1)
        {
            List<int> SeqNums = new List<int>();
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
                sqlCommand.CommandText = "Select SeqNum From ECMaster_PO_EDI_Setup" +
                " Where ECMaster_PO_EDI_Setup.ClientPhone = @Phone1";
                SqlHelper.AddWithValue(sqlCommand, "@Phone1", phone1);
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                // Reads only the first matching row, so at most one key is returned even when
                // several rows match the phone.
                if (sqlDataReader.Read())
                {
                    // Since the SeqNum field is part of the Primary Index and the field in NOT NULL we will not need a if statemenet checking for null values.
                    SeqNums.Add(sqlDataReader.GetInt32(0));
                }
            }
            return SeqNums;
        }

        private static List<int> GetShipListSeqNums(string phone1)
        {
            List<int> SeqNums = new List<int>();
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
                sqlCommand.CommandText = "Select SeqNum From ECMaster_ECShip" +
                " Where ECMaster_ECShip.ClientPhone = @Phone1";
                SqlHelper.AddWithValue(sqlCommand, "@Phone1", phone1);
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                if (sqlDataReader.Read())
                {
                    // Since the SeqNum field is part of the Primary Index and the field in NOT NULL we will not need a if statemenet checking for null values.
                    SeqNums.Add(sqlDataReader.GetInt32(0));
                }
            }
            return SeqNums;
        }

        private static List<int> GetStoresSeqNums(string phone1)
        {
            List<int> SeqNums = new List<int>();
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
                sqlCommand.CommandText = "Select SeqNum From ECMaster_Store" +
                " Where ECMaster_Store.ECPrimaryID = @Phone1";
                SqlHelper.AddWithValue(sqlCommand, "@Phone1", phone1);
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                if (sqlDataReader.Read())
                {
                    // Since the SeqNum field is part of the Primary Index and the field in NOT NULL we will not need a if statemenet checking for null values.
                    SeqNums.Add(sqlDataReader.GetInt32(0));
                }
            }
            return SeqNums;
        }
    }
}
