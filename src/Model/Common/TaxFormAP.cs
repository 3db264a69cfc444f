/*
 * Maps rows of the TaxFormAP table to objects and runs their reads, inserts, updates and deletes
 * through DbLogon.SqlCommand and SqlHelper. Generate empties the table, fills it from the rows
 * returned by a GenerateTaxFormAPFind query, then removes rows whose Gross is negative.
 * TaxFormTransfer turns one row into a saved TaxForms record with a TaxState line and then deletes
 * the row. Each instance keeps private cached copies of its column values beside its public
 * properties; Save compares the two sets to build an UPDATE of only the changed columns, and Init
 * and Refresh reload both from the database.
 */
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Find;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;


namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Represents the mapping between data object model and the database table [TaxFormAP].
    /// </summary>
    public class TaxFormAP : AbstractModel, Zenlavo.Locking.ILockable
    {
        /// <summary>
        /// The static instance of the <c>NLog.ILogger</c> that pertains to this class. 
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(
          typeof(TaxFormAP).FullName
        );
        #region Constants
        /// <summary>
        /// Table and column names, kept as public constants for callers.
        /// </summary>
        public static readonly String TABLE = "TaxFormAP";
        public static readonly String CN_SeqNum = "SeqNum";
        public static readonly String CN_Supplier = "Supplier";
        public static readonly String CN_TaxID = "TaxID";
        public static readonly String CN_Gross = "Gross";
        public static readonly String CN_TypeOf1099 = "TypeOf1099";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Maximum lengths of the text columns; the Save parameters for Supplier and TaxID use the
        /// same sizes, 80 and 11.
        /// </summary>
        public static readonly int SUPPLIER_SIZE = 80;
        public static readonly int TAXID_SIZE = 11;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion
        /// <summary>
        /// The column order here fixes the reader ordinals used by Init, 0 for SeqNum up to 8 for
        /// LastChangedDateTime, so any change to this list must be matched there. Callers append
        /// their own WHERE text, which is why the string ends with a space.
        /// </summary>
        internal static String BASE_QUERY="SELECT "
   +"[TaxFormAP].[SeqNum],"
   +"[TaxFormAP].[Supplier],"
   +"[TaxFormAP].[TaxID],"
   +"[TaxFormAP].[Gross],"
   +"[TaxFormAP].[TypeOf1099],"
   +"[TaxFormAP].[InsertedBy],"
   +"[TaxFormAP].[InsertedDateTime],"
   +"[TaxFormAP].[LastChangedBy],"
   +"[TaxFormAP].[LastChangedDateTime] "
   +"FROM [dbo].[TaxFormAP] WITH(NOLOCK) ";

        /// <summary>
        /// Cached values as last loaded or saved. Save compares each property against its field to
        /// decide which columns go into the UPDATE, and ResetFromCached copies them back into the
        /// properties.
        /// </summary>
        private int _seqNum;
        private String _supplier;
        private String _taxID;
        private double _gross;
        private byte _typeOf1099;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        //Locking
        public Zenlavo.Locking.LockType LockType { get { return Zenlavo.Locking.LockType.TaxFormAP; } }
        /// <summary>
        /// SeqNum and TaxID identify the row to the locking system; the third value is always an
        /// empty string.
        /// </summary>
        public Object LockValue1 { get { return SeqNum; } }
        public Object LockValue2 { get { return TaxID; } }
        public Object LockValue3 { get { return ""; } }
        //End Locking

        /// <summary>
        /// Gets all the TaxFormAPs.
        /// </summary>
        public static List<TaxFormAP> GetAll()
        {
            // On any exception the error is logged and an empty list is returned, so a caller gets
            // the same result for a failed read as for an empty table.
            List<TaxFormAP> all = new List<TaxFormAP>();
            try
            {
                using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {

                    cmd.CommandText = BASE_QUERY;
                    using (var rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row goes through the reader constructor, which fills both the
                            // properties and the cached fields.
                            all.Add(new TaxFormAP(rs));
                        }//end loop
                    }//end using
                }//end using
            }//end try
            catch (Exception e)
            {
                LOG.Error(e);
                all = new List<TaxFormAP>();
            }
            return all;
        }

        /// <summary>
        /// Gets all TaxFormAPs pertaining to find.
        /// </summary>
        public static List<TaxFormAP> Get(TaxFormAPFind find)
        {
            // Rows come back filtered by the find; on error the list is replaced by an empty one
            // after logging.
            List<TaxFormAP> TaxFormAPs = new List<TaxFormAP>();
            try
            {
                using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // A null find is replaced by a default one, so passing null still runs the
                    // query.
                    if (find == null) { find = new TaxFormAPFind(); }
                    find.SqlCommand = cmd;
                    // The base query has to be set before BuildFilter runs, because BuildFilter
                    // works on the command that the find now holds.
                    find.SqlCommand.CommandText = BASE_QUERY;
                    find.BuildFilter();
                    using (var rs = find.SqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            TaxFormAPs.Add(new TaxFormAP(rs));
                        }//end loop
                    }//end using
                }//end using
            }//end try
            catch (Exception e)
            {
                TaxFormAPs = new List<TaxFormAP>();
                LOG.Error(e);
            }
            return TaxFormAPs;
        }

        /// <summary>
        /// Creates and saves a TaxForms record from this row and returns it. It returns null
        /// without saving anything when no Supplier matches this.Supplier. When the saved form gets
        /// a positive SeqNum, a TaxState line is added and this TaxFormAP row is deleted.
        /// </summary>
        public TaxForms TaxFormTransfer()
        {

            //Initialize and map Taxform
            TaxForms taxPayer = new TaxForms();
            // The supplier is looked up by this row's Supplier text, and its Pay_To, address and
            // City_State fields supply the name and address of the form.
            Supplier sup = Common.Supplier.Get(this.Supplier);
            // A PersonnelSeqNum of -1 and all box and misc amounts at zero start the form empty;
            // only the amount for this row's Gross is filled in further down.
            taxPayer.PersonnelSeqNum = -1;
            taxPayer.BoxNo1 = 0;
            taxPayer.BoxNo2 = 0;
            taxPayer.BoxNo3 = 0;
            taxPayer.BoxNo4 = 0;
            taxPayer.BoxNo5 = 0;
            taxPayer.BoxNo6 = 0;
            taxPayer.MiscAmount1 = 0;
            taxPayer.MiscAmount2 = 0;
            taxPayer.MiscAmount3 = 0;
            taxPayer.MiscAmount4 = 0;
            taxPayer.MiscAmount5 = 0;
            taxPayer.MiscAmount6 = 0;
            // Every form created here is a subcontractor "NEC" form, with the row's TaxID as the
            // SS_Number.
            taxPayer.TaxTypeEnum = Flags.EmployeeTaxType.SubContractor;
            taxPayer.SS_Number = this.TaxID;
            taxPayer.FormType = "NEC";
            if (sup != null)
            {
                if (!string.IsNullOrWhiteSpace(sup.Pay_To))
                {
                    // A Pay_To holding "INC", or holding no comma, goes whole into Lastname.
                    // Otherwise it is read as "last,first": "SMITH, JOHN" gives Lastname "SMITH"
                    // and Firstname " JOHN", keeping the leading space. Any text after a second
                    // comma is dropped.
                    if (sup.Pay_To.Contains("INC") || !sup.Pay_To.Contains(","))
                    {
                        taxPayer.Firstname = "";
                        taxPayer.Lastname = sup.Pay_To;
                    }
                    else
                    {
                        taxPayer.Lastname = sup.Pay_To.Split(',')[0];
                        taxPayer.Firstname = sup.Pay_To.Split(',')[1];
                    }
                }
                else if (this.Supplier.Contains(","))
                {
                    taxPayer.Lastname = this.Supplier.Split(',')[0];
                    taxPayer.Firstname = this.Supplier.Split(',')[1];
                }
                else
                {
                    taxPayer.Firstname = "";
                    taxPayer.Lastname = this.Supplier;
                }
                taxPayer.Address1 = sup.Address1;
                taxPayer.Address2 = sup.Address2;
                // City_State without a comma goes whole into City and leaves State and Zip unset.
                if (sup.City_State.Contains(","))
                {
                    if (DbLogon.SystemConfiguration.CommonSettings.CountryCode == Flags.Country.UnitedStates)
                    {
                        // Scans City_State from the right and moves zip characters into Zip,
                        // cutting each one off the string. Example: "Springfield, IL 62704" yields
                        // Zip "62704" and leaves "Springfield, IL ". The space then ends the scan,
                        // so City becomes "Springfield" and State becomes "IL" once spaces are
                        // removed.
                        for (int i = sup.City_State.Length - 1; i > -1; i--)
                        {
                            // Other characters are skipped until the first zip character is
                            // found; after that any other character, or a full Zip, ends the scan.
                            // The comma ends it too, so digits in the city are never taken.
                            if ((sup.City_State[i]).Inlist('0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '-') && taxPayer.Zip.Length < 11)
                            {
                                taxPayer.Zip = sup.City_State[i].ToString() + taxPayer.Zip;
                                // Cutting the taken character off City_State changes the supplier
                                // object that was just loaded, so the later Split sees only the
                                // city and state.
                                sup.City_State = sup.City_State.Substring(0, i);
                            }
                            else if (taxPayer.Zip.Length > 0 || sup.City_State[i] == ',')
                            {
                                break;
                            }
                        }
                        // City is the text before the first comma and State the text after it. A
                        // City_State with a second comma loses everything after that comma.
                        taxPayer.City = sup.City_State.Split(',')[0];
                        taxPayer.State = sup.City_State.Split(',')[1].Replace(" ", "");
                    }
                    else
                    {
                        for (int i = sup.City_State.Length - 1; (i > -1 && taxPayer.Zip.Length < 8); i--)
                        {
                            taxPayer.Zip = sup.City_State[i].ToString() + taxPayer.Zip;
                            taxPayer.City = sup.City_State.Split(',')[0];
                            taxPayer.State = sup.City_State.Split(',')[1];
                        }
                    }
                }
                else
                {
                    taxPayer.City = sup.City_State;
                }


                // In the United States the gross goes to the 1099 amount that matches FormType; in
                // other countries it goes to PaymentsT1015, with PeriodEnding cleared.
                if (DbLogon.SystemConfiguration.CommonSettings.CountryCode == Flags.Country.UnitedStates)
                {
                    if (string.Equals(taxPayer.FormType, "MISC"))
                    {
                        taxPayer._1099Rents = Gross;
                    }
                    else
                    {
                        taxPayer._1099NonemployeeComp = Gross;
                    }
                }
                else
                {
                    taxPayer.PeriodEnding = "";
                    taxPayer.PaymentsT1015 = Gross;
                }
                // The state line and the delete only happen once the form has been saved and given
                // a positive SeqNum by the database.
                if (!taxPayer.Save().IsError && taxPayer != null && taxPayer.SeqNum > 0)
                {
                    // The TaxState is saved once with an empty StateName to give it a record. Its
                    // StateID and Gross are then set and both it and the form are saved again.
                    TaxState taxState = new TaxState();
                    taxState.TaxFormSeqNum = taxPayer.SeqNum;
                    taxState.StateName = "";
                    if (!taxState.Save().IsError)
                    {
                        taxState.StateID = TaxID;
                        // The gross is added to the existing totals and rounded to 2 decimals: a
                        // state gross of 0 and a row Gross of 1200.555 gives about 1200.56,
                        // subject to MathHelper.Round's rounding rule.
                        taxState.Gross = MathHelper.Round(taxState.Gross + Gross, 2);
                        taxPayer.StateGross[0] = MathHelper.Round(taxPayer.StateGross[0] + Gross, 2);
                        taxState.Save();
                        taxPayer.Save();
                    }
                    //Transfer successful. Delete TaxFormAP record to prevent duplicates
                    Delete();
                }
            }
            else
            {
                taxPayer = null;
            }
            return taxPayer;
        }

        /// <summary>
        /// Rebuilds the whole table from the find's query and returns one response per saved or
        /// deleted row. Every row in the table is removed first. Each result row is expected to
        /// carry Supplier, Gross and TaxID at ordinals 0, 1 and 2.
        /// </summary>
        public static OperationResponseList Generate(GenerateTaxFormAPFind find)
        {
            OperationResponseList toReturn = new OperationResponseList(ModelOperation.Save, false, TABLE);
            //Delete current temp-taxform
            //Delete n Recreate
            using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
            {
                // The truncate runs on its own command before the transaction below starts, so the
                // old rows are gone even if the rebuild is later rolled back.
                cmd.CommandText = "TRUNCATE TABLE TaxFormAP";
                cmd.ExecuteDelete();
            }//end using


            // The command is assigned to the find, because BuildFilter and the transaction calls
            // work through find.SqlCommand.
            using (var cmd = find.SqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
            {
                find.SqlCommand.CommandText = find.BASE_QUERY;

                #region Process the uploads
                List<TaxFormAP> responses = new List<TaxFormAP>();
                Boolean hasErrorOccurred = false;
                try
                {
                    find.BuildFilter();
                    // The transaction is begun on the find's command only after BuildFilter, and
                    // the finally block ends it with either a commit or a rollback.
                    Zenlavo.Database.DbLogon.BeginTransation(find.SqlCommand);
                    using (SqlDataReader rs = SqlHelper.ExecuteReader(find.SqlCommand))
                    {
                        //Insert query results to the TaxFormAP table.
                        int i = 0;
                        while (rs.Read())
                        {
                            //Read in the record and save it.
                            TaxFormAP record = new TaxFormAP();
                            // New rows start with TypeOf1099 0 and SeqNum 0, so Save inserts each
                            // one.
                            record.TypeOf1099 = 0;
                            record.Supplier = rs.GetString(0);
                            record.Gross = rs.GetDouble(1);
                            record.TaxID = rs.GetString(2);
                            var response = record.Save();
                            // A null response is counted as a failure and recorded with a
                            // NullReferenceException, so that the whole run is rolled back.
                            if (response != null)
                            {
                                if (response.IsError)
                                {
                                    hasErrorOccurred = true;
                                }
                                toReturn.AddResults(response);
                            }
                            else
                            {
                                hasErrorOccurred = true;
                                toReturn.AddResult(new OperationResponse(record, TABLE, "", new NullReferenceException("save response returned null")));
                            }
                            i++;
                            //end loop
                        }
                        // Once every row has been inserted, rows with a negative Gross are read
                        // back and deleted one by one. Any failed delete marks the run as failed.
                        List<TaxFormAP> negatives = TaxFormAP.GetByGrossAmount();
                        foreach (TaxFormAP taxFormAP in negatives)
                        {
                            OperationResponseList responseList = taxFormAP.Delete();
                            if (responseList == null || responseList.IsError)
                            {
                                hasErrorOccurred = true;
                            }
                            toReturn.AddResults(responseList);
                        }
                    }//end using
                }//end try
                catch (Exception e)
                {
                    hasErrorOccurred = true;
                    toReturn.AddResult(new OperationResponse(responses, TABLE, "", e));
                    LOG.Error(e);
                }
                finally
                {
                    // One failed row, a failed delete or any exception rolls back the whole
                    // transaction; otherwise it is committed.
                    if (hasErrorOccurred)
                    {
                        Zenlavo.Database.DbLogon.RollBack(find.SqlCommand);
                    }
                    else
                    {
                        Zenlavo.Database.DbLogon.Commit(find.SqlCommand);
                    }
                }//end try/catch/finally
                #endregion Process the uploads
            }//end using
            return toReturn;
        }//end method

        /// <summary>
        /// Returns every row whose Gross is below zero, most negative first. On an exception it
        /// logs the error and returns the rows read up to that point.
        /// </summary>
        public static List<TaxFormAP> GetByGrossAmount()
        {
            //To fix the negative value of the gross amount and delete them.
            List<TaxFormAP> neg = new List<TaxFormAP>();
            try
            {
                using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + " where [Gross] < 0 order by [Gross]";
                    using (var rs = SqlHelper.ExecuteReader(cmd))
                    {
                        while (rs.Read())
                        {
                            neg.Add(new TaxFormAP(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
            }
            return neg;
        }

        /// <summary>
        /// Fetch the TaxFormAPs by 1099Type
        /// </summary>
        public static List<TaxFormAP> GetBy1099Type(byte typeOf1099)
        {
            List<TaxFormAP> taxes = new List<TaxFormAP>();
            try
            {
                using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // The type is passed as a parameter, so any byte value can be matched without
                    // changing the SQL text.
                    cmd.CommandText = BASE_QUERY + " WHERE [TypeOf1099]=@Typeof1099 ";
                    cmd.AddWithValue("@Typeof1099", typeOf1099);

                    using (var rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            taxes.Add(new TaxFormAP(rs));
                        }//end loop
                    }//end using
                }//end using
            }//end try
            catch (Exception e)
            {
                LOG.Error(e);
                // On error the result is replaced by an empty list, just as in GetAll.
                taxes = new List<TaxFormAP>();
            }
            return taxes;
        }
        #region Constructors

        /// <summary>
        /// Sets every property and its cached field to the same empty value, so a new object shows
        /// no changes and has SeqNum 0, which makes Save insert it.
        /// </summary>
        public TaxFormAP()
        {
            SeqNum = _seqNum = 0;
            Supplier = _supplier = "";
            TaxID = _taxID = "";
            Gross = _gross = 0;
            TypeOf1099 = _typeOf1099 = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }
        /// <summary>
        /// Copies another object's values. By default the primary key is left at 0, so saving the
        /// copy inserts a new row. A null source returns after the default setup, without the
        /// AddOnInit(false) call made by the other path.
        /// </summary>
        public TaxFormAP(TaxFormAP taxformap, Boolean clearPrimaryKey = true)
          : this()
        {
            if (taxformap == null)
            {
                return;
            }
            if (!clearPrimaryKey)
            {
                this.SeqNum = _seqNum = taxformap.SeqNum;
            }
            this.Supplier = _supplier = taxformap.Supplier;
            this.TaxID = _taxID = taxformap.TaxID;
            this.Gross = _gross = taxformap.Gross;
            this.TypeOf1099 = _typeOf1099 = taxformap.TypeOf1099;
            this.InsertedBy = _insertedBy = taxformap.InsertedBy;
            this.InsertedDateTime = _insertedDateTime = taxformap.InsertedDateTime;
            this.LastChangedBy = _lastChangedBy = taxformap.LastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime = taxformap.LastChangedDateTime;
            AddOnInit(false);
        }
        /// <summary>
        /// Builds an object from the current row of a reader whose columns follow the order of
        /// BASE_QUERY.
        /// </summary>
        internal TaxFormAP(System.Data.SqlClient.SqlDataReader rs)
          : this()
        {
            Init(rs);
            AddOnInit(false);
        }
        /// <summary>
        /// Fills properties and cached fields with the same values, so a freshly read object has no
        /// pending changes. Text columns pass through Utilities.EvalStringIgnoreTab; the two date
        /// columns are read through SqlHelper.GetNullableDate and may be null.
        /// </summary>
        private void Init(System.Data.SqlClient.SqlDataReader rs)
        {
            this.SeqNum = _seqNum = rs.GetInt32(0);
            this.Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            this.TaxID = _taxID = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.Gross = _gross = rs.GetDouble(3);
            this.TypeOf1099 = _typeOf1099 = rs.GetByte(4);
            this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
            this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
        }

        /// <summary>
        /// Copies the other object's values into the properties only. The cached fields keep their
        /// old values, so a later Save writes the merged values as changes. SeqNum is not copied,
        /// so the merge target keeps its own row.
        /// </summary>
        public void Merge(TaxFormAP taxformap)
        {
            if (taxformap != null)
            {
                this.Supplier = taxformap.Supplier;
                this.TaxID = taxformap.TaxID;
                this.Gross = taxformap.Gross;
                this.TypeOf1099 = taxformap.TypeOf1099;
                this.InsertedBy = taxformap.InsertedBy;
                this.InsertedDateTime = taxformap.InsertedDateTime;
                this.LastChangedBy = taxformap.LastChangedBy;
                this.LastChangedDateTime = taxformap.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        #endregion Constructors

        /// <summary>
        /// The key is set only within the assembly: by Init, by Delete and after an insert in Save.
        /// </summary>
        public int SeqNum
        {
            get;
            internal set;
        }
        public String Supplier
        {
            get;
            set;
        }
        public String TaxID
        {
            get;
            set;
        }
        public double Gross
        {
            get;
            set;
        }
        public byte TypeOf1099
        {
            get;
            set;
        }
        /// <summary>
        /// The insert and change audit values are never written by Save; they are only read back
        /// from the database through Init.
        /// </summary>
        public String InsertedBy
        {
            get;
            internal set;
        }
        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }
        public String LastChangedBy
        {
            get;
            internal set;
        }
        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }

        /// <summary>
        /// Does <c>this</c> represent a record existing in the Zenlavo database?
        /// </summary>
        public override Boolean ExistsInDatabase
        {
            // A SeqNum of 0 means the object has no database row yet. Delete sets it back to 0.
            get { return SeqNum != 0; }
        }
        public override Boolean IsInsert
        {
            get { return !ExistsInDatabase; }
        }
        public override String DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }
        public override String DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        /// <summary>
        /// Saves the state of <c>this</c> back to the backing database.
        /// </summary>
        /// <param name="skipValidation">A flag indicating that you wish to skip validation.</param>
        public override OperationResponseList Save(Boolean skipValidation = false)
        {
            // Picks an UPDATE when the object has a SeqNum and an INSERT otherwise. PreSave,
            // validation (unless skipped) and PostSave bracket the SQL, and a validation error
            // stops the SQL from running.
            OperationResponseList toReturn = null;
            Validation.IDataValidator validator = null;
            try
            {
                using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        toReturn = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(toReturn, skipValidation);
                        //Validate if permitted
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            toReturn.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!toReturn.IsError)
                        {
                            bool isFirst = true;
                            Boolean hasAnyChanged = false;
                            cmd.CommandText = "UPDATE [dbo].[TaxFormAP] SET ";

                            // Each of the four editable columns is added to the SET list only when
                            // its property differs from the cached value; isFirst decides whether
                            // a comma goes before it. InsertedBy and the date columns are never
                            // part of the list.
                            if (this.Supplier != _supplier)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[Supplier]=@Supplier";
                                cmd.AddWithValue("@Supplier", SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, this.Supplier));
                                hasAnyChanged = true;
                                isFirst = false;
                            }


                            if (TaxID != _taxID)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[TaxID]=@TaxID";
                                cmd.AddWithValue("@TaxID", SqlDbType.VarChar, 11, AbstractBaseModel.EvalSqlString(false, true, TaxID));
                                hasAnyChanged = true;
                                isFirst = false;
                            }


                            if (Gross != _gross)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[Gross]=@Gross";
                                cmd.AddWithValue("@Gross", Gross);
                                hasAnyChanged = true;
                                isFirst = false;
                            }


                            if (TypeOf1099 != _typeOf1099)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[TypeOf1099]=@TypeOf1099";
                                cmd.AddWithValue("@TypeOf1099", TypeOf1099);
                                hasAnyChanged = true;
                                isFirst = false;
                            }


                            // The WHERE also matches LastChangedDateTime as loaded, with IS NULL
                            // when it was never set. If the row was changed since this object was
                            // loaded, no row matches and the update does not apply.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            cmd.AddWithValue("@SeqNum", SeqNum);
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                cmd.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // When no column changed no SQL is sent, but PostSave still runs.
                            if (hasAnyChanged)
                            {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                toReturn.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    // Refresh reloads the row, which resets the cached fields to
                                    // the saved values and picks up any audit values set by the
                                    // database.
                                    Refresh();
                                }//end if no error
                            }//end if has any changed
                            PostSave(toReturn, skipValidation);
                        }//end if no problems
                    }//end if updating
                    else
                    {
                        toReturn = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(toReturn, skipValidation);
                        //Validate if permitted
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            toReturn.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!toReturn.IsError)
                        {
                            // Only the four editable columns are inserted; SeqNum comes back as
                            // the new identity and the audit columns are read back by Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[TaxFormAP] ([Supplier],[TaxID],[Gross],[TypeOf1099]) VALUES (@Supplier,@TaxID,@Gross,@TypeOf1099)";
                            cmd.AddWithValue("@Supplier", SqlDbType.VarChar, 80, AbstractBaseModel.EvalSqlString(false, true, this.Supplier));
                            cmd.AddWithValue("@TaxID", SqlDbType.VarChar, 11, AbstractBaseModel.EvalSqlString(false, true, TaxID));
                            cmd.AddWithValue("@Gross", Gross);
                            cmd.AddWithValue("@TypeOf1099", TypeOf1099);
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            toReturn.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // The new identity becomes the key before Refresh, because Refresh
                                // looks up the row by SeqNum.
                                this.SeqNum = (int)response.Identity;
                                Refresh();
                            }//end if no error
                            PostSave(toReturn, skipValidation);
                        }//end if no problems
                    }//end if inserting
                }//end using
            }//end try
            catch (Exception e)
            {
                LOG.Error(e);
                // If the exception is thrown before toReturn is assigned, a list is created
                // here to carry it.
                if (toReturn == null) toReturn = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                toReturn.AddResult("Save", e);
            }
            return toReturn;
        }//end method

        /// <summary>
        /// Refetches the underlying values from the database and regenerates the internal structure. 
        /// </summary>
        public override bool Refresh()
        {
            // Returns true only when the row with this SeqNum was found and reloaded. A missing
            // row or an exception returns false and leaves the object unchanged.
            Boolean toReturn = false;
            try
            {
                using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", SeqNum);

                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            toReturn = true;
                        }//end if we have data
                    }//end using
                }//end using
            }//end try
            catch (Exception e)
            {
                LOG.Error(e);
                toReturn = false;
            }
            return toReturn;
        }//end method

        /// <summary>
        /// Gets the <c>TaxFormAP</c> associated with the input parameters.
        /// </summary>
        ///<param name="SeqNum">Required to fufill the Primary Key.</param>
        /// <returns>null if none exists.</returns>
        public static TaxFormAP Get(Int32 SeqNum)
        {
            // Returns null both when no row has this SeqNum and when the query fails.
            TaxFormAP object_TaxFormAP = null;

            try
            {
                using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    cmd.AddWithValue("@SeqNum", SeqNum);

                    using (var rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            object_TaxFormAP = new TaxFormAP(rs);

                        }//end if we have data
                    }//end using
                }//end using
            }//end try
            catch (Exception e)
            {
                LOG.Error(e);
                object_TaxFormAP = null;
            }
            return object_TaxFormAP;
        }//end method

        /// <summary>
        /// Gets the <c>TaxFormAP</c> associated with the input parameters.
        /// </summary>
        ///<param name="SeqNum">Required to fufill the Primary Key.</param>
        public static List<TaxFormAP> Get(List<Int32> SeqNum)
        {
            List<TaxFormAP> all = new List<TaxFormAP>();

            try
            {
                using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // AddSqlInClause completes the WHERE with an IN test on SeqNum over the given
                    // values. Duplicate keys still match each row only once.
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    cmd.AddSqlInClause("@Param", "[SeqNum]", SeqNum);
                    using (var rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            all.Add(new TaxFormAP(rs));

                        }//end loop
                    }//end using
                }//end using
            }//end try
            catch (Exception e)
            {
                LOG.Error(e);
                all = new List<TaxFormAP>();
            }
            return all;
        }//end method

        /// <summary>
        /// Discards unsaved edits by copying the cached values back into the properties, including
        /// the key.
        /// </summary>
        public void ResetFromCached()
        {
            this.SeqNum = _seqNum;
            this.Supplier = _supplier;
            this.TaxID = _taxID;
            this.Gross = _gross;
            this.TypeOf1099 = _typeOf1099;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
        }


        /// <summary>
        /// Deletes records that match SeqNum.
        /// </summary>
        /// <param name="skipValidation">A flag indicating that you wish to skip validation.</param>
        public override OperationResponseList Delete(Boolean skipValidation = false)
        {
            // Runs validation unless it is skipped, then deletes the row with this SeqNum.
            // PostDelete runs whether or not the delete succeeded.
            OperationResponseList toReturn = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator validator = null;
            try
            {
                using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {

                    //Validate if permitted
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        toReturn.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!toReturn.IsError)
                    {
                        //Required to effectively make the database call.
                        cmd.CommandText = "DELETE FROM [dbo].[TaxFormAP] WHERE [SeqNum]=@SeqNum";
                        cmd.AddWithValue("@SeqNum", SeqNum);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        toReturn.AddResult("Delete", response);
                        PostDelete(toReturn);
                        if (!response.IsError)
                        {
                            // On success the key and audit values are cleared, so the object
                            // counts as new and a later Save inserts it again with the same
                            // Supplier, TaxID and Gross.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;

                        }//end if no error
                    }//end if no problems


                }//end using
            }//end try
            catch (Exception e)
            {
                LOG.Error(e);
                toReturn.AddResult("Delete", e);
            }
            return toReturn;
        }//end method



        /// <summary>
        /// Returns the table name, so every instance prints the same text.
        /// </summary>
        public override string ToString()
        {
            return TABLE;
        }

        /// <summary>
        /// Allows determining whether <c>this</c> is equal to obj.
        /// </summary>
        public override bool Equals(object obj)
        {
            //Implicitly not equal if null.
            if (obj == null)
            {
                return false;
            }
            if (!(obj is TaxFormAP))
            {
                return false;
            }
            TaxFormAP taxformap = (TaxFormAP)obj;
            // Objects compare equal by SeqNum alone, so any two unsaved objects, both with SeqNum
            // 0, are equal whatever their other values.
            if (taxformap.SeqNum != SeqNum)
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            //Will call HahCode on the KeyValue inherently.
            return SeqNum.GetHashCode();
        }

    }//End Class
}//End Namespace
