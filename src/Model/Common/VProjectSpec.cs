/*
 * Maps one row of the VProjectSpec table to an object: it loads rows through a fixed SELECT and
 * writes them back with an INSERT, an UPDATE that covers only changed columns, or a DELETE. Every
 * column is held twice, once in a public property that callers edit and once in a private cached
 * field that holds the value last loaded, constructed or copied. Save compares the two sets to
 * decide which columns to send, then calls Refresh so that both sets again match the stored row. A
 * ProjectSpecID of zero marks an instance as not yet stored, which sends Save down the INSERT path
 * and makes Equals and GetHashCode treat all unsaved instances alike.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Zenlavo.Utility;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Types;
namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Derives from AbstractModel and overrides its persistence members: ExistsInDatabase,
    /// IsInsert, Save, Refresh, Delete, the friendly names and equality. PreSave, PostSave,
    /// PostDelete, GetDataValidator, AddOnInit and EvalSqlString are not declared in this class but
    /// are called at fixed points below, so any change in the order of steps changes what state
    /// those members see when they run.
    /// </summary>
    public class VProjectSpec : AbstractModel
    {
        // Logger
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(VProjectSpec).FullName);

        #region Cached values

        /// <summary>
        /// Private cache of column values as last read by Init, set by a constructor, or, for the
        /// key and audit columns, cleared by Delete. Save builds its UPDATE by comparing each
        /// public property with its cached twin, so a difference here is exactly what counts as a
        /// pending change. Writing to these fields outside Init and the constructors would hide
        /// real edits or invent false ones. ResetFromCached copies all of them back over the
        /// properties.
        /// </summary>
        private int _projectSpecID;
        /// <summary>
        /// Like the other integer caches, this one is filled with GetInt32 at a fixed reader
        /// ordinal and compared with != in Save, so any new value is written, including a change
        /// back to zero.
        /// </summary>
        private int _projectID;
        private int _productCategoryID;
        private int _zenlaVoProductID;
        /// <summary>
        /// String caches start as empty strings, not null, and after a load they hold whatever
        /// EvalStringIgnoreTab returned for the column. Save compares them with the string !=
        /// operator, which compares characters, so assigning an equal but separate string instance
        /// does not mark the column as changed.
        /// </summary>
        private string _tUType;
        private string _millStyle;
        private string _privateStyle;
        private string _supplier;
        private string _group;
        /// <summary>
        /// Double caches are compared with exact != in Save. A recomputed value that differs only
        /// in its last bit counts as a change and is written back: for example, 0.1 + 0.2 evaluates
        /// to 0.30000000000000004, which is not equal to a stored 0.3.
        /// </summary>
        private double _width;
        private double _length;
        private double _cost;
        private double _useTax;
        private double _labor;
        private int _zenlaVoLaborID;
        private double _gP;
        private double _grossSell;
        private double _salesTax;
        private double _netSell;
        private double _diagLabor;
        private int _zenlaVoDiagLaborID;
        private double _diagGP;
        private double _diagGrossSell;
        private double _diagSalesTax;
        private double _diagNetSell;
        /// <summary>
        /// Date caches start as null and after a load hold the object that Date.DateFromString
        /// produced from the stored string. Save detects changes with the Date type's != operator,
        /// so whether two separate Date objects with the same value count as a change depends on
        /// how that type defines the operator.
        /// </summary>
        private Zenlavo.Model.Types.Date _dateAdded;
        private Zenlavo.Model.Types.Date _dateRemoved;
        private string _privateSupplier;
        private string _units;
        private string _description;
        /// <summary>
        /// Boolean caches are filled from one-byte columns through ConvertType&lt;bool&gt; when
        /// loading, and Save writes them back as bool parameters.
        /// </summary>
        private bool _checkQty;
        private bool _diagUse;
        /// <summary>
        /// The Pattern1 to Pattern4 groups each repeat the same set of values: labor, an RFMSID
        /// integer, GP, gross sell, sales tax and net sell, once plain and once with the Diag
        /// prefix, plus a Use flag. The constructors, Init, Merge, Save and ResetFromCached all
        /// handle the groups in the same way, so a column added to one group must be added in every
        /// one of those places.
        /// </summary>
        private double _pattern1Labor;
        private int _pattern1LaborRFMSID;
        private double _pattern1GP;
        private double _pattern1GrossSell;
        private double _pattern1SalesTax;
        private double _pattern1NetSell;
        private bool _pattern1Use;
        private bool _stdUse;
        /// <summary>
        /// Cache for LaborPC; Save takes its parameter length from LABORPC_SIZE, in both the UPDATE
        /// and the INSERT.
        /// </summary>
        private string _laborPC;
        /// <summary>
        /// Cache for UnusedString. Save binds this column as a fixed-length Char of length 1 rather
        /// than taking a size constant.
        /// </summary>
        private string _unusedString;
        private double _pattern1DiagLabor;
        private int _pattern1DiagLaborRFMSID;
        private double _pattern1DiagGP;
        private double _pattern1DiagGrossSell;
        private double _pattern1DiagSalesTax;
        private double _pattern1DiagNetSell;
        private double _pattern2Labor;
        private int _pattern2LaborRFMSID;
        private double _pattern2GP;
        private double _pattern2GrossSell;
        private double _pattern2SalesTax;
        private double _pattern2NetSell;
        private double _pattern2DiagLabor;
        private int _pattern2DiagLaborRFMSID;
        private double _pattern2DiagGP;
        private double _pattern2DiagGrossSell;
        private double _pattern2DiagSalesTax;
        private double _pattern2DiagNetSell;
        private bool _pattern2Use;
        private double _pattern3Labor;
        private int _pattern3LaborRFMSID;
        private double _pattern3GP;
        private double _pattern3GrossSell;
        private double _pattern3SalesTax;
        private double _pattern3NetSell;
        private double _pattern3DiagLabor;
        private int _pattern3DiagLaborRFMSID;
        private double _pattern3DiagGP;
        private double _pattern3DiagGrossSell;
        private double _pattern3DiagSalesTax;
        private double _pattern3DiagNetSell;
        private bool _pattern3Use;
        private double _pattern4Labor;
        private int _pattern4LaborRFMSID;
        private double _pattern4GP;
        private double _pattern4GrossSell;
        private double _pattern4SalesTax;
        private double _pattern4NetSell;
        private double _pattern4DiagLabor;
        private int _pattern4DiagLaborRFMSID;
        private double _pattern4DiagGP;
        private double _pattern4DiagGrossSell;
        private double _pattern4DiagSalesTax;
        private double _pattern4DiagNetSell;
        private bool _pattern4Use;
        /// <summary>
        /// The four PatternNDiagUse flags come from reader ordinals 87 to 90, after the whole
        /// Pattern4 group. Their place in BASE_QUERY is therefore separate from the other columns
        /// of each pattern group, and Init must keep that placement.
        /// </summary>
        private bool _pattern1DiagUse;
        private bool _pattern2DiagUse;
        private bool _pattern3DiagUse;
        private bool _pattern4DiagUse;
        private string _privStyleNum;
        /// <summary>
        /// Audit caches for InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime.
        /// Save never includes these columns in its INSERT or UPDATE. In memory they change only
        /// through Init, the copy constructor, Merge, ResetFromCached and Delete.
        /// </summary>
        private string _insertedBy;
        /// <summary>
        /// Nullable because Init reads this column through SqlHelper.GetNullableDate, which returns
        /// a DateTime? that can be null. A new instance leaves it null.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        /// <summary>
        /// Kept for ResetFromCached and the copy constructor. The concurrency check in Save's
        /// UPDATE reads the LastChangedDateTime property, not this field, so a Merge or a direct
        /// assignment to the property changes which row version the WHERE clause matches.
        /// </summary>
        private DateTime? _lastChangedDateTime;
        /// <summary>
        /// Cache for SelectedCost, the last column in BASE_QUERY, which Init reads at ordinal 96.
        /// </summary>
        private bool _selectedCost;

        #endregion
        
        #region Constants

        /// <summary>
        /// Metadata Database table name field value
        /// </summary>
	public static readonly string TABLE = @"VProjectSpec";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_ProjectSpecID = @"ProjectSpecID";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_ProjectID = @"ProjectID";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_ProductCategoryID = @"ProductCategoryID";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_ZENLAVOProductID = @"ZENLAVOProductID";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_TUType = @"TUType";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_MillStyle = @"MillStyle";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_PrivateStyle = @"PrivateStyle";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Supplier = @"Supplier";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Group = @"Group";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Width = @"Width";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Length = @"Length";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Cost = @"Cost";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_UseTax = @"UseTax";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Labor = @"Labor";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_ZENLAVOLaborID = @"ZENLAVOLaborID";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_GP = @"GP";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_GrossSell = @"GrossSell";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_SalesTax = @"SalesTax";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_NetSell = @"NetSell";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_DiagLabor = @"DiagLabor";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_ZENLAVODiagLaborID = @"ZENLAVODiagLaborID";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_DiagGP = @"DiagGP";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_DiagGrossSell = @"DiagGrossSell";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_DiagSalesTax = @"DiagSalesTax";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_DiagNetSell = @"DiagNetSell";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_DateAdded = @"DateAdded";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_DateRemoved = @"DateRemoved";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_PrivateSupplier = @"PrivateSupplier";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Units = @"Units";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Description = @"Description";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_CheckQty = @"CheckQty";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_DiagUse = @"DiagUse";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern1Labor = @"Pattern1Labor";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern1LaborRFMSID = @"Pattern1LaborRFMSID";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern1GP = @"Pattern1GP";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern1GrossSell = @"Pattern1GrossSell";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern1SalesTax = @"Pattern1SalesTax";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern1NetSell = @"Pattern1NetSell";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern1Use = @"Pattern1Use";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_StdUse = @"StdUse";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_LaborPC = @"LaborPC";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_UnusedString = @"UnusedString";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern1DiagLabor = @"Pattern1DiagLabor";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern1DiagLaborRFMSID = @"Pattern1DiagLaborRFMSID";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern1DiagGP = @"Pattern1DiagGP";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern1DiagGrossSell = @"Pattern1DiagGrossSell";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern1DiagSalesTax = @"Pattern1DiagSalesTax";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern1DiagNetSell = @"Pattern1DiagNetSell";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern2Labor = @"Pattern2Labor";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern2LaborRFMSID = @"Pattern2LaborRFMSID";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern2GP = @"Pattern2GP";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern2GrossSell = @"Pattern2GrossSell";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern2SalesTax = @"Pattern2SalesTax";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern2NetSell = @"Pattern2NetSell";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern2DiagLabor = @"Pattern2DiagLabor";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern2DiagLaborRFMSID = @"Pattern2DiagLaborRFMSID";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern2DiagGP = @"Pattern2DiagGP";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern2DiagGrossSell = @"Pattern2DiagGrossSell";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern2DiagSalesTax = @"Pattern2DiagSalesTax";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern2DiagNetSell = @"Pattern2DiagNetSell";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern2Use = @"Pattern2Use";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern3Labor = @"Pattern3Labor";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern3LaborRFMSID = @"Pattern3LaborRFMSID";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern3GP = @"Pattern3GP";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern3GrossSell = @"Pattern3GrossSell";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern3SalesTax = @"Pattern3SalesTax";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern3NetSell = @"Pattern3NetSell";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern3DiagLabor = @"Pattern3DiagLabor";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern3DiagLaborRFMSID = @"Pattern3DiagLaborRFMSID";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern3DiagGP = @"Pattern3DiagGP";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern3DiagGrossSell = @"Pattern3DiagGrossSell";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern3DiagSalesTax = @"Pattern3DiagSalesTax";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern3DiagNetSell = @"Pattern3DiagNetSell";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern3Use = @"Pattern3Use";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern4Labor = @"Pattern4Labor";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern4LaborRFMSID = @"Pattern4LaborRFMSID";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern4GP = @"Pattern4GP";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern4GrossSell = @"Pattern4GrossSell";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern4SalesTax = @"Pattern4SalesTax";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern4NetSell = @"Pattern4NetSell";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern4DiagLabor = @"Pattern4DiagLabor";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern4DiagLaborRFMSID = @"Pattern4DiagLaborRFMSID";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern4DiagGP = @"Pattern4DiagGP";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern4DiagGrossSell = @"Pattern4DiagGrossSell";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern4DiagSalesTax = @"Pattern4DiagSalesTax";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern4DiagNetSell = @"Pattern4DiagNetSell";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern4Use = @"Pattern4Use";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern1DiagUse = @"Pattern1DiagUse";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern2DiagUse = @"Pattern2DiagUse";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern3DiagUse = @"Pattern3DiagUse";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_Pattern4DiagUse = @"Pattern4DiagUse";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_PrivStyleNum = @"PrivStyleNum";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_InsertedBy = @"InsertedBy";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_InsertedDateTime = @"InsertedDateTime";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_LastChangedBy = @"LastChangedBy";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_LastChangedDateTime = @"LastChangedDateTime";
        /// <summary>
        /// Metadata Database column name field value
        /// </summary>
	public static readonly string CN_SelectedCost = @"SelectedCost";

        /// <summary>
        /// Metadata Database column size field value
        /// </summary>
	public static readonly int TUTYPE_SIZE = 50;
        /// <summary>
        /// Metadata Database column size field value
        /// </summary>
	public static readonly int MILLSTYLE_SIZE = 80;
        /// <summary>
        /// Metadata Database column size field value
        /// </summary>
	public static readonly int PRIVATESTYLE_SIZE = 80;
        /// <summary>
        /// Metadata Database column size field value
        /// </summary>
	public static readonly int SUPPLIER_SIZE = 80;
        /// <summary>
        /// Metadata Database column size field value
        /// </summary>
	public static readonly int GROUP_SIZE = 31;
        /// <summary>
        /// Metadata Database column size field value
        /// </summary>
	public static readonly int DATEADDED_SIZE = 9;
        /// <summary>
        /// Metadata Database column size field value
        /// </summary>
	public static readonly int DATEREMOVED_SIZE = 9;
        /// <summary>
        /// Metadata Database column size field value
        /// </summary>
	public static readonly int PRIVATESUPPLIER_SIZE = 80;
        /// <summary>
        /// Metadata Database column size field value
        /// </summary>
	public static readonly int UNITS_SIZE = 5;
        /// <summary>
        /// Metadata Database column size field value
        /// </summary>
	public static readonly int DESCRIPTION_SIZE = 80;
        /// <summary>
        /// Metadata Database column size field value
        /// </summary>
	public static readonly int LABORPC_SIZE = 2;
        /// <summary>
        /// Metadata Database column size field value
        /// </summary>
	public static readonly int PRIVSTYLENUM_SIZE = 48;
        /// <summary>
        /// Metadata Database column size field value
        /// </summary>
	public static readonly int INSERTEDBY_SIZE = 100;
        /// <summary>
        /// Metadata Database column size field value
        /// </summary>
	public static readonly int LASTCHANGEDBY_SIZE = 100;

	/// <summary>
	/// Column list shared by Refresh and both Get overloads. Its order defines the reader ordinals
	/// that Init reads, from 0 for ProjectSpecID to 96 for SelectedCost, so adding, removing or
	/// reordering a column here without updating Init moves every later read onto the wrong column.
	/// The trailing space lets callers append WHERE directly. WITH(NOLOCK) reads without taking
	/// shared locks, so the query can return rows from an uncommitted transaction.
	/// </summary>
	internal static string BASE_QUERY = "SELECT [VProjectSpec].[ProjectSpecID],[VProjectSpec].[ProjectID],[VProjectSpec].[ProductCategoryID],[VProjectSpec].[ZENLAVOProductID],[VProjectSpec].[TUType],[VProjectSpec].[MillStyle],[VProjectSpec].[PrivateStyle],[VProjectSpec].[Supplier],[VProjectSpec].[Group],[VProjectSpec].[Width],[VProjectSpec].[Length],[VProjectSpec].[Cost],[VProjectSpec].[UseTax],[VProjectSpec].[Labor],[VProjectSpec].[ZENLAVOLaborID],[VProjectSpec].[GP],[VProjectSpec].[GrossSell],[VProjectSpec].[SalesTax],[VProjectSpec].[NetSell],[VProjectSpec].[DiagLabor],[VProjectSpec].[ZENLAVODiagLaborID],[VProjectSpec].[DiagGP],[VProjectSpec].[DiagGrossSell],[VProjectSpec].[DiagSalesTax],[VProjectSpec].[DiagNetSell],[VProjectSpec].[DateAdded],[VProjectSpec].[DateRemoved],[VProjectSpec].[PrivateSupplier],[VProjectSpec].[Units],[VProjectSpec].[Description],[VProjectSpec].[CheckQty],[VProjectSpec].[DiagUse],[VProjectSpec].[Pattern1Labor],[VProjectSpec].[Pattern1LaborRFMSID],[VProjectSpec].[Pattern1GP],[VProjectSpec].[Pattern1GrossSell],[VProjectSpec].[Pattern1SalesTax],[VProjectSpec].[Pattern1NetSell],[VProjectSpec].[Pattern1Use],[VProjectSpec].[StdUse],[VProjectSpec].[LaborPC],[VProjectSpec].[UnusedString],[VProjectSpec].[Pattern1DiagLabor],[VProjectSpec].[Pattern1DiagLaborRFMSID],[VProjectSpec].[Pattern1DiagGP],[VProjectSpec].[Pattern1DiagGrossSell],[VProjectSpec].[Pattern1DiagSalesTax],[VProjectSpec].[Pattern1DiagNetSell],[VProjectSpec].[Pattern2Labor],[VProjectSpec].[Pattern2LaborRFMSID],[VProjectSpec].[Pattern2GP],[VProjectSpec].[Pattern2GrossSell],[VProjectSpec].[Pattern2SalesTax],[VProjectSpec].[Pattern2NetSell],[VProjectSpec].[Pattern2DiagLabor],[VProjectSpec].[Pattern2DiagLaborRFMSID],[VProjectSpec].[Pattern2DiagGP],[VProjectSpec].[Pattern2DiagGrossSell],[VProjectSpec].[Pattern2DiagSalesTax],[VProjectSpec].[Pattern2DiagNetSell],[VProjectSpec].[Pattern2Use],[VProjectSpec].[Pattern3Labor],[VProjectSpec].[Pattern3LaborRFMSID],[VProjectSpec].[Pattern3GP],[VProjectSpec].[Pattern3GrossSell],[VProjectSpec].[Pattern3SalesTax],[VProjectSpec].[Pattern3NetSell],[VProjectSpec].[Pattern3DiagLabor],[VProjectSpec].[Pattern3DiagLaborRFMSID],[VProjectSpec].[Pattern3DiagGP],[VProjectSpec].[Pattern3DiagGrossSell],[VProjectSpec].[Pattern3DiagSalesTax],[VProjectSpec].[Pattern3DiagNetSell],[VProjectSpec].[Pattern3Use],[VProjectSpec].[Pattern4Labor],[VProjectSpec].[Pattern4LaborRFMSID],[VProjectSpec].[Pattern4GP],[VProjectSpec].[Pattern4GrossSell],[VProjectSpec].[Pattern4SalesTax],[VProjectSpec].[Pattern4NetSell],[VProjectSpec].[Pattern4DiagLabor],[VProjectSpec].[Pattern4DiagLaborRFMSID],[VProjectSpec].[Pattern4DiagGP],[VProjectSpec].[Pattern4DiagGrossSell],[VProjectSpec].[Pattern4DiagSalesTax],[VProjectSpec].[Pattern4DiagNetSell],[VProjectSpec].[Pattern4Use],[VProjectSpec].[Pattern1DiagUse],[VProjectSpec].[Pattern2DiagUse],[VProjectSpec].[Pattern3DiagUse],[VProjectSpec].[Pattern4DiagUse],[VProjectSpec].[PrivStyleNum],[VProjectSpec].[InsertedBy],[VProjectSpec].[InsertedDateTime],[VProjectSpec].[LastChangedBy],[VProjectSpec].[LastChangedDateTime],[VProjectSpec].[SelectedCost] FROM [dbo].[VProjectSpec] WITH(NOLOCK) ";
        #endregion

	/// <summary>
	/// Default constructor, set all values do defaults
	/// </summary>
	public VProjectSpec()
		: base()
	{
            // Sets every property and its cached twin to the same default, so a new instance has
            // no pending changes: zero for numbers and the key, empty strings for text, false for
            // flags, and null for dates. Because ProjectSpecID is 0, ExistsInDatabase is false and
            // the first Save performs an INSERT.
            this.ProjectSpecID = this._projectSpecID = 0;
            this.ProjectID = this._projectID = 0;
            this.ProductCategoryID = this._productCategoryID = 0;
            this.ZENLAVOProductID = this._zenlaVoProductID = 0;
            // Text defaults to an empty string rather than null, so an INSERT of an instance whose
            // text columns were never set passes empty strings to EvalSqlString.
            this.TUType = this._tUType = "";
            this.MillStyle = this._millStyle = "";
            this.PrivateStyle = this._privateStyle = "";
            this.Supplier = this._supplier = "";
            this.Group = this._group = "";
            this.Width = this._width = 0;
            this.Length = this._length = 0;
            this.Cost = this._cost = 0;
            this.UseTax = this._useTax = 0;
            this.Labor = this._labor = 0;
            this.ZENLAVOLaborID = this._zenlaVoLaborID = 0;
            this.GP = this._gP = 0;
            this.GrossSell = this._grossSell = 0;
            this.SalesTax = this._salesTax = 0;
            this.NetSell = this._netSell = 0;
            this.DiagLabor = this._diagLabor = 0;
            this.ZENLAVODiagLaborID = this._zenlaVoDiagLaborID = 0;
            this.DiagGP = this._diagGP = 0;
            this.DiagGrossSell = this._diagGrossSell = 0;
            this.DiagSalesTax = this._diagSalesTax = 0;
            this.DiagNetSell = this._diagNetSell = 0;
            // The two Date columns default to null. A Save of an instance whose dates were never
            // set passes null as @DateAdded and @DateRemoved to SqlHelper.AddWithValue, and that
            // helper decides what the database receives.
            Zenlavo.Model.Types.Date d_Date1 = null;
            this.DateAdded = this._dateAdded = d_Date1;
            Zenlavo.Model.Types.Date d_Date2 = null;
            this.DateRemoved = this._dateRemoved = d_Date2;
            this.PrivateSupplier = this._privateSupplier = "";
            this.Units = this._units = "";
            this.Description = this._description = "";
            // Flags default to false in both places. Once the instance is saved, that false value
            // is sent for every flag the caller did not set.
            this.CheckQty = this._checkQty = false;
            this.DiagUse = this._diagUse = false;
            this.Pattern1Labor = this._pattern1Labor = 0;
            this.Pattern1LaborRFMSID = this._pattern1LaborRFMSID = 0;
            this.Pattern1GP = this._pattern1GP = 0;
            this.Pattern1GrossSell = this._pattern1GrossSell = 0;
            this.Pattern1SalesTax = this._pattern1SalesTax = 0;
            this.Pattern1NetSell = this._pattern1NetSell = 0;
            this.Pattern1Use = this._pattern1Use = false;
            this.StdUse = this._stdUse = false;
            this.LaborPC = this._laborPC = "";
            this.UnusedString = this._unusedString = "";
            this.Pattern1DiagLabor = this._pattern1DiagLabor = 0;
            this.Pattern1DiagLaborRFMSID = this._pattern1DiagLaborRFMSID = 0;
            this.Pattern1DiagGP = this._pattern1DiagGP = 0;
            this.Pattern1DiagGrossSell = this._pattern1DiagGrossSell = 0;
            this.Pattern1DiagSalesTax = this._pattern1DiagSalesTax = 0;
            this.Pattern1DiagNetSell = this._pattern1DiagNetSell = 0;
            this.Pattern2Labor = this._pattern2Labor = 0;
            this.Pattern2LaborRFMSID = this._pattern2LaborRFMSID = 0;
            this.Pattern2GP = this._pattern2GP = 0;
            this.Pattern2GrossSell = this._pattern2GrossSell = 0;
            this.Pattern2SalesTax = this._pattern2SalesTax = 0;
            this.Pattern2NetSell = this._pattern2NetSell = 0;
            this.Pattern2DiagLabor = this._pattern2DiagLabor = 0;
            this.Pattern2DiagLaborRFMSID = this._pattern2DiagLaborRFMSID = 0;
            this.Pattern2DiagGP = this._pattern2DiagGP = 0;
            this.Pattern2DiagGrossSell = this._pattern2DiagGrossSell = 0;
            this.Pattern2DiagSalesTax = this._pattern2DiagSalesTax = 0;
            this.Pattern2DiagNetSell = this._pattern2DiagNetSell = 0;
            this.Pattern2Use = this._pattern2Use = false;
            this.Pattern3Labor = this._pattern3Labor = 0;
            this.Pattern3LaborRFMSID = this._pattern3LaborRFMSID = 0;
            this.Pattern3GP = this._pattern3GP = 0;
            this.Pattern3GrossSell = this._pattern3GrossSell = 0;
            this.Pattern3SalesTax = this._pattern3SalesTax = 0;
            this.Pattern3NetSell = this._pattern3NetSell = 0;
            this.Pattern3DiagLabor = this._pattern3DiagLabor = 0;
            this.Pattern3DiagLaborRFMSID = this._pattern3DiagLaborRFMSID = 0;
            this.Pattern3DiagGP = this._pattern3DiagGP = 0;
            this.Pattern3DiagGrossSell = this._pattern3DiagGrossSell = 0;
            this.Pattern3DiagSalesTax = this._pattern3DiagSalesTax = 0;
            this.Pattern3DiagNetSell = this._pattern3DiagNetSell = 0;
            this.Pattern3Use = this._pattern3Use = false;
            this.Pattern4Labor = this._pattern4Labor = 0;
            this.Pattern4LaborRFMSID = this._pattern4LaborRFMSID = 0;
            this.Pattern4GP = this._pattern4GP = 0;
            this.Pattern4GrossSell = this._pattern4GrossSell = 0;
            this.Pattern4SalesTax = this._pattern4SalesTax = 0;
            this.Pattern4NetSell = this._pattern4NetSell = 0;
            this.Pattern4DiagLabor = this._pattern4DiagLabor = 0;
            this.Pattern4DiagLaborRFMSID = this._pattern4DiagLaborRFMSID = 0;
            this.Pattern4DiagGP = this._pattern4DiagGP = 0;
            this.Pattern4DiagGrossSell = this._pattern4DiagGrossSell = 0;
            this.Pattern4DiagSalesTax = this._pattern4DiagSalesTax = 0;
            this.Pattern4DiagNetSell = this._pattern4DiagNetSell = 0;
            this.Pattern4Use = this._pattern4Use = false;
            this.Pattern1DiagUse = this._pattern1DiagUse = false;
            this.Pattern2DiagUse = this._pattern2DiagUse = false;
            this.Pattern3DiagUse = this._pattern3DiagUse = false;
            this.Pattern4DiagUse = this._pattern4DiagUse = false;
            this.PrivStyleNum = this._privStyleNum = "";
            this.InsertedBy = this._insertedBy = "";
            // default(DateTime?) is null, so a new instance has no InsertedDateTime or
            // LastChangedDateTime until a Refresh reads them from the stored row.
            DateTime? dt_DateTime1 = default(DateTime?);
            this.InsertedDateTime = this._insertedDateTime = dt_DateTime1;
            this.LastChangedBy = this._lastChangedBy = "";
            DateTime? dt_DateTime2 = default(DateTime?);
            this.LastChangedDateTime = this._lastChangedDateTime = dt_DateTime2;
            this.SelectedCost = this._selectedCost = false;
            // AddOnInit receives true only here; every other path in this class passes false after
            // filling in values. The copy and database constructors chain to this one, so each of
            // them causes two calls: first true with the defaults in place, then false with the
            // real values.
            this.AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor, set values based on a passed instance.
        /// </summary>
	public VProjectSpec(VProjectSpec vprojectspec, bool clearPrimaryKey = true)
		: this()
	{
		// A null source leaves the defaults from this() in place and returns before the second
		// AddOnInit call, so only the call with true has happened.
		if ( vprojectspec == null )
			return;

		// With the default clearPrimaryKey=true, the key stays 0, so the copy is new and Save
		// inserts it as a new row. For example, copying an instance with ProjectSpecID 42 gives a
		// copy with ProjectSpecID 0. Passing false keeps 42, so Save on the copy updates row 42,
		// and Equals reports the copy as equal to its source.
		if ( !clearPrimaryKey )
			this.ProjectSpecID = this._projectSpecID = vprojectspec.ProjectSpecID;
		// Each column is copied into both the property and the cache, so the copy starts with no
		// pending changes even if the source had unsaved edits: the source's edited values become
		// the copy's baseline. A copy that keeps its key therefore sends an UPDATE only for
		// columns changed after the copy was made.
		this.ProjectID = this._projectID = vprojectspec.ProjectID;
		this.ProductCategoryID = this._productCategoryID = vprojectspec.ProductCategoryID;
		this.ZENLAVOProductID = this._zenlaVoProductID = vprojectspec.ZENLAVOProductID;
		this.TUType = this._tUType = vprojectspec.TUType;
		this.MillStyle = this._millStyle = vprojectspec.MillStyle;
		this.PrivateStyle = this._privateStyle = vprojectspec.PrivateStyle;
		this.Supplier = this._supplier = vprojectspec.Supplier;
		this.Group = this._group = vprojectspec.Group;
		this.Width = this._width = vprojectspec.Width;
		this.Length = this._length = vprojectspec.Length;
		this.Cost = this._cost = vprojectspec.Cost;
		this.UseTax = this._useTax = vprojectspec.UseTax;
		this.Labor = this._labor = vprojectspec.Labor;
		this.ZENLAVOLaborID = this._zenlaVoLaborID = vprojectspec.ZENLAVOLaborID;
		this.GP = this._gP = vprojectspec.GP;
		this.GrossSell = this._grossSell = vprojectspec.GrossSell;
		this.SalesTax = this._salesTax = vprojectspec.SalesTax;
		this.NetSell = this._netSell = vprojectspec.NetSell;
		this.DiagLabor = this._diagLabor = vprojectspec.DiagLabor;
		this.ZENLAVODiagLaborID = this._zenlaVoDiagLaborID = vprojectspec.ZENLAVODiagLaborID;
		this.DiagGP = this._diagGP = vprojectspec.DiagGP;
		this.DiagGrossSell = this._diagGrossSell = vprojectspec.DiagGrossSell;
		this.DiagSalesTax = this._diagSalesTax = vprojectspec.DiagSalesTax;
		this.DiagNetSell = this._diagNetSell = vprojectspec.DiagNetSell;
		// Date is a reference type, so the copy holds the same Date object as the source rather
		// than a new one. Any change made inside that object would show in both instances.
		this.DateAdded = this._dateAdded = vprojectspec.DateAdded;
		this.DateRemoved = this._dateRemoved = vprojectspec.DateRemoved;
		this.PrivateSupplier = this._privateSupplier = vprojectspec.PrivateSupplier;
		this.Units = this._units = vprojectspec.Units;
		this.Description = this._description = vprojectspec.Description;
		this.CheckQty = this._checkQty = vprojectspec.CheckQty;
		this.DiagUse = this._diagUse = vprojectspec.DiagUse;
		this.Pattern1Labor = this._pattern1Labor = vprojectspec.Pattern1Labor;
		this.Pattern1LaborRFMSID = this._pattern1LaborRFMSID = vprojectspec.Pattern1LaborRFMSID;
		this.Pattern1GP = this._pattern1GP = vprojectspec.Pattern1GP;
		this.Pattern1GrossSell = this._pattern1GrossSell = vprojectspec.Pattern1GrossSell;
		this.Pattern1SalesTax = this._pattern1SalesTax = vprojectspec.Pattern1SalesTax;
		this.Pattern1NetSell = this._pattern1NetSell = vprojectspec.Pattern1NetSell;
		this.Pattern1Use = this._pattern1Use = vprojectspec.Pattern1Use;
		this.StdUse = this._stdUse = vprojectspec.StdUse;
		this.LaborPC = this._laborPC = vprojectspec.LaborPC;
		this.UnusedString = this._unusedString = vprojectspec.UnusedString;
		this.Pattern1DiagLabor = this._pattern1DiagLabor = vprojectspec.Pattern1DiagLabor;
		this.Pattern1DiagLaborRFMSID = this._pattern1DiagLaborRFMSID = vprojectspec.Pattern1DiagLaborRFMSID;
		this.Pattern1DiagGP = this._pattern1DiagGP = vprojectspec.Pattern1DiagGP;
		this.Pattern1DiagGrossSell = this._pattern1DiagGrossSell = vprojectspec.Pattern1DiagGrossSell;
		this.Pattern1DiagSalesTax = this._pattern1DiagSalesTax = vprojectspec.Pattern1DiagSalesTax;
		this.Pattern1DiagNetSell = this._pattern1DiagNetSell = vprojectspec.Pattern1DiagNetSell;
		this.Pattern2Labor = this._pattern2Labor = vprojectspec.Pattern2Labor;
		this.Pattern2LaborRFMSID = this._pattern2LaborRFMSID = vprojectspec.Pattern2LaborRFMSID;
		this.Pattern2GP = this._pattern2GP = vprojectspec.Pattern2GP;
		this.Pattern2GrossSell = this._pattern2GrossSell = vprojectspec.Pattern2GrossSell;
		this.Pattern2SalesTax = this._pattern2SalesTax = vprojectspec.Pattern2SalesTax;
		this.Pattern2NetSell = this._pattern2NetSell = vprojectspec.Pattern2NetSell;
		this.Pattern2DiagLabor = this._pattern2DiagLabor = vprojectspec.Pattern2DiagLabor;
		this.Pattern2DiagLaborRFMSID = this._pattern2DiagLaborRFMSID = vprojectspec.Pattern2DiagLaborRFMSID;
		this.Pattern2DiagGP = this._pattern2DiagGP = vprojectspec.Pattern2DiagGP;
		this.Pattern2DiagGrossSell = this._pattern2DiagGrossSell = vprojectspec.Pattern2DiagGrossSell;
		this.Pattern2DiagSalesTax = this._pattern2DiagSalesTax = vprojectspec.Pattern2DiagSalesTax;
		this.Pattern2DiagNetSell = this._pattern2DiagNetSell = vprojectspec.Pattern2DiagNetSell;
		this.Pattern2Use = this._pattern2Use = vprojectspec.Pattern2Use;
		this.Pattern3Labor = this._pattern3Labor = vprojectspec.Pattern3Labor;
		this.Pattern3LaborRFMSID = this._pattern3LaborRFMSID = vprojectspec.Pattern3LaborRFMSID;
		this.Pattern3GP = this._pattern3GP = vprojectspec.Pattern3GP;
		this.Pattern3GrossSell = this._pattern3GrossSell = vprojectspec.Pattern3GrossSell;
		this.Pattern3SalesTax = this._pattern3SalesTax = vprojectspec.Pattern3SalesTax;
		this.Pattern3NetSell = this._pattern3NetSell = vprojectspec.Pattern3NetSell;
		this.Pattern3DiagLabor = this._pattern3DiagLabor = vprojectspec.Pattern3DiagLabor;
		this.Pattern3DiagLaborRFMSID = this._pattern3DiagLaborRFMSID = vprojectspec.Pattern3DiagLaborRFMSID;
		this.Pattern3DiagGP = this._pattern3DiagGP = vprojectspec.Pattern3DiagGP;
		this.Pattern3DiagGrossSell = this._pattern3DiagGrossSell = vprojectspec.Pattern3DiagGrossSell;
		this.Pattern3DiagSalesTax = this._pattern3DiagSalesTax = vprojectspec.Pattern3DiagSalesTax;
		this.Pattern3DiagNetSell = this._pattern3DiagNetSell = vprojectspec.Pattern3DiagNetSell;
		this.Pattern3Use = this._pattern3Use = vprojectspec.Pattern3Use;
		this.Pattern4Labor = this._pattern4Labor = vprojectspec.Pattern4Labor;
		this.Pattern4LaborRFMSID = this._pattern4LaborRFMSID = vprojectspec.Pattern4LaborRFMSID;
		this.Pattern4GP = this._pattern4GP = vprojectspec.Pattern4GP;
		this.Pattern4GrossSell = this._pattern4GrossSell = vprojectspec.Pattern4GrossSell;
		this.Pattern4SalesTax = this._pattern4SalesTax = vprojectspec.Pattern4SalesTax;
		this.Pattern4NetSell = this._pattern4NetSell = vprojectspec.Pattern4NetSell;
		this.Pattern4DiagLabor = this._pattern4DiagLabor = vprojectspec.Pattern4DiagLabor;
		this.Pattern4DiagLaborRFMSID = this._pattern4DiagLaborRFMSID = vprojectspec.Pattern4DiagLaborRFMSID;
		this.Pattern4DiagGP = this._pattern4DiagGP = vprojectspec.Pattern4DiagGP;
		this.Pattern4DiagGrossSell = this._pattern4DiagGrossSell = vprojectspec.Pattern4DiagGrossSell;
		this.Pattern4DiagSalesTax = this._pattern4DiagSalesTax = vprojectspec.Pattern4DiagSalesTax;
		this.Pattern4DiagNetSell = this._pattern4DiagNetSell = vprojectspec.Pattern4DiagNetSell;
		this.Pattern4Use = this._pattern4Use = vprojectspec.Pattern4Use;
		this.Pattern1DiagUse = this._pattern1DiagUse = vprojectspec.Pattern1DiagUse;
		this.Pattern2DiagUse = this._pattern2DiagUse = vprojectspec.Pattern2DiagUse;
		this.Pattern3DiagUse = this._pattern3DiagUse = vprojectspec.Pattern3DiagUse;
		this.Pattern4DiagUse = this._pattern4DiagUse = vprojectspec.Pattern4DiagUse;
		this.PrivStyleNum = this._privStyleNum = vprojectspec.PrivStyleNum;
		// Audit values are copied even when the key is cleared. An unsaved copy therefore carries
		// the source's insert and change details until a Save followed by Refresh replaces them
		// with the stored row's values.
		this.InsertedBy = this._insertedBy = vprojectspec.InsertedBy;
		this.InsertedDateTime = this._insertedDateTime = vprojectspec.InsertedDateTime;
		this.LastChangedBy = this._lastChangedBy = vprojectspec.LastChangedBy;
		this.LastChangedDateTime = this._lastChangedDateTime = vprojectspec.LastChangedDateTime;
		this.SelectedCost = this._selectedCost = vprojectspec.SelectedCost;
            // The second AddOnInit call on this path, made once every value is in place; the first
            // came from this() with the defaults still set.
            this.AddOnInit(false);
	}

        /// <summary>
        /// Database constructor, set values based on database values from the query.
        /// </summary>
	internal VProjectSpec(SqlDataReader rs)
		: this()
	{
            // this() has already set the defaults and called AddOnInit(true), and Init now
            // overwrites every property and cache from the current row. The reader must already be
            // on a row after a successful Read and must follow BASE_QUERY's column order; in this
            // class only Get uses this constructor, and only on readers from BASE_QUERY.
            Init(rs);
            AddOnInit(false);
	}

        /// <summary>
        /// Copies the reader's current row into both the properties and the caches, so the instance
        /// matches the stored row and has no pending changes. The database constructor and Refresh
        /// both use this method, and after a successful Save the call to Refresh comes through
        /// here, so the next UPDATE comparison starts from the saved values.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Ordinals depend on position: 0 is ProjectSpecID because it is the first column in
            // BASE_QUERY. SqlDataReader's typed getters throw when the value is a database NULL,
            // so every read done with them expects a value in every row.
            this.ProjectSpecID = this._projectSpecID = rs.GetInt32(0);
            this.ProjectID = this._projectID = rs.GetInt32(1);
            this.ProductCategoryID = this._productCategoryID = rs.GetInt32(2);
            this.ZENLAVOProductID = this._zenlaVoProductID = rs.GetInt32(3);
            // Text columns pass through EvalStringIgnoreTab before they are stored in both places,
            // so the cache holds the processed string. If that processing alters a value, the
            // property equals the processed text, and Save sees no change until the caller edits
            // it.
            this.TUType = this._tUType = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
            this.MillStyle = this._millStyle = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
            this.PrivateStyle = this._privateStyle = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this.Supplier = this._supplier = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
            this.Group = this._group = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(8));
            // GetDouble performs no conversion, so the column has to reach the reader as a float
            // value. A decimal or integer column at this ordinal would make the reader throw
            // InvalidCastException.
            this.Width = this._width = rs.GetDouble(9);
            this.Length = this._length = rs.GetDouble(10);
            this.Cost = this._cost = rs.GetDouble(11);
            this.UseTax = this._useTax = rs.GetDouble(12);
            this.Labor = this._labor = rs.GetDouble(13);
            this.ZENLAVOLaborID = this._zenlaVoLaborID = rs.GetInt32(14);
            this.GP = this._gP = rs.GetDouble(15);
            this.GrossSell = this._grossSell = rs.GetDouble(16);
            this.SalesTax = this._salesTax = rs.GetDouble(17);
            this.NetSell = this._netSell = rs.GetDouble(18);
            this.DiagLabor = this._diagLabor = rs.GetDouble(19);
            this.ZENLAVODiagLaborID = this._zenlaVoDiagLaborID = rs.GetInt32(20);
            this.DiagGP = this._diagGP = rs.GetDouble(21);
            this.DiagGrossSell = this._diagGrossSell = rs.GetDouble(22);
            this.DiagSalesTax = this._diagSalesTax = rs.GetDouble(23);
            this.DiagNetSell = this._diagNetSell = rs.GetDouble(24);
            // The two Date columns are read as strings at ordinals 25 and 26 and parsed by
            // Date.DateFromString. DATEADDED_SIZE and DATEREMOVED_SIZE describe the stored text
            // length. Save sends the Date objects back through the AddWithValue overload that
            // takes no type or size, not as sized VarChar values.
            this.DateAdded = this._dateAdded = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(25));
            this.DateRemoved = this._dateRemoved = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(26));
            this.PrivateSupplier = this._privateSupplier = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(27));
            this.Units = this._units = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(28));
            this.Description = this._description = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(29));
            // Flag columns are read with GetByte, so each must deliver a one-byte value. The byte
            // then goes through ConvertType<bool> with false as its second argument. Save writes
            // the flags back as bool parameters.
            this.CheckQty = this._checkQty = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(30), false);
            this.DiagUse = this._diagUse = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(31), false);
            this.Pattern1Labor = this._pattern1Labor = rs.GetDouble(32);
            // RFMSID values are plain integers, read with GetInt32 and written back unchanged.
            // Nothing in this class checks them against another table.
            this.Pattern1LaborRFMSID = this._pattern1LaborRFMSID = rs.GetInt32(33);
            this.Pattern1GP = this._pattern1GP = rs.GetDouble(34);
            this.Pattern1GrossSell = this._pattern1GrossSell = rs.GetDouble(35);
            this.Pattern1SalesTax = this._pattern1SalesTax = rs.GetDouble(36);
            this.Pattern1NetSell = this._pattern1NetSell = rs.GetDouble(37);
            this.Pattern1Use = this._pattern1Use = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(38), false);
            this.StdUse = this._stdUse = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(39), false);
            // LaborPC is read like the other text columns; both write paths later bind it with
            // length LABORPC_SIZE.
            this.LaborPC = this._laborPC = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(40));
            // UnusedString is loaded and processed like any other text column, and it takes part
            // in the copy constructor, Merge, change detection and INSERT.
            this.UnusedString = this._unusedString = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(41));
            this.Pattern1DiagLabor = this._pattern1DiagLabor = rs.GetDouble(42);
            this.Pattern1DiagLaborRFMSID = this._pattern1DiagLaborRFMSID = rs.GetInt32(43);
            this.Pattern1DiagGP = this._pattern1DiagGP = rs.GetDouble(44);
            this.Pattern1DiagGrossSell = this._pattern1DiagGrossSell = rs.GetDouble(45);
            this.Pattern1DiagSalesTax = this._pattern1DiagSalesTax = rs.GetDouble(46);
            this.Pattern1DiagNetSell = this._pattern1DiagNetSell = rs.GetDouble(47);
            this.Pattern2Labor = this._pattern2Labor = rs.GetDouble(48);
            this.Pattern2LaborRFMSID = this._pattern2LaborRFMSID = rs.GetInt32(49);
            this.Pattern2GP = this._pattern2GP = rs.GetDouble(50);
            this.Pattern2GrossSell = this._pattern2GrossSell = rs.GetDouble(51);
            this.Pattern2SalesTax = this._pattern2SalesTax = rs.GetDouble(52);
            this.Pattern2NetSell = this._pattern2NetSell = rs.GetDouble(53);
            this.Pattern2DiagLabor = this._pattern2DiagLabor = rs.GetDouble(54);
            this.Pattern2DiagLaborRFMSID = this._pattern2DiagLaborRFMSID = rs.GetInt32(55);
            this.Pattern2DiagGP = this._pattern2DiagGP = rs.GetDouble(56);
            this.Pattern2DiagGrossSell = this._pattern2DiagGrossSell = rs.GetDouble(57);
            this.Pattern2DiagSalesTax = this._pattern2DiagSalesTax = rs.GetDouble(58);
            this.Pattern2DiagNetSell = this._pattern2DiagNetSell = rs.GetDouble(59);
            this.Pattern2Use = this._pattern2Use = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(60), false);
            this.Pattern3Labor = this._pattern3Labor = rs.GetDouble(61);
            this.Pattern3LaborRFMSID = this._pattern3LaborRFMSID = rs.GetInt32(62);
            this.Pattern3GP = this._pattern3GP = rs.GetDouble(63);
            this.Pattern3GrossSell = this._pattern3GrossSell = rs.GetDouble(64);
            this.Pattern3SalesTax = this._pattern3SalesTax = rs.GetDouble(65);
            this.Pattern3NetSell = this._pattern3NetSell = rs.GetDouble(66);
            this.Pattern3DiagLabor = this._pattern3DiagLabor = rs.GetDouble(67);
            this.Pattern3DiagLaborRFMSID = this._pattern3DiagLaborRFMSID = rs.GetInt32(68);
            this.Pattern3DiagGP = this._pattern3DiagGP = rs.GetDouble(69);
            this.Pattern3DiagGrossSell = this._pattern3DiagGrossSell = rs.GetDouble(70);
            this.Pattern3DiagSalesTax = this._pattern3DiagSalesTax = rs.GetDouble(71);
            this.Pattern3DiagNetSell = this._pattern3DiagNetSell = rs.GetDouble(72);
            this.Pattern3Use = this._pattern3Use = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(73), false);
            this.Pattern4Labor = this._pattern4Labor = rs.GetDouble(74);
            this.Pattern4LaborRFMSID = this._pattern4LaborRFMSID = rs.GetInt32(75);
            this.Pattern4GP = this._pattern4GP = rs.GetDouble(76);
            this.Pattern4GrossSell = this._pattern4GrossSell = rs.GetDouble(77);
            this.Pattern4SalesTax = this._pattern4SalesTax = rs.GetDouble(78);
            this.Pattern4NetSell = this._pattern4NetSell = rs.GetDouble(79);
            this.Pattern4DiagLabor = this._pattern4DiagLabor = rs.GetDouble(80);
            this.Pattern4DiagLaborRFMSID = this._pattern4DiagLaborRFMSID = rs.GetInt32(81);
            this.Pattern4DiagGP = this._pattern4DiagGP = rs.GetDouble(82);
            this.Pattern4DiagGrossSell = this._pattern4DiagGrossSell = rs.GetDouble(83);
            this.Pattern4DiagSalesTax = this._pattern4DiagSalesTax = rs.GetDouble(84);
            this.Pattern4DiagNetSell = this._pattern4DiagNetSell = rs.GetDouble(85);
            this.Pattern4Use = this._pattern4Use = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(86), false);
            this.Pattern1DiagUse = this._pattern1DiagUse = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(87), false);
            this.Pattern2DiagUse = this._pattern2DiagUse = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(88), false);
            this.Pattern3DiagUse = this._pattern3DiagUse = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(89), false);
            this.Pattern4DiagUse = this._pattern4DiagUse = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(90), false);
            this.PrivStyleNum = this._privStyleNum = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(91));
            this.InsertedBy = this._insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(92));
            // The two audit timestamps at ordinals 93 and 95 are the only columns read through
            // SqlHelper.GetNullableDate, which returns a DateTime? that can be null. The
            // InsertedBy and LastChangedBy strings next to them use GetString like the other text
            // columns.
            this.InsertedDateTime = this._insertedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 93);
            this.LastChangedBy = this._lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(94));
            // The LastChangedDateTime read here is the value that the next UPDATE's WHERE clause
            // must match. An instance loaded before another writer changed the row therefore
            // carries the older timestamp.
            this.LastChangedDateTime = this._lastChangedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 95);
            // Ordinal 96 is the last column in BASE_QUERY; a column appended to the query would be
            // read as ordinal 97.
            this.SelectedCost = this._selectedCost = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(96), false);
        }

        /// <summary>
        /// Merge the passed values into this instance.
        /// </summary>
	        public void Merge(VProjectSpec vprojectspec)
	        {
		        // A null argument changes nothing except for the AddOnInit(false) call.
		        if (vprojectspec == null)
		        {
			        this.AddOnInit(false);
			        return;
		        }

		        // Unlike the constructors, Merge assigns only the properties and leaves every
		        // cached field alone. Each merged value that differs from the cache becomes a
		        // pending change that the next Save writes. ProjectSpecID is not assigned, so the
		        // target keeps its own key. For example, if the target has cached Cost 10 and the
		        // source has Cost 12, then after Merge Cost is 12 and Save sends [Cost]=@Cost.
		        this.ProjectID = vprojectspec.ProjectID;
		        this.ProductCategoryID = vprojectspec.ProductCategoryID;
		        this.ZENLAVOProductID = vprojectspec.ZENLAVOProductID;
		        this.TUType = vprojectspec.TUType;
		        this.MillStyle = vprojectspec.MillStyle;
		        this.PrivateStyle = vprojectspec.PrivateStyle;
		        this.Supplier = vprojectspec.Supplier;
		        this.Group = vprojectspec.Group;
		        this.Width = vprojectspec.Width;
		        this.Length = vprojectspec.Length;
		        this.Cost = vprojectspec.Cost;
		        this.UseTax = vprojectspec.UseTax;
		        this.Labor = vprojectspec.Labor;
		        this.ZENLAVOLaborID = vprojectspec.ZENLAVOLaborID;
		        this.GP = vprojectspec.GP;
		        this.GrossSell = vprojectspec.GrossSell;
		        this.SalesTax = vprojectspec.SalesTax;
		        this.NetSell = vprojectspec.NetSell;
		        this.DiagLabor = vprojectspec.DiagLabor;
		        this.ZENLAVODiagLaborID = vprojectspec.ZENLAVODiagLaborID;
		        this.DiagGP = vprojectspec.DiagGP;
		        this.DiagGrossSell = vprojectspec.DiagGrossSell;
		        this.DiagSalesTax = vprojectspec.DiagSalesTax;
		        this.DiagNetSell = vprojectspec.DiagNetSell;
		        // Dates are assigned by reference, so the target and the source then share the
		        // same Date objects.
		        this.DateAdded = vprojectspec.DateAdded;
		        this.DateRemoved = vprojectspec.DateRemoved;
		        this.PrivateSupplier = vprojectspec.PrivateSupplier;
		        this.Units = vprojectspec.Units;
		        this.Description = vprojectspec.Description;
		        this.CheckQty = vprojectspec.CheckQty;
		        this.DiagUse = vprojectspec.DiagUse;
		        this.Pattern1Labor = vprojectspec.Pattern1Labor;
		        this.Pattern1LaborRFMSID = vprojectspec.Pattern1LaborRFMSID;
		        this.Pattern1GP = vprojectspec.Pattern1GP;
		        this.Pattern1GrossSell = vprojectspec.Pattern1GrossSell;
		        this.Pattern1SalesTax = vprojectspec.Pattern1SalesTax;
		        this.Pattern1NetSell = vprojectspec.Pattern1NetSell;
		        this.Pattern1Use = vprojectspec.Pattern1Use;
		        this.StdUse = vprojectspec.StdUse;
		        this.LaborPC = vprojectspec.LaborPC;
		        this.UnusedString = vprojectspec.UnusedString;
		        this.Pattern1DiagLabor = vprojectspec.Pattern1DiagLabor;
		        this.Pattern1DiagLaborRFMSID = vprojectspec.Pattern1DiagLaborRFMSID;
		        this.Pattern1DiagGP = vprojectspec.Pattern1DiagGP;
		        this.Pattern1DiagGrossSell = vprojectspec.Pattern1DiagGrossSell;
		        this.Pattern1DiagSalesTax = vprojectspec.Pattern1DiagSalesTax;
		        this.Pattern1DiagNetSell = vprojectspec.Pattern1DiagNetSell;
		        this.Pattern2Labor = vprojectspec.Pattern2Labor;
		        this.Pattern2LaborRFMSID = vprojectspec.Pattern2LaborRFMSID;
		        this.Pattern2GP = vprojectspec.Pattern2GP;
		        this.Pattern2GrossSell = vprojectspec.Pattern2GrossSell;
		        this.Pattern2SalesTax = vprojectspec.Pattern2SalesTax;
		        this.Pattern2NetSell = vprojectspec.Pattern2NetSell;
		        this.Pattern2DiagLabor = vprojectspec.Pattern2DiagLabor;
		        this.Pattern2DiagLaborRFMSID = vprojectspec.Pattern2DiagLaborRFMSID;
		        this.Pattern2DiagGP = vprojectspec.Pattern2DiagGP;
		        this.Pattern2DiagGrossSell = vprojectspec.Pattern2DiagGrossSell;
		        this.Pattern2DiagSalesTax = vprojectspec.Pattern2DiagSalesTax;
		        this.Pattern2DiagNetSell = vprojectspec.Pattern2DiagNetSell;
		        this.Pattern2Use = vprojectspec.Pattern2Use;
		        this.Pattern3Labor = vprojectspec.Pattern3Labor;
		        this.Pattern3LaborRFMSID = vprojectspec.Pattern3LaborRFMSID;
		        this.Pattern3GP = vprojectspec.Pattern3GP;
		        this.Pattern3GrossSell = vprojectspec.Pattern3GrossSell;
		        this.Pattern3SalesTax = vprojectspec.Pattern3SalesTax;
		        this.Pattern3NetSell = vprojectspec.Pattern3NetSell;
		        this.Pattern3DiagLabor = vprojectspec.Pattern3DiagLabor;
		        this.Pattern3DiagLaborRFMSID = vprojectspec.Pattern3DiagLaborRFMSID;
		        this.Pattern3DiagGP = vprojectspec.Pattern3DiagGP;
		        this.Pattern3DiagGrossSell = vprojectspec.Pattern3DiagGrossSell;
		        this.Pattern3DiagSalesTax = vprojectspec.Pattern3DiagSalesTax;
		        this.Pattern3DiagNetSell = vprojectspec.Pattern3DiagNetSell;
		        this.Pattern3Use = vprojectspec.Pattern3Use;
		        this.Pattern4Labor = vprojectspec.Pattern4Labor;
		        this.Pattern4LaborRFMSID = vprojectspec.Pattern4LaborRFMSID;
		        this.Pattern4GP = vprojectspec.Pattern4GP;
		        this.Pattern4GrossSell = vprojectspec.Pattern4GrossSell;
		        this.Pattern4SalesTax = vprojectspec.Pattern4SalesTax;
		        this.Pattern4NetSell = vprojectspec.Pattern4NetSell;
		        this.Pattern4DiagLabor = vprojectspec.Pattern4DiagLabor;
		        this.Pattern4DiagLaborRFMSID = vprojectspec.Pattern4DiagLaborRFMSID;
		        this.Pattern4DiagGP = vprojectspec.Pattern4DiagGP;
		        this.Pattern4DiagGrossSell = vprojectspec.Pattern4DiagGrossSell;
		        this.Pattern4DiagSalesTax = vprojectspec.Pattern4DiagSalesTax;
		        this.Pattern4DiagNetSell = vprojectspec.Pattern4DiagNetSell;
		        this.Pattern4Use = vprojectspec.Pattern4Use;
		        this.Pattern1DiagUse = vprojectspec.Pattern1DiagUse;
		        this.Pattern2DiagUse = vprojectspec.Pattern2DiagUse;
		        this.Pattern3DiagUse = vprojectspec.Pattern3DiagUse;
		        this.Pattern4DiagUse = vprojectspec.Pattern4DiagUse;
		        this.PrivStyleNum = vprojectspec.PrivStyleNum;
		        // The audit properties are copied as well, which their internal setters allow
		        // inside this assembly. Save never writes them, so they stay as copied in memory
		        // until a Refresh replaces them.
		        this.InsertedBy = vprojectspec.InsertedBy;
		        this.InsertedDateTime = vprojectspec.InsertedDateTime;
		        this.LastChangedBy = vprojectspec.LastChangedBy;
		        // Taking the source's LastChangedDateTime changes the concurrency value for the
		        // next UPDATE: the WHERE clause then requires the stored row to carry the source's
		        // timestamp, not the one this instance was loaded with.
		        this.LastChangedDateTime = vprojectspec.LastChangedDateTime;
		        this.SelectedCost = vprojectspec.SelectedCost;
            // Called once all properties are set, as at the end of the copy and database
            // constructors.
            this.AddOnInit(false);
	        }

        #region Properties

        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public int ProjectSpecID { get; internal set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public int ProjectID { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public int ProductCategoryID { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public int ZENLAVOProductID { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public string TUType { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public string MillStyle { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public string PrivateStyle { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public string Supplier { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public string Group { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Width { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Length { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Cost { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double UseTax { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Labor { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public int ZENLAVOLaborID { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double GP { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double GrossSell { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double SalesTax { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double NetSell { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double DiagLabor { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public int ZENLAVODiagLaborID { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double DiagGP { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double DiagGrossSell { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double DiagSalesTax { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double DiagNetSell { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public Zenlavo.Model.Types.Date DateAdded { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public Zenlavo.Model.Types.Date DateRemoved { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public string PrivateSupplier { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public string Units { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public string Description { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public bool CheckQty { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public bool DiagUse { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern1Labor { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public int Pattern1LaborRFMSID { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern1GP { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern1GrossSell { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern1SalesTax { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern1NetSell { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public bool Pattern1Use { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public bool StdUse { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public string LaborPC { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public string UnusedString { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern1DiagLabor { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public int Pattern1DiagLaborRFMSID { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern1DiagGP { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern1DiagGrossSell { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern1DiagSalesTax { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern1DiagNetSell { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern2Labor { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public int Pattern2LaborRFMSID { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern2GP { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern2GrossSell { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern2SalesTax { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern2NetSell { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern2DiagLabor { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public int Pattern2DiagLaborRFMSID { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern2DiagGP { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern2DiagGrossSell { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern2DiagSalesTax { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern2DiagNetSell { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public bool Pattern2Use { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern3Labor { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public int Pattern3LaborRFMSID { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern3GP { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern3GrossSell { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern3SalesTax { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern3NetSell { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern3DiagLabor { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public int Pattern3DiagLaborRFMSID { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern3DiagGP { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern3DiagGrossSell { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern3DiagSalesTax { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern3DiagNetSell { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public bool Pattern3Use { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern4Labor { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public int Pattern4LaborRFMSID { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern4GP { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern4GrossSell { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern4SalesTax { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern4NetSell { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern4DiagLabor { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public int Pattern4DiagLaborRFMSID { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern4DiagGP { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern4DiagGrossSell { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern4DiagSalesTax { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public double Pattern4DiagNetSell { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public bool Pattern4Use { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public bool Pattern1DiagUse { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public bool Pattern2DiagUse { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public bool Pattern3DiagUse { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public bool Pattern4DiagUse { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public string PrivStyleNum { get; set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public string InsertedBy { get; internal set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public DateTime? InsertedDateTime { get; internal set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public string LastChangedBy { get; internal set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public DateTime? LastChangedDateTime { get; internal set; }
        /// <summary>
        /// Metadata: Database column value
        /// </summary>
	public bool SelectedCost { get; set; }

        #endregion

        #region AbstractModel

        /// <summary>
        /// Identifies if the current instance exists in the Database.
        /// </summary>
        public override bool ExistsInDatabase
        {
            // Any nonzero key, including a negative one, counts as stored. Nothing here queries
            // the database, so an instance whose row was deleted by other code still reports true
            // until its key is reset.
            get { return this.ProjectSpecID != 0; }
        }

        /// <summary>
        /// Identifies if an Insert or Update will be performed based on the return value of ExistsInDatabase.
        /// </summary>
        public override bool IsInsert
        {
            // Always the opposite of ExistsInDatabase, so it follows the same rule: key 0 means
            // Save will INSERT.
            get { return !this.ExistsInDatabase; }
        }

        /// <summary>
        /// This property specified the default value for FriendlyIdentity for the current instance.
        /// </summary>
        public override string DefaultFriendlyIdentity {
	    // Unsaved instances report "0". After a successful insert this becomes the new identity as
	    // text; for example, key 57 gives "57".
	    get {
		return this.ProjectSpecID.ToString();
	    }
	}
        /// <summary>
        /// Metadata: Default friendly name for this Model.
        /// </summary>
        public override string DefaultFriendlyName
        {
            // Returns the TABLE constant, so every instance reports the same friendly name
            // whatever its key.
            get { return TABLE; }
        }

        /// <summary>
        /// Insert or Update the current instance in to the Database.
        /// </summary>
        /// <returns>OperationResponseList containing error information.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // orl is null only if an exception is thrown before a branch creates it, and the catch
            // block covers that case. Both branches follow the same order: create the list, run
            // PreSave, validate unless skipped, and then run the SQL and PostSave only if the list
            // holds no error after validation.
            OperationResponseList orl = null;
            IDataValidator validator = null;
            try
            {
                // A single command from Database.DbLogon serves the whole Save and is disposed by
                // the using block. Its text and parameters are built up step by step below.
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // Perform Insert or Update?
                    if (this.ExistsInDatabase)
                    {
                        // ExistsInDatabase is checked once to choose the branch. A key assigned by
                        // a successful insert affects only later calls.
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // PreSave runs before validation and before the SET list is built, so any
                        // property it changes is still included in the comparison below.
                        this.PreSave(orl, skipValidation);

                        // Validator
                        if (!skipValidation)
                        {
                            // The validator's result goes into orl.Validation, and orl.IsError is
                            // checked next. A validation error therefore skips both the SQL and
                            // PostSave, although PreSave has already run.
                            validator = this.GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // Validation success?
                        if (!orl.IsError)
                        {
                            // firstColumn decides whether a comma goes before the next SET
                            // fragment; firedUpdate records whether any column changed at all.
                            bool firstColumn = true;
                            bool firedUpdate = false;

                            // The command text begins with SET and gains one fragment for each
                            // changed column. ProjectSpecID and the four audit columns have no
                            // block below, so an UPDATE never writes them.
                            cmd.CommandText = "UPDATE [dbo].[VProjectSpec] SET ";

                            // Change detection: the property is compared with the value cached at
                            // the last load. Unchanged columns are left out of both the SQL and
                            // the parameter list, so a column another writer changed since the
                            // load is not overwritten unless this instance also changed it.
                            if (this.ProjectID != this._projectID)
                            {
                                // For example, if only Cost and Units differ, the text becomes
                                // UPDATE [dbo].[VProjectSpec] SET [Cost]=@Cost,[Units]=@Units,
                                // followed by the WHERE clause. The first changed column gets no
                                // comma, and each later one gets a leading comma.
                                cmd.CommandText += (firstColumn ? "" : ",") + "[ProjectID]=@ProjectID";
                                SqlHelper.AddWithValue(cmd, "@ProjectID", this.ProjectID);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.ProductCategoryID != this._productCategoryID)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[ProductCategoryID]=@ProductCategoryID";
                                SqlHelper.AddWithValue(cmd, "@ProductCategoryID", this.ProductCategoryID);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.ZENLAVOProductID != this._zenlaVoProductID)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[ZENLAVOProductID]=@ZENLAVOProductID";
                                SqlHelper.AddWithValue(cmd, "@ZENLAVOProductID", this.ZENLAVOProductID);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            // String != compares contents, so giving TUType a new string with the
                            // same characters adds no SET fragment. Setting it to null while the
                            // cache holds an empty string does add one.
                            if (this.TUType != this._tUType)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[TUType]=@TUType";
                                // String columns get an explicit VarChar type and length.
                                // The value goes through EvalSqlString first.
                                SqlHelper.AddWithValue(cmd, "@TUType", SqlDbType.VarChar, TUTYPE_SIZE, EvalSqlString(false, true, this.TUType));
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.MillStyle != this._millStyle)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[MillStyle]=@MillStyle";
                                SqlHelper.AddWithValue(cmd, "@MillStyle", SqlDbType.VarChar, MILLSTYLE_SIZE, EvalSqlString(false, true, this.MillStyle));
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.PrivateStyle != this._privateStyle)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[PrivateStyle]=@PrivateStyle";
                                SqlHelper.AddWithValue(cmd, "@PrivateStyle", SqlDbType.VarChar, PRIVATESTYLE_SIZE, EvalSqlString(false, true, this.PrivateStyle));
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Supplier != this._supplier)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Supplier]=@Supplier";
                                SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, this.Supplier));
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Group != this._group)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Group]=@Group";
                                SqlHelper.AddWithValue(cmd, "@Group", SqlDbType.VarChar, GROUP_SIZE, EvalSqlString(false, true, this.Group));
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            // Exact double comparison means that a Width recomputed as
                            // 2.5000000000000004, where 2.5 was loaded, is written back as a
                            // change.
                            if (this.Width != this._width)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Width]=@Width";
                                SqlHelper.AddWithValue(cmd, "@Width", this.Width);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Length != this._length)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Length]=@Length";
                                SqlHelper.AddWithValue(cmd, "@Length", this.Length);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Cost != this._cost)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Cost]=@Cost";
                                SqlHelper.AddWithValue(cmd, "@Cost", this.Cost);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.UseTax != this._useTax)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[UseTax]=@UseTax";
                                SqlHelper.AddWithValue(cmd, "@UseTax", this.UseTax);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Labor != this._labor)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Labor]=@Labor";
                                SqlHelper.AddWithValue(cmd, "@Labor", this.Labor);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.ZENLAVOLaborID != this._zenlaVoLaborID)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[ZENLAVOLaborID]=@ZENLAVOLaborID";
                                SqlHelper.AddWithValue(cmd, "@ZENLAVOLaborID", this.ZENLAVOLaborID);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.GP != this._gP)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[GP]=@GP";
                                SqlHelper.AddWithValue(cmd, "@GP", this.GP);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.GrossSell != this._grossSell)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[GrossSell]=@GrossSell";
                                SqlHelper.AddWithValue(cmd, "@GrossSell", this.GrossSell);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.SalesTax != this._salesTax)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[SalesTax]=@SalesTax";
                                SqlHelper.AddWithValue(cmd, "@SalesTax", this.SalesTax);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.NetSell != this._netSell)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[NetSell]=@NetSell";
                                SqlHelper.AddWithValue(cmd, "@NetSell", this.NetSell);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.DiagLabor != this._diagLabor)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[DiagLabor]=@DiagLabor";
                                SqlHelper.AddWithValue(cmd, "@DiagLabor", this.DiagLabor);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.ZENLAVODiagLaborID != this._zenlaVoDiagLaborID)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[ZENLAVODiagLaborID]=@ZENLAVODiagLaborID";
                                SqlHelper.AddWithValue(cmd, "@ZENLAVODiagLaborID", this.ZENLAVODiagLaborID);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.DiagGP != this._diagGP)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[DiagGP]=@DiagGP";
                                SqlHelper.AddWithValue(cmd, "@DiagGP", this.DiagGP);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.DiagGrossSell != this._diagGrossSell)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[DiagGrossSell]=@DiagGrossSell";
                                SqlHelper.AddWithValue(cmd, "@DiagGrossSell", this.DiagGrossSell);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.DiagSalesTax != this._diagSalesTax)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[DiagSalesTax]=@DiagSalesTax";
                                SqlHelper.AddWithValue(cmd, "@DiagSalesTax", this.DiagSalesTax);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.DiagNetSell != this._diagNetSell)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[DiagNetSell]=@DiagNetSell";
                                SqlHelper.AddWithValue(cmd, "@DiagNetSell", this.DiagNetSell);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            // DateAdded and DateRemoved are bound by passing the Date object
                            // itself to the untyped AddWithValue overload, without EvalSqlString
                            // or a VarChar length, unlike the text columns.
                            if (this.DateAdded != this._dateAdded)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[DateAdded]=@DateAdded";
                                SqlHelper.AddWithValue(cmd, "@DateAdded", this.DateAdded);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.DateRemoved != this._dateRemoved)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[DateRemoved]=@DateRemoved";
                                SqlHelper.AddWithValue(cmd, "@DateRemoved", this.DateRemoved);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.PrivateSupplier != this._privateSupplier)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[PrivateSupplier]=@PrivateSupplier";
                                SqlHelper.AddWithValue(cmd, "@PrivateSupplier", SqlDbType.VarChar, PRIVATESUPPLIER_SIZE, EvalSqlString(false, true, this.PrivateSupplier));
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Units != this._units)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Units]=@Units";
                                SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, this.Units));
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Description != this._description)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Description]=@Description";
                                SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, this.Description));
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            // Flags are sent as bool values through the AddWithValue overload that
                            // takes no type or size, while Init reads the same columns with
                            // GetByte.
                            if (this.CheckQty != this._checkQty)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[CheckQty]=@CheckQty";
                                SqlHelper.AddWithValue(cmd, "@CheckQty", this.CheckQty);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.DiagUse != this._diagUse)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[DiagUse]=@DiagUse";
                                SqlHelper.AddWithValue(cmd, "@DiagUse", this.DiagUse);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            // The pattern groups start here, in the same column order as
                            // BASE_QUERY. Each block has the same shape as the ones above, and
                            // only its column and parameter names differ.
                            if (this.Pattern1Labor != this._pattern1Labor)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern1Labor]=@Pattern1Labor";
                                SqlHelper.AddWithValue(cmd, "@Pattern1Labor", this.Pattern1Labor);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            // RFMSID integers are written like every other int column; nothing
                            // checks them against another table before the UPDATE.
                            if (this.Pattern1LaborRFMSID != this._pattern1LaborRFMSID)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern1LaborRFMSID]=@Pattern1LaborRFMSID";
                                SqlHelper.AddWithValue(cmd, "@Pattern1LaborRFMSID", this.Pattern1LaborRFMSID);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern1GP != this._pattern1GP)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern1GP]=@Pattern1GP";
                                SqlHelper.AddWithValue(cmd, "@Pattern1GP", this.Pattern1GP);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern1GrossSell != this._pattern1GrossSell)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern1GrossSell]=@Pattern1GrossSell";
                                SqlHelper.AddWithValue(cmd, "@Pattern1GrossSell", this.Pattern1GrossSell);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern1SalesTax != this._pattern1SalesTax)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern1SalesTax]=@Pattern1SalesTax";
                                SqlHelper.AddWithValue(cmd, "@Pattern1SalesTax", this.Pattern1SalesTax);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern1NetSell != this._pattern1NetSell)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern1NetSell]=@Pattern1NetSell";
                                SqlHelper.AddWithValue(cmd, "@Pattern1NetSell", this.Pattern1NetSell);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern1Use != this._pattern1Use)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern1Use]=@Pattern1Use";
                                SqlHelper.AddWithValue(cmd, "@Pattern1Use", this.Pattern1Use);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.StdUse != this._stdUse)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[StdUse]=@StdUse";
                                SqlHelper.AddWithValue(cmd, "@StdUse", this.StdUse);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.LaborPC != this._laborPC)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[LaborPC]=@LaborPC";
                                // LaborPC is limited to 2 characters.
                                SqlHelper.AddWithValue(cmd, "@LaborPC", SqlDbType.VarChar, LABORPC_SIZE, EvalSqlString(false, true, this.LaborPC));
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            // UnusedString is the only text column bound as SqlDbType.Char with a
                            // fixed length of 1, instead of VarChar with a size constant. The
                            // INSERT below binds it the same way.
                            if (this.UnusedString != this._unusedString)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[UnusedString]=@UnusedString";
                                SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, this.UnusedString));
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern1DiagLabor != this._pattern1DiagLabor)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern1DiagLabor]=@Pattern1DiagLabor";
                                SqlHelper.AddWithValue(cmd, "@Pattern1DiagLabor", this.Pattern1DiagLabor);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern1DiagLaborRFMSID != this._pattern1DiagLaborRFMSID)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern1DiagLaborRFMSID]=@Pattern1DiagLaborRFMSID";
                                SqlHelper.AddWithValue(cmd, "@Pattern1DiagLaborRFMSID", this.Pattern1DiagLaborRFMSID);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern1DiagGP != this._pattern1DiagGP)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern1DiagGP]=@Pattern1DiagGP";
                                SqlHelper.AddWithValue(cmd, "@Pattern1DiagGP", this.Pattern1DiagGP);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern1DiagGrossSell != this._pattern1DiagGrossSell)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern1DiagGrossSell]=@Pattern1DiagGrossSell";
                                SqlHelper.AddWithValue(cmd, "@Pattern1DiagGrossSell", this.Pattern1DiagGrossSell);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern1DiagSalesTax != this._pattern1DiagSalesTax)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern1DiagSalesTax]=@Pattern1DiagSalesTax";
                                SqlHelper.AddWithValue(cmd, "@Pattern1DiagSalesTax", this.Pattern1DiagSalesTax);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern1DiagNetSell != this._pattern1DiagNetSell)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern1DiagNetSell]=@Pattern1DiagNetSell";
                                SqlHelper.AddWithValue(cmd, "@Pattern1DiagNetSell", this.Pattern1DiagNetSell);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern2Labor != this._pattern2Labor)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern2Labor]=@Pattern2Labor";
                                SqlHelper.AddWithValue(cmd, "@Pattern2Labor", this.Pattern2Labor);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern2LaborRFMSID != this._pattern2LaborRFMSID)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern2LaborRFMSID]=@Pattern2LaborRFMSID";
                                SqlHelper.AddWithValue(cmd, "@Pattern2LaborRFMSID", this.Pattern2LaborRFMSID);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern2GP != this._pattern2GP)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern2GP]=@Pattern2GP";
                                SqlHelper.AddWithValue(cmd, "@Pattern2GP", this.Pattern2GP);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern2GrossSell != this._pattern2GrossSell)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern2GrossSell]=@Pattern2GrossSell";
                                SqlHelper.AddWithValue(cmd, "@Pattern2GrossSell", this.Pattern2GrossSell);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern2SalesTax != this._pattern2SalesTax)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern2SalesTax]=@Pattern2SalesTax";
                                SqlHelper.AddWithValue(cmd, "@Pattern2SalesTax", this.Pattern2SalesTax);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern2NetSell != this._pattern2NetSell)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern2NetSell]=@Pattern2NetSell";
                                SqlHelper.AddWithValue(cmd, "@Pattern2NetSell", this.Pattern2NetSell);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern2DiagLabor != this._pattern2DiagLabor)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern2DiagLabor]=@Pattern2DiagLabor";
                                SqlHelper.AddWithValue(cmd, "@Pattern2DiagLabor", this.Pattern2DiagLabor);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern2DiagLaborRFMSID != this._pattern2DiagLaborRFMSID)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern2DiagLaborRFMSID]=@Pattern2DiagLaborRFMSID";
                                SqlHelper.AddWithValue(cmd, "@Pattern2DiagLaborRFMSID", this.Pattern2DiagLaborRFMSID);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern2DiagGP != this._pattern2DiagGP)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern2DiagGP]=@Pattern2DiagGP";
                                SqlHelper.AddWithValue(cmd, "@Pattern2DiagGP", this.Pattern2DiagGP);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern2DiagGrossSell != this._pattern2DiagGrossSell)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern2DiagGrossSell]=@Pattern2DiagGrossSell";
                                SqlHelper.AddWithValue(cmd, "@Pattern2DiagGrossSell", this.Pattern2DiagGrossSell);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern2DiagSalesTax != this._pattern2DiagSalesTax)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern2DiagSalesTax]=@Pattern2DiagSalesTax";
                                SqlHelper.AddWithValue(cmd, "@Pattern2DiagSalesTax", this.Pattern2DiagSalesTax);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern2DiagNetSell != this._pattern2DiagNetSell)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern2DiagNetSell]=@Pattern2DiagNetSell";
                                SqlHelper.AddWithValue(cmd, "@Pattern2DiagNetSell", this.Pattern2DiagNetSell);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern2Use != this._pattern2Use)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern2Use]=@Pattern2Use";
                                SqlHelper.AddWithValue(cmd, "@Pattern2Use", this.Pattern2Use);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern3Labor != this._pattern3Labor)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern3Labor]=@Pattern3Labor";
                                SqlHelper.AddWithValue(cmd, "@Pattern3Labor", this.Pattern3Labor);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern3LaborRFMSID != this._pattern3LaborRFMSID)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern3LaborRFMSID]=@Pattern3LaborRFMSID";
                                SqlHelper.AddWithValue(cmd, "@Pattern3LaborRFMSID", this.Pattern3LaborRFMSID);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern3GP != this._pattern3GP)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern3GP]=@Pattern3GP";
                                SqlHelper.AddWithValue(cmd, "@Pattern3GP", this.Pattern3GP);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern3GrossSell != this._pattern3GrossSell)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern3GrossSell]=@Pattern3GrossSell";
                                SqlHelper.AddWithValue(cmd, "@Pattern3GrossSell", this.Pattern3GrossSell);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern3SalesTax != this._pattern3SalesTax)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern3SalesTax]=@Pattern3SalesTax";
                                SqlHelper.AddWithValue(cmd, "@Pattern3SalesTax", this.Pattern3SalesTax);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern3NetSell != this._pattern3NetSell)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern3NetSell]=@Pattern3NetSell";
                                SqlHelper.AddWithValue(cmd, "@Pattern3NetSell", this.Pattern3NetSell);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern3DiagLabor != this._pattern3DiagLabor)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern3DiagLabor]=@Pattern3DiagLabor";
                                SqlHelper.AddWithValue(cmd, "@Pattern3DiagLabor", this.Pattern3DiagLabor);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern3DiagLaborRFMSID != this._pattern3DiagLaborRFMSID)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern3DiagLaborRFMSID]=@Pattern3DiagLaborRFMSID";
                                SqlHelper.AddWithValue(cmd, "@Pattern3DiagLaborRFMSID", this.Pattern3DiagLaborRFMSID);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern3DiagGP != this._pattern3DiagGP)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern3DiagGP]=@Pattern3DiagGP";
                                SqlHelper.AddWithValue(cmd, "@Pattern3DiagGP", this.Pattern3DiagGP);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern3DiagGrossSell != this._pattern3DiagGrossSell)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern3DiagGrossSell]=@Pattern3DiagGrossSell";
                                SqlHelper.AddWithValue(cmd, "@Pattern3DiagGrossSell", this.Pattern3DiagGrossSell);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern3DiagSalesTax != this._pattern3DiagSalesTax)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern3DiagSalesTax]=@Pattern3DiagSalesTax";
                                SqlHelper.AddWithValue(cmd, "@Pattern3DiagSalesTax", this.Pattern3DiagSalesTax);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern3DiagNetSell != this._pattern3DiagNetSell)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern3DiagNetSell]=@Pattern3DiagNetSell";
                                SqlHelper.AddWithValue(cmd, "@Pattern3DiagNetSell", this.Pattern3DiagNetSell);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern3Use != this._pattern3Use)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern3Use]=@Pattern3Use";
                                SqlHelper.AddWithValue(cmd, "@Pattern3Use", this.Pattern3Use);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern4Labor != this._pattern4Labor)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern4Labor]=@Pattern4Labor";
                                SqlHelper.AddWithValue(cmd, "@Pattern4Labor", this.Pattern4Labor);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern4LaborRFMSID != this._pattern4LaborRFMSID)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern4LaborRFMSID]=@Pattern4LaborRFMSID";
                                SqlHelper.AddWithValue(cmd, "@Pattern4LaborRFMSID", this.Pattern4LaborRFMSID);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern4GP != this._pattern4GP)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern4GP]=@Pattern4GP";
                                SqlHelper.AddWithValue(cmd, "@Pattern4GP", this.Pattern4GP);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern4GrossSell != this._pattern4GrossSell)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern4GrossSell]=@Pattern4GrossSell";
                                SqlHelper.AddWithValue(cmd, "@Pattern4GrossSell", this.Pattern4GrossSell);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern4SalesTax != this._pattern4SalesTax)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern4SalesTax]=@Pattern4SalesTax";
                                SqlHelper.AddWithValue(cmd, "@Pattern4SalesTax", this.Pattern4SalesTax);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern4NetSell != this._pattern4NetSell)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern4NetSell]=@Pattern4NetSell";
                                SqlHelper.AddWithValue(cmd, "@Pattern4NetSell", this.Pattern4NetSell);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern4DiagLabor != this._pattern4DiagLabor)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern4DiagLabor]=@Pattern4DiagLabor";
                                SqlHelper.AddWithValue(cmd, "@Pattern4DiagLabor", this.Pattern4DiagLabor);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern4DiagLaborRFMSID != this._pattern4DiagLaborRFMSID)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern4DiagLaborRFMSID]=@Pattern4DiagLaborRFMSID";
                                SqlHelper.AddWithValue(cmd, "@Pattern4DiagLaborRFMSID", this.Pattern4DiagLaborRFMSID);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern4DiagGP != this._pattern4DiagGP)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern4DiagGP]=@Pattern4DiagGP";
                                SqlHelper.AddWithValue(cmd, "@Pattern4DiagGP", this.Pattern4DiagGP);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern4DiagGrossSell != this._pattern4DiagGrossSell)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern4DiagGrossSell]=@Pattern4DiagGrossSell";
                                SqlHelper.AddWithValue(cmd, "@Pattern4DiagGrossSell", this.Pattern4DiagGrossSell);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern4DiagSalesTax != this._pattern4DiagSalesTax)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern4DiagSalesTax]=@Pattern4DiagSalesTax";
                                SqlHelper.AddWithValue(cmd, "@Pattern4DiagSalesTax", this.Pattern4DiagSalesTax);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern4DiagNetSell != this._pattern4DiagNetSell)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern4DiagNetSell]=@Pattern4DiagNetSell";
                                SqlHelper.AddWithValue(cmd, "@Pattern4DiagNetSell", this.Pattern4DiagNetSell);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern4Use != this._pattern4Use)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern4Use]=@Pattern4Use";
                                SqlHelper.AddWithValue(cmd, "@Pattern4Use", this.Pattern4Use);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern1DiagUse != this._pattern1DiagUse)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern1DiagUse]=@Pattern1DiagUse";
                                SqlHelper.AddWithValue(cmd, "@Pattern1DiagUse", this.Pattern1DiagUse);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern2DiagUse != this._pattern2DiagUse)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern2DiagUse]=@Pattern2DiagUse";
                                SqlHelper.AddWithValue(cmd, "@Pattern2DiagUse", this.Pattern2DiagUse);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern3DiagUse != this._pattern3DiagUse)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern3DiagUse]=@Pattern3DiagUse";
                                SqlHelper.AddWithValue(cmd, "@Pattern3DiagUse", this.Pattern3DiagUse);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            if (this.Pattern4DiagUse != this._pattern4DiagUse)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[Pattern4DiagUse]=@Pattern4DiagUse";
                                SqlHelper.AddWithValue(cmd, "@Pattern4DiagUse", this.Pattern4DiagUse);
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            // PrivStyleNum is the last text column in the SET list and uses
                            // PRIVSTYLENUM_SIZE as its length.
                            if (this.PrivStyleNum != this._privStyleNum)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[PrivStyleNum]=@PrivStyleNum";
                                SqlHelper.AddWithValue(cmd, "@PrivStyleNum", SqlDbType.VarChar, PRIVSTYLENUM_SIZE, EvalSqlString(false, true, this.PrivStyleNum));
                                firedUpdate = true;
                                firstColumn = false;
                            }
                            // SelectedCost is the last column that can be updated. The audit
                            // columns that come after it in BASE_QUERY are never compared here.
                            if (this.SelectedCost != this._selectedCost)
                            {
                                cmd.CommandText += (firstColumn ? "" : ",") + "[SelectedCost]=@SelectedCost";
                                SqlHelper.AddWithValue(cmd, "@SelectedCost", this.SelectedCost);
                                firedUpdate = true;
                                firstColumn = false;
                            }

                            // The WHERE clause is added even when no column changed. Its leading
                            // space separates it from the last SET fragment, and its trailing
                            // space separates it from the AND that follows.
                            cmd.CommandText += " WHERE [ProjectSpecID]=@ProjectSpecID ";
                            SqlHelper.AddWithValue(cmd, "@ProjectSpecID", this.ProjectSpecID);
                            // Optimistic concurrency: the row is matched on both its key and the
                            // LastChangedDateTime held in this instance. SQL's = never matches
                            // NULL, so a null timestamp needs the IS NULL form. If the stored
                            // timestamp differs from the one in memory, the UPDATE matches no row.
                            if (this.LastChangedDateTime == null)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                // .Value unwraps the nullable; this branch runs only when it holds
                                // a value, so the unwrap cannot throw.
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // When nothing changed, the command is never executed, no "Save"
                            // result is added and Refresh is skipped. PostSave still runs below.
                            if (firedUpdate)
                            {
                                // ExecuteUpdateWithErrorReporting receives the finished command
                                // and the literal 1. Its SqlResponse is recorded under "Save", so
                                // callers find the outcome in orl.
                                SqlResponse response_t = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                orl.AddResult("Save", response_t);
                                if (!response_t.IsError)
                                {
                                    // Refresh reloads the row into the properties and the caches.
                                    // Any stored value that differs from memory, such as the audit
                                    // columns Save never sends, becomes visible, and the next
                                    // comparison starts from the saved state. Refresh's boolean
                                    // result is not checked, so the Save result reflects the
                                    // UPDATE alone.
                                    this.Refresh();
                                }
                            }

                            // PostSave runs for every UPDATE that passed validation, whether or
                            // not anything was written and whether or not the SQL reported an
                            // error.
                            this.PostSave(orl, skipValidation);
                        }

                    }
                    else
                    {
                        // Insert branch, taken when the key is 0. The list records
                        // ModelOperation.Insert; the catch block chooses the operation the same
                        // way when it has to create the list itself.
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        // As in the update branch, PreSave runs before validation, so any property
                        // it changes is part of the inserted values.
                        this.PreSave(orl, skipValidation);

                        // Validator
                        if (!skipValidation)
                        {
                            // Validate receives ModelOperation.Insert here, Update in the branch
                            // above and Delete in Delete, so one validator can apply different
                            // rules to each operation.
                            validator = this.GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        // Validation success?
                        if (!orl.IsError)
                        {
                            // Every column except ProjectSpecID and the four audit columns is
                            // listed, and each is sent whatever the cache holds, so an INSERT
                            // writes every current property value, including defaults never
                            // changed. The column list and the VALUES list must stay in the same
                            // order, and each @name needs a matching AddWithValue call below.
                            cmd.CommandText = "INSERT INTO [dbo].[VProjectSpec] ([ProjectID],[ProductCategoryID],[ZENLAVOProductID],[TUType],[MillStyle],[PrivateStyle],[Supplier],[Group],[Width],[Length],[Cost],[UseTax],[Labor],[ZENLAVOLaborID],[GP],[GrossSell],[SalesTax],[NetSell],[DiagLabor],[ZENLAVODiagLaborID],[DiagGP],[DiagGrossSell],[DiagSalesTax],[DiagNetSell],[DateAdded],[DateRemoved],[PrivateSupplier],[Units],[Description],[CheckQty],[DiagUse],[Pattern1Labor],[Pattern1LaborRFMSID],[Pattern1GP],[Pattern1GrossSell],[Pattern1SalesTax],[Pattern1NetSell],[Pattern1Use],[StdUse],[LaborPC],[UnusedString],[Pattern1DiagLabor],[Pattern1DiagLaborRFMSID],[Pattern1DiagGP],[Pattern1DiagGrossSell],[Pattern1DiagSalesTax],[Pattern1DiagNetSell],[Pattern2Labor],[Pattern2LaborRFMSID],[Pattern2GP],[Pattern2GrossSell],[Pattern2SalesTax],[Pattern2NetSell],[Pattern2DiagLabor],[Pattern2DiagLaborRFMSID],[Pattern2DiagGP],[Pattern2DiagGrossSell],[Pattern2DiagSalesTax],[Pattern2DiagNetSell],[Pattern2Use],[Pattern3Labor],[Pattern3LaborRFMSID],[Pattern3GP],[Pattern3GrossSell],[Pattern3SalesTax],[Pattern3NetSell],[Pattern3DiagLabor],[Pattern3DiagLaborRFMSID],[Pattern3DiagGP],[Pattern3DiagGrossSell],[Pattern3DiagSalesTax],[Pattern3DiagNetSell],[Pattern3Use],[Pattern4Labor],[Pattern4LaborRFMSID],[Pattern4GP],[Pattern4GrossSell],[Pattern4SalesTax],[Pattern4NetSell],[Pattern4DiagLabor],[Pattern4DiagLaborRFMSID],[Pattern4DiagGP],[Pattern4DiagGrossSell],[Pattern4DiagSalesTax],[Pattern4DiagNetSell],[Pattern4Use],[Pattern1DiagUse],[Pattern2DiagUse],[Pattern3DiagUse],[Pattern4DiagUse],[PrivStyleNum],[SelectedCost]) VALUES (@ProjectID,@ProductCategoryID,@ZENLAVOProductID,@TUType,@MillStyle,@PrivateStyle,@Supplier,@Group,@Width,@Length,@Cost,@UseTax,@Labor,@ZENLAVOLaborID,@GP,@GrossSell,@SalesTax,@NetSell,@DiagLabor,@ZENLAVODiagLaborID,@DiagGP,@DiagGrossSell,@DiagSalesTax,@DiagNetSell,@DateAdded,@DateRemoved,@PrivateSupplier,@Units,@Description,@CheckQty,@DiagUse,@Pattern1Labor,@Pattern1LaborRFMSID,@Pattern1GP,@Pattern1GrossSell,@Pattern1SalesTax,@Pattern1NetSell,@Pattern1Use,@StdUse,@LaborPC,@UnusedString,@Pattern1DiagLabor,@Pattern1DiagLaborRFMSID,@Pattern1DiagGP,@Pattern1DiagGrossSell,@Pattern1DiagSalesTax,@Pattern1DiagNetSell,@Pattern2Labor,@Pattern2LaborRFMSID,@Pattern2GP,@Pattern2GrossSell,@Pattern2SalesTax,@Pattern2NetSell,@Pattern2DiagLabor,@Pattern2DiagLaborRFMSID,@Pattern2DiagGP,@Pattern2DiagGrossSell,@Pattern2DiagSalesTax,@Pattern2DiagNetSell,@Pattern2Use,@Pattern3Labor,@Pattern3LaborRFMSID,@Pattern3GP,@Pattern3GrossSell,@Pattern3SalesTax,@Pattern3NetSell,@Pattern3DiagLabor,@Pattern3DiagLaborRFMSID,@Pattern3DiagGP,@Pattern3DiagGrossSell,@Pattern3DiagSalesTax,@Pattern3DiagNetSell,@Pattern3Use,@Pattern4Labor,@Pattern4LaborRFMSID,@Pattern4GP,@Pattern4GrossSell,@Pattern4SalesTax,@Pattern4NetSell,@Pattern4DiagLabor,@Pattern4DiagLaborRFMSID,@Pattern4DiagGP,@Pattern4DiagGrossSell,@Pattern4DiagSalesTax,@Pattern4DiagNetSell,@Pattern4Use,@Pattern1DiagUse,@Pattern2DiagUse,@Pattern3DiagUse,@Pattern4DiagUse,@PrivStyleNum,@SelectedCost)";
                            // Parameters are added in VALUES order. SqlClient matches command
                            // parameters by name, so this order only helps readers check each one
                            // against the list.
                            SqlHelper.AddWithValue(cmd, "@ProjectID", this.ProjectID);
                            SqlHelper.AddWithValue(cmd, "@ProductCategoryID", this.ProductCategoryID);
                            SqlHelper.AddWithValue(cmd, "@ZENLAVOProductID", this.ZENLAVOProductID);
                            // String parameters use the same types and lengths as in UPDATE.
                            SqlHelper.AddWithValue(cmd, "@TUType", SqlDbType.VarChar, TUTYPE_SIZE, EvalSqlString(false, true, this.TUType));
                            SqlHelper.AddWithValue(cmd, "@MillStyle", SqlDbType.VarChar, MILLSTYLE_SIZE, EvalSqlString(false, true, this.MillStyle));
                            SqlHelper.AddWithValue(cmd, "@PrivateStyle", SqlDbType.VarChar, PRIVATESTYLE_SIZE, EvalSqlString(false, true, this.PrivateStyle));
                            SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, this.Supplier));
                            SqlHelper.AddWithValue(cmd, "@Group", SqlDbType.VarChar, GROUP_SIZE, EvalSqlString(false, true, this.Group));
                            // Numeric values go through the overload that takes no type or size,
                            // as in the UPDATE path.
                            SqlHelper.AddWithValue(cmd, "@Width", this.Width);
                            SqlHelper.AddWithValue(cmd, "@Length", this.Length);
                            SqlHelper.AddWithValue(cmd, "@Cost", this.Cost);
                            SqlHelper.AddWithValue(cmd, "@UseTax", this.UseTax);
                            SqlHelper.AddWithValue(cmd, "@Labor", this.Labor);
                            SqlHelper.AddWithValue(cmd, "@ZENLAVOLaborID", this.ZENLAVOLaborID);
                            SqlHelper.AddWithValue(cmd, "@GP", this.GP);
                            SqlHelper.AddWithValue(cmd, "@GrossSell", this.GrossSell);
                            SqlHelper.AddWithValue(cmd, "@SalesTax", this.SalesTax);
                            SqlHelper.AddWithValue(cmd, "@NetSell", this.NetSell);
                            SqlHelper.AddWithValue(cmd, "@DiagLabor", this.DiagLabor);
                            SqlHelper.AddWithValue(cmd, "@ZENLAVODiagLaborID", this.ZENLAVODiagLaborID);
                            SqlHelper.AddWithValue(cmd, "@DiagGP", this.DiagGP);
                            SqlHelper.AddWithValue(cmd, "@DiagGrossSell", this.DiagGrossSell);
                            SqlHelper.AddWithValue(cmd, "@DiagSalesTax", this.DiagSalesTax);
                            SqlHelper.AddWithValue(cmd, "@DiagNetSell", this.DiagNetSell);
                            // Null dates from an instance whose dates were never set are passed
                            // here as null; SqlHelper.AddWithValue decides what the database
                            // receives for them.
                            SqlHelper.AddWithValue(cmd, "@DateAdded", this.DateAdded);
                            SqlHelper.AddWithValue(cmd, "@DateRemoved", this.DateRemoved);
                            SqlHelper.AddWithValue(cmd, "@PrivateSupplier", SqlDbType.VarChar, PRIVATESUPPLIER_SIZE, EvalSqlString(false, true, this.PrivateSupplier));
                            SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, this.Units));
                            SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, this.Description));
                            SqlHelper.AddWithValue(cmd, "@CheckQty", this.CheckQty);
                            SqlHelper.AddWithValue(cmd, "@DiagUse", this.DiagUse);
                            SqlHelper.AddWithValue(cmd, "@Pattern1Labor", this.Pattern1Labor);
                            SqlHelper.AddWithValue(cmd, "@Pattern1LaborRFMSID", this.Pattern1LaborRFMSID);
                            SqlHelper.AddWithValue(cmd, "@Pattern1GP", this.Pattern1GP);
                            SqlHelper.AddWithValue(cmd, "@Pattern1GrossSell", this.Pattern1GrossSell);
                            SqlHelper.AddWithValue(cmd, "@Pattern1SalesTax", this.Pattern1SalesTax);
                            SqlHelper.AddWithValue(cmd, "@Pattern1NetSell", this.Pattern1NetSell);
                            SqlHelper.AddWithValue(cmd, "@Pattern1Use", this.Pattern1Use);
                            SqlHelper.AddWithValue(cmd, "@StdUse", this.StdUse);
                            // Uses the same LABORPC_SIZE length as the UPDATE path, so both paths
                            // bind LaborPC the same way.
                            SqlHelper.AddWithValue(cmd, "@LaborPC", SqlDbType.VarChar, LABORPC_SIZE, EvalSqlString(false, true, this.LaborPC));
                            SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, this.UnusedString));
                            SqlHelper.AddWithValue(cmd, "@Pattern1DiagLabor", this.Pattern1DiagLabor);
                            SqlHelper.AddWithValue(cmd, "@Pattern1DiagLaborRFMSID", this.Pattern1DiagLaborRFMSID);
                            SqlHelper.AddWithValue(cmd, "@Pattern1DiagGP", this.Pattern1DiagGP);
                            SqlHelper.AddWithValue(cmd, "@Pattern1DiagGrossSell", this.Pattern1DiagGrossSell);
                            SqlHelper.AddWithValue(cmd, "@Pattern1DiagSalesTax", this.Pattern1DiagSalesTax);
                            SqlHelper.AddWithValue(cmd, "@Pattern1DiagNetSell", this.Pattern1DiagNetSell);
                            SqlHelper.AddWithValue(cmd, "@Pattern2Labor", this.Pattern2Labor);
                            SqlHelper.AddWithValue(cmd, "@Pattern2LaborRFMSID", this.Pattern2LaborRFMSID);
                            SqlHelper.AddWithValue(cmd, "@Pattern2GP", this.Pattern2GP);
                            SqlHelper.AddWithValue(cmd, "@Pattern2GrossSell", this.Pattern2GrossSell);
                            SqlHelper.AddWithValue(cmd, "@Pattern2SalesTax", this.Pattern2SalesTax);
                            SqlHelper.AddWithValue(cmd, "@Pattern2NetSell", this.Pattern2NetSell);
                            SqlHelper.AddWithValue(cmd, "@Pattern2DiagLabor", this.Pattern2DiagLabor);
                            SqlHelper.AddWithValue(cmd, "@Pattern2DiagLaborRFMSID", this.Pattern2DiagLaborRFMSID);
                            SqlHelper.AddWithValue(cmd, "@Pattern2DiagGP", this.Pattern2DiagGP);
                            SqlHelper.AddWithValue(cmd, "@Pattern2DiagGrossSell", this.Pattern2DiagGrossSell);
                            SqlHelper.AddWithValue(cmd, "@Pattern2DiagSalesTax", this.Pattern2DiagSalesTax);
                            SqlHelper.AddWithValue(cmd, "@Pattern2DiagNetSell", this.Pattern2DiagNetSell);
                            SqlHelper.AddWithValue(cmd, "@Pattern2Use", this.Pattern2Use);
                            SqlHelper.AddWithValue(cmd, "@Pattern3Labor", this.Pattern3Labor);
                            SqlHelper.AddWithValue(cmd, "@Pattern3LaborRFMSID", this.Pattern3LaborRFMSID);
                            SqlHelper.AddWithValue(cmd, "@Pattern3GP", this.Pattern3GP);
                            SqlHelper.AddWithValue(cmd, "@Pattern3GrossSell", this.Pattern3GrossSell);
                            SqlHelper.AddWithValue(cmd, "@Pattern3SalesTax", this.Pattern3SalesTax);
                            SqlHelper.AddWithValue(cmd, "@Pattern3NetSell", this.Pattern3NetSell);
                            SqlHelper.AddWithValue(cmd, "@Pattern3DiagLabor", this.Pattern3DiagLabor);
                            SqlHelper.AddWithValue(cmd, "@Pattern3DiagLaborRFMSID", this.Pattern3DiagLaborRFMSID);
                            SqlHelper.AddWithValue(cmd, "@Pattern3DiagGP", this.Pattern3DiagGP);
                            SqlHelper.AddWithValue(cmd, "@Pattern3DiagGrossSell", this.Pattern3DiagGrossSell);
                            SqlHelper.AddWithValue(cmd, "@Pattern3DiagSalesTax", this.Pattern3DiagSalesTax);
                            SqlHelper.AddWithValue(cmd, "@Pattern3DiagNetSell", this.Pattern3DiagNetSell);
                            SqlHelper.AddWithValue(cmd, "@Pattern3Use", this.Pattern3Use);
                            SqlHelper.AddWithValue(cmd, "@Pattern4Labor", this.Pattern4Labor);
                            SqlHelper.AddWithValue(cmd, "@Pattern4LaborRFMSID", this.Pattern4LaborRFMSID);
                            SqlHelper.AddWithValue(cmd, "@Pattern4GP", this.Pattern4GP);
                            SqlHelper.AddWithValue(cmd, "@Pattern4GrossSell", this.Pattern4GrossSell);
                            SqlHelper.AddWithValue(cmd, "@Pattern4SalesTax", this.Pattern4SalesTax);
                            SqlHelper.AddWithValue(cmd, "@Pattern4NetSell", this.Pattern4NetSell);
                            SqlHelper.AddWithValue(cmd, "@Pattern4DiagLabor", this.Pattern4DiagLabor);
                            SqlHelper.AddWithValue(cmd, "@Pattern4DiagLaborRFMSID", this.Pattern4DiagLaborRFMSID);
                            SqlHelper.AddWithValue(cmd, "@Pattern4DiagGP", this.Pattern4DiagGP);
                            SqlHelper.AddWithValue(cmd, "@Pattern4DiagGrossSell", this.Pattern4DiagGrossSell);
                            SqlHelper.AddWithValue(cmd, "@Pattern4DiagSalesTax", this.Pattern4DiagSalesTax);
                            SqlHelper.AddWithValue(cmd, "@Pattern4DiagNetSell", this.Pattern4DiagNetSell);
                            SqlHelper.AddWithValue(cmd, "@Pattern4Use", this.Pattern4Use);
                            SqlHelper.AddWithValue(cmd, "@Pattern1DiagUse", this.Pattern1DiagUse);
                            SqlHelper.AddWithValue(cmd, "@Pattern2DiagUse", this.Pattern2DiagUse);
                            SqlHelper.AddWithValue(cmd, "@Pattern3DiagUse", this.Pattern3DiagUse);
                            SqlHelper.AddWithValue(cmd, "@Pattern4DiagUse", this.Pattern4DiagUse);
                            SqlHelper.AddWithValue(cmd, "@PrivStyleNum", SqlDbType.VarChar, PRIVSTYLENUM_SIZE, EvalSqlString(false, true, this.PrivStyleNum));
                            // SelectedCost is the last value sent. The audit columns have no
                            // parameter, so whatever they hold after the insert is read from the
                            // stored row by Refresh.
                            SqlHelper.AddWithValue(cmd, "@SelectedCost", this.SelectedCost);

                            // Executes the INSERT through a helper whose SqlResponse carries the
                            // new identity in Identity, together with any error.
                            SqlResponse response_t = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            orl.AddResult("Save", response_t);
                            if (!(response_t.IsError))
                            {
                                // The new key is set only on the property; _projectSpecID stays 0
                                // until Refresh's Init copies the key into the cache. From here on
                                // ExistsInDatabase is true, so a second Save on this instance
                                // takes the update branch.
                                this.ProjectSpecID = response_t.Identity;
                                // Reloads by the new key, which fills the audit columns and
                                // replaces every cached value with what was stored. If the reload
                                // fails, the key property is set but the caches still hold the
                                // values from before the insert, so ResetFromCached would set the
                                // key back to 0.
                                this.Refresh();
                            }

                            // PostSave runs after every insert that passed validation, including
                            // one whose SQL reported an error.
                            this.PostSave(orl, skipValidation);
                        }

                    }
                }
            }
            catch (Exception exc)
            {
                // Exceptions raised anywhere in the try block, whether getting the command, adding
                // parameters or executing SQL, are logged and turned into a result rather than
                // rethrown.
                LOG.Error(exc);
                // orl is null only if the exception came before a branch created it. The operation
                // is then chosen from ExistsInDatabase at this moment, the same test the branches
                // use.
                if (orl == null) orl = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // The exception is recorded under "Save" just as a SqlResponse would be, so
                // callers look for errors in orl rather than catching exceptions.
                orl.AddResult("Save", exc);
            }

            return orl;
        }

        /// <summary>
        /// Reload the current instance from the database.
        /// Replaces all values in the current instance.
        /// </summary>
        public override bool Refresh()
        {
            // Refresh reports success only when a row was read. If no row exists, success stays
            // false and the instance is left unchanged.
            bool success = false;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // Uses the same column list as the loaders, so Init's ordinals line up. The
                    // row is chosen by the current ProjectSpecID property, so on an unsaved
                    // instance the query looks for key 0.
                    cmd.CommandText = BASE_QUERY + "WHERE [ProjectSpecID]=@ProjectSpecID";
                    SqlHelper.AddWithValue(cmd, "@ProjectSpecID", this.ProjectSpecID);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is read; the query selects by key alone.
                        if (rs.Read())
                        {
                            // Init overwrites both the properties and the caches, discarding any
                            // unsaved edits on this instance.
                            this.Init(rs);
                            success = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are logged and reported as false, so the return value cannot tell an
                // exception apart from a missing row.
                LOG.Error(exc);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Load a single instance from the Database
        /// </summary>
            public static VProjectSpec Get(int ProjectSpecID)
            {
                // Returns null both when no row has the given key and when an exception occurs, so
                // callers must check for null.
                VProjectSpec instance = null;
                try
                {
                    using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                    {
                        // The key is passed as a parameter rather than written into the SQL text,
                        // and BASE_QUERY's trailing space separates the NOLOCK hint from WHERE.
                        cmd.CommandText = BASE_QUERY + "WHERE [ProjectSpecID]=@ProjectSpecID";
                        SqlHelper.AddWithValue(cmd, "@ProjectSpecID", ProjectSpecID);

                        using (SqlDataReader rs = cmd.ExecuteReader())
                        {
                            if (rs.Read())
                            {
                                // The database constructor sets the defaults, runs Init and calls
                                // AddOnInit, so the instance returned has no pending changes.
                                instance = new VProjectSpec(rs);
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    LOG.Error(exc);
                    // Makes the error path return null, the same result as a missing row.
                    instance = null;
                }

                return instance;
            }

            /// <summary>
            /// Load a list of instances from the Database using a sql IN clause.
            /// </summary>
            public static List<VProjectSpec> Get(List<int> ProjectSpecID)
            {
                // Starts with an empty list, so when nothing matches the caller gets an empty
                // list, never null.
                List<VProjectSpec> instanceList = new List<VProjectSpec>();
                try
                {
                    using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                    {
                        // The text ends after WHERE, so the condition on [ProjectSpecID] has to
                        // come from AddSqlInClause, which receives the "@Param" prefix, the column
                        // name, the key list and two false flags.
                        cmd.CommandText = VProjectSpec.BASE_QUERY + "WHERE ";
                        SqlHelper.AddSqlInClause(cmd, "@Param", "[ProjectSpecID]", ProjectSpecID, false, false);

                        using (SqlDataReader rs = cmd.ExecuteReader())
                        {
                            // Each row becomes its own instance through the database constructor.
                            // No ORDER BY is added, so the list comes back in whatever order the
                            // server returns, not necessarily the order of the requested keys, and
                            // keys with no row are simply missing.
                            while (rs.Read())
                            {
                                instanceList.Add(new VProjectSpec(rs));
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    LOG.Error(exc);
                    // On error the list is replaced, so any rows read before the failure are
                    // discarded and the caller gets an empty list, the same as when nothing
                    // matched.
                    instanceList = new List<VProjectSpec>();
                }

                return instanceList;
            }

            /// <summary>
            /// Discards unsaved edits by copying every cached value back into its property,
            /// including the key and audit columns, so that Save's comparison afterwards finds no
            /// change. For example, load with Cost 10, set Cost to 15, then call this: Cost is 10
            /// again, and the next Save sends no UPDATE.
            /// </summary>
            public void ResetFromCached()
            {   
                // The key is restored as well, so an instance whose key property was set without
                // its cache, as after an insert whose Refresh failed, goes back to the cached key.
                this.ProjectSpecID = this._projectSpecID;
                this.ProjectID = this._projectID;
                this.ProductCategoryID = this._productCategoryID;
                this.ZENLAVOProductID = this._zenlaVoProductID;
                this.TUType = this._tUType;
                this.MillStyle = this._millStyle;
                this.PrivateStyle = this._privateStyle;
                this.Supplier = this._supplier;
                this.Group = this._group;
                this.Width = this._width;
                this.Length = this._length;
                this.Cost = this._cost;
                this.UseTax = this._useTax;
                this.Labor = this._labor;
                this.ZENLAVOLaborID = this._zenlaVoLaborID;
                this.GP = this._gP;
                this.GrossSell = this._grossSell;
                this.SalesTax = this._salesTax;
                this.NetSell = this._netSell;
                this.DiagLabor = this._diagLabor;
                this.ZENLAVODiagLaborID = this._zenlaVoDiagLaborID;
                this.DiagGP = this._diagGP;
                this.DiagGrossSell = this._diagGrossSell;
                this.DiagSalesTax = this._diagSalesTax;
                this.DiagNetSell = this._diagNetSell;
                this.DateAdded = this._dateAdded;
                this.DateRemoved = this._dateRemoved;
                this.PrivateSupplier = this._privateSupplier;
                this.Units = this._units;
                this.Description = this._description;
                this.CheckQty = this._checkQty;
                this.DiagUse = this._diagUse;
                this.Pattern1Labor = this._pattern1Labor;
                this.Pattern1LaborRFMSID = this._pattern1LaborRFMSID;
                this.Pattern1GP = this._pattern1GP;
                this.Pattern1GrossSell = this._pattern1GrossSell;
                this.Pattern1SalesTax = this._pattern1SalesTax;
                this.Pattern1NetSell = this._pattern1NetSell;
                this.Pattern1Use = this._pattern1Use;
                this.StdUse = this._stdUse;
                this.LaborPC = this._laborPC;
                this.UnusedString = this._unusedString;
                this.Pattern1DiagLabor = this._pattern1DiagLabor;
                this.Pattern1DiagLaborRFMSID = this._pattern1DiagLaborRFMSID;
                this.Pattern1DiagGP = this._pattern1DiagGP;
                this.Pattern1DiagGrossSell = this._pattern1DiagGrossSell;
                this.Pattern1DiagSalesTax = this._pattern1DiagSalesTax;
                this.Pattern1DiagNetSell = this._pattern1DiagNetSell;
                this.Pattern2Labor = this._pattern2Labor;
                this.Pattern2LaborRFMSID = this._pattern2LaborRFMSID;
                this.Pattern2GP = this._pattern2GP;
                this.Pattern2GrossSell = this._pattern2GrossSell;
                this.Pattern2SalesTax = this._pattern2SalesTax;
                this.Pattern2NetSell = this._pattern2NetSell;
                this.Pattern2DiagLabor = this._pattern2DiagLabor;
                this.Pattern2DiagLaborRFMSID = this._pattern2DiagLaborRFMSID;
                this.Pattern2DiagGP = this._pattern2DiagGP;
                this.Pattern2DiagGrossSell = this._pattern2DiagGrossSell;
                this.Pattern2DiagSalesTax = this._pattern2DiagSalesTax;
                this.Pattern2DiagNetSell = this._pattern2DiagNetSell;
                this.Pattern2Use = this._pattern2Use;
                this.Pattern3Labor = this._pattern3Labor;
                this.Pattern3LaborRFMSID = this._pattern3LaborRFMSID;
                this.Pattern3GP = this._pattern3GP;
                this.Pattern3GrossSell = this._pattern3GrossSell;
                this.Pattern3SalesTax = this._pattern3SalesTax;
                this.Pattern3NetSell = this._pattern3NetSell;
                this.Pattern3DiagLabor = this._pattern3DiagLabor;
                this.Pattern3DiagLaborRFMSID = this._pattern3DiagLaborRFMSID;
                this.Pattern3DiagGP = this._pattern3DiagGP;
                this.Pattern3DiagGrossSell = this._pattern3DiagGrossSell;
                this.Pattern3DiagSalesTax = this._pattern3DiagSalesTax;
                this.Pattern3DiagNetSell = this._pattern3DiagNetSell;
                this.Pattern3Use = this._pattern3Use;
                this.Pattern4Labor = this._pattern4Labor;
                this.Pattern4LaborRFMSID = this._pattern4LaborRFMSID;
                this.Pattern4GP = this._pattern4GP;
                this.Pattern4GrossSell = this._pattern4GrossSell;
                this.Pattern4SalesTax = this._pattern4SalesTax;
                this.Pattern4NetSell = this._pattern4NetSell;
                this.Pattern4DiagLabor = this._pattern4DiagLabor;
                this.Pattern4DiagLaborRFMSID = this._pattern4DiagLaborRFMSID;
                this.Pattern4DiagGP = this._pattern4DiagGP;
                this.Pattern4DiagGrossSell = this._pattern4DiagGrossSell;
                this.Pattern4DiagSalesTax = this._pattern4DiagSalesTax;
                this.Pattern4DiagNetSell = this._pattern4DiagNetSell;
                this.Pattern4Use = this._pattern4Use;
                this.Pattern1DiagUse = this._pattern1DiagUse;
                this.Pattern2DiagUse = this._pattern2DiagUse;
                this.Pattern3DiagUse = this._pattern3DiagUse;
                this.Pattern4DiagUse = this._pattern4DiagUse;
                this.PrivStyleNum = this._privStyleNum;
                // The audit properties have internal setters, but this method can restore them
                // because it belongs to the class.
                this.InsertedBy = this._insertedBy;
                this.InsertedDateTime = this._insertedDateTime;
                this.LastChangedBy = this._lastChangedBy;
                // Restoring LastChangedDateTime also restores the timestamp that the next UPDATE's
                // WHERE clause matches, undoing an earlier Merge of another instance's timestamp.
                this.LastChangedDateTime = this._lastChangedDateTime;
                this.SelectedCost = this._selectedCost;
            }

        /// <summary>
        /// Delete the instance from the Database by the key field.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike in Save, the response list is created before the try block, so the catch
            // block can always add to it.
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // Validator
                    if (!skipValidation)
                    {
                        // Validation runs with ModelOperation.Delete. No hook is called before the
                        // DELETE; PostDelete runs only after the SQL.
                        validator = this.GetDataValidator();
                        orl.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    // Validation success?
                    if (!orl.IsError)
                    {
                        // Deletes by key alone. Unlike the UPDATE, there is no LastChangedDateTime
                        // condition, so the row is removed even if it changed since this instance
                        // loaded it. On an unsaved instance the key parameter is 0.
                        cmd.CommandText = "DELETE FROM [dbo].[VProjectSpec] WHERE [ProjectSpecID]=@ProjectSpecID";
                        SqlHelper.AddWithValue(cmd, "@ProjectSpecID", this.ProjectSpecID);

                        // ExecuteDeleteWithErrorReporting runs the DELETE and returns its outcome,
                        // which is recorded under "Delete".
                        SqlResponse response_t = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        orl.AddResult("Delete", response_t);

                        // PostDelete runs before the success check, so it sees the instance still
                        // holding its key, whether or not the DELETE succeeded.
                        this.PostDelete(orl);

                        if (!(response_t.IsError))
                        {
                            // On success the key is cleared in both the property and the cache,
                            // which makes ExistsInDatabase false. The other column values stay, so
                            // a later Save inserts them as a new row with a new key.
                            this.ProjectSpecID = this._projectSpecID = 0;
                            // The audit values are cleared in both places, so a re-inserted
                            // instance does not keep the old row's insert and change details; the
                            // Refresh after the next insert supplies new ones.
                            this._insertedBy = "";
                            this.InsertedBy = "";
                            this._insertedDateTime = null;
                            this.InsertedDateTime = null;
                            this._lastChangedBy = "";
                            this.LastChangedBy = "";
                            this._lastChangedDateTime = null;
                            this.LastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Exceptions are logged and recorded under "Delete". The key is not cleared on
                // this path, so the instance still reports ExistsInDatabase.
                LOG.Error(exc);
                orl.AddResult("Delete", exc);
            }

            return orl;
        }

            /// <summary>
            /// Get a string value representing a the class data in this instance.
            /// </summary>
            public override string ToString()
            {
                // Returns the same fixed class name for every instance, whatever its key or
                // values. DefaultFriendlyIdentity or the properties give data that identifies a
                // particular row.
                return "VProjectSpec";
            }

            /// <summary>
            /// Returns if the passed VProjectSpec is equal to the current VProjectSpec.
            /// Compares the key value of this instance.  IE: VProjectSpec.ProjectSpecID.
            /// </summary>
            public override bool Equals(object obj)
            {
                // Equality uses only ProjectSpecID, and the is check also accepts subclasses. All
                // unsaved instances have key 0, so any two of them compare equal even if every
                // other column differs. A copy made with clearPrimaryKey=false equals its source.
                return obj != null && obj is VProjectSpec && ((VProjectSpec)obj).ProjectSpecID == this.ProjectSpecID;
            }

            /// <summary>
            /// Return the HashCode based on the unique key of this instance.
            /// Uses the key value hashcode of this instance. IE: VProjectSpec.ProjectSpecID.GetHashCode()
            /// </summary>
            public override int GetHashCode()
            {
                // Int32.GetHashCode returns the value itself, so key 42 hashes to 42 and every
                // unsaved instance hashes to 0. Save assigns a new key on insert, so an unsaved
                // instance held in a hash-based collection changes its hash after Save and can no
                // longer be found in that collection.
                return this.ProjectSpecID.GetHashCode();
            }
        #endregion
    }
}
