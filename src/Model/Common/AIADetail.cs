/*
 * Maps rows of the dbo.AIADetail SQL Server table to objects and writes changes back. Each column
 * has a public property with the current value and a private field with the value last loaded or
 * saved. Constructors, Init and Refresh set both, while callers and Merge change only the
 * properties. Save compares the two to build an UPDATE of just the changed columns, guarded by the
 * row's LastChangedDateTime, or runs an INSERT when SEQNUM is 0; on success it reloads the row so
 * both sets match again. Get loads by key, ResetFromCached discards edits, and Delete removes the
 * row and clears the key so that a later Save inserts a fresh row.
 */
namespace Zenlavo.Model.Common;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using Zenlavo.Utility;
using System.Data;

/// <summary>
/// SEQNUM is the identity key. The value 0 means the object has no row yet, and that decides
/// between insert and update in Save and drives equality in Equals.
/// </summary>
public class AIADetail : AbstractModel
{
    /// <summary>
    /// Only DefaultFriendlyName reads this constant. The SQL strings below spell the table name
    /// themselves, so changing it does not retarget any query.
    /// </summary>
    public static readonly string TABLE = "AIADetail";

    // COLUMNS

    public static readonly string CN_SEQNUM = "SEQNUM";
    /// <summary>
    /// The SQL in this class does not use these column name constants; it writes each name inline,
    /// so renaming a column means editing both places.
    /// </summary>
    public static readonly string CN_AIASEQNUM = "AIASEQNUM";
    public static readonly string CN_B = "B";
    public static readonly string CN_C = "C";
    public static readonly string CN_D = "D";
    public static readonly string CN_E = "E";
    public static readonly string CN_F = "F";
    public static readonly string CN_G = "G";
    public static readonly string CN_H = "H";
    public static readonly string CN_I = "I";
    public static readonly string CN_BILLINGGROUPSEQNUM = "BILLINGGROUPSEQNUM";
    public static readonly string CN_CHANGEORDERSTHISBILLING = "CHANGEORDERSTHISBILLING";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

    // COLUMN SIZES

    public static readonly int B_SIZE = 80;
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;

    // BASE QUERY

    internal static string BASE_QUERY = "SELECT [AIADetail].[SEQNUM],[AIADetail].[AIASEQNUM],[AIADetail].[B],[AIADetail].[C],[AIADetail].[D],[AIADetail].[E],[AIADetail].[F],[AIADetail].[G],[AIADetail].[H],[AIADetail].[I],[AIADetail].[BILLINGGROUPSEQNUM],[AIADetail].[CHANGEORDERSTHISBILLING],[AIADetail].[InsertedBy],[AIADetail].[InsertedDateTime],[AIADetail].[LastChangedBy],[AIADetail].[LastChangedDateTime] FROM [dbo].[AIADetail] WITH(NOLOCK) ";

    // LOGGER

    private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(AIADetail).FullName);

    // PRIVATE VARIABLES

    private int _sEQNUM;
    /// <summary>
    /// Each underscore field holds the value as last read from or written to the database. Save
    /// treats a property that differs from its field as changed, and ResetFromCached copies the
    /// fields back into the properties.
    /// </summary>
    private int _aIASEQNUM;
    private System.String _b;
    private Double _c;
    private Double _d;
    private Double _e;
    private Double _f;
    private Double _g;
    private Double _h;
    private Double _i;
    private int _bILLINGGROUPSEQNUM;
    private Double _cHANGEORDERSTHISBILLING;
    /// <summary>
    /// The audit values are never sent by Save. They change only when a row is read back, through
    /// Merge, or when Delete clears them.
    /// </summary>
    private string _insertedBy;
    private DateTime? _insertedDateTime;
    private string _lastChangedBy;
    private DateTime? _lastChangedDateTime;

    // CONSTRUCTORS

    public AIADetail()
    {
        //Init Sequence
        this.SEQNUM = this._sEQNUM = 0;
        // Properties and fields start equal, so a new object has no pending changes. Its SEQNUM of
        // 0 marks it as not yet in the database.
        this.AIASEQNUM = this._aIASEQNUM = 0;
        this.B = this._b = "";
        this.C = this._c = 0;
        this.D = this._d = 0;
        this.E = this._e = 0;
        this.F = this._f = 0;
        this.G = this._g = 0;
        this.H = this._h = 0;
        this.I = this._i = 0;
        this.BILLINGGROUPSEQNUM = this._bILLINGGROUPSEQNUM = 0;
        this.CHANGEORDERSTHISBILLING = this._cHANGEORDERSTHISBILLING = 0;
        this.InsertedBy = this._insertedBy = "";
        this.InsertedDateTime = this._insertedDateTime = null;
        this.LastChangedBy = this._lastChangedBy = "";
        this.LastChangedDateTime = this._lastChangedDateTime = null;
        // Runs last, once every field is set. The constructors that load or copy data call it
        // again with false.
        this.AddOnInit(true);
    }

    /// <summary>
    /// With clearPrimaryKey left true, SEQNUM stays 0, so Save on the copy inserts a new row
    /// holding the same values instead of updating the source row. A null source leaves the object
    /// as the default constructor built it, and AddOnInit(false) is then not run.
    /// </summary>
    public AIADetail(AIADetail aiadetail, bool clearPrimaryKey = true) : this()
    {
        if (aiadetail != null)
        {
            //Init Sequence
            if (!clearPrimaryKey)
            {
                this.SEQNUM = this._sEQNUM = aiadetail.SEQNUM;
            }

            // The fields take the copied values too, so the copy starts with no pending changes.
            // When clearPrimaryKey is false, Save on it finds nothing to update until a property
            // is edited.
            this.AIASEQNUM = this._aIASEQNUM = aiadetail.AIASEQNUM;
            this.B = this._b = aiadetail.B;
            this.C = this._c = aiadetail.C;
            this.D = this._d = aiadetail.D;
            this.E = this._e = aiadetail.E;
            this.F = this._f = aiadetail.F;
            this.G = this._g = aiadetail.G;
            this.H = this._h = aiadetail.H;
            this.I = this._i = aiadetail.I;
            this.BILLINGGROUPSEQNUM = this._bILLINGGROUPSEQNUM = aiadetail.BILLINGGROUPSEQNUM;
            this.CHANGEORDERSTHISBILLING = this._cHANGEORDERSTHISBILLING = aiadetail.CHANGEORDERSTHISBILLING;
            this.InsertedBy = this._insertedBy = aiadetail.InsertedBy;
            this.InsertedDateTime = this._insertedDateTime = aiadetail.InsertedDateTime;
            this.LastChangedBy = this._lastChangedBy = aiadetail.LastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime = aiadetail.LastChangedDateTime;
            this.AddOnInit(false);
        }
    }

    /// <summary>
    /// Expects a reader positioned on a row produced by BASE_QUERY. The default constructor runs
    /// first, so AddOnInit is called with true and then again with false.
    /// </summary>
    internal AIADetail(SqlDataReader rs) : this()
    {
        this.Init(rs);
        this.AddOnInit(false);
    }

    /// <summary>
    /// Reads columns by ordinal, so the order must match the SELECT list in BASE_QUERY: ordinal 0
    /// is SEQNUM and ordinal 15 is LastChangedDateTime. Only the two date columns go through
    /// GetNullableDate; the direct GetInt32, GetDouble and GetString calls throw on a database
    /// NULL. Setting both property and field makes the loaded values the new baseline for change
    /// detection.
    /// </summary>
    private void Init(SqlDataReader rs)
    {
        //Init Sequence
        this.SEQNUM = this._sEQNUM = rs.GetInt32(0);
        this.AIASEQNUM = this._aIASEQNUM = rs.GetInt32(1);
        this.B = this._b = rs.GetString(2).EvalStringIgnoreTab();
        this.C = this._c = rs.GetDouble(3);
        this.D = this._d = rs.GetDouble(4);
        this.E = this._e = rs.GetDouble(5);
        this.F = this._f = rs.GetDouble(6);
        this.G = this._g = rs.GetDouble(7);
        this.H = this._h = rs.GetDouble(8);
        this.I = this._i = rs.GetDouble(9);
        this.BILLINGGROUPSEQNUM = this._bILLINGGROUPSEQNUM = rs.GetInt32(10);
        this.CHANGEORDERSTHISBILLING = this._cHANGEORDERSTHISBILLING = rs.GetDouble(11);
        this.InsertedBy = this._insertedBy = rs.GetString(12).EvalStringIgnoreTab();
        this.InsertedDateTime = this._insertedDateTime = rs.GetNullableDate(13);
        this.LastChangedBy = this._lastChangedBy = rs.GetString(14).EvalStringIgnoreTab();
        this.LastChangedDateTime = this._lastChangedDateTime = rs.GetNullableDate(15);
    }

    /// <summary>
    /// Copies another object's values into the properties only and leaves the fields as last
    /// loaded. Each column that differs therefore becomes a pending change for the next Save.
    /// SEQNUM is not copied, so the UPDATE still targets this object's own row.
    /// </summary>
    public void Merge(AIADetail aiadetail)
    {
        if (aiadetail != null)
        {
            this.AIASEQNUM = aiadetail.AIASEQNUM;
            this.B = aiadetail.B;
            this.C = aiadetail.C;
            this.D = aiadetail.D;
            this.E = aiadetail.E;
            this.F = aiadetail.F;
            this.G = aiadetail.G;
            this.H = aiadetail.H;
            this.I = aiadetail.I;
            this.BILLINGGROUPSEQNUM = aiadetail.BILLINGGROUPSEQNUM;
            this.CHANGEORDERSTHISBILLING = aiadetail.CHANGEORDERSTHISBILLING;
            // The audit values are copied as well. Save never writes them, but LastChangedDateTime
            // feeds the WHERE clause of Save, so after a merge the concurrency check uses the
            // source object's timestamp.
            this.InsertedBy = aiadetail.InsertedBy;
            this.InsertedDateTime = aiadetail.InsertedDateTime;
            this.LastChangedBy = aiadetail.LastChangedBy;
            this.LastChangedDateTime = aiadetail.LastChangedDateTime;
        }

        // Runs even when the source is null.
        this.AddOnInit(false);
    }

    // PROPERTIES

    public int SEQNUM { get; internal set; }

    /// <summary>
    /// Type: int
    /// </summary>
    public int AIASEQNUM { get; set; }

    /// <summary>
    /// Type: String  Size: 80
    /// </summary>
    public System.String B { get; set; }

    /// <summary>
    /// Type: Double
    /// </summary>
    public Double C { get; set; }

    /// <summary>
    /// Type: Double
    /// </summary>
    public Double D { get; set; }

    /// <summary>
    /// Type: Double
    /// </summary>
    public Double E { get; set; }

    /// <summary>
    /// Type: Double
    /// </summary>
    public Double F { get; set; }

    /// <summary>
    /// Type: Double
    /// </summary>
    public Double G { get; set; }

    /// <summary>
    /// Type: Double
    /// </summary>
    public Double H { get; set; }

    /// <summary>
    /// Type: Double
    /// </summary>
    public Double I { get; set; }

    /// <summary>
    /// Type: int
    /// </summary>
    public int BILLINGGROUPSEQNUM { get; set; }

    /// <summary>
    /// Type: Double
    /// </summary>
    public Double CHANGEORDERSTHISBILLING { get; set; }

    /// <summary>
    /// Type: string  Size: 100
    /// </summary>
    public string InsertedBy { get; internal set; }

    /// <summary>
    /// Type: DateTime?
    /// </summary>
    public DateTime? InsertedDateTime { get; internal set; }

    /// <summary>
    /// Type: string  Size: 100
    /// </summary>
    public string LastChangedBy { get; internal set; }

    /// <summary>
    /// Type: DateTime?
    /// </summary>
    public DateTime? LastChangedDateTime { get; internal set; }

    /// <summary>
    /// Indicates whether this object has been previously saved to the database
    ///
    /// Type: bool
    /// </summary>
    public override Boolean ExistsInDatabase => (this.SEQNUM != 0);
    /// <summary>
    /// Save takes the insert path exactly when this is true, that is when SEQNUM is 0.
    /// </summary>
    public override bool IsInsert => !ExistsInDatabase;

    public override String DefaultFriendlyIdentity
    {
        get
        {
            // An unsaved object reports "0".
            return this.SEQNUM.ToString();

        }
    }

    public override String DefaultFriendlyName => TABLE;

    /// <summary>
    /// Returns the response list instead of throwing: validation failures, SQL errors and
    /// exceptions all end up in it. PreSave runs before validation, and PostSave runs only when the
    /// list shows no error at that point.
    /// </summary>
    public override OperationResponseList Save(bool skipValidation = false)
    {
        OperationResponseList opResponseList = null;
        Zenlavo.Model.Validation.IDataValidator dataValidator = null;

        try
        {
            // One command serves both paths, and only the branch that runs adds parameters to it.
            using (SqlCommand rs = Zenlavo.Database.DbLogon.SqlCommand)
            {
                if (this.ExistsInDatabase)
                {
                    opResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                    this.PreSave(opResponseList, skipValidation);

                    if (!skipValidation)
                    {
                        dataValidator = this.GetDataValidator();
                        opResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
                    }

                    // When the list reports an error here, no SQL is built and PostSave is
                    // skipped.
                    if (!opResponseList.IsError)
                    {
                        // firstColumnPair decides whether a comma comes before the next
                        // assignment. For example, if only C and F changed, the text becomes SET
                        // [C]=@C,[F]=@F.
                        Boolean needsUpdate = false;
                        Boolean firstColumnPair = true;

                        //UPDATE [dbo].AIADetail SET {Columns=Values} WHERE [SEQNUM]=[Value]
                        rs.CommandText = "UPDATE [dbo].[AIADetail] SET ";

                        //Col
                        if (this.AIASEQNUM != this._aIASEQNUM)
                        {
                            rs.CommandText += ((!firstColumnPair) ? "," : "") + "[AIASEQNUM]=@AIASEQNUM";
                            rs.AddWithValue("@AIASEQNUM", this.AIASEQNUM);
                            needsUpdate = true;
                            firstColumnPair = false;
                        }

                        //Col
                        if (this.B != this._b)
                        {
                            rs.CommandText += ((!firstColumnPair) ? "," : "") + "[B]=@B";
                            // B is sent as VarChar sized by B_SIZE after passing through
                            // EvalSqlString. The other columns are added without an explicit type
                            // or size.
                            rs.AddWithValue("@B", SqlDbType.VarChar, AIADetail.B_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.B));
                            needsUpdate = true;
                            firstColumnPair = false;
                        }

                        //Col
                        if (this.C != this._c)
                        {
                            // The comparison is exact, so any difference in a double, however
                            // small, puts the column into the UPDATE.
                            rs.CommandText += ((!firstColumnPair) ? "," : "") + "[C]=@C";
                            rs.AddWithValue("@C", this.C);
                            needsUpdate = true;
                            firstColumnPair = false;
                        }

                        //Col
                        if (this.D != this._d)
                        {
                            rs.CommandText += ((!firstColumnPair) ? "," : "") + "[D]=@D";
                            rs.AddWithValue("@D", this.D);
                            needsUpdate = true;
                            firstColumnPair = false;
                        }

                        //Col
                        if (this.E != this._e)
                        {
                            rs.CommandText += ((!firstColumnPair) ? "," : "") + "[E]=@E";
                            rs.AddWithValue("@E", this.E);
                            needsUpdate = true;
                            firstColumnPair = false;
                        }

                        //Col
                        if (this.F != this._f)
                        {
                            rs.CommandText += ((!firstColumnPair) ? "," : "") + "[F]=@F";
                            rs.AddWithValue("@F", this.F);
                            needsUpdate = true;
                            firstColumnPair = false;
                        }

                        //Col
                        if (this.G != this._g)
                        {
                            rs.CommandText += ((!firstColumnPair) ? "," : "") + "[G]=@G";
                            rs.AddWithValue("@G", this.G);
                            needsUpdate = true;
                            firstColumnPair = false;
                        }

                        //Col
                        if (this.H != this._h)
                        {
                            rs.CommandText += ((!firstColumnPair) ? "," : "") + "[H]=@H";
                            rs.AddWithValue("@H", this.H);
                            needsUpdate = true;
                            firstColumnPair = false;
                        }

                        //Col
                        if (this.I != this._i)
                        {
                            rs.CommandText += ((!firstColumnPair) ? "," : "") + "[I]=@I";
                            rs.AddWithValue("@I", this.I);
                            needsUpdate = true;
                            firstColumnPair = false;
                        }

                        //Col
                        if (this.BILLINGGROUPSEQNUM != this._bILLINGGROUPSEQNUM)
                        {
                            rs.CommandText += ((!firstColumnPair) ? "," : "") + "[BILLINGGROUPSEQNUM]=@BILLINGGROUPSEQNUM";
                            rs.AddWithValue("@BILLINGGROUPSEQNUM", this.BILLINGGROUPSEQNUM);
                            needsUpdate = true;
                            firstColumnPair = false;
                        }

                        //Col
                        if (this.CHANGEORDERSTHISBILLING != this._cHANGEORDERSTHISBILLING)
                        {
                            rs.CommandText += ((!firstColumnPair) ? "," : "") + "[CHANGEORDERSTHISBILLING]=@CHANGEORDERSTHISBILLING";
                            rs.AddWithValue("@CHANGEORDERSTHISBILLING", this.CHANGEORDERSTHISBILLING);
                            needsUpdate = true;
                            firstColumnPair = false;
                        }

                        // The WHERE clause and @SEQNUM are added even when nothing changed, but
                        // the command runs only if needsUpdate is set.
                        rs.CommandText += " WHERE [SEQNUM]=@SEQNUM ";
                        rs.AddWithValue("@SEQNUM", this.SEQNUM);

                        //Adding a timestamp prevents edits if someone else has updated since we last retrieved.
                        if (this.LastChangedDateTime == null)
                        {
                            // IS NULL is needed because a comparison with = NULL is never true in
                            // SQL, so a row whose timestamp is still empty could never match.
                            rs.CommandText += "AND [LastChangedDateTime] IS NULL";
                        }
                        else
                        {
                            rs.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                            rs.AddWithValue("@LastChangedDateTime", this.LastChangedDateTime.Value);
                        }


                        // With no changed columns, nothing is executed, Refresh is not called and
                        // the list gets no Save entry, yet PostSave still runs.
                        if (needsUpdate)
                        {
                            // The SqlResponse from the helper is recorded under "Save" whether or
                            // not it reports an error.
                            SqlResponse response = Zenlavo.Utility.SqlHelper.ExecuteUpdateWithErrorReporting(rs, 1);
                            opResponseList.AddResult("Save", response);

                            if (!response.IsError)
                            {
                                // Reloading copies the stored row into both properties and fields.
                                // The row's current LastChangedDateTime then becomes the value the
                                // next update checks against.
                                this.Refresh();
                            }
                        }

                        this.PostSave(opResponseList, skipValidation);
                    }

                }
                else
                {
                    opResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                    this.PreSave(opResponseList, skipValidation);

                    if (!skipValidation)
                    {
                        dataValidator = this.GetDataValidator();
                        opResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
                    }

                    if (!opResponseList.IsError)
                    {
                        // SEQNUM and the four audit columns are left out of the column list, so
                        // their stored values come from the table itself. Every other column is
                        // written whether or not it changed.
                        rs.CommandText = @"INSERT INTO [dbo].[AIADetail] ([AIASEQNUM],[B],[C],[D],[E],[F],[G],[H],[I],[BILLINGGROUPSEQNUM],[CHANGEORDERSTHISBILLING]) VALUES (@AIASEQNUM,@B,@C,@D,@E,@F,@G,@H,@I,@BILLINGGROUPSEQNUM,@CHANGEORDERSTHISBILLING)";

                        rs.AddWithValue("@AIASEQNUM", this.AIASEQNUM);
                        rs.AddWithValue("@B", SqlDbType.VarChar, AIADetail.B_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.B));
                        rs.AddWithValue("@C", this.C);
                        rs.AddWithValue("@D", this.D);
                        rs.AddWithValue("@E", this.E);
                        rs.AddWithValue("@F", this.F);
                        rs.AddWithValue("@G", this.G);
                        rs.AddWithValue("@H", this.H);
                        rs.AddWithValue("@I", this.I);
                        rs.AddWithValue("@BILLINGGROUPSEQNUM", this.BILLINGGROUPSEQNUM);
                        rs.AddWithValue("@CHANGEORDERSTHISBILLING", this.CHANGEORDERSTHISBILLING);
                        // The helper hands back the new identity in response.Identity.
                        SqlResponse response = Zenlavo.Utility.SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(rs);
                        opResponseList.AddResult("Save", response);

                        // Assigning SEQNUM before Refresh is what lets the reload find the new
                        // row. Afterwards ExistsInDatabase is true, so the next Save takes the
                        // update path.
                        if (!response.IsError)
                        {
                            //Get identity column and reload object.
                            this.SEQNUM = response.Identity;

                            this.Refresh();
                        }

                        this.PostSave(opResponseList, skipValidation);
                    }
                }
            }
        }
        catch (Exception e)
        {
            LOG.Error(e);
            // If the failure happens before opResponseList is assigned, a response list is
            // created here so the error is still recorded.
            opResponseList ??= new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            opResponseList.AddResult("Save", e);
        }

        // Null is never returned, because every path either builds the list or the catch creates
        // one.
        return opResponseList;
    }

    /// <summary>
    /// Reloads the row for the current SEQNUM, overwriting unsaved edits and resetting the fields.
    /// Returns false without loading anything when no row matches, for example with SEQNUM 0 or a
    /// deleted row. It also returns false after logging any exception.
    /// </summary>
    public override Boolean Refresh()
    {
        Boolean success = false;

        try
        {
            using (SqlCommand rs = Zenlavo.Database.DbLogon.SqlCommand)
            {
                // BASE_QUERY ends with a space, so appending WHERE directly gives valid SQL. Its
                // WITH(NOLOCK) hint makes SQL Server read without shared locks, which can return
                // uncommitted data.
                rs.CommandText = AIADetail.BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
                rs.AddWithValue("@SEQNUM", this.SEQNUM);
                using (SqlDataReader rsRow = rs.ExecuteReader())
                {
                    if (rsRow.Read())
                    {
                        this.Init(rsRow);
                        success = true;
                    }
                }
            }
        }
        catch (Exception e)
        {
            LOG.Error(e);
            success = false;
        }

        return success;
    }

    /// <summary>
    /// Returns null both when no row has the key and when the query throws, and callers cannot tell
    /// these two cases apart.
    /// </summary>
    public static AIADetail Get(int SEQNUM)
    {
        AIADetail aIADetail = null;

        try
        {
            using (SqlCommand rs = Zenlavo.Database.DbLogon.SqlCommand)
            {
                rs.CommandText = AIADetail.BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
                rs.AddWithValue("@SEQNUM", SEQNUM);
                using (SqlDataReader rsRow = rs.ExecuteReader())
                {
                    if (rsRow.Read())
                    {
                        aIADetail = new AIADetail(rsRow);
                    }
                }
            }
        }
        catch (Exception e)
        {
            LOG.Error(e);
            aIADetail = null;
        }

        return aIADetail;
    }

    /// <summary>
    /// Builds one object per row the reader returns; a key with no matching row simply adds
    /// nothing. On any exception the result becomes an empty list, dropping rows already read.
    /// </summary>
    public static List<AIADetail> Get(List<int> SEQNUM)
    {
        List<AIADetail> models = new List<AIADetail>();

        try
        {
            using (SqlCommand rs = Zenlavo.Database.DbLogon.SqlCommand)
            {
                rs.CommandText = AIADetail.BASE_QUERY + "WHERE ";
                // The command text ends in WHERE, so the condition on [SEQNUM] has to come from
                // AddSqlInClause.
                rs.AddSqlInClause<int>("@Param", "[SEQNUM]", SEQNUM);
                using (SqlDataReader rsRow = rs.ExecuteReader())
                {
                    while (rsRow.Read())
                    {
                        models.Add(new AIADetail(rsRow));
                    }
                }
            }
        }
        catch (Exception e)
        {
            LOG.Error(e);
            models = new List<AIADetail>();
        }

        return models;
    }

    /// <summary>
    /// Copies every field back into its property, SEQNUM included, undoing edits and merges made
    /// since the last load or save. It does not touch the database.
    /// </summary>
    public void ResetFromCached()
    {
        this.SEQNUM = this._sEQNUM;
        this.AIASEQNUM = this._aIASEQNUM;
        this.B = this._b;
        this.C = this._c;
        this.D = this._d;
        this.E = this._e;
        this.F = this._f;
        this.G = this._g;
        this.H = this._h;
        this.I = this._i;
        this.BILLINGGROUPSEQNUM = this._bILLINGGROUPSEQNUM;
        this.CHANGEORDERSTHISBILLING = this._cHANGEORDERSTHISBILLING;
        this.InsertedBy = this._insertedBy;
        this.InsertedDateTime = this._insertedDateTime;
        this.LastChangedBy = this._lastChangedBy;
        this.LastChangedDateTime = this._lastChangedDateTime;
    }

    /// <summary>
    /// Unlike Save, this has no PreSave step. Validation, when not skipped, can stop the DELETE
    /// from running.
    /// </summary>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
        OperationResponseList opResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
        Zenlavo.Model.Validation.IDataValidator dataValidator = null;

        try
        {
            using (SqlCommand rs = Zenlavo.Database.DbLogon.SqlCommand)
            {
                if (!skipValidation)
                {
                    dataValidator = this.GetDataValidator();
                    opResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
                }

                if (!opResponseList.IsError)
                {
                    rs.CommandText = "DELETE FROM [dbo].[AIADetail] WHERE [SEQNUM]=@SEQNUM";
                    rs.AddWithValue("@SEQNUM", this.SEQNUM);
                    SqlResponse response = Zenlavo.Utility.SqlHelper.ExecuteDeleteWithErrorReporting(rs);
                    opResponseList.AddResult("Delete", response);

                    // Runs after the DELETE whether or not the response reports an error, and
                    // before the local values are cleared.
                    this.PostDelete(opResponseList);

                    if (!response.IsError)
                    {
                        // On success the key and audit values are cleared in both properties and
                        // fields, so ExistsInDatabase becomes false. The data columns are kept,
                        // and a later Save inserts them as a new row.
                        this.SEQNUM = this._sEQNUM = 0;
                        this.InsertedBy = this._insertedBy = "";
                        this.InsertedDateTime = this._insertedDateTime = null;
                        this.LastChangedBy = this._lastChangedBy = "";
                        this.LastChangedDateTime = this._lastChangedDateTime = null;
                    }
                }
            }
        }
        catch (Exception e)
        {
            LOG.Error(e);
            // An exception thrown before the DELETE runs also skips PostDelete; the exception is
            // only recorded in the list.
            opResponseList.AddResult("Delete", e);
        }

        return opResponseList;
    }

    public override String ToString()
    {
        // Returns the constant type name and never any field values.
        return "AIADetail";
    }

    // OVERRIDING

    public override Boolean Equals(object obj)
    {
        if (obj != null)
        {
            // Identity is the key alone, so two unsaved objects both hold 0 and compare equal. The
            // is test also accepts instances of subclasses.
            return (obj is AIADetail && ((AIADetail)obj).SEQNUM == this.SEQNUM);
        }

        return false;
    }

    public override int GetHashCode()
    {
        // Matches Equals by using only SEQNUM. Because Save and Delete assign SEQNUM, an object's
        // hash code changes across those calls.
        return this.SEQNUM.GetHashCode();
    }
}
