/*
 * Maps one row of the dbo.YWindow table to an object and writes it back through SQL Server
 * commands. Each column has a public property for the current value and a private field holding
 * the value last loaded or saved. Init fills both from a reader whose ordinals follow BASE_QUERY,
 * and Save compares them to decide what to write. Save inserts when HBWindowID is 0; otherwise it
 * updates only the changed columns, guarded by a LastChangedDateTime match, and then calls Refresh
 * so both copies again hold the stored row. The static Get methods and Refresh read through
 * BASE_QUERY, Delete removes the row by ID, and ResetFromCached drops unsaved edits.
 */
namespace Zenlavo.Model.Common
{
    using NLog;
    using Zenlavo.Database;
    using Zenlavo.Model.Validation;
    using Zenlavo.Utility;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// Row model for YWindow. HBWindowID is the identity key: 0 means the object has no row yet.
    /// That value switches Save between insert and update, and it is also what Equals and
    /// GetHashCode use. The four audit properties have internal setters, and Save never sends them
    /// to the database; their stored values come back through Init.
    /// </summary>
    public class YWindow : AbstractModel
    {
        /// <summary>
        /// Shared by every instance. Each catch block in this class logs its exception here before
        /// turning the failure into a return value.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Table name, also returned as DefaultFriendlyName and by ToString, so every instance
        /// prints the same text whatever its ID.
        /// </summary>
        public static readonly string TABLE = "YWindow";
        /// <summary>
        /// Column-name constants, one for each column selected by BASE_QUERY and in the same order.
        /// </summary>
        public static readonly string CN_HBWindowID = "HBWindowID";
        public static readonly string CN_HomeBuyerID = "HomeBuyerID";
        public static readonly string CN_Scenario = "Scenario";
        public static readonly string CN_WindowID = "WindowID";
        public static readonly string CN_Area = "Area";
        public static readonly string CN_Window = "Window";
        public static readonly string CN_WindowCategoryID = "WindowCategoryID";
        public static readonly string CN_WindowTypeID = "WindowTypeID";
        public static readonly string CN_WindowType = "WindowType";
        public static readonly string CN_Color = "Color";
        public static readonly string CN_Details = "Details";
        public static readonly string CN_Print = "Print";
        public static readonly string CN_BuyerPrice = "BuyerPrice";
        public static readonly string CN_Completed = "Completed";
        public static readonly string CN_UnusedString = "UnusedString";
        public static readonly string CN_ScenarioNum = "ScenarioNum";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// Character lengths passed as the parameter size for the VarChar columns in Save. For
        /// example, Scenario is sent as VarChar(15) and Area as VarChar(50). UnusedString is sent
        /// as Char with a literal size of 1 rather than one of these constants.
        /// </summary>
        public static readonly int SCENARIO_SIZE = 15;
        public static readonly int AREA_SIZE = 50;
        public static readonly int WINDOWTYPE_SIZE = 80;
        public static readonly int COLOR_SIZE = 80;
        public static readonly int DETAILS_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        /// <summary>
        /// Cached copies of the column values as last loaded, copied or saved. The matching public
        /// properties hold the current, possibly edited values. Save's update branch writes a
        /// column only when its property differs from its cached field, and ResetFromCached copies
        /// these fields back over the properties.
        /// </summary>
        private int _hBWindowID;
        private int _homeBuyerID;
        private string _scenario;
        private int _windowID;
        private string _area;
        private int _window;
        private int _windowCategoryID;
        private int _windowTypeID;
        private string _windowType;
        private string _color;
        private string _details;
        private bool _print;
        private double _buyerPrice;
        private bool _completed;
        private string _unusedString;
        private bool _scenarioNum;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        /// <summary>
        /// Column order here fixes the ordinals that Init reads, from 0 for HBWindowID through 19
        /// for LastChangedDateTime. Adding, removing or reordering a column means renumbering Init
        /// to match.
        /// </summary>
        internal static string BASE_QUERY =
            "SELECT [YWindow].[HBWindowID]," + 
                   "[YWindow].[HomeBuyerID]," + 
                   "[YWindow].[Scenario]," + 
                   "[YWindow].[WindowID]," + 
                   "[YWindow].[Area]," + 
                   "[YWindow].[Window]," + 
                   "[YWindow].[WindowCategoryID]," + 
                   "[YWindow].[WindowTypeID]," + 
                   "[YWindow].[WindowType]," + 
                   "[YWindow].[Color]," + 
                   "[YWindow].[Details]," + 
                   "[YWindow].[Print]," + 
                   "[YWindow].[BuyerPrice]," + 
                   "[YWindow].[Completed]," + 
                   "[YWindow].[UnusedString]," + 
                   "[YWindow].[ScenarioNum]," + 
                   "[YWindow].[InsertedBy]," + 
                   "[YWindow].[InsertedDateTime]," + 
                   "[YWindow].[LastChangedBy]," + 
                   "[YWindow].[LastChangedDateTime] " + 
               "FROM [dbo].[YWindow] WITH(NOLOCK) ";

        /// <summary>
        /// Starts a detached object. Every cached field and property gets the same default (0,
        /// empty string, false or null), so no column counts as changed, and HBWindowID 0 makes
        /// ExistsInDatabase false. AddOnInit(true) runs here. The reader constructor, and the copy
        /// constructor when given a non-null source, call this one first and then call
        /// AddOnInit(false) themselves.
        /// </summary>
        public YWindow() : base()
        {
            this._hBWindowID = 0;
            this.HBWindowID = this._hBWindowID;
            this._homeBuyerID = 0;
            this.HomeBuyerID = this._homeBuyerID;
            // One empty string serves as the default for every text column, both cached and
            // current.
            string str = "";
            this._scenario = str;
            this.Scenario = str;
            this._windowID = 0;
            this.WindowID = this._windowID;
            this._area = str;
            this.Area = str;
            this._window = 0;
            this.Window = this._window;
            this._windowCategoryID = 0;
            this.WindowCategoryID = this._windowCategoryID;
            this._windowTypeID = 0;
            this.WindowTypeID = this._windowTypeID;
            this._windowType = str;
            this.WindowType = str;
            this._color = str;
            this.Color = str;
            this._details = str;
            this.Details = str;
            this._print = false;
            this.Print = this._print;
            this._buyerPrice = 0.0;
            this.BuyerPrice = this._buyerPrice;
            this._completed = false;
            this.Completed = this._completed;
            this._unusedString = str;
            this.UnusedString = str;
            this._scenarioNum = false;
            this.ScenarioNum = this._scenarioNum;
            this._insertedBy = str;
            this.InsertedBy = this._insertedBy;
            this._insertedDateTime = null;
            this.InsertedDateTime = this._insertedDateTime;
            this._lastChangedBy = str;
            this.LastChangedBy = this._lastChangedBy;
            this._lastChangedDateTime = null;
            this.LastChangedDateTime = this._lastChangedDateTime;
            base.AddOnInit(true);
        }

        /// <summary>
        /// Copies every column from ywindow into both the cached fields and the properties, so the
        /// copy starts with no pending changes. With clearPrimaryKey left true, HBWindowID stays 0
        /// from this(), so saving the copy inserts a new row instead of updating the source's row.
        /// Pass false to keep the source's ID. A null source leaves the defaults from this() in
        /// place and skips the second AddOnInit call.
        /// </summary>
        public YWindow(YWindow ywindow, bool clearPrimaryKey = true) : this()
        {
            if (ywindow != null)
            {
                if (!clearPrimaryKey)
                {
                    this.HBWindowID = this._hBWindowID = ywindow.HBWindowID;
                }
                this.HomeBuyerID = this._homeBuyerID = ywindow.HomeBuyerID;
                this.Scenario = this._scenario = ywindow.Scenario;
                this.WindowID = this._windowID = ywindow.WindowID;
                this.Area = this._area = ywindow.Area;
                this.Window = this._window = ywindow.Window;
                this.WindowCategoryID = this._windowCategoryID = ywindow.WindowCategoryID;
                this.WindowTypeID = this._windowTypeID = ywindow.WindowTypeID;
                this.WindowType = this._windowType = ywindow.WindowType;
                this.Color = this._color = ywindow.Color;
                this.Details = this._details = ywindow.Details;
                this.Print = this._print = ywindow.Print;
                this.BuyerPrice = this._buyerPrice = ywindow.BuyerPrice;
                this.Completed = this._completed = ywindow.Completed;
                this.UnusedString = this._unusedString = ywindow.UnusedString;
                this.ScenarioNum = this._scenarioNum = ywindow.ScenarioNum;
                this.InsertedBy = this._insertedBy = ywindow.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = ywindow.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = ywindow.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = ywindow.LastChangedDateTime;
                base.AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an instance from the current row of a reader the caller has already advanced with
        /// Read(). The columns must be in BASE_QUERY order, as both Get overloads provide.
        /// </summary>
        internal YWindow(SqlDataReader rs) : this()
        {
            this.Init(rs);
            base.AddOnInit(false);
        }

        /// <summary>
        /// Loads the current reader row into both the properties and the cached fields, so after a
        /// load or Refresh no column counts as changed. Ordinals 0 to 19 follow BASE_QUERY. Text
        /// columns pass through Utilities.EvalStringIgnoreTab. The byte columns Print, Completed
        /// and ScenarioNum go through ConvertType&lt;bool&gt; with false passed as the second
        /// argument. Only the two date columns use SqlHelper.GetNullableDate; the rest use
        /// SqlDataReader's typed getters, which throw on a NULL value.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            this.HBWindowID = this._hBWindowID = rs.GetInt32(0);
            this.HomeBuyerID = this._homeBuyerID = rs.GetInt32(1);
            this.Scenario = this._scenario = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.WindowID = this._windowID = rs.GetInt32(3);
            this.Area = this._area = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.Window = this._window = rs.GetInt32(5);
            this.WindowCategoryID = this._windowCategoryID = rs.GetInt32(6);
            this.WindowTypeID = this._windowTypeID = rs.GetInt32(7);
            this.WindowType = this._windowType = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            this.Color = this._color = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            this.Details = this._details = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            this.Print = this._print = Utilities.ConvertType<bool>(rs.GetByte(11), false);
            this.BuyerPrice = this._buyerPrice = rs.GetDouble(12);
            this.Completed = this._completed = Utilities.ConvertType<bool>(rs.GetByte(13), false);
            this.UnusedString = this._unusedString = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            this.ScenarioNum = this._scenarioNum = Utilities.ConvertType<bool>(rs.GetByte(15), false);
            this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 17);
            this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 19);
        }

        /// <summary>
        /// Copies every value except HBWindowID from ywindow into the properties only, leaving the
        /// cached fields untouched. A later Save on this object therefore sends each column whose
        /// value now differs from what was loaded. The audit properties are copied too. Save does
        /// not write them, but LastChangedDateTime feeds the update's WHERE clause, so after a
        /// merge the concurrency check uses ywindow's timestamp. AddOnInit(false) runs even when
        /// ywindow is null.
        /// </summary>
        public void Merge(YWindow ywindow)
        {
            if (ywindow != null)
            {
                this.HomeBuyerID = ywindow.HomeBuyerID;
                this.Scenario = ywindow.Scenario;
                this.WindowID = ywindow.WindowID;
                this.Area = ywindow.Area;
                this.Window = ywindow.Window;
                this.WindowCategoryID = ywindow.WindowCategoryID;
                this.WindowTypeID = ywindow.WindowTypeID;
                this.WindowType = ywindow.WindowType;
                this.Color = ywindow.Color;
                this.Details = ywindow.Details;
                this.Print = ywindow.Print;
                this.BuyerPrice = ywindow.BuyerPrice;
                this.Completed = ywindow.Completed;
                this.UnusedString = ywindow.UnusedString;
                this.ScenarioNum = ywindow.ScenarioNum;
                this.InsertedBy = ywindow.InsertedBy;
                this.InsertedDateTime = ywindow.InsertedDateTime;
                this.LastChangedBy = ywindow.LastChangedBy;
                this.LastChangedDateTime = ywindow.LastChangedDateTime;
            }
            base.AddOnInit(false);
        }

        /// <summary>
        /// A row is taken to exist once HBWindowID is nonzero; no query is run. Save's insert
        /// branch sets the ID from the returned identity, and Delete sets it back to 0.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return (0 != HBWindowID);
            }
        }

        /// <summary>
        /// Always the opposite of ExistsInDatabase, so an object with HBWindowID 0 saves as an
        /// insert.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// The identity key as text; an unsaved object gives "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return HBWindowID.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        /// <summary>
        /// Writes this object and returns the collected results. PreSave runs first, then
        /// validation for the chosen operation unless skipValidation is set. If the results then
        /// hold an error, no SQL runs and PostSave is skipped. After a successful write, Refresh
        /// reloads the row and resets the cached fields, so the next Save sees no changes. Any
        /// exception is logged and added to the results instead of propagating, so callers must
        /// inspect the returned list.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList results = null;
            IDataValidator validator = null;
            try
            {
                // The command comes from DbLogon.SqlCommand and is disposed when this block ends.
                // Whichever branch runs adds its parameters to this one command.
                using (SqlCommand aCmd = DbLogon.SqlCommand)
                {
                    // Update branch, taken when HBWindowID is nonzero.
                    if (this.ExistsInDatabase)
                    {
                        results = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        this.PreSave(results, skipValidation);
                        if (!skipValidation)
                        {
                            validator = base.GetDataValidator();
                            results.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!results.IsError)
                        {
                            // first is true until the first changed column is added, so only later
                            // columns get a leading comma. changed records whether any column
                            // changed at all.
                            bool first = true;
                            bool changed = false;
                            // Each block below appends one assignment for each column whose
                            // property differs from its cached field, in the same order as the
                            // INSERT column list. Example: if only Color and Print changed on a
                            // row with a stored timestamp, the final text is UPDATE
                            // [dbo].[YWindow] SET [Color]=@Color,[Print]=@Print WHERE
                            // [HBWindowID]=@HBWindowID AND
                            // [LastChangedDateTime]=@LastChangedDateTime. HBWindowID and the audit
                            // columns never appear in the SET list.
                            aCmd.CommandText = "UPDATE [dbo].[YWindow] SET ";
                            if (this.HomeBuyerID != this._homeBuyerID)
                            {
                                aCmd.CommandText = aCmd.CommandText + (!first ? "," : "") + "[HomeBuyerID]=@HomeBuyerID";
                                SqlHelper.AddWithValue(aCmd, "@HomeBuyerID", this.HomeBuyerID);
                                changed = true;
                                first = false;
                            }
                            // Strings are compared with C#'s != operator, which is ordinal value
                            // equality. A change in letter case or trailing spaces still counts as
                            // a change, and null differs from an empty string.
                            if (this.Scenario != this._scenario)
                            {
                                aCmd.CommandText = aCmd.CommandText + (!first ? "," : "") + "[Scenario]=@Scenario";
                                // Text parameters are typed VarChar with the column's size
                                // constant, and each value first passes through
                                // AbstractBaseModel.EvalSqlString. The insert branch uses the same
                                // conversion, so both paths send the same form.
                                SqlHelper.AddWithValue(aCmd, "@Scenario", SqlDbType.VarChar, SCENARIO_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Scenario));
                                changed = true;
                                first = false;
                            }
                            if (this.WindowID != this._windowID)
                            {
                                aCmd.CommandText = aCmd.CommandText + (!first ? "," : "") + "[WindowID]=@WindowID";
                                SqlHelper.AddWithValue(aCmd, "@WindowID", this.WindowID);
                                changed = true;
                                first = false;
                            }
                            if (this.Area != this._area)
                            {
                                aCmd.CommandText = aCmd.CommandText + (!first ? "," : "") + "[Area]=@Area";
                                SqlHelper.AddWithValue(aCmd, "@Area", SqlDbType.VarChar, AREA_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Area));
                                changed = true;
                                first = false;
                            }
                            if (this.Window != this._window)
                            {
                                aCmd.CommandText = aCmd.CommandText + (!first ? "," : "") + "[Window]=@Window";
                                SqlHelper.AddWithValue(aCmd, "@Window", this.Window);
                                changed = true;
                                first = false;
                            }
                            if (this.WindowCategoryID != this._windowCategoryID)
                            {
                                aCmd.CommandText = aCmd.CommandText + (!first ? "," : "") + "[WindowCategoryID]=@WindowCategoryID";
                                SqlHelper.AddWithValue(aCmd, "@WindowCategoryID", this.WindowCategoryID);
                                changed = true;
                                first = false;
                            }
                            if (this.WindowTypeID != this._windowTypeID)
                            {
                                aCmd.CommandText = aCmd.CommandText + (!first ? "," : "") + "[WindowTypeID]=@WindowTypeID";
                                SqlHelper.AddWithValue(aCmd, "@WindowTypeID", this.WindowTypeID);
                                changed = true;
                                first = false;
                            }
                            if (this.WindowType != this._windowType)
                            {
                                aCmd.CommandText = aCmd.CommandText + (!first ? "," : "") + "[WindowType]=@WindowType";
                                SqlHelper.AddWithValue(aCmd, "@WindowType", SqlDbType.VarChar, WINDOWTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.WindowType));
                                changed = true;
                                first = false;
                            }
                            if (this.Color != this._color)
                            {
                                aCmd.CommandText = aCmd.CommandText + (!first ? "," : "") + "[Color]=@Color";
                                SqlHelper.AddWithValue(aCmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Color));
                                changed = true;
                                first = false;
                            }
                            if (this.Details != this._details)
                            {
                                aCmd.CommandText = aCmd.CommandText + (!first ? "," : "") + "[Details]=@Details";
                                SqlHelper.AddWithValue(aCmd, "@Details", SqlDbType.VarChar, DETAILS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Details));
                                changed = true;
                                first = false;
                            }
                            // Print, Completed and ScenarioNum are read from byte columns, but
                            // here they are compared and sent as bool values.
                            if (this.Print != this._print)
                            {
                                aCmd.CommandText = aCmd.CommandText + (!first ? "," : "") + "[Print]=@Print";
                                SqlHelper.AddWithValue(aCmd, "@Print", this.Print);
                                changed = true;
                                first = false;
                            }
                            // BuyerPrice is a double compared exactly, so any difference from the
                            // cached value, however small, adds the column.
                            if (this.BuyerPrice != this._buyerPrice)
                            {
                                aCmd.CommandText = aCmd.CommandText + (!first ? "," : "") + "[BuyerPrice]=@BuyerPrice";
                                SqlHelper.AddWithValue(aCmd, "@BuyerPrice", this.BuyerPrice);
                                changed = true;
                                first = false;
                            }
                            if (this.Completed != this._completed)
                            {
                                aCmd.CommandText = aCmd.CommandText + (!first ? "," : "") + "[Completed]=@Completed";
                                SqlHelper.AddWithValue(aCmd, "@Completed", this.Completed);
                                changed = true;
                                first = false;
                            }
                            if (this.UnusedString != this._unusedString)
                            {
                                aCmd.CommandText = aCmd.CommandText + (!first ? "," : "") + "[UnusedString]=@UnusedString";
                                // UnusedString is sent as Char with a size of 1, unlike the
                                // VarChar text columns.
                                SqlHelper.AddWithValue(aCmd, "@UnusedString", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.UnusedString));
                                changed = true;
                                first = false;
                            }
                            if (this.ScenarioNum != this._scenarioNum)
                            {
                                aCmd.CommandText = aCmd.CommandText + (!first ? "," : "") + "[ScenarioNum]=@ScenarioNum";
                                SqlHelper.AddWithValue(aCmd, "@ScenarioNum", this.ScenarioNum);
                                changed = true;
                                first = false;
                            }
                            // The WHERE clause always limits the update to this row's ID. It is
                            // built even when no column changed, but the command only runs when
                            // changed is set.
                            aCmd.CommandText = aCmd.CommandText + " WHERE [HBWindowID]=@HBWindowID ";
                            SqlHelper.AddWithValue(aCmd, "@HBWindowID", this.HBWindowID);
                            // Optimistic concurrency check: the row matches only if its
                            // LastChangedDateTime still equals the timestamp this object holds, or
                            // is still NULL when the object holds none. If another writer has
                            // changed the timestamp since this object was loaded, the WHERE clause
                            // matches no row.
                            if (this.LastChangedDateTime.HasValue)
                            {
                                aCmd.CommandText = aCmd.CommandText + "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(aCmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }
                            else
                            {
                                aCmd.CommandText = aCmd.CommandText + "AND [LastChangedDateTime] IS NULL";
                            }
                            // When no column changed, the command never runs and Refresh is not
                            // called, but PostSave still runs below.
                            if (changed)
                            {
                                // The response is recorded under "Save" whether or not it is an
                                // error. Only a response without an error triggers Refresh, which
                                // reloads the row into both copies, including the audit columns
                                // this command did not set.
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(aCmd, 1);
                                results.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    this.Refresh();
                                }
                            }
                            this.PostSave(results, skipValidation);
                        }
                    }
                    else
                    {
                        // Insert branch, taken when HBWindowID is 0. The same PreSave, validation
                        // and error gate apply, using ModelOperation.Insert.
                        results = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(results, skipValidation);
                        if (!skipValidation)
                        {
                            validator = base.GetDataValidator();
                            results.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!results.IsError)
                        {
                            // All fifteen editable columns are sent whatever their values.
                            // HBWindowID is not in the list; the new key comes back as
                            // response.Identity. The four audit columns are not sent either.
                            aCmd.CommandText = "INSERT INTO [dbo].[YWindow] ([HomeBuyerID],[Scenario],[WindowID],[Area],[Window],[WindowCategoryID],[WindowTypeID],[WindowType],[Color],[Details],[Print],[BuyerPrice],[Completed],[UnusedString],[ScenarioNum]) VALUES (@HomeBuyerID,@Scenario,@WindowID,@Area,@Window,@WindowCategoryID,@WindowTypeID,@WindowType,@Color,@Details,@Print,@BuyerPrice,@Completed,@UnusedString,@ScenarioNum)";
                            SqlHelper.AddWithValue(aCmd, "@HomeBuyerID", this.HomeBuyerID);
                            SqlHelper.AddWithValue(aCmd, "@Scenario", SqlDbType.VarChar, SCENARIO_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Scenario));
                            SqlHelper.AddWithValue(aCmd, "@WindowID", this.WindowID);
                            SqlHelper.AddWithValue(aCmd, "@Area", SqlDbType.VarChar, AREA_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Area));
                            SqlHelper.AddWithValue(aCmd, "@Window", this.Window);
                            SqlHelper.AddWithValue(aCmd, "@WindowCategoryID", this.WindowCategoryID);
                            SqlHelper.AddWithValue(aCmd, "@WindowTypeID", this.WindowTypeID);
                            SqlHelper.AddWithValue(aCmd, "@WindowType", SqlDbType.VarChar, WINDOWTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.WindowType));
                            SqlHelper.AddWithValue(aCmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Color));
                            SqlHelper.AddWithValue(aCmd, "@Details", SqlDbType.VarChar, DETAILS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Details));
                            SqlHelper.AddWithValue(aCmd, "@Print", this.Print);
                            SqlHelper.AddWithValue(aCmd, "@BuyerPrice", this.BuyerPrice);
                            SqlHelper.AddWithValue(aCmd, "@Completed", this.Completed);
                            SqlHelper.AddWithValue(aCmd, "@UnusedString", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.UnusedString));
                            SqlHelper.AddWithValue(aCmd, "@ScenarioNum", this.ScenarioNum);
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(aCmd);
                            results.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // The new key must be stored before Refresh, because Refresh
                                // selects by HBWindowID. Refresh then fills the cached fields,
                                // including the cached ID, from the inserted row. From then on the
                                // object exists in the database, and the next Save takes the
                                // update branch.
                                this.HBWindowID = response.Identity;
                                this.Refresh();
                            }
                            this.PostSave(results, skipValidation);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception);
                // results is still null only if the exception was thrown before either branch
                // created it. The operation is then chosen from ExistsInDatabase, just as the
                // branches choose it.
                if (results == null) results = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                results.AddResult("Save", exception);
            }
            return results;
        }

        /// <summary>
        /// Re-reads this object's row by HBWindowID and overwrites both properties and cached
        /// fields through Init, discarding unsaved edits. When no row matches, for example after a
        /// delete or with HBWindowID 0, it returns false and changes nothing. It also returns false
        /// when an exception is logged. Save calls it after each successful write.
        /// </summary>
        public override bool Refresh()
        {
            bool isSuccessful = false;
            try
            {
                using (SqlCommand aCmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
                    aCmd.CommandText = BASE_QUERY + "WHERE [HBWindowID]=@HBWindowID";
                    SqlHelper.AddWithValue(aCmd, "@HBWindowID", this.HBWindowID);
                    using (SqlDataReader rs = aCmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            this.Init(rs);
                            isSuccessful = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception);
                isSuccessful = false;
            }
            return isSuccessful;
        }

        /// <summary>
        /// Loads one row by its identity key. Returns null both when no row has that ID and when
        /// the query fails. The failure is only logged, so the return value alone cannot tell the
        /// two cases apart.
        /// </summary>
        public static YWindow Get(int HBWindowID)
        {
            YWindow ywindow = null;
            try
            {
                using (SqlCommand aCmd = DbLogon.SqlCommand)
                {
                    aCmd.CommandText = BASE_QUERY + "WHERE [HBWindowID]=@HBWindowID";
                    SqlHelper.AddWithValue(aCmd, "@HBWindowID", HBWindowID);
                    using (SqlDataReader rs = aCmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            ywindow = new YWindow(rs);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception);
                ywindow = null;
            }
            return ywindow;
        }

        public static List<YWindow> Get(List<int> HBWindowID)
        {
            List<YWindow> ywindows = new List<YWindow>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[HBWindowID]", HBWindowID, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            ywindows.Add(new YWindow(rs));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception);
                ywindows = new List<YWindow>();
            }
            return ywindows;
        }

        /// <summary>
        /// Copies every cached field back over its property. This undoes edits made since the last
        /// load, save or construction, including values brought in by Merge. HBWindowID is
        /// included, so an ID set through the internal setter is reverted too. Afterwards, Save's
        /// update branch finds no changed column.
        /// </summary>
        public void ResetFromCached()
        {
            this.HBWindowID = this._hBWindowID;
            this.HomeBuyerID = this._homeBuyerID;
            this.Scenario = this._scenario;
            this.WindowID = this._windowID;
            this.Area = this._area;
            this.Window = this._window;
            this.WindowCategoryID = this._windowCategoryID;
            this.WindowTypeID = this._windowTypeID;
            this.WindowType = this._windowType;
            this.Color = this._color;
            this.Details = this._details;
            this.Print = this._print;
            this.BuyerPrice = this._buyerPrice;
            this.Completed = this._completed;
            this.UnusedString = this._unusedString;
            this.ScenarioNum = this._scenarioNum;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
        }

        /// <summary>
        /// Deletes the row with this object's HBWindowID, after validation unless skipValidation is
        /// set. Unlike Save, it has no PreSave step and no timestamp check, so the row is removed
        /// whatever its LastChangedDateTime. PostDelete runs once the delete has executed, whether
        /// or not the response is an error, and before the local reset below. A validation error
        /// skips both the SQL and PostDelete; exceptions are logged and added to results.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList results = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand aCmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = base.GetDataValidator();
                        results.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!results.IsError)
                    {
                        aCmd.CommandText = "DELETE FROM [dbo].[YWindow] WHERE [HBWindowID]=@HBWindowID";
                        SqlHelper.AddWithValue(aCmd, "@HBWindowID", this.HBWindowID);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(aCmd);
                        results.AddResult("Delete", response);
                        this.PostDelete(results);
                        // On success, the key and the four audit values are reset in both copies.
                        // The editable columns keep their values as both property and cached
                        // field. The object then reports ExistsInDatabase false, so calling Save
                        // afterwards inserts those values as a new row.
                        if (!response.IsError)
                        {
                            this._hBWindowID = 0;
                            this.HBWindowID = this._hBWindowID;
                            string str = "";
                            this._insertedBy = str;
                            this.InsertedBy = this._insertedBy;
                            this._insertedDateTime = null;
                            this.InsertedDateTime = this._insertedDateTime;
                            this._lastChangedBy = str;
                            this.LastChangedBy = this._lastChangedBy;
                            this._lastChangedDateTime = null;
                            this.LastChangedDateTime = this._lastChangedDateTime;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception);
                results.AddResult("Delete", exception);
            }
            return results;
        }

        public override string ToString()
        {
            return TABLE;
        }

        /// <summary>
        /// Identity is the key alone. Two instances for the same row are equal even if their other
        /// values differ, and any two unsaved instances, both with HBWindowID 0, are equal to each
        /// other.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (((obj != null) && (obj is YWindow)) && (((YWindow) obj).HBWindowID == this.HBWindowID));
        }

        /// <summary>
        /// Matches Equals by hashing only HBWindowID, so the hash changes when an insert assigns
        /// the key or Delete clears it.
        /// </summary>
        public override int GetHashCode()
        {
            return this.HBWindowID.GetHashCode();
        }

        /// <summary>
        /// Identity key with an internal setter. In this class it is set by the constructors, Init,
        /// ResetFromCached, Delete and the insert branch of Save.
        /// </summary>
        public int HBWindowID { get; internal set; }

        /// <summary>
        /// Editable columns. A public setter changes only the current value; the change reaches the
        /// database on the next Save because it then differs from the cached field.
        /// </summary>
        public int HomeBuyerID { get; set; }

        public string Scenario { get; set; }

        public int WindowID { get; set; }

        public string Area { get; set; }

        public int Window { get; set; }

        public int WindowCategoryID { get; set; }

        public int WindowTypeID { get; set; }

        public string WindowType { get; set; }

        public string Color { get; set; }

        public string Details { get; set; }

        public bool Print { get; set; }

        public double BuyerPrice { get; set; }

        public bool Completed { get; set; }

        public string UnusedString { get; set; }

        public bool ScenarioNum { get; set; }

        /// <summary>
        /// Audit values are readable by anyone but settable only inside the assembly, and Save
        /// never sends them. Their stored values arrive through Init.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }
    }
}
