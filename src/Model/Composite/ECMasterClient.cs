/*
 * Presents one client master record as a composite model whose properties read and write straight
 * through to the wrapped ECMaster, so edits stay on that record until Save. Save and Delete each
 * take a command from DbLogon, begin a transaction, run the record's own Save or Delete, and
 * commit only when the returned list holds no error. An exception is added to that list and rolled
 * back rather than thrown. ExistsInDatabase and IsInsert are derived from the record, and a null
 * record reads as not stored.
 */
using System;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using NLog;
using Zenlavo.Database;
using System.Data.SqlClient;

namespace Zenlavo.Model.Composite
{
    public class ECMasterClient : AbstractCompositeModel
    {
        /// <summary>
        /// The wrapped record. It must be non-null before any property below is used, because only
        /// ExistsInDatabase and Refresh test it for null.
        /// </summary>
        private ECMaster _eCMaster;

        private ECMasterClient()
        {
            // Gives a fresh, unsaved record. The public constructor runs this first and then
            // replaces that record with the one passed in.
            _eCMaster = new ECMaster();
        }

        public ECMasterClient(ECMaster eCMaster)
            : this()
        {
            // Whatever is passed replaces the default, including null.
            _eCMaster = eCMaster;
        }
        
        /// <summary>
        /// Exposes the raw record to code in the same assembly, and it is the value that
        /// ExistsInDatabase checks.
        /// </summary>
        internal ECMaster ECMaster
        {
            get { return _eCMaster; }
        } 
        
        public int SeqNum
        {
            get { return _eCMaster.SeqNum; }
            set { _eCMaster.SeqNum = value; }
        } 
        
        public string ClientName
        {
            get { return _eCMaster.ClientName; }
            set { _eCMaster.ClientName = value; }
        } 
        
        public string Address1
        {
            get { return _eCMaster.Address1; }
            set { _eCMaster.Address1 = value; }
        } 
        
        public string Address2
        {
            get { return _eCMaster.Address2; }
            set { _eCMaster.Address2 = value; }
        } 
        
        public string City
        {
            get { return _eCMaster.City; }
            set { _eCMaster.City = value; }
        } 
        
        public int State
        {
            get { return _eCMaster.State; }
            set { _eCMaster.State = value; }
        } 
        
        public string ZipCode
        {
            // The public name ZipCode maps to the record's Zip field.
            get { return _eCMaster.Zip; }
            set { _eCMaster.Zip = value; }
        } 
        
        public int Country
        {
            get { return _eCMaster.Country; }
            set { _eCMaster.Country = value; }
        } 
        
        public int CustNumber
        {
            get { return _eCMaster.CustNumber; }
            set { _eCMaster.CustNumber = value; }
        } 
        
        public string Phone1
        {
            get { return _eCMaster.Phone1; }
            set { _eCMaster.Phone1 = value; }
        } 
        
        public string Phone2
        {
            get { return _eCMaster.Phone2; }
            set { _eCMaster.Phone2 = value; }
        } 
        
        public string Email1
        {
            get { return _eCMaster.Email1; }
            set { _eCMaster.Email1 = value; }
        } 
        
        public string Email2
        {
            get { return _eCMaster.Email2; }
            set { _eCMaster.Email2 = value; }
        } 
        
        public string Contact1
        {
            get { return _eCMaster.Contact1; }
            set { _eCMaster.Contact1 = value; }
        } 
        
        public string Contact2
        {
            get { return _eCMaster.Contact2; }
            set { _eCMaster.Contact2 = value; }
        } 
        
        public string DUNS
        {
            get { return _eCMaster.DUNS; }
            set { _eCMaster.DUNS = value; }
        } 
        
        public double Payment
        {
            get { return _eCMaster.Payment; }
            set { _eCMaster.Payment = value; }
        } 
        
        public int UserCount
        {
            get { return _eCMaster.UserCount; }
            set { _eCMaster.UserCount = value; }
        } 
        
        public bool DirectDraft
        {
            get { return _eCMaster.DirectDraft; }
            set { _eCMaster.DirectDraft = value; }
        } 
        
        public bool ProductCatalog
        {
            get { return _eCMaster.ProductCatalog; }
            set { _eCMaster.ProductCatalog = value; }
        } 
        
        public bool Invoices
        {
            get { return _eCMaster.Invoices; }
            set { _eCMaster.Invoices = value; }
        } 
        
        public bool PurchaseOrders
        {
            get { return _eCMaster.PurchaseOrders; }
            set { _eCMaster.PurchaseOrders = value; }
        } 
        
        public bool AdvShipNotice
        {
            get { return _eCMaster.AdvShipNotice; }
            set { _eCMaster.AdvShipNotice = value; }
        } 
        
        public int ZENLAVOVersion
        {
            get { return _eCMaster.ZENLAVOVersion; }
            set { _eCMaster.ZENLAVOVersion = value; }
        } 
        
        public bool Gateway
        {
            get { return _eCMaster.Gateway; }
            set { _eCMaster.Gateway = value; }
        } 
        
        public bool NHMS
        {
            get { return _eCMaster.NHMS; }
            set { _eCMaster.NHMS = value; }
        } 
        
        public int SetupStatus
        {
            get { return _eCMaster.SetupStatus; }
            set { _eCMaster.SetupStatus = value; }
        } 
        
        public Zenlavo.Model.Types.Date ContractRcvdDate
        {
            get { return _eCMaster.ContractRcvdDate; }
            set { _eCMaster.ContractRcvdDate = value; }
        } 
        
        public Zenlavo.Model.Types.Date InstallDate
        {
            get { return _eCMaster.InstallDate; }
            set { _eCMaster.InstallDate = value; }
        } 
        
        public Zenlavo.Model.Types.Date InActiveDate
        {
            get { return _eCMaster.InActiveDate; }
            set { _eCMaster.InActiveDate = value; }
        } 
        
        public bool WebServices
        {
            get { return _eCMaster.WebServices; }
            set { _eCMaster.WebServices = value; }
        } 
        
        public byte Updated
        {
            get { return _eCMaster.Updated; }
            set { _eCMaster.Updated = value; }
        } 
        
        public Zenlavo.Model.Types.Date LastWCDate
        {
            get { return _eCMaster.LastWCDate; }
            set { _eCMaster.LastWCDate = value; }
        } 
        
        public int HostedUser
        {
            get { return _eCMaster.HostedUser; }
            set { _eCMaster.HostedUser = value; }
        } 
        
        public string PrimaryPhone
        {
            get { return _eCMaster.PrimaryPhone; }
            set { _eCMaster.PrimaryPhone = value; }
        } 
        
        public bool WindowsService
        {
            get { return _eCMaster.WindowsService; }
            set { _eCMaster.WindowsService = value; }
        } 
        
        public DateTime? LastChangedDateTime
        {
            get { return _eCMaster.LastChangedDateTime; }
            set { _eCMaster.LastChangedDateTime = value; }
        } 
        

        public override string DefaultFriendlyName
        {
            get { return "ECMasterClient"; }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The identity is the sequence number as text, so SeqNum 57 gives "57".
                return SeqNum.ToString();
            }
        }

        #region AbstractCompositeModel members

        /// <summary>
        /// A null record reads as not stored without being dereferenced.
        /// </summary>
        public override bool ExistsInDatabase { get { return (ECMaster != null && ECMaster.ExistsInDatabase); } }

        public override bool IsInsert
        {
            get
            {
                // Always the opposite of ExistsInDatabase, so a null or new record counts as an
                // insert.
                if (ExistsInDatabase)
                    return false;
                else
                    return true;
            }
        }

        public override OperationResponseList Delete(bool skipValidation)
        {
            // The list is checked right after it is built and before any transaction is opened.
            // The record is touched only when the list reports no error.
            OperationResponseList errors = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            if (!errors.IsError)
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // Begun outside the try, so an exception raised while opening the transaction
                    // propagates to the caller instead of being added to errors.
                    DbLogon.BeginTransation(sqlCommand);
                    try
                    {
                        // The record's own results are merged, and the transaction is committed
                        // only when none of them is an error.
                        errors.AddResults(_eCMaster.Delete(skipValidation));
                        if (!errors.IsError)
                            DbLogon.Commit(sqlCommand);
                        else
                            DbLogon.RollBack(sqlCommand);
                    }
                    catch (Exception e)
                    {
                        // The exception is recorded under "Delete" and the transaction is rolled
                        // back. Nothing is rethrown, so callers must read the returned list.
                        errors.AddResult("Delete", e);
                        DbLogon.RollBack(sqlCommand);
                    }
                }
            }
            return errors;
        }

        public override OperationResponseList Save(bool skipValidation)
        {
            // Update or Insert is chosen before the record is written, so a new client still
            // reports Insert after its save assigns a key.
            OperationResponseList errors = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            if (!errors.IsError)
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    DbLogon.BeginTransation(sqlCommand);
                    try
                    {
                        // Same pattern as Delete: the record's results decide between commit and
                        // rollback.
                        errors.AddResults(_eCMaster.Save(skipValidation));
                        if (!errors.IsError)
                            DbLogon.Commit(sqlCommand);
                        else
                            DbLogon.RollBack(sqlCommand);
                    }
                    catch (Exception e)
                    {
                        // Recorded under "Save" and rolled back. The exception does not reach the
                        // caller.
                        errors.AddResult("Save", e);
                        DbLogon.RollBack(sqlCommand);
                    }
                }
            }
            return errors;
        }

        /// <summary>
        /// Reads the client record again, dropping unsaved changes.
        /// </summary>
        public override bool Refresh()
        {
            // False for a null record. Otherwise this is the record's own reread result.
            return _eCMaster != null && _eCMaster.Refresh();
        }

        #endregion
    }
}
