/*
 * Loads, inserts, updates and deletes rows of the EDC_810Detail table, one row per instance. Each
 * column has a public property for the current value and a private field caching the value last
 * read, copied or set by a constructor. The constructors, Init and Refresh set both, while callers
 * normally change only properties. Save compares the two to build an UPDATE that writes only
 * changed columns, guarded by SeqNum and LastChangedDateTime, or inserts every data column when
 * SeqNum is 0. It then calls Refresh to reload the row. Reads go through BASE_QUERY, whose column
 * order must match the ordinals used in Init.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using NLog;

namespace Zenlavo.Model.Common
{

/// <summary>
/// Each instance stands for at most one table row, identified by SeqNum. The overrides below supply
/// AbstractModel's identity, persistence and equality behaviour. PreSave, PostSave, PostDelete,
/// AddOnInit, GetDataValidator and EvalSqlString are called on this instance at fixed points in
/// those flows, so moving a call changes what those hooks see.
/// </summary>
public class EDC_810Detail : AbstractModel
{

    #region Class Variables

    /// <summary>
    /// One NLog logger, named after the class's full type name, is shared by all instances. Save,
    /// Refresh, both Get overloads and Delete write caught exceptions to it at error level instead
    /// of rethrowing them, so failures surface only in the log and in the returned values.
    /// </summary>
    private static readonly Logger LOG = LogManager.GetLogger(typeof(EDC_810Detail).FullName);

    /// <summary>
    /// Cached copies of the column values as last loaded by Init or set by a constructor. Save's
    /// update branch compares each public property against its field here to decide which columns
    /// go into the SET list. Assigning one side without the other changes what Save writes: a
    /// property edited alone is sent, and a field edited alone makes an unchanged property look
    /// changed.
    /// </summary>
    private int _seqNum;
    private int _headerSeqNum;
    private int _iT1_1;
    /// <summary>
    /// Float columns are compared with exact inequality in Save, so a value that ends up even one
    /// bit different after arithmetic counts as changed and is written, while 1.5F against a cached
    /// 1.5F is not.
    /// </summary>
    private float _iT1_2;
    private string _iT1_3;
    private float _iT1_4;
    private string _iT1_5;
    private string _iT1_6;
    private string _iT1_7;
    private string _iT1_8;
    private int _iT1_9;
    private string _iT1_10;
    private string _iT1_11;
    private string _iT1_12;
    private string _iT1_13;
    private string _iT1_14;
    private string _iT1_15;
    private string _iT1_16;
    private string _iT1_17;
    private string _iT1_18;
    private string _iT1_19;
    private string _iT1_20;
    private string _iT1_21;
    private string _iT1_22;
    private string _iT1_23;
    private string _iT1_24;
    private string _iT1_25;
    private string _pAM_4;
    private float _pAM_5;
    private string _pAM_13;
    private float _pAM_14;
    private string _pID_2_Style;
    private string _pID_5_Style;
    private string _pID_2_ColorNum;
    private string _pID_5_ColorNum;
    private string _pID_2_ColorName;
    private string _pID_5_ColorName;
    private string _pID_2_MaterClass;
    private string _pID_5_MaterClass;
    private string _pID_2_ManufCode;
    private string _pID_5_ManufCode;
    private float _pO4_10;
    private float _pO4_11;
    private string _pO4_13;
    private string _rEF_1_SideMark;
    private string _rEF_2_SideMark;
    private string _rEF_1_PriceListNum;
    private string _rEF_2_PriceListNum;
    private string _rEF_1_MaterGrade;
    private string _rEF_2_MaterGrade;
    private string _rEF_1_JobNum;
    private string _rEF_2_JobNum;
    private string _cAD_1;
    private string _cAD_4;
    private string _cAD_5;
    private string _cAD_7;
    private string _cAD_8;
    /// <summary>
    /// Save never sends these four audit values in either statement. Their properties change only
    /// through Init, the constructors, Merge, ResetFromCached and a successful Delete.
    /// </summary>
    private string _insertedBy;
    /// <summary>
    /// Nullable so that a row whose timestamp column is NULL can be held. The default constructor
    /// leaves both timestamps null, which makes an update's WHERE clause use IS NULL for
    /// LastChangedDateTime.
    /// </summary>
    private DateTime? _insertedDateTime;
    private string _lastChangedBy;
    private DateTime? _lastChangedDateTime;

    #endregion

    #region Column Names


    /// <summary>
    /// Table name returned by DefaultFriendlyName and ToString. The SQL strings in Save, Delete and
    /// BASE_QUERY spell [dbo].[EDC_810Detail] literally rather than reading this value, so renaming
    /// the table means changing every one of them.
    /// </summary>
    public static readonly string TABLE = "EDC_810Detail" ;
    
    /// <summary>
    /// There is one constant for each of the 61 columns selected by BASE_QUERY. The statements in
    /// this class write column names as literals rather than using these constants. Adding or
    /// renaming a column therefore means keeping these values, the SQL strings and the Init
    /// ordinals in step by hand.
    /// </summary>
    public static readonly string CN_SeqNum = "SeqNum";
    public static readonly string CN_HeaderSeqNum = "HeaderSeqNum";
    public static readonly string CN_IT1_1 = "IT1_1";
    public static readonly string CN_IT1_2 = "IT1_2";
    public static readonly string CN_IT1_3 = "IT1_3";
    public static readonly string CN_IT1_4 = "IT1_4";
    public static readonly string CN_IT1_5 = "IT1_5";
    public static readonly string CN_IT1_6 = "IT1_6";
    public static readonly string CN_IT1_7 = "IT1_7";
    public static readonly string CN_IT1_8 = "IT1_8";
    public static readonly string CN_IT1_9 = "IT1_9";
    public static readonly string CN_IT1_10 = "IT1_10";
    public static readonly string CN_IT1_11 = "IT1_11";
    public static readonly string CN_IT1_12 = "IT1_12";
    public static readonly string CN_IT1_13 = "IT1_13";
    public static readonly string CN_IT1_14 = "IT1_14";
    public static readonly string CN_IT1_15 = "IT1_15";
    public static readonly string CN_IT1_16 = "IT1_16";
    public static readonly string CN_IT1_17 = "IT1_17";
    public static readonly string CN_IT1_18 = "IT1_18";
    public static readonly string CN_IT1_19 = "IT1_19";
    public static readonly string CN_IT1_20 = "IT1_20";
    public static readonly string CN_IT1_21 = "IT1_21";
    public static readonly string CN_IT1_22 = "IT1_22";
    public static readonly string CN_IT1_23 = "IT1_23";
    public static readonly string CN_IT1_24 = "IT1_24";
    public static readonly string CN_IT1_25 = "IT1_25";
    public static readonly string CN_PAM_4 = "PAM_4";
    public static readonly string CN_PAM_5 = "PAM_5";
    public static readonly string CN_PAM_13 = "PAM_13";
    public static readonly string CN_PAM_14 = "PAM_14";
    public static readonly string CN_PID_2_Style = "PID_2_Style";
    public static readonly string CN_PID_5_Style = "PID_5_Style";
    public static readonly string CN_PID_2_ColorNum = "PID_2_ColorNum";
    public static readonly string CN_PID_5_ColorNum = "PID_5_ColorNum";
    public static readonly string CN_PID_2_ColorName = "PID_2_ColorName";
    public static readonly string CN_PID_5_ColorName = "PID_5_ColorName";
    public static readonly string CN_PID_2_MaterClass = "PID_2_MaterClass";
    public static readonly string CN_PID_5_MaterClass = "PID_5_MaterClass";
    public static readonly string CN_PID_2_ManufCode = "PID_2_ManufCode";
    public static readonly string CN_PID_5_ManufCode = "PID_5_ManufCode";
    public static readonly string CN_PO4_10 = "PO4_10";
    public static readonly string CN_PO4_11 = "PO4_11";
    public static readonly string CN_PO4_13 = "PO4_13";
    public static readonly string CN_REF_1_SideMark = "REF_1_SideMark";
    public static readonly string CN_REF_2_SideMark = "REF_2_SideMark";
    public static readonly string CN_REF_1_PriceListNum = "REF_1_PriceListNum";
    public static readonly string CN_REF_2_PriceListNum = "REF_2_PriceListNum";
    public static readonly string CN_REF_1_MaterGrade = "REF_1_MaterGrade";
    public static readonly string CN_REF_2_MaterGrade = "REF_2_MaterGrade";
    public static readonly string CN_REF_1_JobNum = "REF_1_JobNum";
    public static readonly string CN_REF_2_JobNum = "REF_2_JobNum";
    public static readonly string CN_CAD_1 = "CAD_1";
    public static readonly string CN_CAD_4 = "CAD_4";
    public static readonly string CN_CAD_5 = "CAD_5";
    public static readonly string CN_CAD_7 = "CAD_7";
    public static readonly string CN_CAD_8 = "CAD_8";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

	#endregion
	
	#region Column Sizes

	/// <summary>
	/// These are the declared lengths for the VarChar parameters that Save creates for string
	/// columns. Each is passed as the size argument to SqlHelper.AddWithValue in both the insert
	/// and update branches; for example, IT1_7 is always sent as VarChar of length 30. Numeric
	/// columns have no entry because their parameters go through the untyped overload.
	/// </summary>
	public static readonly int IT1_3_SIZE = 2;
	public static readonly int IT1_5_SIZE = 2;
	public static readonly int IT1_6_SIZE = 2;
	public static readonly int IT1_7_SIZE = 30;
	public static readonly int IT1_8_SIZE = 2;
	public static readonly int IT1_10_SIZE = 2;
	public static readonly int IT1_11_SIZE = 30;
	public static readonly int IT1_12_SIZE = 2;
	public static readonly int IT1_13_SIZE = 30;
	public static readonly int IT1_14_SIZE = 2;
	public static readonly int IT1_15_SIZE = 30;
	public static readonly int IT1_16_SIZE = 2;
	public static readonly int IT1_17_SIZE = 30;
	public static readonly int IT1_18_SIZE = 2;
	public static readonly int IT1_19_SIZE = 30;
	public static readonly int IT1_20_SIZE = 2;
	public static readonly int IT1_21_SIZE = 30;
	public static readonly int IT1_22_SIZE = 2;
	public static readonly int IT1_23_SIZE = 30;
	public static readonly int IT1_24_SIZE = 2;
	public static readonly int IT1_25_SIZE = 30;
	public static readonly int PAM_4_SIZE = 3;
	public static readonly int PAM_13_SIZE = 3;
	public static readonly int PID_2_STYLE_SIZE = 3;
	public static readonly int PID_5_STYLE_SIZE = 80;
	public static readonly int PID_2_COLORNUM_SIZE = 3;
	public static readonly int PID_5_COLORNUM_SIZE = 80;
	public static readonly int PID_2_COLORNAME_SIZE = 3;
	public static readonly int PID_5_COLORNAME_SIZE = 80;
	public static readonly int PID_2_MATERCLASS_SIZE = 3;
	public static readonly int PID_5_MATERCLASS_SIZE = 80;
	public static readonly int PID_2_MANUFCODE_SIZE = 3;
	public static readonly int PID_5_MANUFCODE_SIZE = 80;
	public static readonly int PO4_13_SIZE = 80;
	public static readonly int REF_1_SIDEMARK_SIZE = 3;
	public static readonly int REF_2_SIDEMARK_SIZE = 30;
	public static readonly int REF_1_PRICELISTNUM_SIZE = 3;
	public static readonly int REF_2_PRICELISTNUM_SIZE = 30;
	public static readonly int REF_1_MATERGRADE_SIZE = 3;
	public static readonly int REF_2_MATERGRADE_SIZE = 30;
	public static readonly int REF_1_JOBNUM_SIZE = 3;
	public static readonly int REF_2_JOBNUM_SIZE = 30;
	public static readonly int CAD_1_SIZE = 2;
	public static readonly int CAD_4_SIZE = 4;
	public static readonly int CAD_5_SIZE = 35;
	public static readonly int CAD_7_SIZE = 3;
	public static readonly int CAD_8_SIZE = 30;
	public static readonly int INSERTEDBY_SIZE = 100;
	public static readonly int LASTCHANGEDBY_SIZE = 100;

    #endregion

    #region Default & Non-Default Constructors

    /// <summary>
    /// Gives every column a neutral value: 0 for ints and floats, an empty string for strings, and
    /// null for the two timestamps. Setting each property and its cached field together means a
    /// fresh instance has no pending changes. SeqNum 0 makes ExistsInDatabase false, so its first
    /// Save inserts. The other constructors chain here, so these defaults stand for any column they
    /// leave alone.
    /// </summary>
    public EDC_810Detail() : base()
    {
        SeqNum = _seqNum = 0;
        HeaderSeqNum = _headerSeqNum = 0;
        IT1_1 = _iT1_1 = 0;
        IT1_2 = _iT1_2 = 0.0F;
        IT1_3 = _iT1_3 = "";
        IT1_4 = _iT1_4 = 0.0F;
        IT1_5 = _iT1_5 = "";
        IT1_6 = _iT1_6 = "";
        IT1_7 = _iT1_7 = "";
        IT1_8 = _iT1_8 = "";
        IT1_9 = _iT1_9 = 0;
        IT1_10 = _iT1_10 = "";
        IT1_11 = _iT1_11 = "";
        IT1_12 = _iT1_12 = "";
        IT1_13 = _iT1_13 = "";
        IT1_14 = _iT1_14 = "";
        IT1_15 = _iT1_15 = "";
        IT1_16 = _iT1_16 = "";
        IT1_17 = _iT1_17 = "";
        IT1_18 = _iT1_18 = "";
        IT1_19 = _iT1_19 = "";
        IT1_20 = _iT1_20 = "";
        IT1_21 = _iT1_21 = "";
        IT1_22 = _iT1_22 = "";
        IT1_23 = _iT1_23 = "";
        IT1_24 = _iT1_24 = "";
        IT1_25 = _iT1_25 = "";
        PAM_4 = _pAM_4 = "";
        PAM_5 = _pAM_5 = 0.0F;
        PAM_13 = _pAM_13 = "";
        PAM_14 = _pAM_14 = 0.0F;
        PID_2_Style = _pID_2_Style = "";
        PID_5_Style = _pID_5_Style = "";
        PID_2_ColorNum = _pID_2_ColorNum = "";
        PID_5_ColorNum = _pID_5_ColorNum = "";
        PID_2_ColorName = _pID_2_ColorName = "";
        PID_5_ColorName = _pID_5_ColorName = "";
        PID_2_MaterClass = _pID_2_MaterClass = "";
        PID_5_MaterClass = _pID_5_MaterClass = "";
        PID_2_ManufCode = _pID_2_ManufCode = "";
        PID_5_ManufCode = _pID_5_ManufCode = "";
        PO4_10 = _pO4_10 = 0.0F;
        PO4_11 = _pO4_11 = 0.0F;
        PO4_13 = _pO4_13 = "";
        REF_1_SideMark = _rEF_1_SideMark = "";
        REF_2_SideMark = _rEF_2_SideMark = "";
        REF_1_PriceListNum = _rEF_1_PriceListNum = "";
        REF_2_PriceListNum = _rEF_2_PriceListNum = "";
        REF_1_MaterGrade = _rEF_1_MaterGrade = "";
        REF_2_MaterGrade = _rEF_2_MaterGrade = "";
        REF_1_JobNum = _rEF_1_JobNum = "";
        REF_2_JobNum = _rEF_2_JobNum = "";
        CAD_1 = _cAD_1 = "";
        CAD_4 = _cAD_4 = "";
        CAD_5 = _cAD_5 = "";
        CAD_7 = _cAD_7 = "";
        CAD_8 = _cAD_8 = "";

        // Audit columns start as empty strings and nulls. The INSERT in Save does not send them,
        // so after an insert they hold whatever Refresh reads back from the new row.
        InsertedBy = _insertedBy = "";
        InsertedDateTime = _insertedDateTime = null;
        LastChangedBy = _lastChangedBy = "";
        LastChangedDateTime = _lastChangedDateTime = null;

        // Runs after every column has its default. This is the only place AddOnInit receives true.
        // Because the copy and reader constructors chain here through this(), they run it twice:
        // first with true from here, then with false at the end of their own bodies.
        AddOnInit(true);
    }

	#endregion
		
	#region Copy Constructor

    /// <summary>
    /// Builds a new instance from another one's current property values. With the default
    /// clearPrimaryKey of true, SeqNum stays 0, so the copy is treated as a new row and its first
    /// Save inserts every data column. Passing false keeps the source's SeqNum, so Save updates
    /// that same row. The audit values are copied either way.
    /// </summary>
    public EDC_810Detail(EDC_810Detail edc_810detail, bool clearPrimaryKey = true) 
        : this()
    {
	
	    // A null source leaves the object at the defaults set by the chained constructor. The
	    // method returns before AddOnInit(false), so only the AddOnInit(true) call has run.
	    if (edc_810detail == null) return;
		
		if (!clearPrimaryKey)
		{
			SeqNum = _seqNum = edc_810detail.SeqNum;
		} 
		
		// Both the property and the cached field get the source's property values, not its cached
		// fields. With clearPrimaryKey false, edits the source had not yet saved therefore count
		// as already stored in the copy. A later Save on the copy sends only changes made after
		// copying.
		HeaderSeqNum = _headerSeqNum = edc_810detail.HeaderSeqNum;
		IT1_1 = _iT1_1 = edc_810detail.IT1_1;
		IT1_2 = _iT1_2 = edc_810detail.IT1_2;
		IT1_3 = _iT1_3 = edc_810detail.IT1_3;
		IT1_4 = _iT1_4 = edc_810detail.IT1_4;
		IT1_5 = _iT1_5 = edc_810detail.IT1_5;
		IT1_6 = _iT1_6 = edc_810detail.IT1_6;
		IT1_7 = _iT1_7 = edc_810detail.IT1_7;
		IT1_8 = _iT1_8 = edc_810detail.IT1_8;
		IT1_9 = _iT1_9 = edc_810detail.IT1_9;
		IT1_10 = _iT1_10 = edc_810detail.IT1_10;
		IT1_11 = _iT1_11 = edc_810detail.IT1_11;
		IT1_12 = _iT1_12 = edc_810detail.IT1_12;
		IT1_13 = _iT1_13 = edc_810detail.IT1_13;
		IT1_14 = _iT1_14 = edc_810detail.IT1_14;
		IT1_15 = _iT1_15 = edc_810detail.IT1_15;
		IT1_16 = _iT1_16 = edc_810detail.IT1_16;
		IT1_17 = _iT1_17 = edc_810detail.IT1_17;
		IT1_18 = _iT1_18 = edc_810detail.IT1_18;
		IT1_19 = _iT1_19 = edc_810detail.IT1_19;
		IT1_20 = _iT1_20 = edc_810detail.IT1_20;
		IT1_21 = _iT1_21 = edc_810detail.IT1_21;
		IT1_22 = _iT1_22 = edc_810detail.IT1_22;
		IT1_23 = _iT1_23 = edc_810detail.IT1_23;
		IT1_24 = _iT1_24 = edc_810detail.IT1_24;
		IT1_25 = _iT1_25 = edc_810detail.IT1_25;
		PAM_4 = _pAM_4 = edc_810detail.PAM_4;
		PAM_5 = _pAM_5 = edc_810detail.PAM_5;
		PAM_13 = _pAM_13 = edc_810detail.PAM_13;
		PAM_14 = _pAM_14 = edc_810detail.PAM_14;
		PID_2_Style = _pID_2_Style = edc_810detail.PID_2_Style;
		PID_5_Style = _pID_5_Style = edc_810detail.PID_5_Style;
		PID_2_ColorNum = _pID_2_ColorNum = edc_810detail.PID_2_ColorNum;
		PID_5_ColorNum = _pID_5_ColorNum = edc_810detail.PID_5_ColorNum;
		PID_2_ColorName = _pID_2_ColorName = edc_810detail.PID_2_ColorName;
		PID_5_ColorName = _pID_5_ColorName = edc_810detail.PID_5_ColorName;
		PID_2_MaterClass = _pID_2_MaterClass = edc_810detail.PID_2_MaterClass;
		PID_5_MaterClass = _pID_5_MaterClass = edc_810detail.PID_5_MaterClass;
		PID_2_ManufCode = _pID_2_ManufCode = edc_810detail.PID_2_ManufCode;
		PID_5_ManufCode = _pID_5_ManufCode = edc_810detail.PID_5_ManufCode;
		PO4_10 = _pO4_10 = edc_810detail.PO4_10;
		PO4_11 = _pO4_11 = edc_810detail.PO4_11;
		PO4_13 = _pO4_13 = edc_810detail.PO4_13;
		REF_1_SideMark = _rEF_1_SideMark = edc_810detail.REF_1_SideMark;
		REF_2_SideMark = _rEF_2_SideMark = edc_810detail.REF_2_SideMark;
		REF_1_PriceListNum = _rEF_1_PriceListNum = edc_810detail.REF_1_PriceListNum;
		REF_2_PriceListNum = _rEF_2_PriceListNum = edc_810detail.REF_2_PriceListNum;
		REF_1_MaterGrade = _rEF_1_MaterGrade = edc_810detail.REF_1_MaterGrade;
		REF_2_MaterGrade = _rEF_2_MaterGrade = edc_810detail.REF_2_MaterGrade;
		REF_1_JobNum = _rEF_1_JobNum = edc_810detail.REF_1_JobNum;
		REF_2_JobNum = _rEF_2_JobNum = edc_810detail.REF_2_JobNum;
		CAD_1 = _cAD_1 = edc_810detail.CAD_1;
		CAD_4 = _cAD_4 = edc_810detail.CAD_4;
		CAD_5 = _cAD_5 = edc_810detail.CAD_5;
		CAD_7 = _cAD_7 = edc_810detail.CAD_7;
		CAD_8 = _cAD_8 = edc_810detail.CAD_8;
		
        // Audit values are copied verbatim. This includes LastChangedDateTime, which an update
        // from a copy made with clearPrimaryKey false places in its WHERE clause.
        InsertedBy = _insertedBy = edc_810detail.InsertedBy ;
        InsertedDateTime = _insertedDateTime = edc_810detail.InsertedDateTime ;
        LastChangedBy = _lastChangedBy = edc_810detail.LastChangedBy ;
        LastChangedDateTime = _lastChangedDateTime = edc_810detail.LastChangedDateTime ;

        AddOnInit(false);
    }
    
    #endregion

    #region Database Constructor


    /// <summary>
    /// Internal constructor for a reader already advanced with Read(); both Get overloads call it
    /// once per row. It neither calls Read nor closes the reader, so positioning and disposal stay
    /// with the caller.
    /// </summary>
    internal EDC_810Detail(SqlDataReader rs) : this()
    {
        Init(rs);
        AddOnInit(false);
    }

    /// <summary>
    /// This is not done in the constructor because it needs to
    /// be callable from the Refresh() method
    /// </summary>
    /// <param name="rs"></param>
    private void Init(SqlDataReader rs)
    {
        // Columns are read by ordinal, 0 through 60. The reader must therefore come from
        // BASE_QUERY or a query with exactly the same column order; moving a column there without
        // updating these ordinals puts values in the wrong properties or makes a typed getter
        // throw. SqlDataReader's typed getters perform no conversion and throw on a NULL value.
        // Every column read this way, which is all but the two timestamps, must hold a non-null
        // value.
        SeqNum = _seqNum = rs.GetInt32(0);
        HeaderSeqNum = _headerSeqNum = rs.GetInt32(1);
        IT1_1 = _iT1_1 = rs.GetInt32(2);
        // GetFloat needs the column to be SQL real, matching the float property. A
        // double-precision float column would raise InvalidCastException here rather than being
        // narrowed.
        IT1_2 = _iT1_2 = rs.GetFloat(3);
        // Each string column passes through Utilities.EvalStringIgnoreTab before being stored. The
        // same result goes into both the property and the cached field, so whatever that helper
        // alters is not treated by Save as an edit to write back.
        IT1_3 = _iT1_3 = Utilities.EvalStringIgnoreTab(rs.GetString(4));
        IT1_4 = _iT1_4 = rs.GetFloat(5);
        IT1_5 = _iT1_5 = Utilities.EvalStringIgnoreTab(rs.GetString(6));
        IT1_6 = _iT1_6 = Utilities.EvalStringIgnoreTab(rs.GetString(7));
        IT1_7 = _iT1_7 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
        IT1_8 = _iT1_8 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
        IT1_9 = _iT1_9 = rs.GetInt32(10);
        IT1_10 = _iT1_10 = Utilities.EvalStringIgnoreTab(rs.GetString(11));
        IT1_11 = _iT1_11 = Utilities.EvalStringIgnoreTab(rs.GetString(12));
        IT1_12 = _iT1_12 = Utilities.EvalStringIgnoreTab(rs.GetString(13));
        IT1_13 = _iT1_13 = Utilities.EvalStringIgnoreTab(rs.GetString(14));
        IT1_14 = _iT1_14 = Utilities.EvalStringIgnoreTab(rs.GetString(15));
        IT1_15 = _iT1_15 = Utilities.EvalStringIgnoreTab(rs.GetString(16));
        IT1_16 = _iT1_16 = Utilities.EvalStringIgnoreTab(rs.GetString(17));
        IT1_17 = _iT1_17 = Utilities.EvalStringIgnoreTab(rs.GetString(18));
        IT1_18 = _iT1_18 = Utilities.EvalStringIgnoreTab(rs.GetString(19));
        IT1_19 = _iT1_19 = Utilities.EvalStringIgnoreTab(rs.GetString(20));
        IT1_20 = _iT1_20 = Utilities.EvalStringIgnoreTab(rs.GetString(21));
        IT1_21 = _iT1_21 = Utilities.EvalStringIgnoreTab(rs.GetString(22));
        IT1_22 = _iT1_22 = Utilities.EvalStringIgnoreTab(rs.GetString(23));
        IT1_23 = _iT1_23 = Utilities.EvalStringIgnoreTab(rs.GetString(24));
        IT1_24 = _iT1_24 = Utilities.EvalStringIgnoreTab(rs.GetString(25));
        IT1_25 = _iT1_25 = Utilities.EvalStringIgnoreTab(rs.GetString(26));
        PAM_4 = _pAM_4 = Utilities.EvalStringIgnoreTab(rs.GetString(27));
        PAM_5 = _pAM_5 = rs.GetFloat(28);
        PAM_13 = _pAM_13 = Utilities.EvalStringIgnoreTab(rs.GetString(29));
        PAM_14 = _pAM_14 = rs.GetFloat(30);
        PID_2_Style = _pID_2_Style = Utilities.EvalStringIgnoreTab(rs.GetString(31));
        PID_5_Style = _pID_5_Style = Utilities.EvalStringIgnoreTab(rs.GetString(32));
        PID_2_ColorNum = _pID_2_ColorNum = Utilities.EvalStringIgnoreTab(rs.GetString(33));
        PID_5_ColorNum = _pID_5_ColorNum = Utilities.EvalStringIgnoreTab(rs.GetString(34));
        PID_2_ColorName = _pID_2_ColorName = Utilities.EvalStringIgnoreTab(rs.GetString(35));
        PID_5_ColorName = _pID_5_ColorName = Utilities.EvalStringIgnoreTab(rs.GetString(36));
        PID_2_MaterClass = _pID_2_MaterClass = Utilities.EvalStringIgnoreTab(rs.GetString(37));
        PID_5_MaterClass = _pID_5_MaterClass = Utilities.EvalStringIgnoreTab(rs.GetString(38));
        PID_2_ManufCode = _pID_2_ManufCode = Utilities.EvalStringIgnoreTab(rs.GetString(39));
        PID_5_ManufCode = _pID_5_ManufCode = Utilities.EvalStringIgnoreTab(rs.GetString(40));
        PO4_10 = _pO4_10 = rs.GetFloat(41);
        PO4_11 = _pO4_11 = rs.GetFloat(42);
        PO4_13 = _pO4_13 = Utilities.EvalStringIgnoreTab(rs.GetString(43));
        REF_1_SideMark = _rEF_1_SideMark = Utilities.EvalStringIgnoreTab(rs.GetString(44));
        REF_2_SideMark = _rEF_2_SideMark = Utilities.EvalStringIgnoreTab(rs.GetString(45));
        REF_1_PriceListNum = _rEF_1_PriceListNum = Utilities.EvalStringIgnoreTab(rs.GetString(46));
        REF_2_PriceListNum = _rEF_2_PriceListNum = Utilities.EvalStringIgnoreTab(rs.GetString(47));
        REF_1_MaterGrade = _rEF_1_MaterGrade = Utilities.EvalStringIgnoreTab(rs.GetString(48));
        REF_2_MaterGrade = _rEF_2_MaterGrade = Utilities.EvalStringIgnoreTab(rs.GetString(49));
        REF_1_JobNum = _rEF_1_JobNum = Utilities.EvalStringIgnoreTab(rs.GetString(50));
        REF_2_JobNum = _rEF_2_JobNum = Utilities.EvalStringIgnoreTab(rs.GetString(51));
        CAD_1 = _cAD_1 = Utilities.EvalStringIgnoreTab(rs.GetString(52));
        CAD_4 = _cAD_4 = Utilities.EvalStringIgnoreTab(rs.GetString(53));
        CAD_5 = _cAD_5 = Utilities.EvalStringIgnoreTab(rs.GetString(54));
        CAD_7 = _cAD_7 = Utilities.EvalStringIgnoreTab(rs.GetString(55));
        CAD_8 = _cAD_8 = Utilities.EvalStringIgnoreTab(rs.GetString(56));
        InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(57));
        // The two timestamps are read through SqlHelper.GetNullableDate with their ordinals
        // instead of a typed getter. They are the only columns stored in nullable properties. A
        // null LastChangedDateTime later makes Save's update match the row with IS NULL.
        InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 58);
        LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(59));
        LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 60);
	}


	/// <summary>
	/// Copies another instance's property values into this one's properties only. The cached fields
	/// keep the values last loaded, so every merged value that differs from them counts as a change
	/// and is written by the next Save on this instance. SeqNum is not copied, so the row this
	/// instance refers to stays the same.
	/// </summary>
	public void Merge(EDC_810Detail edc_810detail)
	{
	    // A null source changes nothing. AddOnInit(false) still runs, because it sits outside this
	    // check.
	    if (edc_810detail != null)
	    {
			HeaderSeqNum = edc_810detail.HeaderSeqNum;
			IT1_1 = edc_810detail.IT1_1;
			IT1_2 = edc_810detail.IT1_2;
			IT1_3 = edc_810detail.IT1_3;
			IT1_4 = edc_810detail.IT1_4;
			IT1_5 = edc_810detail.IT1_5;
			IT1_6 = edc_810detail.IT1_6;
			IT1_7 = edc_810detail.IT1_7;
			IT1_8 = edc_810detail.IT1_8;
			IT1_9 = edc_810detail.IT1_9;
			IT1_10 = edc_810detail.IT1_10;
			IT1_11 = edc_810detail.IT1_11;
			IT1_12 = edc_810detail.IT1_12;
			IT1_13 = edc_810detail.IT1_13;
			IT1_14 = edc_810detail.IT1_14;
			IT1_15 = edc_810detail.IT1_15;
			IT1_16 = edc_810detail.IT1_16;
			IT1_17 = edc_810detail.IT1_17;
			IT1_18 = edc_810detail.IT1_18;
			IT1_19 = edc_810detail.IT1_19;
			IT1_20 = edc_810detail.IT1_20;
			IT1_21 = edc_810detail.IT1_21;
			IT1_22 = edc_810detail.IT1_22;
			IT1_23 = edc_810detail.IT1_23;
			IT1_24 = edc_810detail.IT1_24;
			IT1_25 = edc_810detail.IT1_25;
			PAM_4 = edc_810detail.PAM_4;
			PAM_5 = edc_810detail.PAM_5;
			PAM_13 = edc_810detail.PAM_13;
			PAM_14 = edc_810detail.PAM_14;
			PID_2_Style = edc_810detail.PID_2_Style;
			PID_5_Style = edc_810detail.PID_5_Style;
			PID_2_ColorNum = edc_810detail.PID_2_ColorNum;
			PID_5_ColorNum = edc_810detail.PID_5_ColorNum;
			PID_2_ColorName = edc_810detail.PID_2_ColorName;
			PID_5_ColorName = edc_810detail.PID_5_ColorName;
			PID_2_MaterClass = edc_810detail.PID_2_MaterClass;
			PID_5_MaterClass = edc_810detail.PID_5_MaterClass;
			PID_2_ManufCode = edc_810detail.PID_2_ManufCode;
			PID_5_ManufCode = edc_810detail.PID_5_ManufCode;
			PO4_10 = edc_810detail.PO4_10;
			PO4_11 = edc_810detail.PO4_11;
			PO4_13 = edc_810detail.PO4_13;
			REF_1_SideMark = edc_810detail.REF_1_SideMark;
			REF_2_SideMark = edc_810detail.REF_2_SideMark;
			REF_1_PriceListNum = edc_810detail.REF_1_PriceListNum;
			REF_2_PriceListNum = edc_810detail.REF_2_PriceListNum;
			REF_1_MaterGrade = edc_810detail.REF_1_MaterGrade;
			REF_2_MaterGrade = edc_810detail.REF_2_MaterGrade;
			REF_1_JobNum = edc_810detail.REF_1_JobNum;
			REF_2_JobNum = edc_810detail.REF_2_JobNum;
			CAD_1 = edc_810detail.CAD_1;
			CAD_4 = edc_810detail.CAD_4;
			CAD_5 = edc_810detail.CAD_5;
			CAD_7 = edc_810detail.CAD_7;
			CAD_8 = edc_810detail.CAD_8;
			
			// The audit properties are overwritten as well. The merged-in LastChangedDateTime, not
			// this row's own, therefore becomes the value the next update's WHERE clause requires
			// the stored row to have.
			InsertedBy = edc_810detail.InsertedBy ;
			InsertedDateTime = edc_810detail.InsertedDateTime ;
			LastChangedBy = edc_810detail.LastChangedBy ;
			LastChangedDateTime = edc_810detail.LastChangedDateTime ;
	    }
		AddOnInit(false);
	}
	
    #endregion

    #region AbstractModel Overrides

    /// <summary>
    /// A row counts as stored whenever SeqNum is non-zero; no database lookup is made. An insert
    /// sets SeqNum from the new identity and a successful Delete resets it to 0, which is what
    /// moves an instance between the two Save branches.
    /// </summary>
    public override bool ExistsInDatabase { get { return SeqNum != 0; } }

    /// <summary>
    /// Exact complement of ExistsInDatabase, so an instance with SeqNum 0 is handled as an insert.
    /// </summary>
    public override bool IsInsert { get { return !ExistsInDatabase; } }

    /// <summary>
    /// The identity shown for an instance is just SeqNum as text, so every unsaved instance reports
    /// "0".
    /// </summary>
    public override string DefaultFriendlyIdentity { get { return SeqNum.ToString(); } }
    public override string DefaultFriendlyName { get { return TABLE; } }

    /// <summary>
    /// Writes this instance to the table and returns an OperationResponseList holding validation,
    /// SQL outcomes and any caught exception. ExistsInDatabase picks the branch. Each branch runs
    /// PreSave, then validation unless skipValidation is true, and stops before any SQL if
    /// results.IsError is already set; PostSave is then skipped too. Exceptions are logged and
    /// recorded in the list rather than thrown, so callers must inspect what comes back.
    /// </summary>
    public override OperationResponseList Save(bool skipValidation = false)
    {
        OperationResponseList results = null;
        IDataValidator validator = null;

        try
        {

            // DbLogon.SqlCommand supplies the command. The using disposes it when either branch
            // finishes, including when an exception leaves the block.
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                if (ExistsInDatabase == true) // Update a record
                {
                    // The results list is created before PreSave, which receives it. If PreSave or
                    // the validator throws, the catch block adds the exception to this same list
                    // instead of making a new one.
                    results = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                    PreSave(results, skipValidation);

                    if (!skipValidation)
                    {
                        // Validation runs after PreSave, so it sees any values PreSave set. With
                        // skipValidation true, GetDataValidator is never called and
                        // results.Validation stays unset.
                        validator = this.GetDataValidator();
                        results.Validation = validator.Validate(ModelOperation.Update);
                    }

                    if (!results.IsError)
                    {
                        // firstCSVCol records whether the SET list is still empty, so only the
                        // second and later assignments get a leading comma; changes records
                        // whether any column differs. Example: if only IT1_2 and CAD_8 differ from
                        // their cached values, the text becomes UPDATE [dbo].[EDC_810Detail] SET
                        // [IT1_2]=@IT1_2,[CAD_8]=@CAD_8 followed by the WHERE clause, with those
                        // two value parameters added.
                        bool firstCSVCol = true;
                        bool changes = false;
                        command.CommandText = "UPDATE [dbo].[EDC_810Detail] SET ";

                        // Optional standard columns
                        if (HeaderSeqNum != _headerSeqNum)
                        {
                            // SeqNum never appears in the SET list; it is used only in the WHERE
                            // clause. HeaderSeqNum, by contrast, is an ordinary column here and is
                            // written whenever it differs from the cache.
                            command.CommandText += (firstCSVCol ? "" : ",") + "[HeaderSeqNum]=@HeaderSeqNum";
                            SqlHelper.AddWithValue(command, "@HeaderSeqNum", HeaderSeqNum);
                            changes = true;
                            firstCSVCol = false;
                        }

                        // Every block follows one pattern: compare the property to its cached
                        // field, append [Column]=@Column, add the parameter, then set both flags.
                        // Adding a column means adding a block here, a column and parameter in the
                        // INSERT, a column in BASE_QUERY and an ordinal in Init.
                        if (IT1_1 != _iT1_1)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_1]=@IT1_1";
                            SqlHelper.AddWithValue(command, "@IT1_1", IT1_1);
                            changes = true;
                            firstCSVCol = false;
                        }

                        // Exact float comparison: any difference, however small, puts the column
                        // in the SET list.
                        if (IT1_2 != _iT1_2)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_2]=@IT1_2";
                            SqlHelper.AddWithValue(command, "@IT1_2", IT1_2);
                            changes = true;
                            firstCSVCol = false;
                        }

                        // String columns are sent as VarChar with their size constant, after
                        // passing through EvalSqlString(false, true, value); numeric columns use
                        // the untyped AddWithValue overload. C# string inequality is ordinal and
                        // case-sensitive. "AB" against a cached "ab" is therefore a change, and so
                        // is null against a cached empty string.
                        if (IT1_3 != _iT1_3)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_3]=@IT1_3";
                            SqlHelper.AddWithValue(command, "@IT1_3", SqlDbType.VarChar, IT1_3_SIZE, EvalSqlString(false, true, IT1_3));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_4 != _iT1_4)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_4]=@IT1_4";
                            SqlHelper.AddWithValue(command, "@IT1_4", IT1_4);
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_5 != _iT1_5)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_5]=@IT1_5";
                            SqlHelper.AddWithValue(command, "@IT1_5", SqlDbType.VarChar, IT1_5_SIZE, EvalSqlString(false, true, IT1_5));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_6 != _iT1_6)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_6]=@IT1_6";
                            SqlHelper.AddWithValue(command, "@IT1_6", SqlDbType.VarChar, IT1_6_SIZE, EvalSqlString(false, true, IT1_6));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_7 != _iT1_7)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_7]=@IT1_7";
                            SqlHelper.AddWithValue(command, "@IT1_7", SqlDbType.VarChar, IT1_7_SIZE, EvalSqlString(false, true, IT1_7));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_8 != _iT1_8)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_8]=@IT1_8";
                            SqlHelper.AddWithValue(command, "@IT1_8", SqlDbType.VarChar, IT1_8_SIZE, EvalSqlString(false, true, IT1_8));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_9 != _iT1_9)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_9]=@IT1_9";
                            SqlHelper.AddWithValue(command, "@IT1_9", IT1_9);
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_10 != _iT1_10)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_10]=@IT1_10";
                            SqlHelper.AddWithValue(command, "@IT1_10", SqlDbType.VarChar, IT1_10_SIZE, EvalSqlString(false, true, IT1_10));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_11 != _iT1_11)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_11]=@IT1_11";
                            SqlHelper.AddWithValue(command, "@IT1_11", SqlDbType.VarChar, IT1_11_SIZE, EvalSqlString(false, true, IT1_11));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_12 != _iT1_12)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_12]=@IT1_12";
                            SqlHelper.AddWithValue(command, "@IT1_12", SqlDbType.VarChar, IT1_12_SIZE, EvalSqlString(false, true, IT1_12));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_13 != _iT1_13)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_13]=@IT1_13";
                            SqlHelper.AddWithValue(command, "@IT1_13", SqlDbType.VarChar, IT1_13_SIZE, EvalSqlString(false, true, IT1_13));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_14 != _iT1_14)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_14]=@IT1_14";
                            SqlHelper.AddWithValue(command, "@IT1_14", SqlDbType.VarChar, IT1_14_SIZE, EvalSqlString(false, true, IT1_14));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_15 != _iT1_15)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_15]=@IT1_15";
                            SqlHelper.AddWithValue(command, "@IT1_15", SqlDbType.VarChar, IT1_15_SIZE, EvalSqlString(false, true, IT1_15));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_16 != _iT1_16)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_16]=@IT1_16";
                            SqlHelper.AddWithValue(command, "@IT1_16", SqlDbType.VarChar, IT1_16_SIZE, EvalSqlString(false, true, IT1_16));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_17 != _iT1_17)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_17]=@IT1_17";
                            SqlHelper.AddWithValue(command, "@IT1_17", SqlDbType.VarChar, IT1_17_SIZE, EvalSqlString(false, true, IT1_17));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_18 != _iT1_18)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_18]=@IT1_18";
                            SqlHelper.AddWithValue(command, "@IT1_18", SqlDbType.VarChar, IT1_18_SIZE, EvalSqlString(false, true, IT1_18));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_19 != _iT1_19)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_19]=@IT1_19";
                            SqlHelper.AddWithValue(command, "@IT1_19", SqlDbType.VarChar, IT1_19_SIZE, EvalSqlString(false, true, IT1_19));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_20 != _iT1_20)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_20]=@IT1_20";
                            SqlHelper.AddWithValue(command, "@IT1_20", SqlDbType.VarChar, IT1_20_SIZE, EvalSqlString(false, true, IT1_20));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_21 != _iT1_21)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_21]=@IT1_21";
                            SqlHelper.AddWithValue(command, "@IT1_21", SqlDbType.VarChar, IT1_21_SIZE, EvalSqlString(false, true, IT1_21));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_22 != _iT1_22)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_22]=@IT1_22";
                            SqlHelper.AddWithValue(command, "@IT1_22", SqlDbType.VarChar, IT1_22_SIZE, EvalSqlString(false, true, IT1_22));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_23 != _iT1_23)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_23]=@IT1_23";
                            SqlHelper.AddWithValue(command, "@IT1_23", SqlDbType.VarChar, IT1_23_SIZE, EvalSqlString(false, true, IT1_23));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_24 != _iT1_24)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_24]=@IT1_24";
                            SqlHelper.AddWithValue(command, "@IT1_24", SqlDbType.VarChar, IT1_24_SIZE, EvalSqlString(false, true, IT1_24));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (IT1_25 != _iT1_25)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[IT1_25]=@IT1_25";
                            SqlHelper.AddWithValue(command, "@IT1_25", SqlDbType.VarChar, IT1_25_SIZE, EvalSqlString(false, true, IT1_25));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (PAM_4 != _pAM_4)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[PAM_4]=@PAM_4";
                            SqlHelper.AddWithValue(command, "@PAM_4", SqlDbType.VarChar, PAM_4_SIZE, EvalSqlString(false, true, PAM_4));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (PAM_5 != _pAM_5)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[PAM_5]=@PAM_5";
                            SqlHelper.AddWithValue(command, "@PAM_5", PAM_5);
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (PAM_13 != _pAM_13)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[PAM_13]=@PAM_13";
                            SqlHelper.AddWithValue(command, "@PAM_13", SqlDbType.VarChar, PAM_13_SIZE, EvalSqlString(false, true, PAM_13));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (PAM_14 != _pAM_14)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[PAM_14]=@PAM_14";
                            SqlHelper.AddWithValue(command, "@PAM_14", PAM_14);
                            changes = true;
                            firstCSVCol = false;
                        }

                        // The PID_2 and PID_5 columns come in pairs with declared sizes 3 and 80.
                        // Each is compared and sent on its own, so changing one member of a pair
                        // writes only that column.
                        if (PID_2_Style != _pID_2_Style)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[PID_2_Style]=@PID_2_Style";
                            SqlHelper.AddWithValue(command, "@PID_2_Style", SqlDbType.VarChar, PID_2_STYLE_SIZE, EvalSqlString(false, true, PID_2_Style));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (PID_5_Style != _pID_5_Style)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[PID_5_Style]=@PID_5_Style";
                            SqlHelper.AddWithValue(command, "@PID_5_Style", SqlDbType.VarChar, PID_5_STYLE_SIZE, EvalSqlString(false, true, PID_5_Style));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (PID_2_ColorNum != _pID_2_ColorNum)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[PID_2_ColorNum]=@PID_2_ColorNum";
                            SqlHelper.AddWithValue(command, "@PID_2_ColorNum", SqlDbType.VarChar, PID_2_COLORNUM_SIZE, EvalSqlString(false, true, PID_2_ColorNum));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (PID_5_ColorNum != _pID_5_ColorNum)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[PID_5_ColorNum]=@PID_5_ColorNum";
                            SqlHelper.AddWithValue(command, "@PID_5_ColorNum", SqlDbType.VarChar, PID_5_COLORNUM_SIZE, EvalSqlString(false, true, PID_5_ColorNum));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (PID_2_ColorName != _pID_2_ColorName)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[PID_2_ColorName]=@PID_2_ColorName";
                            SqlHelper.AddWithValue(command, "@PID_2_ColorName", SqlDbType.VarChar, PID_2_COLORNAME_SIZE, EvalSqlString(false, true, PID_2_ColorName));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (PID_5_ColorName != _pID_5_ColorName)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[PID_5_ColorName]=@PID_5_ColorName";
                            SqlHelper.AddWithValue(command, "@PID_5_ColorName", SqlDbType.VarChar, PID_5_COLORNAME_SIZE, EvalSqlString(false, true, PID_5_ColorName));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (PID_2_MaterClass != _pID_2_MaterClass)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[PID_2_MaterClass]=@PID_2_MaterClass";
                            SqlHelper.AddWithValue(command, "@PID_2_MaterClass", SqlDbType.VarChar, PID_2_MATERCLASS_SIZE, EvalSqlString(false, true, PID_2_MaterClass));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (PID_5_MaterClass != _pID_5_MaterClass)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[PID_5_MaterClass]=@PID_5_MaterClass";
                            SqlHelper.AddWithValue(command, "@PID_5_MaterClass", SqlDbType.VarChar, PID_5_MATERCLASS_SIZE, EvalSqlString(false, true, PID_5_MaterClass));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (PID_2_ManufCode != _pID_2_ManufCode)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[PID_2_ManufCode]=@PID_2_ManufCode";
                            SqlHelper.AddWithValue(command, "@PID_2_ManufCode", SqlDbType.VarChar, PID_2_MANUFCODE_SIZE, EvalSqlString(false, true, PID_2_ManufCode));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (PID_5_ManufCode != _pID_5_ManufCode)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[PID_5_ManufCode]=@PID_5_ManufCode";
                            SqlHelper.AddWithValue(command, "@PID_5_ManufCode", SqlDbType.VarChar, PID_5_MANUFCODE_SIZE, EvalSqlString(false, true, PID_5_ManufCode));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (PO4_10 != _pO4_10)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[PO4_10]=@PO4_10";
                            SqlHelper.AddWithValue(command, "@PO4_10", PO4_10);
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (PO4_11 != _pO4_11)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[PO4_11]=@PO4_11";
                            SqlHelper.AddWithValue(command, "@PO4_11", PO4_11);
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (PO4_13 != _pO4_13)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[PO4_13]=@PO4_13";
                            SqlHelper.AddWithValue(command, "@PO4_13", SqlDbType.VarChar, PO4_13_SIZE, EvalSqlString(false, true, PO4_13));
                            changes = true;
                            firstCSVCol = false;
                        }

                        // The REF_1 and REF_2 columns pair up the same way, with sizes 3 and 30,
                        // and each is compared independently of its partner.
                        if (REF_1_SideMark != _rEF_1_SideMark)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[REF_1_SideMark]=@REF_1_SideMark";
                            SqlHelper.AddWithValue(command, "@REF_1_SideMark", SqlDbType.VarChar, REF_1_SIDEMARK_SIZE, EvalSqlString(false, true, REF_1_SideMark));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (REF_2_SideMark != _rEF_2_SideMark)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[REF_2_SideMark]=@REF_2_SideMark";
                            SqlHelper.AddWithValue(command, "@REF_2_SideMark", SqlDbType.VarChar, REF_2_SIDEMARK_SIZE, EvalSqlString(false, true, REF_2_SideMark));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (REF_1_PriceListNum != _rEF_1_PriceListNum)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[REF_1_PriceListNum]=@REF_1_PriceListNum";
                            SqlHelper.AddWithValue(command, "@REF_1_PriceListNum", SqlDbType.VarChar, REF_1_PRICELISTNUM_SIZE, EvalSqlString(false, true, REF_1_PriceListNum));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (REF_2_PriceListNum != _rEF_2_PriceListNum)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[REF_2_PriceListNum]=@REF_2_PriceListNum";
                            SqlHelper.AddWithValue(command, "@REF_2_PriceListNum", SqlDbType.VarChar, REF_2_PRICELISTNUM_SIZE, EvalSqlString(false, true, REF_2_PriceListNum));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (REF_1_MaterGrade != _rEF_1_MaterGrade)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[REF_1_MaterGrade]=@REF_1_MaterGrade";
                            SqlHelper.AddWithValue(command, "@REF_1_MaterGrade", SqlDbType.VarChar, REF_1_MATERGRADE_SIZE, EvalSqlString(false, true, REF_1_MaterGrade));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (REF_2_MaterGrade != _rEF_2_MaterGrade)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[REF_2_MaterGrade]=@REF_2_MaterGrade";
                            SqlHelper.AddWithValue(command, "@REF_2_MaterGrade", SqlDbType.VarChar, REF_2_MATERGRADE_SIZE, EvalSqlString(false, true, REF_2_MaterGrade));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (REF_1_JobNum != _rEF_1_JobNum)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[REF_1_JobNum]=@REF_1_JobNum";
                            SqlHelper.AddWithValue(command, "@REF_1_JobNum", SqlDbType.VarChar, REF_1_JOBNUM_SIZE, EvalSqlString(false, true, REF_1_JobNum));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (REF_2_JobNum != _rEF_2_JobNum)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[REF_2_JobNum]=@REF_2_JobNum";
                            SqlHelper.AddWithValue(command, "@REF_2_JobNum", SqlDbType.VarChar, REF_2_JOBNUM_SIZE, EvalSqlString(false, true, REF_2_JobNum));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (CAD_1 != _cAD_1)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[CAD_1]=@CAD_1";
                            SqlHelper.AddWithValue(command, "@CAD_1", SqlDbType.VarChar, CAD_1_SIZE, EvalSqlString(false, true, CAD_1));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (CAD_4 != _cAD_4)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[CAD_4]=@CAD_4";
                            SqlHelper.AddWithValue(command, "@CAD_4", SqlDbType.VarChar, CAD_4_SIZE, EvalSqlString(false, true, CAD_4));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (CAD_5 != _cAD_5)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[CAD_5]=@CAD_5";
                            SqlHelper.AddWithValue(command, "@CAD_5", SqlDbType.VarChar, CAD_5_SIZE, EvalSqlString(false, true, CAD_5));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (CAD_7 != _cAD_7)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[CAD_7]=@CAD_7";
                            SqlHelper.AddWithValue(command, "@CAD_7", SqlDbType.VarChar, CAD_7_SIZE, EvalSqlString(false, true, CAD_7));
                            changes = true;
                            firstCSVCol = false;
                        }

                        if (CAD_8 != _cAD_8)
                        {
                            command.CommandText += (firstCSVCol ? "" : ",") + "[CAD_8]=@CAD_8";
                            SqlHelper.AddWithValue(command, "@CAD_8", SqlDbType.VarChar, CAD_8_SIZE, EvalSqlString(false, true, CAD_8));
                            changes = true;
                            firstCSVCol = false;
                        }


                        // The WHERE clause is appended even when no column changed; in that case
                        // the command is built but never executed. SeqNum alone identifies the
                        // row. The LastChangedDateTime test that follows further limits the match
                        // to the version held in that property.
                        command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                        SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

                        // Uses the property, not the cached _lastChangedDateTime; the two can
                        // differ after Merge or a copy. If the stored timestamp no longer equals
                        // this value, the UPDATE matches no row and nothing is written.
                        if (LastChangedDateTime != null)
                        {
                            command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                            SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
                        }
                        else
                        {
                            // In SQL, = never matches NULL, so a null timestamp is tested with IS
                            // NULL; otherwise a row with no stored timestamp could never be
                            // updated. The space before AND comes from the end of the WHERE string
                            // above.
                            command.CommandText += "AND [LastChangedDateTime] IS NULL";
                        }

                        // With no changed columns, no statement is sent, Refresh is skipped and
                        // the results get no Save entry.
                        if (changes)
                        {
                            // The outcome is added under the key "Save" whether or not it reports
                            // an error.
                            SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                            results.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // Reloading after a successful update resets every property and
                                // cached field to what the table now holds, including the audit
                                // columns this class never writes. A second Save right away finds
                                // no changes, and its WHERE uses the timestamp now stored.
                                // Refresh's boolean result is ignored; if it fails, the cache
                                // keeps the old values and the next Save sends the same columns
                                // again.
                                Refresh();
                            }
                        }

                        // PostSave runs whether the UPDATE succeeded, failed or was never sent,
                        // and after Refresh when it succeeded.
                        PostSave(results, skipValidation);
                    }
                }
                else // Insert a record
                {
                    // Same PreSave and validation steps as the update branch, but tagged with
                    // ModelOperation.Insert.
                    results = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                    PreSave(results, skipValidation);

                    if (!skipValidation)
                    {
                        validator = this.GetDataValidator();
                        results.Validation = validator.Validate(ModelOperation.Insert);
                    }

                    if (!results.IsError)
                    {
                        // Inserts all 56 data columns. It leaves out SeqNum, which is taken from
                        // response.Identity afterwards, and the four audit columns. Cached fields
                        // are not consulted here: every column is sent whatever changed. SqlClient
                        // binds parameters by name, so the order of the AddWithValue calls below
                        // does not have to match the VALUES list.
                        command.CommandText = "INSERT INTO [dbo].[EDC_810Detail] ([HeaderSeqNum],[IT1_1],[IT1_2],[IT1_3],[IT1_4],[IT1_5],[IT1_6],[IT1_7],[IT1_8],[IT1_9],[IT1_10],[IT1_11],[IT1_12],[IT1_13],[IT1_14],[IT1_15],[IT1_16],[IT1_17],[IT1_18],[IT1_19],[IT1_20],[IT1_21],[IT1_22],[IT1_23],[IT1_24],[IT1_25],[PAM_4],[PAM_5],[PAM_13],[PAM_14],[PID_2_Style],[PID_5_Style],[PID_2_ColorNum],[PID_5_ColorNum],[PID_2_ColorName],[PID_5_ColorName],[PID_2_MaterClass],[PID_5_MaterClass],[PID_2_ManufCode],[PID_5_ManufCode],[PO4_10],[PO4_11],[PO4_13],[REF_1_SideMark],[REF_2_SideMark],[REF_1_PriceListNum],[REF_2_PriceListNum],[REF_1_MaterGrade],[REF_2_MaterGrade],[REF_1_JobNum],[REF_2_JobNum],[CAD_1],[CAD_4],[CAD_5],[CAD_7],[CAD_8]) VALUES (@HeaderSeqNum,@IT1_1,@IT1_2,@IT1_3,@IT1_4,@IT1_5,@IT1_6,@IT1_7,@IT1_8,@IT1_9,@IT1_10,@IT1_11,@IT1_12,@IT1_13,@IT1_14,@IT1_15,@IT1_16,@IT1_17,@IT1_18,@IT1_19,@IT1_20,@IT1_21,@IT1_22,@IT1_23,@IT1_24,@IT1_25,@PAM_4,@PAM_5,@PAM_13,@PAM_14,@PID_2_Style,@PID_5_Style,@PID_2_ColorNum,@PID_5_ColorNum,@PID_2_ColorName,@PID_5_ColorName,@PID_2_MaterClass,@PID_5_MaterClass,@PID_2_ManufCode,@PID_5_ManufCode,@PO4_10,@PO4_11,@PO4_13,@REF_1_SideMark,@REF_2_SideMark,@REF_1_PriceListNum,@REF_2_PriceListNum,@REF_1_MaterGrade,@REF_2_MaterGrade,@REF_1_JobNum,@REF_2_JobNum,@CAD_1,@CAD_4,@CAD_5,@CAD_7,@CAD_8)";
                        SqlHelper.AddWithValue(command, "@HeaderSeqNum", HeaderSeqNum);
                        SqlHelper.AddWithValue(command, "@IT1_1", IT1_1);
                        SqlHelper.AddWithValue(command, "@IT1_2", IT1_2);
                        SqlHelper.AddWithValue(command, "@IT1_3", SqlDbType.VarChar, IT1_3_SIZE, EvalSqlString(false, true, IT1_3));
                        SqlHelper.AddWithValue(command, "@IT1_4", IT1_4);
                        SqlHelper.AddWithValue(command, "@IT1_5", SqlDbType.VarChar, IT1_5_SIZE, EvalSqlString(false, true, IT1_5));
                        SqlHelper.AddWithValue(command, "@IT1_6", SqlDbType.VarChar, IT1_6_SIZE, EvalSqlString(false, true, IT1_6));
                        SqlHelper.AddWithValue(command, "@IT1_7", SqlDbType.VarChar, IT1_7_SIZE, EvalSqlString(false, true, IT1_7));
                        SqlHelper.AddWithValue(command, "@IT1_8", SqlDbType.VarChar, IT1_8_SIZE, EvalSqlString(false, true, IT1_8));
                        SqlHelper.AddWithValue(command, "@IT1_9", IT1_9);
                        SqlHelper.AddWithValue(command, "@IT1_10", SqlDbType.VarChar, IT1_10_SIZE, EvalSqlString(false, true, IT1_10));
                        SqlHelper.AddWithValue(command, "@IT1_11", SqlDbType.VarChar, IT1_11_SIZE, EvalSqlString(false, true, IT1_11));
                        SqlHelper.AddWithValue(command, "@IT1_12", SqlDbType.VarChar, IT1_12_SIZE, EvalSqlString(false, true, IT1_12));
                        SqlHelper.AddWithValue(command, "@IT1_13", SqlDbType.VarChar, IT1_13_SIZE, EvalSqlString(false, true, IT1_13));
                        SqlHelper.AddWithValue(command, "@IT1_14", SqlDbType.VarChar, IT1_14_SIZE, EvalSqlString(false, true, IT1_14));
                        SqlHelper.AddWithValue(command, "@IT1_15", SqlDbType.VarChar, IT1_15_SIZE, EvalSqlString(false, true, IT1_15));
                        SqlHelper.AddWithValue(command, "@IT1_16", SqlDbType.VarChar, IT1_16_SIZE, EvalSqlString(false, true, IT1_16));
                        SqlHelper.AddWithValue(command, "@IT1_17", SqlDbType.VarChar, IT1_17_SIZE, EvalSqlString(false, true, IT1_17));
                        SqlHelper.AddWithValue(command, "@IT1_18", SqlDbType.VarChar, IT1_18_SIZE, EvalSqlString(false, true, IT1_18));
                        SqlHelper.AddWithValue(command, "@IT1_19", SqlDbType.VarChar, IT1_19_SIZE, EvalSqlString(false, true, IT1_19));
                        SqlHelper.AddWithValue(command, "@IT1_20", SqlDbType.VarChar, IT1_20_SIZE, EvalSqlString(false, true, IT1_20));
                        SqlHelper.AddWithValue(command, "@IT1_21", SqlDbType.VarChar, IT1_21_SIZE, EvalSqlString(false, true, IT1_21));
                        SqlHelper.AddWithValue(command, "@IT1_22", SqlDbType.VarChar, IT1_22_SIZE, EvalSqlString(false, true, IT1_22));
                        SqlHelper.AddWithValue(command, "@IT1_23", SqlDbType.VarChar, IT1_23_SIZE, EvalSqlString(false, true, IT1_23));
                        SqlHelper.AddWithValue(command, "@IT1_24", SqlDbType.VarChar, IT1_24_SIZE, EvalSqlString(false, true, IT1_24));
                        SqlHelper.AddWithValue(command, "@IT1_25", SqlDbType.VarChar, IT1_25_SIZE, EvalSqlString(false, true, IT1_25));
                        SqlHelper.AddWithValue(command, "@PAM_4", SqlDbType.VarChar, PAM_4_SIZE, EvalSqlString(false, true, PAM_4));
                        SqlHelper.AddWithValue(command, "@PAM_5", PAM_5);
                        SqlHelper.AddWithValue(command, "@PAM_13", SqlDbType.VarChar, PAM_13_SIZE, EvalSqlString(false, true, PAM_13));
                        SqlHelper.AddWithValue(command, "@PAM_14", PAM_14);
                        SqlHelper.AddWithValue(command, "@PID_2_Style", SqlDbType.VarChar, PID_2_STYLE_SIZE, EvalSqlString(false, true, PID_2_Style));
                        SqlHelper.AddWithValue(command, "@PID_5_Style", SqlDbType.VarChar, PID_5_STYLE_SIZE, EvalSqlString(false, true, PID_5_Style));
                        SqlHelper.AddWithValue(command, "@PID_2_ColorNum", SqlDbType.VarChar, PID_2_COLORNUM_SIZE, EvalSqlString(false, true, PID_2_ColorNum));
                        SqlHelper.AddWithValue(command, "@PID_5_ColorNum", SqlDbType.VarChar, PID_5_COLORNUM_SIZE, EvalSqlString(false, true, PID_5_ColorNum));
                        SqlHelper.AddWithValue(command, "@PID_2_ColorName", SqlDbType.VarChar, PID_2_COLORNAME_SIZE, EvalSqlString(false, true, PID_2_ColorName));
                        SqlHelper.AddWithValue(command, "@PID_5_ColorName", SqlDbType.VarChar, PID_5_COLORNAME_SIZE, EvalSqlString(false, true, PID_5_ColorName));
                        SqlHelper.AddWithValue(command, "@PID_2_MaterClass", SqlDbType.VarChar, PID_2_MATERCLASS_SIZE, EvalSqlString(false, true, PID_2_MaterClass));
                        SqlHelper.AddWithValue(command, "@PID_5_MaterClass", SqlDbType.VarChar, PID_5_MATERCLASS_SIZE, EvalSqlString(false, true, PID_5_MaterClass));
                        SqlHelper.AddWithValue(command, "@PID_2_ManufCode", SqlDbType.VarChar, PID_2_MANUFCODE_SIZE, EvalSqlString(false, true, PID_2_ManufCode));
                        SqlHelper.AddWithValue(command, "@PID_5_ManufCode", SqlDbType.VarChar, PID_5_MANUFCODE_SIZE, EvalSqlString(false, true, PID_5_ManufCode));
                        SqlHelper.AddWithValue(command, "@PO4_10", PO4_10);
                        SqlHelper.AddWithValue(command, "@PO4_11", PO4_11);
                        SqlHelper.AddWithValue(command, "@PO4_13", SqlDbType.VarChar, PO4_13_SIZE, EvalSqlString(false, true, PO4_13));
                        SqlHelper.AddWithValue(command, "@REF_1_SideMark", SqlDbType.VarChar, REF_1_SIDEMARK_SIZE, EvalSqlString(false, true, REF_1_SideMark));
                        SqlHelper.AddWithValue(command, "@REF_2_SideMark", SqlDbType.VarChar, REF_2_SIDEMARK_SIZE, EvalSqlString(false, true, REF_2_SideMark));
                        SqlHelper.AddWithValue(command, "@REF_1_PriceListNum", SqlDbType.VarChar, REF_1_PRICELISTNUM_SIZE, EvalSqlString(false, true, REF_1_PriceListNum));
                        SqlHelper.AddWithValue(command, "@REF_2_PriceListNum", SqlDbType.VarChar, REF_2_PRICELISTNUM_SIZE, EvalSqlString(false, true, REF_2_PriceListNum));
                        SqlHelper.AddWithValue(command, "@REF_1_MaterGrade", SqlDbType.VarChar, REF_1_MATERGRADE_SIZE, EvalSqlString(false, true, REF_1_MaterGrade));
                        SqlHelper.AddWithValue(command, "@REF_2_MaterGrade", SqlDbType.VarChar, REF_2_MATERGRADE_SIZE, EvalSqlString(false, true, REF_2_MaterGrade));
                        SqlHelper.AddWithValue(command, "@REF_1_JobNum", SqlDbType.VarChar, REF_1_JOBNUM_SIZE, EvalSqlString(false, true, REF_1_JobNum));
                        SqlHelper.AddWithValue(command, "@REF_2_JobNum", SqlDbType.VarChar, REF_2_JOBNUM_SIZE, EvalSqlString(false, true, REF_2_JobNum));
                        SqlHelper.AddWithValue(command, "@CAD_1", SqlDbType.VarChar, CAD_1_SIZE, EvalSqlString(false, true, CAD_1));
                        SqlHelper.AddWithValue(command, "@CAD_4", SqlDbType.VarChar, CAD_4_SIZE, EvalSqlString(false, true, CAD_4));
                        SqlHelper.AddWithValue(command, "@CAD_5", SqlDbType.VarChar, CAD_5_SIZE, EvalSqlString(false, true, CAD_5));
                        SqlHelper.AddWithValue(command, "@CAD_7", SqlDbType.VarChar, CAD_7_SIZE, EvalSqlString(false, true, CAD_7));
                        SqlHelper.AddWithValue(command, "@CAD_8", SqlDbType.VarChar, CAD_8_SIZE, EvalSqlString(false, true, CAD_8));
                        // The insert helper's response carries both the error state and the new
                        // row's identity.
                        SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                        results.AddResult("Save", response);

                        if (!response.IsError)
                        {
                            // SeqNum is set before Refresh so that Refresh can find the new row.
                            // Only the property is set here; Init, called from Refresh, then sets
                            // _seqNum too. If Refresh fails, SeqNum is non-zero but the cache
                            // still holds the pre-insert values, so a following Save takes the
                            // update branch and sends every column that differs from them.
                            SeqNum = response.Identity;
                            Refresh();
                        }

                        // As in the update branch, PostSave runs even when the insert reported an
                        // error, as long as validation passed and nothing threw.
                        PostSave(results, skipValidation);
                    }
                }
            }
        }
        catch (Exception exception)
        {
            // Exceptions from PreSave, validation, command building, execution or PostSave land
            // here; Refresh catches its own, so none reach here from it. A results list is created
            // here only when the exception came before either branch made one, for example from
            // DbLogon.SqlCommand.
            LOG.Error(exception);
            // ExistsInDatabase is read at this point, so the operation recorded matches the branch
            // that was, or would have been, taken.
            if (results == null) results = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            results.AddResult("Save", exception);
        }

        return results;
    }

    /// <summary>
    /// Reloads this instance from the row whose SeqNum equals the current SeqNum property. Init
    /// overwrites both properties and cached fields, so unsaved edits are lost. Returns false if no
    /// row matches, leaving the instance unchanged, or if an exception occurs. If Init throws
    /// partway through, the columns it had already set keep their new values.
    /// </summary>
    public override bool Refresh()
    {
        bool found = false;

        try
        {
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                // BASE_QUERY ends in a space so the WHERE can be appended directly. Its
                // WITH(NOLOCK) hint lets this read see uncommitted changes from other
                // transactions. With SeqNum 0 this looks for a row whose key is 0.
                command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

                using (SqlDataReader rs = command.ExecuteReader())
                {
                    // Only the first row is read; any further rows with the same SeqNum would be
                    // ignored.
                    if (rs.Read())
                    {
                        Init(rs);
                        found = true;
                    }
                }
            }
        }
        catch (Exception exception)
        {
            LOG.Error(exception);
            found = false;
        }

        return found;
    }

    /// <summary>
    /// Returns a new instance for the row with this SeqNum. It returns null both when no row
    /// matches and when the query throws, so the caller cannot tell the two apart; the exception is
    /// only logged.
    /// </summary>
    public static EDC_810Detail Get(Int32 SeqNum)
    {
        EDC_810Detail edc_810detail = null;

        try
        {
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

                using (SqlDataReader rs = command.ExecuteReader())
                {
                    if (rs.Read())
                    {
                        // The new instance starts with its cached fields equal to its properties,
                        // so a Save straight away finds nothing to update.
                        edc_810detail = new EDC_810Detail(rs);
                    }
                }
            }
        }
        catch (Exception exception)
        {
            LOG.Error(exception);
            edc_810detail = null;
        }

        return edc_810detail;
    }

    public static List<EDC_810Detail> Get(List<Int32> SeqNum)
    {
        List<EDC_810Detail> edc_810detailList = new List<EDC_810Detail>();

        try
        {
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                command.CommandText = BASE_QUERY + "WHERE ";

                SqlHelper.AddSqlInClause<Int32>(command, "@Param", "[SeqNum]", SeqNum, false, false);

                using (SqlDataReader rs = command.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        edc_810detailList.Add(new EDC_810Detail(rs));
                    }
                }
            }
        }
        catch (Exception exception)
        {
            // On any exception, the partly filled list is replaced with an empty one. Callers get
            // either every row read or none, never a partial list, and an error looks the same as
            // no matches.
            LOG.Error(exception);
            edc_810detailList = new List<EDC_810Detail>();
        }

        return edc_810detailList;
    }

    /// <summary>
    /// Discards unsaved edits by copying every cached field back into its property, including
    /// SeqNum and the audit values. Afterwards, Save's update branch finds nothing changed. After
    /// Merge this undoes the merge. After a Save whose reload did not run, it restores the values
    /// last loaded, not the ones the caller tried to write.
    /// </summary>
    public void ResetFromCached()
    {

        SeqNum = _seqNum;
        HeaderSeqNum = _headerSeqNum;
        IT1_1 = _iT1_1;
        IT1_2 = _iT1_2;
        IT1_3 = _iT1_3;
        IT1_4 = _iT1_4;
        IT1_5 = _iT1_5;
        IT1_6 = _iT1_6;
        IT1_7 = _iT1_7;
        IT1_8 = _iT1_8;
        IT1_9 = _iT1_9;
        IT1_10 = _iT1_10;
        IT1_11 = _iT1_11;
        IT1_12 = _iT1_12;
        IT1_13 = _iT1_13;
        IT1_14 = _iT1_14;
        IT1_15 = _iT1_15;
        IT1_16 = _iT1_16;
        IT1_17 = _iT1_17;
        IT1_18 = _iT1_18;
        IT1_19 = _iT1_19;
        IT1_20 = _iT1_20;
        IT1_21 = _iT1_21;
        IT1_22 = _iT1_22;
        IT1_23 = _iT1_23;
        IT1_24 = _iT1_24;
        IT1_25 = _iT1_25;
        PAM_4 = _pAM_4;
        PAM_5 = _pAM_5;
        PAM_13 = _pAM_13;
        PAM_14 = _pAM_14;
        PID_2_Style = _pID_2_Style;
        PID_5_Style = _pID_5_Style;
        PID_2_ColorNum = _pID_2_ColorNum;
        PID_5_ColorNum = _pID_5_ColorNum;
        PID_2_ColorName = _pID_2_ColorName;
        PID_5_ColorName = _pID_5_ColorName;
        PID_2_MaterClass = _pID_2_MaterClass;
        PID_5_MaterClass = _pID_5_MaterClass;
        PID_2_ManufCode = _pID_2_ManufCode;
        PID_5_ManufCode = _pID_5_ManufCode;
        PO4_10 = _pO4_10;
        PO4_11 = _pO4_11;
        PO4_13 = _pO4_13;
        REF_1_SideMark = _rEF_1_SideMark;
        REF_2_SideMark = _rEF_2_SideMark;
        REF_1_PriceListNum = _rEF_1_PriceListNum;
        REF_2_PriceListNum = _rEF_2_PriceListNum;
        REF_1_MaterGrade = _rEF_1_MaterGrade;
        REF_2_MaterGrade = _rEF_2_MaterGrade;
        REF_1_JobNum = _rEF_1_JobNum;
        REF_2_JobNum = _rEF_2_JobNum;
        CAD_1 = _cAD_1;
        CAD_4 = _cAD_4;
        CAD_5 = _cAD_5;
        CAD_7 = _cAD_7;
        CAD_8 = _cAD_8;
        InsertedBy = _insertedBy ;
        InsertedDateTime = _insertedDateTime ;
        LastChangedBy = _lastChangedBy ;
        LastChangedDateTime = _lastChangedDateTime ;
    }









    /// <summary>
    /// Row key, where 0 means not yet stored. Only code in this assembly can set it: Save after an
    /// insert, Init when reading, Delete when clearing it, and ResetFromCached. Equals and
    /// GetHashCode depend on it alone.
    /// </summary>
    public int SeqNum { get; internal set; }

    /// <summary>
    /// HeaderSeqNum and the data properties below are plain auto-properties with no checks. Checks
    /// happen only when Save or Delete asks GetDataValidator, and a string longer than its size
    /// constant is not rejected here.
    /// </summary>
    public int HeaderSeqNum { get; set; }

    public int IT1_1 { get; set; }

    public float IT1_2 { get; set; }

    /// <summary>
    /// String properties accept null. Save treats null against a cached empty string as a change
    /// and passes null on to EvalSqlString.
    /// </summary>
    public string IT1_3 { get; set; }

    public float IT1_4 { get; set; }

    public string IT1_5 { get; set; }

    public string IT1_6 { get; set; }

    public string IT1_7 { get; set; }

    public string IT1_8 { get; set; }

    public int IT1_9 { get; set; }

    public string IT1_10 { get; set; }

    public string IT1_11 { get; set; }

    public string IT1_12 { get; set; }

    public string IT1_13 { get; set; }

    public string IT1_14 { get; set; }

    public string IT1_15 { get; set; }

    public string IT1_16 { get; set; }

    public string IT1_17 { get; set; }

    public string IT1_18 { get; set; }

    public string IT1_19 { get; set; }

    public string IT1_20 { get; set; }

    public string IT1_21 { get; set; }

    public string IT1_22 { get; set; }

    public string IT1_23 { get; set; }

    public string IT1_24 { get; set; }

    public string IT1_25 { get; set; }

    public string PAM_4 { get; set; }

    public float PAM_5 { get; set; }

    public string PAM_13 { get; set; }

    public float PAM_14 { get; set; }

    public string PID_2_Style { get; set; }

    public string PID_5_Style { get; set; }

    public string PID_2_ColorNum { get; set; }

    public string PID_5_ColorNum { get; set; }

    public string PID_2_ColorName { get; set; }

    public string PID_5_ColorName { get; set; }

    public string PID_2_MaterClass { get; set; }

    public string PID_5_MaterClass { get; set; }

    public string PID_2_ManufCode { get; set; }

    public string PID_5_ManufCode { get; set; }

    public float PO4_10 { get; set; }

    public float PO4_11 { get; set; }

    public string PO4_13 { get; set; }

    public string REF_1_SideMark { get; set; }

    public string REF_2_SideMark { get; set; }

    public string REF_1_PriceListNum { get; set; }

    public string REF_2_PriceListNum { get; set; }

    public string REF_1_MaterGrade { get; set; }

    public string REF_2_MaterGrade { get; set; }

    public string REF_1_JobNum { get; set; }

    public string REF_2_JobNum { get; set; }

    public string CAD_1 { get; set; }

    public string CAD_4 { get; set; }

    public string CAD_5 { get; set; }

    public string CAD_7 { get; set; }

    public string CAD_8 { get; set; }


    /// <summary>
    /// Audit properties can be set only from inside the assembly. Init fills them from the row, and
    /// Save never sends them.
    /// </summary>
    public string  InsertedBy { get; internal set; }

    public DateTime?  InsertedDateTime { get; internal set; }

    public string  LastChangedBy { get; internal set; }

    /// <summary>
    /// Save's UPDATE matches the stored row only while this equals the stored timestamp, or both
    /// are null. An instance holding a stale value therefore writes nothing.
    /// </summary>
    public DateTime?  LastChangedDateTime { get; internal set; }

    #endregion
	
	#region Delete Methods

	/// <summary>
	/// Deletes the row with the current SeqNum after validation for ModelOperation.Delete, unless
	/// skipped. Unlike Save, the result list is built before the try and there is no PreSave step.
	/// The DELETE matches on SeqNum alone, whatever LastChangedDateTime holds.
	/// </summary>
	public override OperationResponseList Delete(bool skipValidation = false)
    {
    
    	OperationResponseList results = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
        IDataValidator validator = null;        

        try
        {

            using (SqlCommand command = DbLogon.SqlCommand)
            {
                if (!skipValidation)
                {
                    validator = this.GetDataValidator();
                    results.Validation = validator.Validate(ModelOperation.Delete);
                }

                if (!results.IsError)
                {
                    command.CommandText = "DELETE FROM [dbo].[EDC_810Detail] WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                    SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                    results.AddResult("Delete", response);
                    // PostDelete runs after the outcome is recorded, whether or not the delete
                    // failed, so it can inspect the results. It is skipped only when validation
                    // failed or an earlier step threw.
                    PostDelete(results);

                    if (!response.IsError)
                    {
                        // On success, only the key and audit values are cleared, in both property
                        // and cache; the data columns keep their values. SeqNum 0 makes
                        // ExistsInDatabase false, so a later Save inserts those same values as a
                        // new row with a new SeqNum.
                        SeqNum = _seqNum = 0;
                        InsertedBy = _insertedBy = "";
                        InsertedDateTime = _insertedDateTime = null;
                        LastChangedBy = _lastChangedBy = "";
                        LastChangedDateTime = _lastChangedDateTime = null;
                    }
                }
            }
        }
        catch (Exception exception)
        {
            // Exceptions, including any from the validator or PostDelete, are logged and added
            // under "Delete". The reset above is then skipped, so if PostDelete throws after the
            // row is gone, the instance still reports ExistsInDatabase.
            LOG.Error(exception);
            results.AddResult("Delete", exception);
        }

        return results;
    }
	
	#endregion
	
	#region Custom Methods
    
    /// <summary>
    /// Returns only the table name, so every instance prints the same text; DefaultFriendlyIdentity
    /// gives the key.
    /// </summary>
    public override String ToString()
    {
    	return TABLE;
    }

    /// <summary>
    /// Two instances are equal when their SeqNum values match, whatever the other columns hold.
    /// Every unsaved instance has SeqNum 0, so all unsaved instances equal each other. Instances of
    /// a subclass also pass the is test.
    /// </summary>
    public override Boolean Equals(Object obj)
    {
        return obj != null && obj is EDC_810Detail && ((EDC_810Detail) obj).SeqNum == SeqNum;
    }

    /// <summary>
    /// The hash follows SeqNum, which changes on insert and on a successful delete. An instance
    /// placed in a hash-based collection before Save inserts it is stored under the hash of 0 and
    /// will not be found there after its key changes.
    /// </summary>
    public override Int32 GetHashCode()
    {
        return SeqNum.GetHashCode();
    }	
		
    #endregion
    
    #region Base Query
    
    /// <summary>
    /// This query does not have a "WHERE" clause, which is added by the 
    /// methods that reference it.
    /// </summary>
    internal static string BASE_QUERY = 
        "SELECT " +
        "[EDC_810Detail].[SeqNum]," +
        "[EDC_810Detail].[HeaderSeqNum]," +
        "[EDC_810Detail].[IT1_1]," +
        "[EDC_810Detail].[IT1_2]," +
        "[EDC_810Detail].[IT1_3]," +
        "[EDC_810Detail].[IT1_4]," +
        "[EDC_810Detail].[IT1_5]," +
        "[EDC_810Detail].[IT1_6]," +
        "[EDC_810Detail].[IT1_7]," +
        "[EDC_810Detail].[IT1_8]," +
        "[EDC_810Detail].[IT1_9]," +
        "[EDC_810Detail].[IT1_10]," +
        "[EDC_810Detail].[IT1_11]," +
        "[EDC_810Detail].[IT1_12]," +
        "[EDC_810Detail].[IT1_13]," +
        "[EDC_810Detail].[IT1_14]," +
        "[EDC_810Detail].[IT1_15]," +
        "[EDC_810Detail].[IT1_16]," +
        "[EDC_810Detail].[IT1_17]," +
        "[EDC_810Detail].[IT1_18]," +
        "[EDC_810Detail].[IT1_19]," +
        "[EDC_810Detail].[IT1_20]," +
        "[EDC_810Detail].[IT1_21]," +
        "[EDC_810Detail].[IT1_22]," +
        "[EDC_810Detail].[IT1_23]," +
        "[EDC_810Detail].[IT1_24]," +
        "[EDC_810Detail].[IT1_25]," +
        "[EDC_810Detail].[PAM_4]," +
        "[EDC_810Detail].[PAM_5]," +
        "[EDC_810Detail].[PAM_13]," +
        "[EDC_810Detail].[PAM_14]," +
        "[EDC_810Detail].[PID_2_Style]," +
        "[EDC_810Detail].[PID_5_Style]," +
        "[EDC_810Detail].[PID_2_ColorNum]," +
        "[EDC_810Detail].[PID_5_ColorNum]," +
        "[EDC_810Detail].[PID_2_ColorName]," +
        "[EDC_810Detail].[PID_5_ColorName]," +
        "[EDC_810Detail].[PID_2_MaterClass]," +
        "[EDC_810Detail].[PID_5_MaterClass]," +
        "[EDC_810Detail].[PID_2_ManufCode]," +
        "[EDC_810Detail].[PID_5_ManufCode]," +
        "[EDC_810Detail].[PO4_10]," +
        "[EDC_810Detail].[PO4_11]," +
        "[EDC_810Detail].[PO4_13]," +
        "[EDC_810Detail].[REF_1_SideMark]," +
        "[EDC_810Detail].[REF_2_SideMark]," +
        "[EDC_810Detail].[REF_1_PriceListNum]," +
        "[EDC_810Detail].[REF_2_PriceListNum]," +
        "[EDC_810Detail].[REF_1_MaterGrade]," +
        "[EDC_810Detail].[REF_2_MaterGrade]," +
        "[EDC_810Detail].[REF_1_JobNum]," +
        "[EDC_810Detail].[REF_2_JobNum]," +
        "[EDC_810Detail].[CAD_1]," +
        "[EDC_810Detail].[CAD_4]," +
        "[EDC_810Detail].[CAD_5]," +
        "[EDC_810Detail].[CAD_7]," +
        "[EDC_810Detail].[CAD_8]," +
        "[EDC_810Detail].[InsertedBy]," +
        "[EDC_810Detail].[InsertedDateTime]," +
        "[EDC_810Detail].[LastChangedBy]," +
        "[EDC_810Detail].[LastChangedDateTime] " +
        "FROM [dbo].[EDC_810Detail] WITH(NOLOCK) ";
        
    #endregion
}

}    // End of namespace Zenlavo.Model.Common
