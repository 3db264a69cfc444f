using Zenlavo.Model.Common;
using Zenlavo.Model.Validation.Composite;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// The logical unit of work when dealing with GL Account setup in the configuration
    /// </summary>
    public class GeneralLedgerAccountComposite : AbstractCompositeModel
    {
        internal GLHAct _gLHAct;
        internal GeneralLedgerConfigurationComposite _grandParent;

        /// <summary>
        /// Reference to database SeqNum for the GLHAct record
        /// </summary>
        public int SeqNum
        {
            get
            {
                return this._gLHAct.SeqNum;
            }
            set
            {
                this._gLHAct.SeqNum = value;
            }
        }

        /// <summary>
        /// Reference to database SeqNum for the GLHeader record
        /// </summary>
        public int GLHeaderSeqNum
        {
            get
            {
                return this._gLHAct.GLHeaderSeqNum;
            }
            set
            {
                this._gLHAct.GLHeaderSeqNum = value;
            }
        }

        /// <summary>
        /// The sequence number of the GL Configuration from the database (GLHeader)
        /// </summary>
        public int GLConfigSeqNum
        {
            get
            {
                return this._gLHAct.GLConfigSeqNum;
            }
            set
            {
                this._gLHAct.GLConfigSeqNum = value;
            }
        }

        /// <summary>
        /// The account code string of the account
        /// </summary>
        public string AccountCode
        {
            get
            {
                return this._gLHAct.ActCode;
            }
            set
            {
                this._gLHAct.ActCode = value;
            }
        }

        /// <summary>
        /// The initials of the user that inserted / created this record
        /// </summary>
        public string InsertedBy
        {
            get
            {
                return this._gLHAct.InsertedBy;
            }
            set
            {
                this._gLHAct.InsertedBy = value;
            }
        }

        /// <summary>
        /// The date and time of the insert
        /// </summary>
        public System.Nullable<System.DateTime> InsertedDateTime
        {
            get
            {
                return this._gLHAct.InsertedDateTime;
            }
            set
            {
                this._gLHAct.InsertedDateTime = value;
            }
        }

        /// <summary>
        /// The initials of the user that last changed this record
        /// </summary>
        public string LastChangedBy
        {
            get
            {
                return this._gLHAct.LastChangedBy;
            }
            set
            {
                this._gLHAct.LastChangedBy = value;
            }
        }

        /// <summary>
        /// The date and time of the last change
        /// </summary>
        public System.Nullable<System.DateTime> LastChangedDateTime
        {
            get
            {
                return this._gLHAct.LastChangedDateTime;
            }
            set
            {
                this._gLHAct.LastChangedDateTime = value;
            }
        }

        /// <summary>
        /// Also false while _gLHAct is null, which makes Save treat the record as an insert.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return this._gLHAct != null && this._gLHAct.ExistsInDatabase;
            }
        }

        public override bool IsInsert
        {
            get
            {
                return !this.ExistsInDatabase;
            }
        }

        public bool FlagForDelete { get; set; }

        public override string DefaultFriendlyName
        {
            get
            {
                return "GeneralLedger";
            }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // This is the GLHAct SeqNum, which may be 0 before the record is first saved.
                return this.SeqNum.ToString();
            }
        }

        #region Constructors
        public GeneralLedgerAccountComposite()
        {
            this._gLHAct = new GLHAct();
        }

        public GeneralLedgerAccountComposite(GLHAct inGLHAct)
        {
            this._gLHAct = inGLHAct;
        }
        #endregion

        public override Validation.IDataValidator GetDataValidator()
        {
            GeneralLedgerAccountCompositeValidator validator = new GeneralLedgerAccountCompositeValidator(this);
            validator.AddValidator(this._gLHAct.GetDataValidator());
            return validator;
        }

        /// <summary>
        /// The operation is picked from ExistsInDatabase before validation, so the validator sees
        /// Insert or Update to match.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            ModelOperation operation = this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert;
            OperationResponseList result = new OperationResponseList(operation, skipValidation, this);
            if (!skipValidation)
            {
                Validation.IDataValidator validator = this.GetDataValidator();
                result.Validation = validator.Validate(operation);
            }
            // if not error continue
            if (!result.IsError)
            {
                using (System.Data.SqlClient.SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    // The transaction is started on this command before the child Save, so the
                    // child's statements share it and can all be rolled back.
                    Database.DbLogon.BeginTransation(command); //this here is to encapsulate the composite into a single transaction
                    try
                    {
                        // Child validation is skipped because GetDataValidator has already
                        // included the GLHAct validator in the validation above.
                        result.AddResults(this._gLHAct.Save(true)); //skip validation because we have already checked the root
                        //only commit the transaction if the result does not have errors
                        if (!result.IsError)
                        {
                            Database.DbLogon.Commit(command);
                        }
                        else
                        {
                            Database.DbLogon.RollBack(command);
                        }
                    }
                    catch (System.Exception e)
                    {
                        LOG.Error(e, "Save GLAccountComposite");
                        result.AddResult("Save", e);
                        Database.DbLogon.RollBack(command);
                    }
                }
            }
            return result;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            if (!skipValidation)
            {
                Validation.IDataValidator validator = this.GetDataValidator();
                result.Validation = validator.Validate(ModelOperation.Delete);
            }
            // if not error continue
            if (!result.IsError)
            {
                using (System.Data.SqlClient.SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    Database.DbLogon.BeginTransation(command); //this here is to encapsulate the composite into a single transaction
                    try
                    {
                        // Skips the child validation for the same reason as in Save; the root
                        // validator already covered GLHAct.
                        result.AddResults(this._gLHAct.Delete(true)); //skip validation because we have already checked the root
                        //only commit the transaction if the result does not have errors
                        if (!result.IsError)
                        {
                            Database.DbLogon.Commit(command);
                        }
                        else
                        {
                            Database.DbLogon.RollBack(command);
                        }
                    }
                    catch (System.Exception e)
                    {
                        LOG.Error(e, "Delete GLAccountComposite");
                        result.AddResult("Delete", e);
                        Database.DbLogon.RollBack(command);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the GLHAct record again, dropping unsaved changes.
        /// </summary>
        public override bool Refresh()
        {
            return this._gLHAct != null && this._gLHAct.Refresh();
        }

        public int GetValidationHashCode()
        {
            return this._gLHAct.GetValidationHashCode();
        }

        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(GeneralLedgerAccountComposite).FullName);
    }
}
