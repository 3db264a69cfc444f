/*
 * Maps one row of the VWindowCategory table to an object that can load, edit and write back its
 * columns. Each column is held twice: a public property that callers edit, and a private
 * underscore field that caches the value last read from or written to the database. The
 * constructors, Init and Refresh set both copies, while Merge and plain property setters change
 * only the property. Save compares the two copies to build an UPDATE that holds only the changed
 * columns, or runs an INSERT while WindowCategoryID is zero, and then calls Refresh so both copies
 * match the stored row. The Get overloads load rows by key, ResetFromCached undoes edits from the
 * cache, and Delete removes the row and clears the key and audit fields.
 */
namespace Zenlavo.Model.Common
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;
    using System.Timers;

    /// <summary>
    /// Represents a window category row of a project.
    /// </summary>
    public class VWindowCategory : AbstractModel
    {
        /// <summary>
        /// Save, Refresh, Get and Delete catch their exceptions and write them to this logger. They
        /// do not rethrow, so callers see failures only through return values.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(VWindowCategory).FullName);

        /// <summary>
        /// Returned by DefaultFriendlyName. The SQL text below spells out the table name on its own
        /// and does not read this value.
        /// </summary>
        public static readonly string TABLE = "VWindowCategory";
        /// <summary>
        /// One constant per column, in the same order as the columns in BASE_QUERY and the ordinals
        /// that Init reads (WindowCategoryID is 0 and LastChangedDateTime is 19).
        /// </summary>
        public static readonly string CN_WindowCategoryID="WindowCategoryID";
        public static readonly string CN_ProjectID="ProjectID";
        public static readonly string CN_WindowTypeID="WindowTypeID";
        public static readonly string CN_GP="GP";
        public static readonly string CN_Participation="Participation";
        public static readonly string CN_DesignFee="DesignFee";
        public static readonly string CN_Tax="Tax";
        public static readonly string CN_TaxPercent="TaxPercent";
        public static readonly string CN_UserInstalled="UserInstalled";
        public static readonly string CN_ZENLAVOProductID="ZENLAVOProductID";
        public static readonly string CN_AddtlCostPerWin="AddtlCostPerWin";
        public static readonly string CN_EstInstallDate="EstInstallDate";
        public static readonly string CN_UnusedString="UnusedString";
        public static readonly string CN_OEPrtcptn="OEPrtcptn";
        public static readonly string CN_OEPrtcptnRFMSID="OEPrtcptnRFMSID";
        public static readonly string CN_OEPrtcptnProduct="OEPrtcptnProduct";
        public static readonly string CN_InsertedBy="InsertedBy";
        public static readonly string CN_InsertedDateTime="InsertedDateTime";
        public static readonly string CN_LastChangedBy="LastChangedBy";
        public static readonly string CN_LastChangedDateTime="LastChangedDateTime";
        public static readonly int ESTINSTALLDATE_SIZE = 9; // DBTYPE: Date,9
        /// <summary>
        /// Used as the VarChar parameter length when Save binds OEPrtcptnProduct, in both the
        /// UPDATE and the INSERT branch.
        /// </summary>
        public static readonly int OEPRTCPTNPRODUCT_SIZE = 80; // DBTYPE: Varchar,80
        public static readonly int INSERTEDBY_SIZE = 100; // DBTYPE: Varchar,100
        public static readonly int LASTCHANGEDBY_SIZE = 100; // DBTYPE: Varchar,100

        /// <summary>
        /// These cached copies hold the values last loaded from or written to the database. Save
        /// writes a column only when its property differs from its field here, and ResetFromCached
        /// copies these fields back into the properties.
        /// </summary>
        private int _windowCategoryID;
        private int _projectID;
        private int _windowTypeID;
        private double _gP;
        private double _participation;
        private double _designFee;
        private bool _tax;
        private double _taxPercent;
        private bool _userInstalled;
        private int _zenlaVoProductID;
        private double _addtlCostPerWin;
        private Types.Date _estInstallDate;
        private string _unusedString;
        private bool _oEPrtcptn;
        private int _oEPrtcptnRFMSID;
        private string _oEPrtcptnProduct;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// The column order here sets the ordinals that Init reads by position, so any column
        /// added, removed or reordered here must be matched in Init. The trailing space lets
        /// callers append a WHERE clause directly. WITH(NOLOCK) reads without shared locks, so a
        /// fetched row may include changes that are not yet committed.
        /// </summary>
        internal static string BASE_QUERY = @"SELECT [VWindowCategory].[WindowCategoryID],[VWindowCategory].[ProjectID],[VWindowCategory].[WindowTypeID],[VWindowCategory].[GP],[VWindowCategory].[Participation],[VWindowCategory].[DesignFee],[VWindowCategory].[Tax],[VWindowCategory].[TaxPercent],[VWindowCategory].[UserInstalled],[VWindowCategory].[ZENLAVOProductID],[VWindowCategory].[AddtlCostPerWin],[VWindowCategory].[EstInstallDate],[VWindowCategory].[UnusedString],[VWindowCategory].[OEPrtcptn],[VWindowCategory].[OEPrtcptnRFMSID],[VWindowCategory].[OEPrtcptnProduct],[VWindowCategory].[InsertedBy],[VWindowCategory].[InsertedDateTime],[VWindowCategory].[LastChangedBy],[VWindowCategory].[LastChangedDateTime] FROM [dbo].[VWindowCategory] WITH(NOLOCK) ";
        /// <summary>
        /// Gives every property and its cached field the same default, so a new object has no
        /// pending differences. Its WindowCategoryID of 0 makes ExistsInDatabase false, so the
        /// first Save inserts. This is the only constructor path in this class that calls AddOnInit
        /// with true.
        /// </summary>
        public VWindowCategory()
        {
            // The chained assignment sets the field first and then the property to the same value.
            // Changing only one of them would make Save treat the column as edited.
            WindowCategoryID = _windowCategoryID = 0;
            ProjectID = _projectID = 0;
            WindowTypeID = _windowTypeID = 0;
            GP = _gP = 0.0D;
            Participation = _participation = 0.0D;
            DesignFee = _designFee = 0.0D;
            Tax = _tax = false;
            TaxPercent = _taxPercent = 0.0D;
            UserInstalled = _userInstalled = false;
            ZENLAVOProductID = _zenlaVoProductID = 0;
            AddtlCostPerWin = _addtlCostPerWin = 0.0D;
            EstInstallDate = _estInstallDate = null;
            UnusedString = _unusedString = "";
            OEPrtcptn = _oEPrtcptn = false;
            OEPrtcptnRFMSID = _oEPrtcptnRFMSID = 0;
            OEPrtcptnProduct = _oEPrtcptnProduct = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }
        /// <summary>
        /// Copies every column from another instance. With the default clearPrimaryKey of true, the
        /// key stays 0, so saving the copy inserts a new row instead of updating the source row. A
        /// null source returns early and keeps the defaults from this(), and AddOnInit(false) is
        /// skipped in that case.
        /// </summary>
        public VWindowCategory(VWindowCategory vwindowcategory, bool clearPrimaryKey = true) : this()
        {
            if (vwindowcategory == null) { return; }
            // Only when clearPrimaryKey is false does the copy point at the same database row, so
            // its Save updates that row.
            if (!clearPrimaryKey) {  WindowCategoryID = _windowCategoryID = vwindowcategory.WindowCategoryID; }
            ProjectID = _projectID = vwindowcategory.ProjectID;
            WindowTypeID = _windowTypeID = vwindowcategory.WindowTypeID;
            GP = _gP = vwindowcategory.GP;
            Participation = _participation = vwindowcategory.Participation;
            DesignFee = _designFee = vwindowcategory.DesignFee;
            Tax = _tax = vwindowcategory.Tax;
            TaxPercent = _taxPercent = vwindowcategory.TaxPercent;
            UserInstalled = _userInstalled = vwindowcategory.UserInstalled;
            ZENLAVOProductID = _zenlaVoProductID = vwindowcategory.ZENLAVOProductID;
            AddtlCostPerWin = _addtlCostPerWin = vwindowcategory.AddtlCostPerWin;
            EstInstallDate = _estInstallDate = vwindowcategory.EstInstallDate;
            UnusedString = _unusedString = vwindowcategory.UnusedString;
            OEPrtcptn = _oEPrtcptn = vwindowcategory.OEPrtcptn;
            OEPrtcptnRFMSID = _oEPrtcptnRFMSID = vwindowcategory.OEPrtcptnRFMSID;
            OEPrtcptnProduct = _oEPrtcptnProduct = vwindowcategory.OEPrtcptnProduct;
            InsertedBy = _insertedBy = vwindowcategory.InsertedBy;
            InsertedDateTime = _insertedDateTime = vwindowcategory.InsertedDateTime;
            LastChangedBy = _lastChangedBy = vwindowcategory.LastChangedBy;
            LastChangedDateTime = _lastChangedDateTime = vwindowcategory.LastChangedDateTime;
            AddOnInit(false);
        }
        /// <summary>
        /// The reader must already sit on a row whose columns follow BASE_QUERY's order. Both Get
        /// overloads build their results through this constructor.
        /// </summary>
        internal VWindowCategory(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }
        /// <summary>
        /// Reads by ordinal, not by name, and sets both each property and its cache, so afterwards
        /// the object shows no pending changes. Only ordinals 17 and 19 go through the nullable
        /// date helper. The other typed SqlDataReader getters throw if their column holds NULL, and
        /// any such exception reaches the caller's catch block.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            WindowCategoryID = _windowCategoryID = rs.GetInt32(0);
            ProjectID = _projectID = rs.GetInt32(1);
            WindowTypeID = _windowTypeID = rs.GetInt32(2);
            GP = _gP = rs.GetDouble(3);
            Participation = _participation = rs.GetDouble(4);
            DesignFee = _designFee = rs.GetDouble(5);
            // Tax, UserInstalled and OEPrtcptn are read as byte columns and converted to bool
            // through the ConvertType helper.
            Tax = _tax = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(6), false);
            TaxPercent = _taxPercent = rs.GetDouble(7);
            UserInstalled = _userInstalled = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(8), false);
            ZENLAVOProductID = _zenlaVoProductID = rs.GetInt32(9);
            AddtlCostPerWin = _addtlCostPerWin = rs.GetDouble(10);
            // EstInstallDate is read with GetString and parsed by Types.Date.DateFromString, not
            // read as a native date.
            EstInstallDate = _estInstallDate = Types.Date.DateFromString(rs.GetString(11));
            // Every varchar column is passed through EvalStringIgnoreTab before it is stored in
            // the property and the cache.
            UnusedString = _unusedString = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(12));
            OEPrtcptn = _oEPrtcptn = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(13), false);
            OEPrtcptnRFMSID = _oEPrtcptnRFMSID = rs.GetInt32(14);
            OEPrtcptnProduct = _oEPrtcptnProduct = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(15));
            InsertedBy = _insertedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(16));
            InsertedDateTime = _insertedDateTime = Utility.SqlHelper.GetNullableDate(rs, 17);
            LastChangedBy = _lastChangedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(18));
            LastChangedDateTime = _lastChangedDateTime = Utility.SqlHelper.GetNullableDate(rs, 19);
        }
        /// <summary>
        /// Copies another instance's values into the properties only. The cached fields and the key
        /// stay as they are, so the next Save updates this object's row with whatever now differs.
        /// The audit properties are copied too. Save never writes them, but it uses
        /// LastChangedDateTime in its concurrency check, so merging a row with a different
        /// timestamp changes which version the UPDATE expects to find.
        /// </summary>
        public void Merge(VWindowCategory vwindowcategory)
        {
            if (vwindowcategory == null)
            {
                AddOnInit(false);
                return;
            }
            ProjectID = vwindowcategory.ProjectID;
            WindowTypeID = vwindowcategory.WindowTypeID;
            GP = vwindowcategory.GP;
            Participation = vwindowcategory.Participation;
            DesignFee = vwindowcategory.DesignFee;
            Tax = vwindowcategory.Tax;
            TaxPercent = vwindowcategory.TaxPercent;
            UserInstalled = vwindowcategory.UserInstalled;
            ZENLAVOProductID = vwindowcategory.ZENLAVOProductID;
            AddtlCostPerWin = vwindowcategory.AddtlCostPerWin;
            EstInstallDate = vwindowcategory.EstInstallDate;
            UnusedString = vwindowcategory.UnusedString;
            OEPrtcptn = vwindowcategory.OEPrtcptn;
            OEPrtcptnRFMSID = vwindowcategory.OEPrtcptnRFMSID;
            OEPrtcptnProduct = vwindowcategory.OEPrtcptnProduct;
            InsertedBy = vwindowcategory.InsertedBy;
            InsertedDateTime = vwindowcategory.InsertedDateTime;
            LastChangedBy = vwindowcategory.LastChangedBy;
            LastChangedDateTime = vwindowcategory.LastChangedDateTime;
            AddOnInit(false);
        }
        // Properties
        public int WindowCategoryID{get; internal set;}
        /// <summary>
        /// Public setters change only the property. The difference from the cached field is what
        /// makes Save include the column.
        /// </summary>
        public int ProjectID{get; set;}
        public int WindowTypeID{get; set;}
        public double GP{get; set;}
        public double Participation{get; set;}
        public double DesignFee{get; set;}
        public bool Tax{get; set;}
        public double TaxPercent{get; set;}
        public bool UserInstalled{get; set;}
        public int ZENLAVOProductID{get; set;}
        public double AddtlCostPerWin{get; set;}
        public Types.Date EstInstallDate{get; set;}
        public string UnusedString{get; set;}
        public bool OEPrtcptn{get; set;}
        public int OEPrtcptnRFMSID{get; set;}
        public string OEPrtcptnProduct{get; set;}
        /// <summary>
        /// The four audit properties have internal setters. Save's INSERT and UPDATE never write
        /// them, so they change only when Init reads them back or when Delete clears them.
        /// </summary>
        public string InsertedBy{get; internal set;}
        public DateTime? InsertedDateTime{get; internal set;}
        public string LastChangedBy{get; internal set;}
        public DateTime? LastChangedDateTime{get; internal set;}
        /// <summary>
        /// Zero means the row has not been saved yet. Save uses this check to choose between the
        /// UPDATE and INSERT branches, and the key becomes nonzero once an insert returns its
        /// identity.
        /// </summary>
        public override bool ExistsInDatabase { get { return WindowCategoryID != 0; } }
        public override bool IsInsert { get { return !ExistsInDatabase; } }
        /// <summary>
        /// The key as text, for example "0" for a row that has not been inserted.
        /// </summary>
        public override string DefaultFriendlyIdentity { get { return WindowCategoryID.ToString(); } }
        public override string DefaultFriendlyName { get { return TABLE; } }

        /// <summary>
        /// Creates the response list, runs PreSave, validates unless skipValidation is set, and,
        /// only if nothing is reported as an error, runs the SQL and PostSave. PostSave does not
        /// run when validation fails. Any exception is logged and added as a "Save" result, so the
        /// method returns a response list instead of throwing.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList r = null;
            try
            {
                Zenlavo.Model.Validation.IDataValidator dataValidator = null;
                // The command from DbLogon is disposed when this block ends, whichever branch
                // runs.
                using (var command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        r = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(r, skipValidation);

                         // Validate object
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            r.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        if (!r.IsError)
                        {
                            // first decides whether a comma goes before the next assignment, and
                            // foundDifference decides whether the statement runs at all. For
                            // example, if only GP and Tax changed, the text becomes "UPDATE
                            // [dbo].[VWindowCategory] SET [GP]=@GP,[Tax]=@Tax WHERE ...".
                            bool first = true;
                            bool foundDifference = false;
                            // Only editable columns are compared. The key and the four audit
                            // columns never appear in the SET list.
                            command.CommandText = "UPDATE [dbo].[VWindowCategory] SET ";
                            if (ProjectID != _projectID)
                            {
                                command.CommandText += (first ? "" : ",") + "[ProjectID]=@ProjectID";
                                Utility.SqlHelper.AddWithValue(command, "@ProjectID", ProjectID);
                                foundDifference = true;
                                first = false;
                            }
                            if (WindowTypeID != _windowTypeID)
                            {
                                command.CommandText += (first ? "" : ",") + "[WindowTypeID]=@WindowTypeID";
                                Utility.SqlHelper.AddWithValue(command, "@WindowTypeID", WindowTypeID);
                                foundDifference = true;
                                first = false;
                            }
                            // The double columns are compared exactly, so any change in the bits
                            // of the value counts as a difference.
                            if (GP != _gP)
                            {
                                command.CommandText += (first ? "" : ",") + "[GP]=@GP";
                                Utility.SqlHelper.AddWithValue(command, "@GP", GP);
                                foundDifference = true;
                                first = false;
                            }
                            if (Participation != _participation)
                            {
                                command.CommandText += (first ? "" : ",") + "[Participation]=@Participation";
                                Utility.SqlHelper.AddWithValue(command, "@Participation", Participation);
                                foundDifference = true;
                                first = false;
                            }
                            if (DesignFee != _designFee)
                            {
                                command.CommandText += (first ? "" : ",") + "[DesignFee]=@DesignFee";
                                Utility.SqlHelper.AddWithValue(command, "@DesignFee", DesignFee);
                                foundDifference = true;
                                first = false;
                            }
                            if (Tax != _tax)
                            {
                                command.CommandText += (first ? "" : ",") + "[Tax]=@Tax";
                                Utility.SqlHelper.AddWithValue(command, "@Tax", Tax);
                                foundDifference = true;
                                first = false;
                            }
                            if (TaxPercent != _taxPercent)
                            {
                                command.CommandText += (first ? "" : ",") + "[TaxPercent]=@TaxPercent";
                                Utility.SqlHelper.AddWithValue(command, "@TaxPercent", TaxPercent);
                                foundDifference = true;
                                first = false;
                            }
                            if (UserInstalled != _userInstalled)
                            {
                                command.CommandText += (first ? "" : ",") + "[UserInstalled]=@UserInstalled";
                                Utility.SqlHelper.AddWithValue(command, "@UserInstalled", UserInstalled);
                                foundDifference = true;
                                first = false;
                            }
                            if (ZENLAVOProductID != _zenlaVoProductID)
                            {
                                command.CommandText += (first ? "" : ",") + "[ZENLAVOProductID]=@ZENLAVOProductID";
                                Utility.SqlHelper.AddWithValue(command, "@ZENLAVOProductID", ZENLAVOProductID);
                                foundDifference = true;
                                first = false;
                            }
                            if (AddtlCostPerWin != _addtlCostPerWin)
                            {
                                command.CommandText += (first ? "" : ",") + "[AddtlCostPerWin]=@AddtlCostPerWin";
                                Utility.SqlHelper.AddWithValue(command, "@AddtlCostPerWin", AddtlCostPerWin);
                                foundDifference = true;
                                first = false;
                            }
                            if (EstInstallDate != _estInstallDate)
                            {
                                command.CommandText += (first ? "" : ",") + "[EstInstallDate]=@EstInstallDate";
                                Utility.SqlHelper.AddWithValue(command, "@EstInstallDate", EstInstallDate);
                                foundDifference = true;
                                first = false;
                            }
                            // The string columns are bound through EvalSqlString with allowNull
                            // false and forceUpperCase true. The comparison, though, uses the
                            // property text as it stands.
                            if (UnusedString != _unusedString)
                            {
                                command.CommandText += (first ? "" : ",") + "[UnusedString]=@UnusedString";
                                // The parameter is typed as Char of length 1.
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@UnusedString", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(allowNull: false, forceUpperCase: true, value: UnusedString));
                                foundDifference = true;
                                first = false;
                            }
                            if (OEPrtcptn != _oEPrtcptn)
                            {
                                command.CommandText += (first ? "" : ",") + "[OEPrtcptn]=@OEPrtcptn";
                                Utility.SqlHelper.AddWithValue(command, "@OEPrtcptn", OEPrtcptn);
                                foundDifference = true;
                                first = false;
                            }
                            if (OEPrtcptnRFMSID != _oEPrtcptnRFMSID)
                            {
                                command.CommandText += (first ? "" : ",") + "[OEPrtcptnRFMSID]=@OEPrtcptnRFMSID";
                                Utility.SqlHelper.AddWithValue(command, "@OEPrtcptnRFMSID", OEPrtcptnRFMSID);
                                foundDifference = true;
                                first = false;
                            }
                            if (OEPrtcptnProduct != _oEPrtcptnProduct)
                            {
                                command.CommandText += (first ? "" : ",") + "[OEPrtcptnProduct]=@OEPrtcptnProduct";
                                // Bound as VarChar with a length of OEPRTCPTNPRODUCT_SIZE, which
                                // is 80.
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@OEPrtcptnProduct", System.Data.SqlDbType.VarChar, OEPRTCPTNPRODUCT_SIZE, AbstractBaseModel.EvalSqlString(allowNull: false, forceUpperCase: true, value: OEPrtcptnProduct));
                                foundDifference = true;
                                first = false;
                            }
                            // The WHERE clause is appended even when the SET list is empty. That
                            // text is never run, because foundDifference stays false in that case.
                            command.CommandText += " WHERE [WindowCategoryID]=@WindowCategoryID ";
                            Utility.SqlHelper.AddWithValue(command, "@WindowCategoryID", WindowCategoryID);
                            // Optimistic concurrency check: the row is matched only if its
                            // LastChangedDateTime still equals the property's value. When the
                            // value is null, IS NULL is used because "= NULL" never matches in
                            // SQL. If another writer changed the timestamp, the UPDATE affects
                            // zero rows instead of the one passed as expectedRowsAffected.
                            if (!LastChangedDateTime.HasValue)
                            {
                                command.CommandText+="AND [LastChangedDateTime] IS NULL";
                            }else
                            {
                                command.CommandText+="AND [LastChangedDateTime]=@LastChangedDateTime";
                                Utility.SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // With no differences, no SQL runs, no "Save" result is added and
                            // Refresh is skipped, but PostSave still runs.
                            if (foundDifference)
                            {
                                var sr = Utility.SqlHelper.ExecuteUpdateWithErrorReporting(command,expectedRowsAffected:1);
                                r.AddResult("Save",sr);
                                // A successful update is followed by a reload of both the
                                // properties and the cache from the stored row. This picks up the
                                // audit columns and clears the pending differences.
                                if (!sr.IsError) { Refresh(); }
                            }
                            PostSave(r, skipValidation);
                        }
                    }
                    else
                    {
                        r = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(r, skipValidation);

                        // Validate object
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            r.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!r.IsError)
                        {
                            // Writes every column except the identity key and the four audit
                            // columns. Unlike UPDATE, it sends all values whether or not they
                            // changed.
                            command.CommandText = "INSERT INTO [dbo].[VWindowCategory] ([ProjectID],[WindowTypeID],[GP],[Participation],[DesignFee],[Tax],[TaxPercent],[UserInstalled],[ZENLAVOProductID],[AddtlCostPerWin],[EstInstallDate],[UnusedString],[OEPrtcptn],[OEPrtcptnRFMSID],[OEPrtcptnProduct]) VALUES (@ProjectID,@WindowTypeID,@GP,@Participation,@DesignFee,@Tax,@TaxPercent,@UserInstalled,@ZENLAVOProductID,@AddtlCostPerWin,@EstInstallDate,@UnusedString,@OEPrtcptn,@OEPrtcptnRFMSID,@OEPrtcptnProduct)";
                            Utility.SqlHelper.AddWithValue(command, "@ProjectID", ProjectID);
                            Utility.SqlHelper.AddWithValue(command, "@WindowTypeID", WindowTypeID);
                            Utility.SqlHelper.AddWithValue(command, "@GP", GP);
                            Utility.SqlHelper.AddWithValue(command, "@Participation", Participation);
                            Utility.SqlHelper.AddWithValue(command, "@DesignFee", DesignFee);
                            Utility.SqlHelper.AddWithValue(command, "@Tax", Tax);
                            Utility.SqlHelper.AddWithValue(command, "@TaxPercent", TaxPercent);
                            Utility.SqlHelper.AddWithValue(command, "@UserInstalled", UserInstalled);
                            Utility.SqlHelper.AddWithValue(command, "@ZENLAVOProductID", ZENLAVOProductID);
                            Utility.SqlHelper.AddWithValue(command, "@AddtlCostPerWin", AddtlCostPerWin);
                            Utility.SqlHelper.AddWithValue(command, "@EstInstallDate", EstInstallDate);
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@UnusedString", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(allowNull: false, forceUpperCase: true, value: UnusedString));
                            Utility.SqlHelper.AddWithValue(command, "@OEPrtcptn", OEPrtcptn);
                            Utility.SqlHelper.AddWithValue(command, "@OEPrtcptnRFMSID", OEPrtcptnRFMSID);
                            Zenlavo.Utility.SqlHelper.AddWithValue(command, "@OEPrtcptnProduct", System.Data.SqlDbType.VarChar, OEPRTCPTNPRODUCT_SIZE, AbstractBaseModel.EvalSqlString(allowNull: false, forceUpperCase: true, value: OEPrtcptnProduct));
                            // On success, the returned identity becomes the key, and Refresh then
                            // loads the full row by that key. From then on ExistsInDatabase is
                            // true, so the next Save updates.
                            var sr = Utility.SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            r.AddResult("Save", sr);
                            if (!sr.IsError)
                            {
                                WindowCategoryID = sr.Identity;
                                Refresh();
                            }
                            PostSave(r, skipValidation);
                        }
                    }
                } // using command
            } catch (Exception e)
            {
                LOG.Error(e);
                // r is still null only if the exception came before either branch created it, for
                // example while getting the command. In that case the operation is taken from the
                // current key.
                if (r == null) r = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                r.AddResult("Save", e);
            }

            return r;
        }


        /// <summary>
        /// Reloads this object by its current key and returns true only if a row was read. If no
        /// row is found, including for key 0, or if an exception is logged, it returns false and
        /// leaves the object unchanged.
        /// </summary>
        public override bool Refresh()
        {
            bool toReturn = false;
            try
            {
                using (var command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [WindowCategoryID]=@WindowCategoryID";
                    Utility.SqlHelper.AddWithValue(command, "@WindowCategoryID", WindowCategoryID);
                    using (var rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            toReturn = true;
                        }
                    }
                } // using command
            }
            catch (Exception e)
            {
                LOG.Error(e);
                toReturn = false;
            }
            return toReturn;
        }


        /// <summary>
        /// Gets VWindowCategory object when given WindowCategoryID
        /// </summary>
        /// <param name="WindowCategoryID">The WindowCategoryID of the VWindowCategory object</param>
        /// <returns>An object that represents the given WindowCategoryID</returns>
        public static VWindowCategory Get(int WindowCategoryID)
        {
            // Returns null both when no row has the key and when an exception occurs, so callers
            // cannot tell those cases apart.
            VWindowCategory tee = null;
            try
            {
                using (var command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [WindowCategoryID]=@WindowCategoryID";
                    Utility.SqlHelper.AddWithValue(command, "@WindowCategoryID", WindowCategoryID);
                    using (var rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            tee = new VWindowCategory(rs);
                        }
                    }
                } // using command
            }
            catch (Exception e)
            {
                LOG.Error(e);
                tee = null;
            }
            return tee;
        }
        /// <summary>
        /// Gets VWindowCategory object when given a list of WindowCategoryID
        /// </summary>
        /// <param name="WindowCategoryID">A list containing one or more WindowCategoryID</param>
        /// <returns>A collection objects that represents the given WindowCategoryID list</returns>
        public static List<VWindowCategory> Get(List<int> WindowCategoryID)
        {
            List<VWindowCategory> toReturn = new List<VWindowCategory>();
            try
            {
                using (var command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE ";

                    Zenlavo.Utility.SqlHelper.AddSqlInClause(command, "@Param", "[WindowCategoryID]", WindowCategoryID);
                    using (var rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            toReturn.Add(new VWindowCategory(rs));
                        }
                    }
                } // using command
            }
            catch (Exception e)
            {
                LOG.Error(e);
                toReturn = new List<VWindowCategory>();
            }
            return toReturn;
        }



        /// <summary>
        /// Resets all values on this object to cached values. Makes this object equal to the database.
        /// </summary>
        public void ResetFromCached()
        {
            WindowCategoryID = _windowCategoryID;
            ProjectID = _projectID;
            WindowTypeID = _windowTypeID;
            GP = _gP;
            Participation = _participation;
            DesignFee = _designFee;
            Tax = _tax;
            TaxPercent = _taxPercent;
            UserInstalled = _userInstalled;
            ZENLAVOProductID = _zenlaVoProductID;
            AddtlCostPerWin = _addtlCostPerWin;
            EstInstallDate = _estInstallDate;
            UnusedString = _unusedString;
            OEPrtcptn = _oEPrtcptn;
            OEPrtcptnRFMSID = _oEPrtcptnRFMSID;
            OEPrtcptnProduct = _oEPrtcptnProduct;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes the current object from the db. The in memory object will still remain, but properties may need to be reset.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList r = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Zenlavo.Model.Validation.IDataValidator dataValidator = null;
            try
            {
                using (var command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // Validate object
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        r.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!r.IsError)
                    {
                        command.CommandText = "DELETE FROM [dbo].[VWindowCategory] WHERE [WindowCategoryID]=@WindowCategoryID";
                        Utility.SqlHelper.AddWithValue(command, "@WindowCategoryID", WindowCategoryID);
                        var sr = Utility.SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        r.AddResult("Delete",sr);
                        PostDelete(r);
                        if (!sr.IsError)
                        {
                            // On success, the key and audit values are cleared in both the
                            // property and the cache, which makes ExistsInDatabase false. The
                            // other column values remain, so a later Save inserts them as a new
                            // row.
                            WindowCategoryID = _windowCategoryID = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                } // using command
            } catch (Exception e)
            {
                LOG.Error(e);
                r.AddResult("Delete",e);
            }

            return r;
        }

        /// <summary>
        /// Returns the fixed table name, not the key, so instances cannot be told apart by this
        /// text.
        /// </summary>
        public override string ToString()
        {
            return "VWindowCategory";
        }
        /// <summary>
        /// Equality uses only WindowCategoryID, so two unsaved objects with key 0 are equal
        /// whatever their other values.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is VWindowCategory && ((VWindowCategory)obj).WindowCategoryID == WindowCategoryID;
        }
        /// <summary>
        /// Matches Equals by hashing only the key. Because Save sets the key on insert and Delete
        /// resets it to 0, the hash of an instance changes at those points.
        /// </summary>
        public override int GetHashCode()
        {
            return WindowCategoryID.GetHashCode();
        }
    }
}
