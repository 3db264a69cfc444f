/*
 * Wraps one general ledger layout row together with its headings and, through them, their
 * accounts, so the whole tree is validated, saved, refreshed or deleted as one unit. A new layout
 * can start from a built-in set of headings. Two more groups of headings are added when the GL
 * parameters call for them. Save first loads the stored headings and accounts of this layout into
 * two per-flow lookup tables and deletes the items flagged for delete. It then validates the tree
 * once through GetDataValidator and saves the layout row and each remaining heading inside a
 * single transaction. Delete and GetAndDelete remove a layout with its children in a transaction:
 * Delete works from the loaded objects, GetAndDelete only from a stored sequence number.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Utility;

namespace Zenlavo.Model.Composite
{
    public class GeneralLedgerConfigurationComposite : AbstractCompositeModel
    {
        private static readonly Logger LOG = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Holds the layout row. The SeqNum, name, description and audit properties below read and
        /// write it directly, so they throw if the composite was built around a null row; only
        /// ExistsInDatabase guards against that.
        /// </summary>
        private GLConfig _glConfig;
        /// <summary>
        /// GL parameters read through GLParams.Get() when the object is constructed. They decide
        /// which optional default heading groups are added, and their validator is part of every
        /// composite validation.
        /// </summary>
        private GLParams _gLParams;
        private bool _miscExpAdded = false;
        private bool _provForTaxesAdded = false;
        /// <summary>
        /// Headings that belong to this layout. Save, Delete, Refresh and GetDataValidator all walk
        /// this list, and the setter replaces it as a whole.
        /// </summary>
        private List<GeneralLedgerHeadComposite> _gLHeaders = new List<GeneralLedgerHeadComposite>();
        /// <summary>
        /// Template headings. Each of the types H, I, J and K gets a blank heading at priority 0
        /// and START, BODY and END headings at 1, 5000 and 9999. All have ShowDetail off, and the
        /// heading texts are space-padded to one fixed width. The constructor's AddRange puts these
        /// same objects, not copies, into _gLHeaders, so editing a default heading changes both
        /// lists.
        /// </summary>
        internal readonly List<GeneralLedgerHeadComposite> _defaultHeaders = new List<GeneralLedgerHeadComposite>
            {
                new GeneralLedgerHeadComposite { Heading = "                              ", Type = "H", Priority = 0, ShowDetail = false },
                new GeneralLedgerHeadComposite { Heading = "START SALES INCOME            ", Type = "H", Priority = 1, ShowDetail = false },
                new GeneralLedgerHeadComposite { Heading = "BODY SALES INCOME             ", Type = "H", Priority = 5000, ShowDetail = false },
                new GeneralLedgerHeadComposite { Heading = "END SALES INCOME              ", Type = "H", Priority = 9999, ShowDetail = false },
                new GeneralLedgerHeadComposite { Heading = "                              ", Type = "I", Priority = 0, ShowDetail = false },
                new GeneralLedgerHeadComposite { Heading = "START COST OF SALES           ", Type = "I", Priority = 1, ShowDetail = false },
                new GeneralLedgerHeadComposite { Heading = "BODY COST OF SALES            ", Type = "I", Priority = 5000, ShowDetail = false },
                new GeneralLedgerHeadComposite { Heading = "END COST OF SALES             ", Type = "I", Priority = 9999, ShowDetail = false },
                new GeneralLedgerHeadComposite { Heading = "                              ", Type = "J", Priority = 0, ShowDetail = false },
                new GeneralLedgerHeadComposite { Heading = "START EXPENSE ACCOUNTS        ", Type = "J", Priority = 1, ShowDetail = false },
                new GeneralLedgerHeadComposite { Heading = "BODY EXPENSE ACCOUNTS         ", Type = "J", Priority = 5000, ShowDetail = false },
                new GeneralLedgerHeadComposite { Heading = "END EXPENSE ACCOUNTS          ", Type = "J", Priority = 9999, ShowDetail = false },
                new GeneralLedgerHeadComposite { Heading = "                              ", Type = "K", Priority = 0, ShowDetail = false },
                new GeneralLedgerHeadComposite { Heading = "START MISC. INCOME            ", Type = "K", Priority = 1, ShowDetail = false },
                new GeneralLedgerHeadComposite { Heading = "BODY MISC. INCOME             ", Type = "K", Priority = 5000, ShowDetail = false },
                new GeneralLedgerHeadComposite { Heading = "END MISC. INCOME              ", Type = "K", Priority = 9999, ShowDetail = false },
            };

        public int SeqNum
        {
            get { return _glConfig.SEQNUM; }
            set { _glConfig.SEQNUM = value; }
        }
        public string ConfigurationName
        {
            get { return _glConfig.CONFIGNAME; }
            set { _glConfig.CONFIGNAME = value; }
        }
        public string Description
        {
            get { return _glConfig.DESCRIPTION; }
            set { _glConfig.DESCRIPTION = value; }
        }
        public string InsertedBy
        {
            get { return _glConfig.InsertedBy; }
            set { _glConfig.InsertedBy = value; }
        }
        public DateTime? InsertedDateTime
        {
            get { return _glConfig.InsertedDateTime; }
            set { _glConfig.InsertedDateTime = value; }
        }
        public string LastChangedBy
        {
            get { return _glConfig.LastChangedBy; }
            set { _glConfig.LastChangedBy = value; }
        }
        public DateTime? LastChangedDateTime
        {
            get { return _glConfig.LastChangedDateTime; }
            set { _glConfig.LastChangedDateTime = value; }
        }

        public List<GeneralLedgerHeadComposite> GeneralLedgerHeaders
        {
            get { return _gLHeaders; }
            set { _gLHeaders = value; }
        }
        /// <summary>
        /// A layout counts as stored only when it has a row object and that row reports being in
        /// the database. IsInsert is the opposite of this, so a null row means insert.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return _glConfig != null && _glConfig.ExistsInDatabase; }
        }
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        // The below data structures are used for validation.
        // When validation occurs these are loaded with data.
        internal AsyncLocal<Dictionary<int, bool>> dbHeaderCompositeHashAsyncLocal = new AsyncLocal<Dictionary<int, bool>>();
        internal AsyncLocal<Dictionary<int, bool>> dbActCompositeHashAsyncLocal = new AsyncLocal<Dictionary<int, bool>>();

        /// <summary>
        /// Both properties read and write the AsyncLocal slots, so each async flow sees only the
        /// table it assigned, plus what it inherits from the flow that started it. A flow that
        /// never assigned one reads null. The constructors assign empty tables in the flow that
        /// builds the object.
        /// </summary>
        internal Dictionary<int, bool> dbHeaderCompositeHash
        {
            get
            {
                return dbHeaderCompositeHashAsyncLocal.Value;
            }
            set
            {
                dbHeaderCompositeHashAsyncLocal.Value = value;
            }
        }
        internal Dictionary<int, bool> dbActCompositeHash
        {
            get
            {
                return dbActCompositeHashAsyncLocal.Value;
            }
            set
            {
                dbActCompositeHashAsyncLocal.Value = value;
            }
        }

        /// <summary>
        /// Wraps an already loaded layout row. No default headings are added and the headings list
        /// starts empty, so the caller fills GeneralLedgerHeaders.
        /// </summary>
        public GeneralLedgerConfigurationComposite(GLConfig gLConfig)
        {
            this._glConfig = gLConfig;
            this._gLParams = GLParams.Get();
            dbHeaderCompositeHash = new Dictionary<int, bool>();
            dbActCompositeHash = new Dictionary<int, bool>();
        }

        /// <summary>
        /// Creates a new, unsaved layout row. The L (misc. expense) and M (prov. for taxes) groups
        /// are appended to the template only when the matching GL parameter is set and not zero.
        /// For example, MiscExpense 0 with a non-zero ProvisionForTax gives the 16 base headings
        /// plus the four M headings. With addDefaultHeaders the template goes into the headings
        /// list; otherwise the list stays empty.
        /// </summary>
        public GeneralLedgerConfigurationComposite(bool addDefaultHeaders = false)
        {
            this._glConfig = new GLConfig();
            this._gLParams = GLParams.Get();
            dbHeaderCompositeHash = new Dictionary<int, bool>();
            dbActCompositeHash = new Dictionary<int, bool>();
            if (_gLParams.MiscExpense is not null && _gLParams.MiscExpense != 0 && !_miscExpAdded)
            {
                _defaultHeaders.AddRange(new List<GeneralLedgerHeadComposite>
                {
                    new GeneralLedgerHeadComposite { Heading = "                              ", Type = "L", Priority = 0, ShowDetail = false },
                    new GeneralLedgerHeadComposite { Heading = "START MISC. EXPENSE           ", Type = "L", Priority = 1, ShowDetail = false },
                    new GeneralLedgerHeadComposite { Heading = "BODY MISC. EXPENSE            ", Type = "L", Priority = 5000, ShowDetail = false },
                    new GeneralLedgerHeadComposite { Heading = "END MISC. EXPENSE             ", Type = "L", Priority = 9999, ShowDetail = false }
                });
                _miscExpAdded = true;
            }
            if (_gLParams.ProvisionForTax is not null && _gLParams.ProvisionForTax != 0 && !_provForTaxesAdded)
            {
                _defaultHeaders.AddRange(new List<GeneralLedgerHeadComposite>
                {
                    new GeneralLedgerHeadComposite { Heading = "                              ", Type = "M", Priority = 0, ShowDetail = false },
                    new GeneralLedgerHeadComposite { Heading = "START PROV. FOR TAXES         ", Type = "M", Priority = 1, ShowDetail = false },
                    new GeneralLedgerHeadComposite { Heading = "BODY PROV. FOR TAXES          ", Type = "M", Priority = 5000, ShowDetail = false },
                    new GeneralLedgerHeadComposite { Heading = "END PROV. FOR TAXES           ", Type = "M", Priority = 9999, ShowDetail = false }
                });
                _provForTaxesAdded = true;
            }
            if (addDefaultHeaders)
            { 
                _gLHeaders.AddRange(_defaultHeaders);
            }
        }
    
        /// <summary>
        /// Builds one composite validator over the whole tree: each heading's validator, which
        /// itself covers that heading's accounts, then the layout row and the GL parameters.
        /// Headings flagged for delete are included too.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            var gLConfigCompositeValidator = new GeneralLedgerConfigurationCompositeValidator(this);
            foreach (var header in _gLHeaders)
            {
                gLConfigCompositeValidator.AddValidator(header.GetDataValidator());
            }
            gLConfigCompositeValidator.AddValidator(_glConfig.GetDataValidator());

            gLConfigCompositeValidator.AddValidator(_gLParams.GetDataValidator());

            return gLConfigCompositeValidator;
        }

        /// <summary>
        /// Saves the GLConfigurationComposite, along with all associated GLHead's and GLHAct's
        /// </summary>
        /// <param name="skipValidation"></param>
        /// <returns></returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The operation is fixed before anything is written, so a layout inserted during this
            // call is still reported and validated as an Insert.
            var operation = ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert;
            var validationResponseList = new OperationResponseList(operation, skipValidation, this);
            try
            {
                // Everything from loading the stored children to the final save runs inside one
                // transaction on this command. An exception rolls it back and is rethrown; the
                // outer catch then logs it and adds it to the response, so Save returns instead of
                // throwing.
                using (var tran = DbLogon.SqlCommand)
                {
                    DbLogon.BeginTransation(tran);
                    try
                    {
                    // Only this layout's SeqNum is queried, so both lookup tables hold just its
                    // own stored headings and accounts.
                    var seqNumList = new List<int> { SeqNum };
                    // Get list of Head's from the database (for validations and delete).
                    dbHeaderCompositeHash.Clear();
                    var dbGLHeadList = GLHead.ListForGLConfig(seqNumList);
                    var glHeadComposites = new List<GeneralLedgerHeadComposite>();
                    foreach (var item in dbGLHeadList)
                    {
                        glHeadComposites.Add(new GeneralLedgerHeadComposite(item));
                    }
                    foreach (var item in glHeadComposites)
                    {
                        // Each key is a heading's validation hash, built from layout, type and
                        // priority. Dictionary.Add throws on a repeated key, so two stored
                        // headings with the same three values end the save through the rollback
                        // path.
                        dbHeaderCompositeHash.Add(item.GetValidationHashCode(), true);
                    }
                    
                    // Get list of Account's from the database (for validations and delete).
                    dbActCompositeHash.Clear();
                    var dbGLActList = GLHAct.ListForGLConfig(seqNumList);
                    var glActComposites = new List<GeneralLedgerAccountComposite>();
                    foreach (var item in dbGLActList)
                    {
                        glActComposites.Add(new GeneralLedgerAccountComposite(item));
                    }
                    foreach (var item in glActComposites)
                    {
                        // Filled the same way as the headings table, but keyed by each stored
                        // account composite's own validation hash.
                        dbActCompositeHash.Add(item.GetValidationHashCode(), true);
                    }

                    // Delete the accounts and headers flagged for delete
                    foreach (var header in GeneralLedgerHeaders)
                    {
                        // The flagged accounts of every heading are removed first, then the
                        // heading itself when it is flagged too. header.Delete() is called without
                        // skipping validation. These deletes run before the tree is validated
                        // below.
                        foreach (var account in header.GeneralLedgerAccounts)
                        {
                            if (account.FlagForDelete)
                            {
                                account.Delete();
                            }
                        }
                        if (header.FlagForDelete)
                        {
                            header.Delete();
                        }
                    }
                    
                    // Validation covers the whole tree at once, which is why the layout row and
                    // headings are afterwards saved with skipValidation true.
                    if (!skipValidation)
                    {
                        IDataValidator dataValidator = GetDataValidator();
                        validationResponseList.Validation = dataValidator.Validate(operation);
                    }

                    if (!validationResponseList.IsError)
                    {
                        // The layout row is saved before the headings. Each heading then takes
                        // GLConfigFileSeqNum from this layout's SeqNum as it stands after that
                        // save. Flagged headings are skipped because they were deleted above.
                        // Saving goes on through every heading even after one reports an error.
                        validationResponseList.AddResults(_glConfig.Save(true));
                        foreach (var gLHeader in _gLHeaders)
                        {
                            if (!gLHeader.FlagForDelete)
                            {
                                gLHeader.GLConfigFileSeqNum = this.SeqNum;
                                validationResponseList.AddResults(gLHeader.Save(true));
                            }
                        }
                    }

                    // An error from validation or from any save rolls back this transaction
                    // instead of committing it.
                    if (!validationResponseList.IsError)
                    {
                        DbLogon.Commit(tran);
                    }
                    else
                    {
                        DbLogon.RollBack(tran);
                    }
                    }
                    catch
                    {
                        DbLogon.RollBack(tran);
                        throw;
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception);
                validationResponseList.AddResult("Save" , exception);
            }
            
            return validationResponseList;
        }
       
        /// <summary>
        /// Reads the layout, the GL parameters and each heading with its accounts again; every part
        /// is tried, and the result is true only if all were read.
        /// </summary>
        public override bool Refresh()
        {
            // A null layout row makes the result false without a call. _gLParams is not checked
            // for null; both constructors assign it from GLParams.Get().
            bool refreshed = _glConfig != null && _glConfig.Refresh();
            refreshed &= _gLParams.Refresh();
            foreach (GeneralLedgerHeadComposite header in _gLHeaders)
            {
                refreshed &= header.Refresh();
            }
            return refreshed;
        }

        /// <summary>
        /// Deletes the GLConfigurationComposite object given
        /// </summary>
        /// <param name="skipValidation"></param>
        /// <returns></returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Validation runs before the transaction opens, so a failed validation returns without
            // touching the database.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            if (!skipValidation)
            {
                IDataValidator dataValidator = GetDataValidator();
                response.Validation = dataValidator.Validate(ModelOperation.Delete);
            }

            if (!response.IsError)
            {
                using (var sqlDbManager = DbLogon.SqlCommand)
                {
                    DbLogon.BeginTransation(sqlDbManager);
                    try
                    {
                        // The layout row goes first, and headings are deleted only if that
                        // succeeded; each heading's Delete(true) also removes that heading's
                        // accounts. FlagForDelete plays no part here: every heading in the list is
                        // deleted.
                        response.AddResults(_glConfig.Delete(true));
                        if (!response.IsError)
                        {
                            foreach (var head in _gLHeaders)
                            {
                                response.AddResults(head.Delete(true));
                            }
                        }
                        if (!response.IsError)
                        {
                            DbLogon.Commit(sqlDbManager);
                        }
                        else
                        {
                            DbLogon.RollBack(sqlDbManager);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged, added to the response and rolled back.
                        LOG.Error(ex, $"Delete GLConfigurationComposite");
                        response.AddResult("Delete", ex);
                        DbLogon.RollBack(sqlDbManager);
                    }
                }
            }
            return response;
        }
        /// <summary>
        /// Retrieves and Deletes a GLConfigFile Composite given the seqNum
        /// </summary>
        /// <param name="seqNum"></param>
        /// <returns></returns>
        public OperationResponseList GetAndDelete(int seqNum)
        {
            // Works only from the stored rows for seqNum, not from this object's loaded headings,
            // so it also removes children that were never loaded. The response still names this
            // object.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, false, this);
            using (var sqlDbManager = DbLogon.SqlCommand)
            {
                DbLogon.BeginTransation(sqlDbManager);
                try
                {
                    // Row deletes here pass false, so each one validates itself. The layout row
                    // goes first, then its accounts, then its headings, and each later step runs
                    // only if nothing has failed so far.
                    var glConfigFile = GLConfig.Get(seqNum);

                    response.AddResults(glConfigFile.Delete(false));
                    if (!response.IsError)
                    {
                        List<int> seqNumList = new List<int>();
                        seqNumList.Add(seqNum);
                        var gLActList = GLHAct.ListForGLConfig(seqNumList);
                        foreach (var item in gLActList)
                        {
                            response.AddResults(item.Delete(false));
                        }

                        if (!response.IsError)
                        {
                            var gLHeadList = GLHead.ListForGLConfig(seqNumList);
                            foreach (var item in gLHeadList)
                            {
                                response.AddResults(item.Delete(false));
                            }
                        }

                        if (!response.IsError)
                        {
                            DbLogon.Commit(sqlDbManager);
                        }
                        else
                        {
                            DbLogon.RollBack(sqlDbManager);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LOG.Error(ex, $"GetAndDelete GLConfigurationComposite");
                    response.AddResult("GetAndDelete", ex);
                    DbLogon.RollBack(sqlDbManager);
                }
            }
            return response;
        }

        public override string DefaultFriendlyName
        {
            get { return "GeneralLedgerConfiguration"; }
        }
        /// <summary>
        /// Gives the layout's SeqNum as text; for example, 12 becomes "12".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                string friendlyId = "";
                if (SeqNum != null)
                {
                    friendlyId = SeqNum.ToString();
                }
                return friendlyId;
            }
        }
    }
}
