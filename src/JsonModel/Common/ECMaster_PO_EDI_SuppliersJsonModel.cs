/*
 * Moves a PO EDI supplier record between the model layer and JSON. The public constructor copies
 * an ECMaster_PO_EDI_Suppliers into the JSON-facing properties, and Json.NET fills incoming
 * instances through the private constructor. GenerateModel then writes every property onto the
 * stored row found by SQLSeqNum, or onto a new instance when none is found. All four audit fields
 * come from the payload, so unlike the setup model, the stored row's insert data is not kept over
 * the client's values. Equality and hashing use SQLSeqNum only.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class ECMaster_PO_EDI_SuppliersJsonModel
    {
         /// <summary>
         /// Json.NET uses this constructor and then sets only the properties present in the
         /// payload. Absent properties stay at these defaults: empty strings, zero for SQLSeqNum,
         /// SeqNum and DownConfigSeqNum, false for Active and null for both timestamps.
         /// </summary>
         [JsonConstructor]
        private ECMaster_PO_EDI_SuppliersJsonModel()
        {
            SQLSeqNum = 0;
            Supplier = "";
            SupplierAddress1 = "";
            SupplierAddress2 = "";
            SupplierCity = "";
            SupplierState = "";
            SupplierZip = "";
            SupplierTelephone = "";
            SupplierFax = "";
            ClassOfContract = "";
            AccountNumberWithVendor = "";
            DepartmentNumber = "";
            // Active defaults to false. A payload that leaves it out sets Active to false on the
            // record GenerateModel returns, even when the stored row had it true.
            Active = false;
            SeqNum = 0;
            VendorNumber = "";
            DirectoryPath = "";
            DownConfigSeqNum = 0;
            IDQualifier = "";
            ReceiverID = "";
            SenderIDQualifier = "";
            SenderID = "";
            Xtra = "";
            ClientPhone = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null; 
        }

        /// <summary>
        /// Copies the record field by field, mapping shortened model names such as Supplier_Add_1,
        /// Dir_Path and Vendor_Num to longer JSON names. A null argument leaves the defaults from
        /// the chained constructor in place.
        /// </summary>
        public ECMaster_PO_EDI_SuppliersJsonModel(ECMaster_PO_EDI_Suppliers ecmaster_po_edi_suppliers)
            : this()
        {
            if (ecmaster_po_edi_suppliers != null)
            {
                SQLSeqNum = ecmaster_po_edi_suppliers.SQL_SeqNum;
                Supplier = ecmaster_po_edi_suppliers.Supplier;
                SupplierAddress1 = ecmaster_po_edi_suppliers.Supplier_Add_1;
                SupplierAddress2 = ecmaster_po_edi_suppliers.Supplier_Add_2;
                SupplierCity = ecmaster_po_edi_suppliers.Supplier_City;
                SupplierState = ecmaster_po_edi_suppliers.Supplier_State;
                SupplierZip = ecmaster_po_edi_suppliers.Supplier_Zip;
                SupplierTelephone = ecmaster_po_edi_suppliers.Supplier_Telephone;
                SupplierFax = ecmaster_po_edi_suppliers.Supplier_Fax;
                ClassOfContract = ecmaster_po_edi_suppliers.Class_of_Contract;
                AccountNumberWithVendor = ecmaster_po_edi_suppliers.AcctNum_with_Vendor;
                DepartmentNumber = ecmaster_po_edi_suppliers.Department_Number;
                Active = ecmaster_po_edi_suppliers.Active;
                SeqNum = ecmaster_po_edi_suppliers.SeqNum;
                VendorNumber = ecmaster_po_edi_suppliers.Vendor_Num;
                DirectoryPath = ecmaster_po_edi_suppliers.Dir_Path;
                DownConfigSeqNum = ecmaster_po_edi_suppliers.Down_Config_SeqNum;
                IDQualifier = ecmaster_po_edi_suppliers.ID_Qualifier;
                ReceiverID = ecmaster_po_edi_suppliers.Receiver_ID;
                SenderIDQualifier = ecmaster_po_edi_suppliers.Sender_ID_Qualifier;
                SenderID = ecmaster_po_edi_suppliers.Sender_ID;
                Xtra = ecmaster_po_edi_suppliers.Xtra;
                ClientPhone = ecmaster_po_edi_suppliers.ClientPhone;
                InsertedBy = ecmaster_po_edi_suppliers.InsertedBy;
                InsertedDateTime = ecmaster_po_edi_suppliers.InsertedDateTime;
                LastChangedBy = ecmaster_po_edi_suppliers.LastChangedBy;
                LastChangedDateTime = ecmaster_po_edi_suppliers.LastChangedDateTime;
            }
        }

        #region ECMaster_PO_EDI_Suppliers properties.
        /// <summary>
        /// SQLSeqNum, not SeqNum, is the key used by the lookup in GenerateModel and by Equals.
        /// SeqNum is an ordinary field that is copied through.
        /// </summary>
        [JsonProperty]
        public int SQLSeqNum
        {
            get;
            set;
        }

        [JsonProperty]
        public String Supplier
        {
            get;
            set;
        }

        [JsonProperty]
        public String SupplierAddress1
        {
            get;
            set;
        }

        [JsonProperty]
        public String SupplierAddress2
        {
            get;
            set;
        }

        [JsonProperty]
        public String SupplierCity
        {
            get;
            set;
        }

        [JsonProperty]
        public String SupplierState
        {
            get;
            set;
        }

        [JsonProperty]
        public String SupplierZip
        {
            get;
            set;
        }

        [JsonProperty]
        public String SupplierTelephone
        {
            get;
            set;
        }

        [JsonProperty]
        public String SupplierFax
        {
            get;
            set;
        }

        [JsonProperty]
        public String ClassOfContract
        {
            get;
            set;
        }

        [JsonProperty]
        public String AccountNumberWithVendor
        {
            get;
            set;
        }

        [JsonProperty]
        public String DepartmentNumber
        {
            get;
            set;
        }

        [JsonProperty]
        public bool Active
        {
            get;
            set;
        }

        [JsonProperty]
        public int SeqNum
        {
            get;
            set;
        }

        [JsonProperty]
        public String VendorNumber
        {
            get;
            set;
        }

        [JsonProperty]
        public String DirectoryPath
        {
            get;
            set;
        }

        [JsonProperty]
        public int DownConfigSeqNum
        {
            get;
            set;
        }

        [JsonProperty]
        public String IDQualifier
        {
            get;
            set;
        }

        [JsonProperty]
        public String ReceiverID
        {
            get;
            set;
        }

        [JsonProperty]
        public String SenderIDQualifier
        {
            get;
            set;
        }

        [JsonProperty]
        public String SenderID
        {
            get;
            set;
        }

        [JsonProperty]
        public String Xtra
        {
            get;
            set;
        }

        [JsonProperty]
        public String ClientPhone
        {
            get;
            set;
        }
        #endregion

        #region Base object fields for ECMaster_PO_EDI_Suppliers not part of schema

        [JsonProperty]
        public String InsertedBy
        {
            get;
            set;
        }

        [JsonProperty]
        public DateTime? InsertedDateTime
        {
            get;
            set;
        }

        [JsonProperty]
        public String LastChangedBy
        {
            get;
            set;
        }

        [JsonProperty]
        public DateTime? LastChangedDateTime
        {
            get;
            set;
        }
        #endregion
        

        public ECMaster_PO_EDI_Suppliers GenerateModel()
        {
            // When a stored row is found, that same object is updated and returned, so any member
            // of ECMaster_PO_EDI_Suppliers not assigned below keeps the value Get gave it. Only
            // when Get returns null does a new instance start from the type's defaults.
            ECMaster_PO_EDI_Suppliers ecmaster_po_edi_suppliers = ECMaster_PO_EDI_Suppliers.Get(this.SQLSeqNum);
            if (ecmaster_po_edi_suppliers == null)
            {
                ecmaster_po_edi_suppliers = new ECMaster_PO_EDI_Suppliers();
            }
            // Setting the key again matters in the new-instance branch, where it would otherwise
            // keep the type's default. On a found row it rewrites the same value.
            ecmaster_po_edi_suppliers.SQL_SeqNum = this.SQLSeqNum;
            ecmaster_po_edi_suppliers.Supplier = this.Supplier;
            ecmaster_po_edi_suppliers.Supplier_Add_1 = this.SupplierAddress1;
            ecmaster_po_edi_suppliers.Supplier_Add_2 = this.SupplierAddress2;
            ecmaster_po_edi_suppliers.Supplier_City = this.SupplierCity;
            ecmaster_po_edi_suppliers.Supplier_State = this.SupplierState;
            ecmaster_po_edi_suppliers.Supplier_Zip = this.SupplierZip;
            ecmaster_po_edi_suppliers.Supplier_Telephone = this.SupplierTelephone;
            ecmaster_po_edi_suppliers.Supplier_Fax = this.SupplierFax;
            ecmaster_po_edi_suppliers.Class_of_Contract = this.ClassOfContract;
            ecmaster_po_edi_suppliers.AcctNum_with_Vendor = this.AccountNumberWithVendor;
            ecmaster_po_edi_suppliers.Department_Number = this.DepartmentNumber;
            ecmaster_po_edi_suppliers.Active = this.Active;
            ecmaster_po_edi_suppliers.SeqNum = this.SeqNum;
            ecmaster_po_edi_suppliers.Vendor_Num = this.VendorNumber;
            ecmaster_po_edi_suppliers.Dir_Path = this.DirectoryPath;
            ecmaster_po_edi_suppliers.Down_Config_SeqNum = this.DownConfigSeqNum;
            ecmaster_po_edi_suppliers.ID_Qualifier = this.IDQualifier;
            ecmaster_po_edi_suppliers.Receiver_ID = this.ReceiverID;
            ecmaster_po_edi_suppliers.Sender_ID_Qualifier = this.SenderIDQualifier;
            ecmaster_po_edi_suppliers.Sender_ID = this.SenderID;
            ecmaster_po_edi_suppliers.Xtra = this.Xtra;
            ecmaster_po_edi_suppliers.ClientPhone = this.ClientPhone;


            // The insert audit fields are taken from the payload even on a found row. For example,
            // a payload with InsertedBy empty and InsertedDateTime null clears both on the
            // returned record.
            ecmaster_po_edi_suppliers.InsertedBy = this.InsertedBy;
            ecmaster_po_edi_suppliers.InsertedDateTime = this.InsertedDateTime;
            ecmaster_po_edi_suppliers.LastChangedBy = this.LastChangedBy;
            ecmaster_po_edi_suppliers.LastChangedDateTime = this.LastChangedDateTime;

            // The method does not save anything; the caller receives either the updated stored
            // instance or the new one.
            return ecmaster_po_edi_suppliers;
        }

        public override String ToString()
        {
            // Returns the fixed type name, not any field values.
            return "ECMaster_PO_EDI_SuppliersJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Equal whenever SQLSeqNum matches, regardless of every other field, so any two models
            // with SQLSeqNum 0 compare equal.
            return obj != null && obj is ECMaster_PO_EDI_SuppliersJsonModel && ((ECMaster_PO_EDI_SuppliersJsonModel)obj).SQLSeqNum == this.SQLSeqNum;
        }

        public override int GetHashCode()
        {
            // Hashes the same key that Equals compares, so equal models share a hash. SQLSeqNum
            // should not change while the model is held in a hashed collection.
            return this.SQLSeqNum.GetHashCode();
        }
    }
}
