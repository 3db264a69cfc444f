/*
 * Maps one row of the EC_FileDialog table to an object that can be loaded, edited, inserted,
 * updated and deleted. Each column is held twice: an underscore field keeps the value last loaded
 * from the database, and the public property holds the current edit. Init fills both from a
 * reader. Save compares the two to build an UPDATE of only the changed columns, or inserts when
 * there is no key yet. After any successful write, Refresh calls Init again, so both copies match
 * the stored row.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Utility;
using System.Data;
using NLog;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
	public class EC_FileDialog : AbstractModel 
	{
		/// <summary>
		/// One logger for the class; every catch block below logs the exception here before turning
		/// it into a return value.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(EC_FileDialog).FullName);
		/// <summary>
		/// Table name, also returned by DefaultFriendlyName and matching the name written into the
		/// SQL text below.
		/// </summary>
		public static readonly string TABLE = "EC_FileDialog";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Tag = "Tag";
		public static readonly string CN_Display = "Display";
		public static readonly string CN_Supplier = "Supplier";
		public static readonly string CN_LongName = "LongName";
		public static readonly string CN_ShortName = "ShortName";
		public static readonly string CN_FileDate = "FileDate";
		public static readonly string CN_FileTime = "FileTime";
		public static readonly string CN_FileSize = "FileSize";
		public static readonly string CN_FileAttrib = "FileAttrib";
		public static readonly string CN_DateGen = "DateGen";
		public static readonly string CN_FileExt = "FileExt";
		public static readonly string CN_DateConv = "DateConv";
		public static readonly string CN_TimeConv = "TimeConv";
		public static readonly string CN_FieldSizeStr = "FieldSizeStr";
		public static readonly string CN_Importer = "Importer";
		public static readonly string CN_Path = "Path";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// Lengths passed to the VarChar parameters in Save. A length change here changes the
		/// parameter size sent to SQL Server but not the SQL text.
		/// </summary>
		public static readonly int SUPPLIER_SIZE = 80;
		public static readonly int LONGNAME_SIZE = 256;
		public static readonly int SHORTNAME_SIZE = 80;
		public static readonly int DATEGEN_SIZE = 80;
		public static readonly int FILEEXT_SIZE = 80;
		public static readonly int DATECONV_SIZE = 80;
		public static readonly int TIMECONV_SIZE = 80;
		public static readonly int FIELDSIZESTR_SIZE = 80;
		public static readonly int PATH_SIZE = 1000;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		
		/// <summary>
		/// Column order here sets the ordinals that Init reads (SeqNum is 0, LastChangedDateTime is
		/// 20), so adding or moving a column means renumbering Init. The trailing space lets
		/// callers append "WHERE ..." directly. WITH(NOLOCK) lets these reads see uncommitted rows.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [EC_FileDialog].[SeqNum],[EC_FileDialog].[Tag],[EC_FileDialog].[Display],[EC_FileDialog].[Supplier],[EC_FileDialog].[LongName],[EC_FileDialog].[ShortName],[EC_FileDialog].[FileDate],[EC_FileDialog].[FileTime],[EC_FileDialog].[FileSize],[EC_FileDialog].[FileAttrib],[EC_FileDialog].[DateGen],[EC_FileDialog].[FileExt],[EC_FileDialog].[DateConv],[EC_FileDialog].[TimeConv],[EC_FileDialog].[FieldSizeStr],[EC_FileDialog].[Importer],[EC_FileDialog].[Path],[EC_FileDialog].[InsertedBy],[EC_FileDialog].[InsertedDateTime],[EC_FileDialog].[LastChangedBy],[EC_FileDialog].[LastChangedDateTime] FROM [dbo].[EC_FileDialog] WITH(NOLOCK) ";

		/// <summary>
		/// Snapshot fields: the values as last loaded or saved. Save detects changes against them
		/// and ResetFromCached restores from them, so only Init, the constructors and Delete write
		/// them.
		/// </summary>
		private int _seqNum;
		private bool _tag;
		private bool _display;
		private string _supplier;
		private string _longName;
		private string _shortName;
		private int _fileDate;
		private int _fileTime;
		private int _fileSize;
		private bool _fileAttrib;
		private Zenlavo.Model.Types.Date _dateGen;
		private string _fileExt;
		private Zenlavo.Model.Types.Date _dateConv;
		private Zenlavo.Model.Types.Time _timeConv;
		private string _fieldSizeStr;
		private bool _importer;
		private string _path;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		/// <summary>
		/// Sets each property and its snapshot to the same default, so a new object has no pending
		/// changes and SeqNum 0 marks it as not yet stored.
		/// </summary>
		public EC_FileDialog()
		{
			SeqNum = _seqNum = 0;
            Tag = _tag = false;
            Display = _display = false;
            Supplier = _supplier = "";
            LongName = _longName = "";
            ShortName = _shortName = "";
            FileDate = _fileDate = 0;
            FileTime = _fileTime = 0;
            FileSize = _fileSize = 0;
            FileAttrib = _fileAttrib = false;
            DateGen = _dateGen = null;
            FileExt = _fileExt = "";
            DateConv = _dateConv = null;
            TimeConv = _timeConv = null;
            FieldSizeStr = _fieldSizeStr = "";
            Importer = _importer = false;
            Path = _path = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Passes true only here; the copy, reader and Merge paths pass false.
            AddOnInit(true);
		}

		/// <summary>
		/// Copies another instance's values into both properties and snapshot. With the default
		/// clearPrimaryKey = true, SeqNum stays 0, so Save on the copy inserts a new row rather
		/// than updating the source row. Audit fields are copied too, although an insert does not
		/// write them.
		/// </summary>
		public EC_FileDialog(EC_FileDialog ec_filedialog, bool clearPrimaryKey = true) : this()
		{
			// A null source leaves the defaults from this() in place, and AddOnInit(false) is
			// skipped.
			if (ec_filedialog != null)
			{
				if (clearPrimaryKey == false)
				{
					this.SeqNum = this._seqNum = ec_filedialog.SeqNum;
				}
				this.Tag = this._tag = ec_filedialog.Tag;
				this.Display = this._display = ec_filedialog.Display;
				this.Supplier = this._supplier = ec_filedialog.Supplier;
				this.LongName = this._longName = ec_filedialog.LongName;
				this.ShortName = this._shortName = ec_filedialog.ShortName;
				this.FileDate = this._fileDate = ec_filedialog.FileDate;
				this.FileTime = this._fileTime = ec_filedialog.FileTime;
				this.FileSize = this._fileSize = ec_filedialog.FileSize;
				this.FileAttrib = this._fileAttrib = ec_filedialog.FileAttrib;
				this.DateGen = this._dateGen = ec_filedialog.DateGen;
				this.FileExt = this._fileExt = ec_filedialog.FileExt;
				this.DateConv = this._dateConv = ec_filedialog.DateConv;
				this.TimeConv = this._timeConv = ec_filedialog.TimeConv;
				this.FieldSizeStr = this._fieldSizeStr = ec_filedialog.FieldSizeStr;
				this.Importer = this._importer = ec_filedialog.Importer;
				this.Path = this._path = ec_filedialog.Path;
				this.InsertedBy = this._insertedBy = ec_filedialog.InsertedBy;
				this.InsertedDateTime = this._insertedDateTime = ec_filedialog.InsertedDateTime;
				this.LastChangedBy = this._lastChangedBy = ec_filedialog.LastChangedBy;
				this.LastChangedDateTime = this._lastChangedDateTime = ec_filedialog.LastChangedDateTime;
				AddOnInit(false);
			}
		}

        /// <summary>
        /// Builds an instance from the current reader row; the reader must already be positioned by
        /// Read() and must come from BASE_QUERY so the column ordinals line up.
        /// </summary>
        internal EC_FileDialog(SqlDataReader rs) : this()
        {
			Init(rs);
			AddOnInit(false);
        }
		
        /// <summary>
        /// Loads every column by position into both property and snapshot, which clears any pending
        /// edits. GetInt32, GetByte and GetString throw on a DBNull value, so every column read
        /// that way must be non-null in the row. The audit timestamps go through GetNullableDate
        /// instead.
        /// </summary>
        private void Init(SqlDataReader rs) 
		{
			this.SeqNum = this._seqNum = rs.GetInt32(0);
			// Tag, Display, FileAttrib and Importer are stored as bytes and converted to bool
			// here, with false as the fallback given to ConvertType.
			this.Tag = this._tag = Utilities.ConvertType<bool>(rs.GetByte(1), false);
			this.Display = this._display = Utilities.ConvertType<bool>(rs.GetByte(2), false);
			this.Supplier = this._supplier = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			this.LongName = this._longName = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			this.ShortName = this._shortName = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			this.FileDate = this._fileDate = rs.GetInt32(6);
			this.FileTime = this._fileTime = rs.GetInt32(7);
			this.FileSize = this._fileSize = rs.GetInt32(8);
			this.FileAttrib = this._fileAttrib = Utilities.ConvertType<bool>(rs.GetByte(9), false);
			// DateGen and DateConv are stored as strings and parsed into the project's Date type;
			// TimeConv is parsed the same way into Time.
			this.DateGen = this._dateGen = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(10));
			this.FileExt = this._fileExt = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			this.DateConv = this._dateConv = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(12));
			this.TimeConv = this._timeConv = Zenlavo.Model.Types.Time.TimeOrNullFromDatabase(rs.GetString(13), false);
			this.FieldSizeStr = this._fieldSizeStr = Utilities.EvalStringIgnoreTab(rs.GetString(14));
			this.Importer = this._importer = Utilities.ConvertType<bool>(rs.GetByte(15), false);
			this.Path = this._path = Utilities.EvalStringIgnoreTab(rs.GetString(16));
			this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(17));
			this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 18);
			this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 20);
		}

		/// <summary>
		/// Copies another instance's values into the properties only, leaving the snapshot
		/// untouched. Every merged value that differs from the loaded one then counts as a change
		/// on the next Save. SeqNum is not copied, so the merge never retargets which row is
		/// updated.
		/// </summary>
		public void Merge(EC_FileDialog ec_filedialog)
		{
			if (ec_filedialog != null)
			{
				this.Tag = ec_filedialog.Tag;
				this.Display = ec_filedialog.Display;
				this.Supplier = ec_filedialog.Supplier;
				this.LongName = ec_filedialog.LongName;
				this.ShortName = ec_filedialog.ShortName;
				this.FileDate = ec_filedialog.FileDate;
				this.FileTime = ec_filedialog.FileTime;
				this.FileSize = ec_filedialog.FileSize;
				this.FileAttrib = ec_filedialog.FileAttrib;
				this.DateGen = ec_filedialog.DateGen;
				this.FileExt = ec_filedialog.FileExt;
				this.DateConv = ec_filedialog.DateConv;
				this.TimeConv = ec_filedialog.TimeConv;
				this.FieldSizeStr = ec_filedialog.FieldSizeStr;
				this.Importer = ec_filedialog.Importer;
				this.Path = ec_filedialog.Path;
				this.InsertedBy = ec_filedialog.InsertedBy;
				this.InsertedDateTime = ec_filedialog.InsertedDateTime;
				this.LastChangedBy = ec_filedialog.LastChangedBy;
				this.LastChangedDateTime = ec_filedialog.LastChangedDateTime;
			}
			// Runs even when the argument is null.
			AddOnInit(false);
		}
		
		/// <summary>
		/// SeqNum is the identity key. It is set only inside the assembly: by Init, by an insert in
		/// Save, or cleared by Delete.
		/// </summary>
		public int SeqNum {get; internal set;} 
		public bool Tag {get; set;} 
		public bool Display {get; set;} 
		public string Supplier {get; set;} 
		public string LongName {get; set;} 
		public string ShortName {get; set;} 
		public int FileDate {get; set;} 
		public int FileTime {get; set;} 
		public int FileSize {get; set;} 
		public bool FileAttrib {get; set;} 
		public Zenlavo.Model.Types.Date DateGen {get; set;} 
		public string FileExt {get; set;} 
		public Zenlavo.Model.Types.Date DateConv {get; set;} 
		public Zenlavo.Model.Types.Time TimeConv {get; set;} 
		public string FieldSizeStr {get; set;} 
		public bool Importer {get; set;} 
		public string Path {get; set;} 
		/// <summary>
		/// Audit columns can only be set inside the assembly. Save never writes them, but it reads
		/// LastChangedDateTime for the concurrency check.
		/// </summary>
		public string InsertedBy {get; internal set;} 
		public DateTime? InsertedDateTime {get; internal set;} 
		public string LastChangedBy {get; internal set;} 
		public DateTime? LastChangedDateTime {get; internal set;} 

		/// <summary>
		/// A zero key means the row has never been stored or has been deleted; Save uses this to
		/// choose between UPDATE and INSERT.
		/// </summary>
		public override bool ExistsInDatabase { get {  return SeqNum != 0; } }

		public override bool IsInsert { get { return !ExistsInDatabase; } }

        public override string DefaultFriendlyIdentity {get { return SeqNum.ToString(); }}
		public override string DefaultFriendlyName { get { return TABLE; } }

        /// <summary>
        /// Writes the object to the database and returns the validation and SQL results instead of
        /// throwing. Either branch runs PreSave, then validation unless skipped, then the SQL, then
        /// PostSave. A validation error stops the SQL and also skips PostSave.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList responseList = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
					if (ExistsInDatabase)
					{
						responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(responseList, skipValidation);
						if (!skipValidation)
						{
							IDataValidator validator = GetDataValidator();
							responseList.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!responseList.IsError)
						{
							// first decides whether a comma goes before the next "[Col]=@Col".
							// hasSomethingToDo records whether any column differs from its
							// snapshot.
							bool first = true;
							bool hasSomethingToDo = false;
							// Example: if only Tag and Path were edited, the text becomes "UPDATE
							// [dbo].[EC_FileDialog] SET [Tag]=@Tag,[Path]=@Path WHERE
							// [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime".
							cmd.CommandText = "UPDATE [dbo].[EC_FileDialog] SET ";
							if (Tag != this._tag)
							{
								cmd.CommandText += (first ? "" : ",") + "[Tag]=@Tag";
								SqlHelper.AddWithValue(cmd, "@Tag", Tag);
								hasSomethingToDo = true;
								first = false;
							}
							if (Display != this._display)
							{
								cmd.CommandText += (first ? "" : ",") + "[Display]=@Display";
								SqlHelper.AddWithValue(cmd, "@Display", Display);
								hasSomethingToDo = true;
								first = false;
							}
							if (Supplier != this._supplier)
							{
								cmd.CommandText += (first ? "" : ",") + "[Supplier]=@Supplier";
								// String columns are sent as VarChar with the matching size
								// constant, after passing through EvalSqlString.
								SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
								hasSomethingToDo = true;
								first = false;
							}
							if (LongName != this._longName)
							{
								cmd.CommandText += (first ? "" : ",") + "[LongName]=@LongName";
								SqlHelper.AddWithValue(cmd, "@LongName", SqlDbType.VarChar, LONGNAME_SIZE, EvalSqlString(false, true, LongName));
								hasSomethingToDo = true;
								first = false;
							}
							if (ShortName != this._shortName)
							{
								cmd.CommandText += (first ? "" : ",") + "[ShortName]=@ShortName";
								SqlHelper.AddWithValue(cmd, "@ShortName", SqlDbType.VarChar, SHORTNAME_SIZE, EvalSqlString(false, true, ShortName));
								hasSomethingToDo = true;
								first = false;
							}
							if (FileDate != this._fileDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[FileDate]=@FileDate";
								SqlHelper.AddWithValue(cmd, "@FileDate", FileDate);
								hasSomethingToDo = true;
								first = false;
							}
							if (FileTime != this._fileTime)
							{
								cmd.CommandText += (first ? "" : ",") + "[FileTime]=@FileTime";
								SqlHelper.AddWithValue(cmd, "@FileTime", FileTime);
								hasSomethingToDo = true;
								first = false;
							}
							if (FileSize != this._fileSize)
							{
								cmd.CommandText += (first ? "" : ",") + "[FileSize]=@FileSize";
								SqlHelper.AddWithValue(cmd, "@FileSize", FileSize);
								hasSomethingToDo = true;
								first = false;
							}
							if (FileAttrib != this._fileAttrib)
							{
								cmd.CommandText += (first ? "" : ",") + "[FileAttrib]=@FileAttrib";
								SqlHelper.AddWithValue(cmd, "@FileAttrib", FileAttrib);
								hasSomethingToDo = true;
								first = false;
							}
							// DateGen and DateConv use the != operator of the Date type, so
							// whether an equal but distinct instance counts as a change depends on
							// that type.
							if (DateGen != this._dateGen)
							{
								cmd.CommandText += (first ? "" : ",") + "[DateGen]=@DateGen";
								SqlHelper.AddWithValue(cmd, "@DateGen", DateGen);
								hasSomethingToDo = true;
								first = false;
							}
							if (FileExt != this._fileExt)
							{
								cmd.CommandText += (first ? "" : ",") + "[FileExt]=@FileExt";
								SqlHelper.AddWithValue(cmd, "@FileExt", SqlDbType.VarChar, FILEEXT_SIZE, EvalSqlString(false, true, FileExt));
								hasSomethingToDo = true;
								first = false;
							}
							if (DateConv != this._dateConv)
							{
								cmd.CommandText += (first ? "" : ",") + "[DateConv]=@DateConv";
								SqlHelper.AddWithValue(cmd, "@DateConv", DateConv);
								hasSomethingToDo = true;
								first = false;
							}
							// TimeConv is compared by reference identity. Assigning a new Time
							// instance with the same value still counts as a change and rewrites
							// the column.
							if (!ReferenceEquals(TimeConv, this._timeConv))
							{
								cmd.CommandText += (first ? "" : ",") + "[TimeConv]=@TimeConv";
								SqlHelper.AddWithValue(cmd, "@TimeConv", TimeConv);
								hasSomethingToDo = true;
								first = false;
							}
							if (FieldSizeStr != this._fieldSizeStr)
							{
								cmd.CommandText += (first ? "" : ",") + "[FieldSizeStr]=@FieldSizeStr";
								SqlHelper.AddWithValue(cmd, "@FieldSizeStr", SqlDbType.VarChar, FIELDSIZESTR_SIZE, EvalSqlString(false, true, FieldSizeStr));
								hasSomethingToDo = true;
								first = false;
							}
							if (Importer != this._importer)
							{
								cmd.CommandText += (first ? "" : ",") + "[Importer]=@Importer";
								SqlHelper.AddWithValue(cmd, "@Importer", Importer);
								hasSomethingToDo = true;
								first = false;
							}
							if (Path != this._path)
							{
								cmd.CommandText += (first ? "" : ",") + "[Path]=@Path";
								SqlHelper.AddWithValue(cmd, "@Path", SqlDbType.VarChar, PATH_SIZE, EvalSqlString(false, true, Path));
								hasSomethingToDo = true;
								first = false;
							}
							// The row must still have the LastChangedDateTime that was loaded. If
							// another writer changed it in the meantime, the WHERE clause matches
							// no row. A null timestamp needs IS NULL, because "= NULL" never
							// matches in SQL.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							if (LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// With no changed columns, the command is never run and the object is
							// not refreshed, but PostSave below still runs.
							if (hasSomethingToDo)
							{
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								responseList.AddResult("Save", sqlResponse);
								if (!sqlResponse.IsError)
								{
									// Reloads the row so the snapshot matches what was written and
									// the audit properties show the values stored in the database.
									Refresh();
								}
							}
							PostSave(responseList, skipValidation);
						}
					}
					else
					{
						responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(responseList, skipValidation);
						if (!skipValidation)
						{
							IDataValidator validator = GetDataValidator();
							responseList.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!responseList.IsError)
						{
							// The insert lists every data column but neither SeqNum, which comes
							// back as the identity, nor the audit columns.
							cmd.CommandText = "INSERT INTO [dbo].[EC_FileDialog] ([Tag],[Display],[Supplier],[LongName],[ShortName],[FileDate],[FileTime],[FileSize],[FileAttrib],[DateGen],[FileExt],[DateConv],[TimeConv],[FieldSizeStr],[Importer],[Path]) VALUES (@Tag,@Display,@Supplier,@LongName,@ShortName,@FileDate,@FileTime,@FileSize,@FileAttrib,@DateGen,@FileExt,@DateConv,@TimeConv,@FieldSizeStr,@Importer,@Path)";
							SqlHelper.AddWithValue(cmd, "@Tag", Tag);
							SqlHelper.AddWithValue(cmd, "@Display", Display);
							SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
							SqlHelper.AddWithValue(cmd, "@LongName", SqlDbType.VarChar, LONGNAME_SIZE, EvalSqlString(false, true, LongName));
							SqlHelper.AddWithValue(cmd, "@ShortName", SqlDbType.VarChar, SHORTNAME_SIZE, EvalSqlString(false, true, ShortName));
							SqlHelper.AddWithValue(cmd, "@FileDate", FileDate);
							SqlHelper.AddWithValue(cmd, "@FileTime", FileTime);
							SqlHelper.AddWithValue(cmd, "@FileSize", FileSize);
							SqlHelper.AddWithValue(cmd, "@FileAttrib", FileAttrib);
							SqlHelper.AddWithValue(cmd, "@DateGen", DateGen);
							SqlHelper.AddWithValue(cmd, "@FileExt", SqlDbType.VarChar, FILEEXT_SIZE, EvalSqlString(false, true, FileExt));
							SqlHelper.AddWithValue(cmd, "@DateConv", DateConv);
							SqlHelper.AddWithValue(cmd, "@TimeConv", TimeConv);
							SqlHelper.AddWithValue(cmd, "@FieldSizeStr", SqlDbType.VarChar, FIELDSIZESTR_SIZE, EvalSqlString(false, true, FieldSizeStr));
							SqlHelper.AddWithValue(cmd, "@Importer", Importer);
							SqlHelper.AddWithValue(cmd, "@Path", SqlDbType.VarChar, PATH_SIZE, EvalSqlString(false, true, Path));
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							responseList.AddResult("Save", sqlResponse);
							if (!sqlResponse.IsError)
							{
								// Storing the new identity makes ExistsInDatabase true, which
								// Refresh needs because it selects by SeqNum.
								SeqNum = sqlResponse.Identity;
								Refresh();
							}
							PostSave(responseList, skipValidation);
						}
					}
				}
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // The response list is still null if the exception came before either branch built
                // it, for example while getting the command. In that case one is built here so the
                // caller always gets a result carrying the exception.
                if (responseList == null)
                {
                    responseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                responseList.AddResult("Save", e);
            }
            return responseList;
        }
		
        /// <summary>
        /// Reloads the row whose key is SeqNum through Init, which overwrites every property and
        /// drops unsaved edits. It returns false if no row matches (the object is left as it was)
        /// or if the query throws.
        /// </summary>
        public override bool Refresh()
        {
            bool dataFound = false;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY +
                        "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
							Init(rs);
							dataFound = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                dataFound = false;
            }
            return dataFound;
        }		

		/// <summary>
		/// Loads a single row by key. It returns null both when no row matches and when the query
		/// fails; the failure is only logged.
		/// </summary>
		public static EC_FileDialog Get(int SeqNum)
		{
			EC_FileDialog model = null;
			try
			{
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            model = new EC_FileDialog(rs);
                        }
                    }
                }
			}
			catch (Exception e)
			{
				LOG.Error(e);
				model = null;
			}
			return model;
		}

		/// <summary>
		/// Loads every row whose key is in the list, using the IN clause that AddSqlInClause adds.
		/// The query has no ORDER BY, so the list follows the server's row order, not the order of
		/// the keys. On any error it returns an empty list instead of a partial one.
		/// </summary>
		public static List<EC_FileDialog> Get(List<int> SeqNum)
		{
			List<EC_FileDialog> list = new List<EC_FileDialog>();
			try
			{
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            list.Add(new EC_FileDialog(rs));
                        }
                    }
                }
			}
			catch (Exception e)
			{
				LOG.Error(e);
				list = new List<EC_FileDialog>();
			}
			return list;
		}

        /// <summary>
        /// Undoes unsaved edits, including Merge results, by copying each snapshot field back into
        /// its property. After this, Save sees nothing to update.
        /// </summary>
        public void ResetFromCached()
        {
			this.SeqNum = this._seqNum;
			this.Tag = this._tag;
			this.Display = this._display;
			this.Supplier = this._supplier;
			this.LongName = this._longName;
			this.ShortName = this._shortName;
			this.FileDate = this._fileDate;
			this.FileTime = this._fileTime;
			this.FileSize = this._fileSize;
			this.FileAttrib = this._fileAttrib;
			this.DateGen = this._dateGen;
			this.FileExt = this._fileExt;
			this.DateConv = this._dateConv;
			this.TimeConv = this._timeConv;
			this.FieldSizeStr = this._fieldSizeStr;
			this.Importer = this._importer;
			this.Path = this._path;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
        }

       /// <summary>
       /// Deletes by key only; unlike the update, it does not check LastChangedDateTime.
       /// </summary>
       public override OperationResponseList Delete(bool skipValidation = false) 
        {
            OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
					
					if (!skipValidation)
					{
						validator = GetDataValidator();
						responseList.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!responseList.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[EC_FileDialog] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
				        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						responseList.AddResult("Delete", sqlResponse);
						// PostDelete runs whether or not the delete succeeded, so it must check
						// the response itself.
						PostDelete(responseList);
						if (!sqlResponse.IsError)
						{
							// After a successful delete, the key and audit values are cleared in
							// both copies, so ExistsInDatabase turns false and a later Save
							// inserts the remaining field values as a new row.
							SeqNum = this._seqNum = 0;
							InsertedBy = this._insertedBy = "";
							InsertedDateTime = this._insertedDateTime = null;
							LastChangedBy = this._lastChangedBy = "";
							LastChangedDateTime = this._lastChangedDateTime = null;
						}
					}
				}
            }
            catch (Exception e)
            {
                LOG.Error(e);
                responseList.AddResult("Delete", e);
            }
            return responseList;
        }		

		/// <summary>
		/// Returns only the table name, not any field values.
		/// </summary>
		public override string ToString()
		{
			return "EC_FileDialog";
		}

		/// <summary>
		/// Equality depends only on SeqNum, so any two unsaved instances (both SeqNum 0) are equal.
		/// This matters when they are placed in sets or dictionaries.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is EC_FileDialog && ((EC_FileDialog)obj).SeqNum == this.SeqNum;
		}
		
        /// <summary>
        /// Built from SeqNum alone to stay consistent with Equals. Because Save and Delete change
        /// SeqNum, an object's hash changes after an insert or delete, so a hashed collection
        /// holding it will no longer find it.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

	}
}
