/*
 * Maps rows of the LineExtra table onto objects and writes changes back. Each column has a public
 * property and a private cached field; the constructors, Init and Refresh set both, so the cached
 * fields hold the values last read from or written to the database while the properties carry
 * pending edits. Save compares the two to build an UPDATE listing only changed columns, matched on
 * SeqNum and the row's LastChangedDateTime, or runs an INSERT while SeqNum is still 0, then calls
 * Refresh so both sets match the stored row again. Delete removes the row by SeqNum and zeroes the
 * identity, so the object reads as new afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using NLog;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Flags;

namespace Zenlavo.Model.Common
{
   [Serializable()]
   public class LineExtra : AbstractModel
   {
      #region Constants and Readonly

      /// <summary>
      /// Used by Save, Refresh, Delete and the SeqNum lookups to record caught exceptions; the
      /// invoice-number lookups do not log.
      /// </summary>
      private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Zenlavo.Model.Common.LineExtra).FullName);

      public static readonly string TABLE = "LineExtra";

      public static readonly string CN_Inv_Num = "Inv_Num";

      public static readonly string CN_Line_Num = "Line_Num";

      public static readonly string CN_BillQty = "BillQty";

      public static readonly string CN_LineArea = "LineArea";

      public static readonly string CN_ColorSeqNum = "ColorSeqNum";

      public static readonly string CN_Status = "Status";

      public static readonly string CN_TotalLocked = "TotalLocked";

      public static readonly string CN_ExtraSpace = "ExtraSpace";

      public static readonly string CN_SeqNum = "SeqNum";

      public static readonly string CN_PriceListSeqNum = "PriceListSeqNum";

      public static readonly string CN_InsertedBy = "InsertedBy";

      public static readonly string CN_InsertedDateTime = "InsertedDateTime";

      public static readonly string CN_LastChangedBy = "LastChangedBy";

      public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

      public static readonly int INV_NUM_SIZE = 8;

      public static readonly int LINEAREA_SIZE = 50;

      public static readonly int INSERTEDBY_SIZE = 100;

      public static readonly int LASTCHANGEDBY_SIZE = 100;

      /// <summary>
      /// The column order here fixes the ordinals Init reads (Inv_Num at 0 through
      /// LastChangedDateTime at 13), so adding or moving a column means changing Init to match. The
      /// trailing space lets callers append "WHERE ..." directly. WITH(NOLOCK) makes reads skip
      /// waiting on locks, so they can see rows from uncommitted transactions.
      /// </summary>
      internal static string BASE_QUERY = "SELECT [LineExtra].[Inv_Num],[LineExtra].[Line_Num],[LineExtra].[BillQty],[LineExtra].[LineArea],[LineExtra].[ColorSeqNum],[LineExtra].[Status],[LineExtra].[TotalLocked],[LineExtra].[ExtraSpace],[LineExtra].[SeqNum],[LineExtra].[PriceListSeqNum],[LineExtra].[InsertedBy],[LineExtra].[InsertedDateTime],[LineExtra].[LastChangedBy],[LineExtra].[LastChangedDateTime] FROM [dbo].[LineExtra] WITH(NOLOCK) ";

      #endregion Constants and Readonly

      #region Cached Values

      /// <summary>
      /// Cached copies of each column as last loaded or saved. Save diffs the properties against
      /// these to pick the columns to update, and ResetFromCached copies them back to discard
      /// edits.
      /// </summary>
      private String _inv_Num;

      private Int16 _line_Num;

      private Double _billQty;

      private String _lineArea;

      private Int32 _colorSeqNum;

      private Byte _status;

      private Byte _totalLocked;

      private String _extraSpace;

      private Int32 _seqNum;

      private Int32 _priceListSeqNum;

      private String _insertedBy;

      private DateTime? _insertedDateTime;

      private String _lastChangedBy;

      private DateTime? _lastChangedDateTime;

      #endregion Cached Values

      public override string FriendlyNameOverride
      {
         get
         {
            return "Line Extra";
         }
      }

      public override string FriendlyIdentityOverride
      {
         get
         {
            // Identifies the record by its line number for display, while DefaultFriendlyIdentity
            // falls back to SeqNum.
            return Line_Num.ToString();
         }
      }

      public override Validation.IDataValidator GetDataValidator()
      {
         return new Validation.Common.LineExtraValidator(this);
      }

      /// <summary>
      /// Translates the raw TotalLocked byte to and from the OrderLineLocked flag through
      /// OrderLineLockedHelper. Setting it changes only the property, so Save then sees TotalLocked
      /// as changed.
      /// </summary>
      public Zenlavo.Model.Flags.OrderLineLocked TotalLockedFlag
      {
         get
         {
            return OrderLineLockedHelper.GetLockFlag(this.TotalLocked);
         }
         set
         {
            this.TotalLocked = OrderLineLockedHelper.DatabaseValue(value);
         }
      }

      /// <summary>
      /// Returns every row for one invoice in reader order. A null, empty or whitespace invoice
      /// number returns an empty list without querying, and any exception also yields an empty
      /// list, so callers cannot tell an error from an invoice with no rows.
      /// </summary>
      public static List<LineExtra> Get(string invoiceNumber)
      {
         // Create the output value.
         var output = new List<LineExtra>();

         try
         {
            // Verify the input
            if (!String.IsNullOrWhiteSpace(invoiceNumber))
            {
               // Get a SQL command
               using (var sqlCommand = DbLogon.SqlCommand)
               {
                  // Set the SQL.
                  sqlCommand.CommandText = BASE_QUERY
                                              + " WHERE [Inv_Num]=@InvNum";
                  sqlCommand.AddWithValue("@InvNum", invoiceNumber);
                  using (var reader = sqlCommand.ExecuteReader())
                  {
                     // Read in the records
                     while (reader.Read())
                     {
                        output.Add(new LineExtra(reader));
                     }
                  }
               }
            }
         }
         catch (Exception exc)
         {
            // Return a new list.
            output = new List<LineExtra>();
         }

         return output;
      }

      /// <summary>
      /// Looks up one line of an invoice. When no row matches, or the query throws, it returns a
      /// blank object with SeqNum 0 rather than null, so callers test ExistsInDatabase to see
      /// whether a row was found. If several rows share the invoice and line number, only the first
      /// read is used.
      /// </summary>
      public static LineExtra Get(string invoiceNumber, int lineNumber)
      {
         LineExtra output = new LineExtra();

         try
         {
            // Get a SQL command
            using (var sqlCommand = DbLogon.SqlCommand)
            {
               // Set the SQL.
               sqlCommand.CommandText = BASE_QUERY
                                           + " WHERE [Inv_Num]=@InvNum"
                                           + " AND [Line_Num]=@LineNum";
               sqlCommand.AddWithValue("@InvNum", invoiceNumber);
               sqlCommand.AddWithValue("@LineNum", lineNumber);
               using (var reader = sqlCommand.ExecuteReader())
               {
                  // Read in the records
                  if (reader.Read())
                  {
                     output = new LineExtra(reader);
                  }
               }
            }
         }
         catch (Exception exc)
         {
            // Return a new line extra.
            output = new LineExtra();
         }
         return output;
      }

      #region Constructors

      /// <summary>
      /// Sets every property and its cached field to an empty string, zero or null so a new object
      /// has nothing pending, then calls AddOnInit with true; the other constructors go through
      /// here first and then call AddOnInit with false.
      /// </summary>
      public LineExtra()
      {
         Inv_Num = _inv_Num = "";
         Line_Num = _line_Num = 0;
         BillQty = _billQty = 0d;
         LineArea = _lineArea = "";
         ColorSeqNum = _colorSeqNum = 0;
         Status = _status = 0;
         TotalLocked = _totalLocked = 0;
         ExtraSpace = _extraSpace = "";
         SeqNum = _seqNum = 0;
         PriceListSeqNum = _priceListSeqNum = 0;
         InsertedBy = _insertedBy = "";
         InsertedDateTime = _insertedDateTime = null;
         LastChangedBy = _lastChangedBy = "";
         LastChangedDateTime = _lastChangedDateTime = null;
         AddOnInit(true);
      }

      /// <summary>
      /// Copies another instance, properties and cached fields alike. With the default
      /// clearPrimaryKey of true, SeqNum stays 0, so Save inserts the copy as a new row. With false
      /// the copy keeps the source's SeqNum and updates that same row. A null source leaves the
      /// blank state from this() and skips the second AddOnInit call.
      /// </summary>
      public LineExtra(LineExtra lineextra, bool clearPrimaryKey = true)
         : this()
      {
         if (lineextra != null)
         {
            Inv_Num = _inv_Num = lineextra.Inv_Num;
            Line_Num = _line_Num = lineextra.Line_Num;
            BillQty = _billQty = lineextra.BillQty;
            LineArea = _lineArea = lineextra.LineArea;
            ColorSeqNum = _colorSeqNum = lineextra.ColorSeqNum;
            Status = _status = lineextra.Status;
            TotalLocked = _totalLocked = lineextra.TotalLocked;
            ExtraSpace = _extraSpace = lineextra.ExtraSpace;
            if (!clearPrimaryKey)
            {
               SeqNum = _seqNum = lineextra.SeqNum;
            }
            PriceListSeqNum = _priceListSeqNum = lineextra.PriceListSeqNum;
            InsertedBy = _insertedBy = lineextra.InsertedBy;
            InsertedDateTime = _insertedDateTime = lineextra.InsertedDateTime;
            LastChangedBy = _lastChangedBy = lineextra.LastChangedBy;
            LastChangedDateTime = _lastChangedDateTime = lineextra.LastChangedDateTime;
            AddOnInit(false);
         }
      }

      /// <summary>
      /// Builds an object from the current row of an open reader; the reader must come from a query
      /// selecting BASE_QUERY's columns in the same order.
      /// </summary>
      internal LineExtra(SqlDataReader rs)
         : this()
      {
         this.Init(rs);
         AddOnInit(false);
      }

      /// <summary>
      /// Reads columns by ordinal and sets both each property and its cached field, which is what
      /// marks the object as unchanged after a load or Refresh. GetString, GetInt16 and the other
      /// typed getters throw on a database NULL, so only the two date columns, read through
      /// SqlHelper.GetNullableDate, may be NULL here.
      /// </summary>
      private void Init(SqlDataReader rs)
      {
         Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(0));
         Line_Num = _line_Num = rs.GetInt16(1);
         BillQty = _billQty = rs.GetDouble(2);
         LineArea = _lineArea = Utilities.EvalStringIgnoreTab(rs.GetString(3));
         ColorSeqNum = _colorSeqNum = rs.GetInt32(4);
         Status = _status = rs.GetByte(5);
         TotalLocked = _totalLocked = rs.GetByte(6);
         ExtraSpace = _extraSpace = Utilities.EvalStringIgnoreTab(rs.GetString(7));
         SeqNum = _seqNum = rs.GetInt32(8);
         PriceListSeqNum = _priceListSeqNum = rs.GetInt32(9);
         InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
         InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 11);
         LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(12));
         LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 13);
      }

      /// <summary>
      /// Copies another object's values into the properties only, leaving the cached fields and
      /// SeqNum alone. A later Save therefore writes any differing values to this object's own row.
      /// InsertedBy and the audit times are copied, but Save never writes them. AddOnInit(false)
      /// runs even when the argument is null.
      /// </summary>
      public void Merge(LineExtra lineextra)
      {
         if (lineextra != null)
         {
            Inv_Num = lineextra.Inv_Num;
            Line_Num = lineextra.Line_Num;
            BillQty = lineextra.BillQty;
            LineArea = lineextra.LineArea;
            ColorSeqNum = lineextra.ColorSeqNum;
            Status = lineextra.Status;
            TotalLocked = lineextra.TotalLocked;
            ExtraSpace = lineextra.ExtraSpace;
            PriceListSeqNum = lineextra.PriceListSeqNum;
            InsertedBy = lineextra.InsertedBy;
            InsertedDateTime = lineextra.InsertedDateTime;
            LastChangedBy = lineextra.LastChangedBy;
            LastChangedDateTime = lineextra.LastChangedDateTime;
         }
         AddOnInit(false);
      }

      #endregion Constructors

      #region Class Attributes

      public String Inv_Num { get; set; }

      public Int16 Line_Num { get; set; }

      public Double BillQty { get; set; }

      public String LineArea { get; set; }

      public Int32 ColorSeqNum { get; set; }

      public Byte Status { get; set; }

      public Byte TotalLocked { get; set; }

      public String ExtraSpace { get; set; }

      /// <summary>
      /// The identity column; 0 means the row has not been inserted, which drives ExistsInDatabase,
      /// IsInsert and Save's choice of INSERT or UPDATE.
      /// </summary>
      public Int32 SeqNum { get; internal set; }

      public Int32 PriceListSeqNum { get; set; }

      public String InsertedBy { get; internal set; }

      /// <summary>
      /// The four audit members are only set from the database or cleared on Delete; Save never
      /// sends them, and Refresh loads whatever the row holds after a write.
      /// </summary>
      public DateTime? InsertedDateTime { get; internal set; }

      public String LastChangedBy { get; internal set; }

      public DateTime? LastChangedDateTime { get; internal set; }
      #endregion Class Attributes

      #region AbstractClass Implementation
      public override bool ExistsInDatabase
      {
         get
         {
            // Any nonzero SeqNum counts as stored; no query is made, so a row deleted elsewhere
            // still reads as existing.
            return SeqNum != 0;
         }
      }

      public override bool IsInsert
      {
         get
         {
            return !ExistsInDatabase;
         }
      }

      public override string DefaultFriendlyIdentity
      {
         get
         {
            return SeqNum.ToString();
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
      /// Runs PreSave, validation unless skipped, the SQL write and then PostSave. PostSave is
      /// skipped when validation reports an error. Exceptions are logged and added to the response
      /// instead of being thrown, so callers inspect the returned list for errors.
      /// </summary>
      public override OperationResponseList Save(bool skipValidation = false)
      {
         OperationResponseList response = null;
         Validation.IDataValidator validator = null;

         try
         {
            // Get a command
            using (var command = DbLogon.SqlCommand)
            {
               if (ExistsInDatabase)
               {
                  // Create the response and set initial data.
                  response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                  // Before the save.
                  this.PreSave(response, skipValidation);

                  // Validate
                  if (!skipValidation)
                  {
                     validator = this.GetDataValidator();
                     response.Validation = validator.Validate(ModelOperation.Update);
                  }

                  // Continue if there were no validation errors.
                  if (!response.IsError)
                  {
                     // first controls the comma between SET items and sqlChange records whether
                     // any column differs. For example, if only BillQty went from 2 to 3.5, the
                     // text becomes "UPDATE [dbo].[LineExtra] SET [BillQty]=@BillQty WHERE
                     // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime".
                     bool first = true;
                     bool sqlChange = false;
                     command.CommandText = "UPDATE [dbo].[LineExtra] SET ";
                     if (Inv_Num != _inv_Num)
                     {
                        command.CommandText += (first ? "" : ",") + "[Inv_Num]=@Inv_Num";
                        // String values go through EvalSqlString and are sent as VarChar(8),
                        // matching INV_NUM_SIZE; LineArea below uses VarChar(50) and ExtraSpace
                        // Char(144).
                        command.AddWithValue("@Inv_Num", SqlDbType.VarChar, 8, Zenlavo.Model.AbstractBaseModel.EvalSqlString(false, true, Inv_Num));
                        sqlChange = true;
                        first = false;
                     }
                     if (Line_Num != _line_Num)
                     {
                        command.CommandText += (first ? "" : ",") + "[Line_Num]=@Line_Num";
                        command.AddWithValue("@Line_Num", Line_Num);
                        sqlChange = true;
                        first = false;
                     }
                     if (BillQty != _billQty)
                     {
                        command.CommandText += (first ? "" : ",") + "[BillQty]=@BillQty";
                        command.AddWithValue("@BillQty", BillQty);
                        sqlChange = true;
                        first = false;
                     }
                     if (LineArea != _lineArea)
                     {
                        command.CommandText += (first ? "" : ",") + "[LineArea]=@LineArea";
                        command.AddWithValue("@LineArea", SqlDbType.VarChar, 50, Zenlavo.Model.AbstractBaseModel.EvalSqlString(false, true, LineArea));
                        sqlChange = true;
                        first = false;
                     }
                     if (ColorSeqNum != _colorSeqNum)
                     {
                        command.CommandText += (first ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum";
                        command.AddWithValue("@ColorSeqNum", ColorSeqNum);
                        sqlChange = true;
                        first = false;
                     }
                     if (Status != _status)
                     {
                        command.CommandText += (first ? "" : ",") + "[Status]=@Status";
                        command.AddWithValue("@Status", Status);
                        sqlChange = true;
                        first = false;
                     }
                     if (TotalLocked != _totalLocked)
                     {
                        command.CommandText += (first ? "" : ",") + "[TotalLocked]=@TotalLocked";
                        command.AddWithValue("@TotalLocked", TotalLocked);
                        sqlChange = true;
                        first = false;
                     }
                     if (ExtraSpace != _extraSpace)
                     {
                        command.CommandText += (first ? "" : ",") + "[ExtraSpace]=@ExtraSpace";
                        command.AddWithValue("@ExtraSpace", SqlDbType.Char, 144, Zenlavo.Model.AbstractBaseModel.EvalSqlString(false, true, ExtraSpace));
                        sqlChange = true;
                        first = false;
                     }
                     // SeqNum and the audit columns never appear in the SET list, so only these
                     // nine columns can be changed by an update.
                     if (PriceListSeqNum != _priceListSeqNum)
                     {
                        command.CommandText += (first ? "" : ",") + "[PriceListSeqNum]=@PriceListSeqNum";
                        command.AddWithValue("@PriceListSeqNum", PriceListSeqNum);
                        sqlChange = true;
                        first = false;
                     }
                     // Add the where clause
                     command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                     command.AddWithValue("@SeqNum", SeqNum);
                     // The row must still carry the LastChangedDateTime this object last loaded.
                     // If it has changed in the database since then, the WHERE matches no row and
                     // nothing is overwritten. A null date needs IS NULL, because "= NULL" never
                     // matches in SQL.
                     if (LastChangedDateTime == null)
                     {
                        command.CommandText += "AND [LastChangedDateTime] IS NULL";
                     }
                     else
                     {
                        command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                        command.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
                     }

                     // When no property differs from its cached value, no SQL is sent and no
                     // Refresh happens, but PostSave still runs and the response carries no Save
                     // result.
                     if (sqlChange)
                     {
                        // 1 is passed with the command; with SeqNum as the key, at most one row
                        // can match.
                        var result = command.ExecuteUpdateWithErrorReporting(1);
                        response.AddResult("Save", result);

                        if (!result.IsError)
                        {
                           // Reloads the row so the cached fields take the saved values and the
                           // audit columns hold whatever the database now stores; the next update
                           // then matches on the new LastChangedDateTime.
                           this.Refresh();
                        }
                     }

                     // After the save.
                     this.PostSave(response, skipValidation);
                  }
               }
               else
               {
                  // Create the response and set initial data.
                  response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                  // Before the save.
                  this.PreSave(response, skipValidation);

                  // Validate
                  if (!skipValidation)
                  {
                     validator = this.GetDataValidator();
                     response.Validation = validator.Validate(ModelOperation.Insert);
                  }

                  // Continue if there were no validation errors.
                  if (!response.IsError)
                  {
                     // SeqNum and the audit columns are left out of the insert; the new identity
                     // comes back from the call below.
                     command.CommandText = "INSERT INTO [dbo].[LineExtra] "
                        + "([Inv_Num],[Line_Num],[BillQty],[LineArea],[ColorSeqNum],[Status],[TotalLocked],[ExtraSpace],[PriceListSeqNum]) "
                        + "VALUES ("
                        + "@Inv_Num,@Line_Num,@BillQty,@LineArea,@ColorSeqNum,@Status,@TotalLocked,@ExtraSpace,@PriceListSeqNum)";
                     command.AddWithValue("@Inv_Num", SqlDbType.VarChar, 8, Zenlavo.Model.AbstractBaseModel.EvalSqlString(false, true, Inv_Num));
                     command.AddWithValue("@Line_Num", Line_Num);
                     command.AddWithValue("@BillQty", BillQty);
                     command.AddWithValue("@LineArea", SqlDbType.VarChar, 50, Zenlavo.Model.AbstractBaseModel.EvalSqlString(false, true, LineArea));
                     command.AddWithValue("@ColorSeqNum", ColorSeqNum);
                     command.AddWithValue("@Status", Status);
                     command.AddWithValue("@TotalLocked", TotalLocked);
                     command.AddWithValue("@ExtraSpace", SqlDbType.Char, 144, Zenlavo.Model.AbstractBaseModel.EvalSqlString(false, true, ExtraSpace));
                     command.AddWithValue("@PriceListSeqNum", PriceListSeqNum);

                     // After a successful insert the returned identity becomes SeqNum, which
                     // Refresh needs to find the new row; if Refresh then fails, the object still
                     // has the new SeqNum but its cached fields and audit values are not updated.
                     var result = command.ExecuteInsertWithIdentityWithErrorReporting();
                     response.AddResult("Save", result);

                     if (!result.IsError)
                     {
                        // Update our identity
                        SeqNum = result.Identity;

                        // Refresh to get insert/update date/times
                        this.Refresh();
                     }

                     // After the save.
                     this.PostSave(response, skipValidation);
                  }
               }
            }
         }
         catch (Exception exc)
         {
            LOG.Error(exc);
            // Covers exceptions thrown before a response was made, such as a failure getting the
            // command; ExistsInDatabase picks the operation type the same way the branch above
            // does.
            if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            response.AddResult("Save", exc);
         }

         return response;
      }

      /// <summary>
      /// Reloads the row matching the current SeqNum through Init, overwriting pending edits and
      /// the cached fields. Returns false, leaving the object untouched, when no row matches (such
      /// as when SeqNum is 0) or when the query throws.
      /// </summary>
      public override bool Refresh()
      {
         bool output = false;

         try
         {
            // Get a SQL command
            using (var sqlCommand = DbLogon.SqlCommand)
            {
               // Set the SQL.
               sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
               sqlCommand.AddWithValue("@SeqNum", SeqNum);

               using (var reader = sqlCommand.ExecuteReader())
               {
                  // Read in the records
                  if (reader.Read())
                  {
                     this.Init(reader);
                     output = true;
                  }
               }
            }
         }
         catch (Exception exc)
         {
            LOG.Error(exc);
            output = false;
         }

         return output;
      }

      /// <summary>
      /// Unlike the invoice-and-line lookup, this returns null, not a blank object, when no row
      /// matches or an exception occurs.
      /// </summary>
      public static LineExtra Get(int SeqNum)
      {
         LineExtra output = null;
         try
         {
            // Get a SQL command
            using (var sqlCommand = DbLogon.SqlCommand)
            {
               // Set the SQL.
               sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
               sqlCommand.AddWithValue("@SeqNum", SeqNum);
               using (var reader = sqlCommand.ExecuteReader())
               {
                  // Read in the records
                  if (reader.Read())
                  {
                     output = new LineExtra(reader);
                  }
               }
            }
         }
         catch (Exception exc)
         {
            LOG.Error(exc);
            output = null;
         }

         return output;
      }

      public static List<LineExtra> Get(List<int> SeqNum)
      {
         // Create the output value.
         var output = new List<LineExtra>();

         try
         {
            // Get a SQL command
            using (var sqlCommand = DbLogon.SqlCommand)
            {
               // Set the SQL.
               sqlCommand.CommandText = BASE_QUERY + "WHERE ";
               sqlCommand.AddSqlInClause("@Param", "[SeqNum]", SeqNum, false, false);
               using (var reader = sqlCommand.ExecuteReader())
               {
                  // Read in the records
                  while (reader.Read())
                  {
                     output.Add(new LineExtra(reader));
                  }
               }
            }
         }
         catch (Exception exc)
         {
            LOG.Error(exc);
            // Return a new list.
            output = new List<LineExtra>();
         }

         return output;
      }

      /// <summary>
      /// Discards unsaved edits by copying every cached field back, including SeqNum, so the object
      /// again matches its last load or save.
      /// </summary>
      public void ResetFromCached()
      {
         Inv_Num = _inv_Num;
         Line_Num = _line_Num;
         BillQty = _billQty;
         LineArea = _lineArea;
         ColorSeqNum = _colorSeqNum;
         Status = _status;
         TotalLocked = _totalLocked;
         ExtraSpace = _extraSpace;
         SeqNum = _seqNum;
         PriceListSeqNum = _priceListSeqNum;
         InsertedBy = _insertedBy;
         InsertedDateTime = _insertedDateTime;
         LastChangedBy = _lastChangedBy;
         LastChangedDateTime = _lastChangedDateTime;
      }

      /// <summary>
      /// Validation runs unless skipped; the DELETE matches on SeqNum alone, without the
      /// LastChangedDateTime check Save uses. PostDelete is called whether or not the delete
      /// succeeded.
      /// </summary>
      public override OperationResponseList Delete(bool skipValidation = false)
      {
         // Create the return value
         OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

         // Create the validator
         Validation.IDataValidator validator = null;

         try
         {
            using (var command = DbLogon.SqlCommand)
            {
               // Validate
               if (!skipValidation)
               {
                  validator = this.GetDataValidator();
                  response.Validation = validator.Validate(ModelOperation.Delete);
               }

               // Continue if there were no validation errors.
               if (!response.IsError)
               {
                  command.CommandText = "DELETE FROM [dbo].[LineExtra] WHERE [SeqNum]=@SeqNum";
                  command.AddWithValue("@SeqNum", SeqNum);
                  var result = command.ExecuteDeleteWithErrorReporting();
                  response.AddResult("Delete", result);

                  // After the delete.
                  this.PostDelete(response);

                  // Only on success are SeqNum and the audit members zeroed in both property and
                  // cache. The other columns keep their values, so a later Save inserts them as a
                  // new row with a new SeqNum.
                  if (!result.IsError)
                  {
                     // Clear our identity
                     SeqNum = _seqNum = 0;
                     InsertedBy = _insertedBy = "";
                     InsertedDateTime = _insertedDateTime = null;
                     LastChangedBy = _lastChangedBy = "";
                     LastChangedDateTime = _lastChangedDateTime = null;
                  }
               }
            }
         }
         catch (Exception exc)
         {
            LOG.Error(exc);
            response.AddResult("Delete", exc);
         }
         return response;
      }

      public override string ToString()
      {
         return "LineExtra";
      }
      public override bool Equals(object obj)
      {
         // Equality uses SeqNum alone, so any two unsaved instances (SeqNum 0) compare equal, and
         // the same row loaded twice gives two equal objects.
         return obj != null && obj is LineExtra && ((LineExtra)obj).SeqNum == SeqNum;
      }
      public override int GetHashCode()
      {
         // The hash follows SeqNum, so it changes when Save assigns an identity or Delete clears
         // it; a hashed collection holding the object across those calls would no longer find it.
         return SeqNum.GetHashCode();
      }
      #endregion AbstractClass Implementation
   }
}
