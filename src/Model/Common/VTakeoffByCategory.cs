/*
 * Maps rows of the VTakeoffByCategory table to objects and writes changes back through
 * parameterized SQL. Every column has a private field holding the value last loaded, and a public
 * property holding the current, possibly edited, value. The constructors, Init and ResetFromCached
 * keep the two in step, while Merge and callers change only the properties. Save inserts when
 * TakeCatID is 0; otherwise it sends an UPDATE that lists only the columns whose property differs
 * from its field, guarded by the row's LastChangedDateTime. After a successful write, Refresh
 * re-reads the row so that fields, properties and audit columns match the database again.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Net.Mail;
using NLog;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Validation;


namespace Zenlavo.Model.Common {
  /// <summary>
  /// PreSave, PostSave, PostDelete, AddOnInit, GetDataValidator and EvalSqlString are called
  /// unqualified below and are not defined here, so they come from AbstractModel or its ancestors.
  /// Save, Delete and Refresh override members declared there.
  /// </summary>
  public class VTakeoffByCategory : AbstractModel {
    
    /// <summary>
    /// Logger named after the full type name. Save, Refresh, both Get overloads and Delete catch
    /// exceptions and send them here instead of rethrowing them, so callers see failures only
    /// through return values and result lists.
    /// </summary>
    private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(Zenlavo.Model.Common.VTakeoffByCategory).FullName);

    /// <summary>
    /// Table name, also returned by DefaultFriendlyName. The SQL strings below spell out
    /// [dbo].[VTakeoffByCategory] literally, so renaming the table means editing those strings as
    /// well as this value.
    /// </summary>
    public static readonly String TABLE = "VTakeoffByCategory";

    /// <summary>
    /// One column-name constant per column, in the same order as BASE_QUERY. Nothing in this class
    /// reads them, because the SQL text below hard-codes each name, so renaming a column has to be
    /// done in both places.
    /// </summary>
    public static readonly String CN_TakeCatID = "TakeCatID";
    public static readonly String CN_TakeoffID = "TakeoffID";
    public static readonly String CN_PlanID = "PlanID";
    public static readonly String CN_Area = "Area";
    public static readonly String CN_StandardFloor = "StandardFloor";
    public static readonly String CN_ProjectID = "ProjectID";
    public static readonly String CN_ProductCategoryID = "ProductCategoryID";
    public static readonly String CN_Print = "Print";
    public static readonly String CN_FBASTD = "FBASTD";
    public static readonly String CN_FBAA = "FBAA";
    public static readonly String CN_FBA1 = "FBA1";
    public static readonly String CN_FBA2 = "FBA2";
    public static readonly String CN_FBA3 = "FBA3";
    public static readonly String CN_FBA4 = "FBA4";
    public static readonly String CN_FBA5 = "FBA5";
    public static readonly String CN_FBA6 = "FBA6";
    public static readonly String CN_FBA7 = "FBA7";
    public static readonly String CN_FBA8 = "FBA8";
    public static readonly String CN_FBA9 = "FBA9";
    public static readonly String CN_FBA10 = "FBA10";
    public static readonly String CN_FBA11 = "FBA11";
    public static readonly String CN_FBA12 = "FBA12";
    public static readonly String CN_FBA13 = "FBA13";
    public static readonly String CN_FBA14 = "FBA14";
    public static readonly String CN_FBA15 = "FBA15";
    public static readonly String CN_FBA16 = "FBA16";
    public static readonly String CN_FBA17 = "FBA17";
    public static readonly String CN_FBA18 = "FBA18";
    public static readonly String CN_FBA19 = "FBA19";
    public static readonly String CN_FBA20 = "FBA20";
    public static readonly String CN_FBA21 = "FBA21";
    public static readonly String CN_FBA22 = "FBA22";
    public static readonly String CN_FBA23 = "FBA23";
    public static readonly String CN_FBA24 = "FBA24";
    public static readonly String CN_FBA25 = "FBA25";
    public static readonly String CN_FBA26 = "FBA26";
    public static readonly String CN_FBA27 = "FBA27";
    public static readonly String CN_FBA28 = "FBA28";
    public static readonly String CN_FBA29 = "FBA29";
    public static readonly String CN_FBA30 = "FBA30";
    /// <summary>
    /// The Std and Upg groups have the same ten columns each: a description, an integer product ID,
    /// a style, a two-character code and six double amounts. Every method below handles the two
    /// groups identically and in the same order.
    /// </summary>
    public static readonly String CN_StdSCDescription = "StdSCDescription";
    public static readonly String CN_StdSCRFMSProductID = "StdSCRFMSProductID";
    public static readonly String CN_StdPrivateStyle = "StdPrivateStyle";
    public static readonly String CN_StdProductCode = "StdProductCode";
    public static readonly String CN_StdSCCost = "StdSCCost";
    public static readonly String CN_StdUseTax = "StdUseTax";
    public static readonly String CN_StdSCGP = "StdSCGP";
    public static readonly String CN_StdGrossSell = "StdGrossSell";
    public static readonly String CN_StdSalesTax = "StdSalesTax";
    public static readonly String CN_StdNetSell = "StdNetSell";
    public static readonly String CN_UpgSCDescription = "UpgSCDescription";
    public static readonly String CN_UpgSCRFMSProductID = "UpgSCRFMSProductID";
    public static readonly String CN_UpgPrivateStyle = "UpgPrivateStyle";
    public static readonly String CN_UpgProductCode = "UpgProductCode";
    public static readonly String CN_UpgSCCost = "UpgSCCost";
    public static readonly String CN_UpgUseTax = "UpgUseTax";
    public static readonly String CN_UpgSCGP = "UpgSCGP";
    public static readonly String CN_UpgGrossSell = "UpgGrossSell";
    public static readonly String CN_UpgSalesTax = "UpgSalesTax";
    public static readonly String CN_UpgNetSell = "UpgNetSell";
    /// <summary>
    /// PrintDiag through PrintPattern4Diag are byte columns that the code reads as bools. The
    /// exception is UnusedString, a one-character string column placed between PrintPattern3 and
    /// PrintPattern4.
    /// </summary>
    public static readonly String CN_PrintDiag = "PrintDiag";
    public static readonly String CN_FBADdctStd = "FBADdctStd";
    public static readonly String CN_PrintPattern1 = "PrintPattern1";
    public static readonly String CN_PrintPattern2 = "PrintPattern2";
    public static readonly String CN_PrintPattern3 = "PrintPattern3";
    public static readonly String CN_UnusedString = "UnusedString";
    public static readonly String CN_PrintPattern4 = "PrintPattern4";
    public static readonly String CN_PrintPattern1Diag = "PrintPattern1Diag";
    public static readonly String CN_PrintPattern2Diag = "PrintPattern2Diag";
    public static readonly String CN_PrintPattern3Diag = "PrintPattern3Diag";
    public static readonly String CN_PrintPattern4Diag = "PrintPattern4Diag";
    /// <summary>
    /// The four audit columns are read by Init but never appear in the INSERT column list or in an
    /// UPDATE SET clause. Their values therefore come only from what the database itself stores.
    /// </summary>
    public static readonly String CN_InsertedBy = "InsertedBy";
    public static readonly String CN_InsertedDateTime = "InsertedDateTime";
    public static readonly String CN_LastChangedBy = "LastChangedBy";
    public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

    /// <summary>
    /// These size limits match the VarChar lengths given to the string parameters in Save.
    /// </summary>
    public static readonly int AREA_SIZE = 50;
    public static readonly int STANDARDFLOOR_SIZE = 20;
    public static readonly int STDSCDESCRIPTION_SIZE = 80;
    public static readonly int STDPRIVATESTYLE_SIZE = 80;
    /// <summary>
    /// Product codes are limited to two characters, the smallest VarChar size used in Save.
    /// </summary>
    public static readonly int STDPRODUCTCODE_SIZE = 2;
    public static readonly int UPGSCDESCRIPTION_SIZE = 80;
    public static readonly int UPGPRIVATESTYLE_SIZE = 80;
    public static readonly int UPGPRODUCTCODE_SIZE = 2;
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;

    /// <summary>
    /// Shared SELECT used by Refresh and both Get overloads. Its column order fixes the ordinals
    /// Init reads, from TakeCatID at 0 to LastChangedDateTime at 74, so any column that is added,
    /// removed or moved here must be changed in Init too. The trailing space lets callers append
    /// WHERE directly. WITH(NOLOCK) makes SQL Server read without shared locks, so results can
    /// include uncommitted changes. The new modifier hides any inherited BASE_QUERY.
    /// </summary>
    internal new static String BASE_QUERY = "SELECT " +
      "[VTakeoffByCategory].[TakeCatID]," +
      "[VTakeoffByCategory].[TakeoffID]," +
      "[VTakeoffByCategory].[PlanID]," +
      "[VTakeoffByCategory].[Area]," +
      "[VTakeoffByCategory].[StandardFloor]," +
      "[VTakeoffByCategory].[ProjectID]," +
      "[VTakeoffByCategory].[ProductCategoryID]," +
      "[VTakeoffByCategory].[Print]," +
      "[VTakeoffByCategory].[FBASTD]," +
      "[VTakeoffByCategory].[FBAA]," +
      "[VTakeoffByCategory].[FBA1]," +
      "[VTakeoffByCategory].[FBA2]," +
      "[VTakeoffByCategory].[FBA3]," +
      "[VTakeoffByCategory].[FBA4]," +
      "[VTakeoffByCategory].[FBA5]," +
      "[VTakeoffByCategory].[FBA6]," +
      "[VTakeoffByCategory].[FBA7]," +
      "[VTakeoffByCategory].[FBA8]," +
      "[VTakeoffByCategory].[FBA9]," +
      "[VTakeoffByCategory].[FBA10]," +
      "[VTakeoffByCategory].[FBA11]," +
      "[VTakeoffByCategory].[FBA12]," +
      "[VTakeoffByCategory].[FBA13]," +
      "[VTakeoffByCategory].[FBA14]," +
      "[VTakeoffByCategory].[FBA15]," +
      "[VTakeoffByCategory].[FBA16]," +
      "[VTakeoffByCategory].[FBA17]," +
      "[VTakeoffByCategory].[FBA18]," +
      "[VTakeoffByCategory].[FBA19]," +
      "[VTakeoffByCategory].[FBA20]," +
      "[VTakeoffByCategory].[FBA21]," +
      "[VTakeoffByCategory].[FBA22]," +
      "[VTakeoffByCategory].[FBA23]," +
      "[VTakeoffByCategory].[FBA24]," +
      "[VTakeoffByCategory].[FBA25]," +
      "[VTakeoffByCategory].[FBA26]," +
      "[VTakeoffByCategory].[FBA27]," +
      "[VTakeoffByCategory].[FBA28]," +
      "[VTakeoffByCategory].[FBA29]," +
      "[VTakeoffByCategory].[FBA30]," +
      "[VTakeoffByCategory].[StdSCDescription]," +
      "[VTakeoffByCategory].[StdSCRFMSProductID]," +
      "[VTakeoffByCategory].[StdPrivateStyle]," +
      "[VTakeoffByCategory].[StdProductCode]," +
      "[VTakeoffByCategory].[StdSCCost]," +
      "[VTakeoffByCategory].[StdUseTax]," +
      "[VTakeoffByCategory].[StdSCGP]," +
      "[VTakeoffByCategory].[StdGrossSell]," +
      "[VTakeoffByCategory].[StdSalesTax]," +
      "[VTakeoffByCategory].[StdNetSell]," +
      "[VTakeoffByCategory].[UpgSCDescription]," +
      "[VTakeoffByCategory].[UpgSCRFMSProductID]," +
      "[VTakeoffByCategory].[UpgPrivateStyle]," +
      "[VTakeoffByCategory].[UpgProductCode]," +
      "[VTakeoffByCategory].[UpgSCCost]," +
      "[VTakeoffByCategory].[UpgUseTax]," +
      "[VTakeoffByCategory].[UpgSCGP]," +
      "[VTakeoffByCategory].[UpgGrossSell]," +
      "[VTakeoffByCategory].[UpgSalesTax]," +
      "[VTakeoffByCategory].[UpgNetSell]," +
      "[VTakeoffByCategory].[PrintDiag]," +
      "[VTakeoffByCategory].[FBADdctStd]," +
      "[VTakeoffByCategory].[PrintPattern1]," +
      "[VTakeoffByCategory].[PrintPattern2]," +
      "[VTakeoffByCategory].[PrintPattern3]," +
      "[VTakeoffByCategory].[UnusedString]," +
      "[VTakeoffByCategory].[PrintPattern4]," +
      "[VTakeoffByCategory].[PrintPattern1Diag]," +
      "[VTakeoffByCategory].[PrintPattern2Diag]," +
      "[VTakeoffByCategory].[PrintPattern3Diag]," +
      "[VTakeoffByCategory].[PrintPattern4Diag]," +
      "[VTakeoffByCategory].[InsertedBy]," +
      "[VTakeoffByCategory].[InsertedDateTime]," +
      "[VTakeoffByCategory].[LastChangedBy]," +
      "[VTakeoffByCategory].[LastChangedDateTime] FROM [dbo].[VTakeoffByCategory] WITH(NOLOCK) ";

    /// <summary>
    /// Sets every field and its property to the same default: 0, 0.0, false, an empty string, or
    /// null for the two dates. A new object therefore starts with nothing marked as changed. Its
    /// TakeCatID of 0 makes ExistsInDatabase false, so its first Save runs the INSERT branch.
    /// </summary>
    public VTakeoffByCategory() : base() {
      // Each column is set twice, first the cached field and then the property from it. Both need
      // the value because Save's UPDATE compares one against the other, and a mismatch would be
      // sent as a change.
      _takeCatID = 0;
      TakeCatID = _takeCatID;

      _takeoffID = 0;
      TakeoffID = _takeoffID;

      _planID = 0;
      PlanID = _planID;

      _area = "";
      Area = _area;

      _standardFloor = "";
      StandardFloor = _standardFloor;

      _projectID = 0;
      ProjectID = _projectID;

      _productCategoryID = 0;
      ProductCategoryID = _productCategoryID;

      _print = false;
      Print = _print;

      _fBASTD = 0.0;
      FBASTD = _fBASTD;

      _fBAA = 0.0;
      FBAA = _fBAA;

      _fBA1 = 0.0;
      FBA1 = _fBA1;

      _fBA2 = 0.0;
      FBA2 = _fBA2;

      _fBA3 = 0.0;
      FBA3 = _fBA3;

      _fBA4 = 0.0;
      FBA4 = _fBA4;

      _fBA5 = 0.0;
      FBA5 = _fBA5;

      _fBA6 = 0.0;
      FBA6 = _fBA6;

      _fBA7 = 0.0;
      FBA7 = _fBA7;

      _fBA8 = 0.0;
      FBA8 = _fBA8;

      _fBA9 = 0.0;
      FBA9 = _fBA9;

      _fBA10 = 0.0;
      FBA10 = _fBA10;

      _fBA11 = 0.0;
      FBA11 = _fBA11;

      _fBA12 = 0.0;
      FBA12 = _fBA12;

      _fBA13 = 0.0;
      FBA13 = _fBA13;

      _fBA14 = 0.0;
      FBA14 = _fBA14;

      _fBA15 = 0.0;
      FBA15 = _fBA15;

      _fBA16 = 0.0;
      FBA16 = _fBA16;

      _fBA17 = 0.0;
      FBA17 = _fBA17;

      _fBA18 = 0.0;
      FBA18 = _fBA18;

      _fBA19 = 0.0;
      FBA19 = _fBA19;

      _fBA20 = 0.0;
      FBA20 = _fBA20;

      _fBA21 = 0.0;
      FBA21 = _fBA21;

      _fBA22 = 0.0;
      FBA22 = _fBA22;

      _fBA23 = 0.0;
      FBA23 = _fBA23;

      _fBA24 = 0.0;
      FBA24 = _fBA24;

      _fBA25 = 0.0;
      FBA25 = _fBA25;

      _fBA26 = 0.0;
      FBA26 = _fBA26;

      _fBA27 = 0.0;
      FBA27 = _fBA27;

      _fBA28 = 0.0;
      FBA28 = _fBA28;

      _fBA29 = 0.0;
      FBA29 = _fBA29;

      _fBA30 = 0.0;
      FBA30 = _fBA30;

      _stdSCDescription = "";
      StdSCDescription = _stdSCDescription;

      _stdSCRFMSProductID = 0;
      StdSCRFMSProductID = _stdSCRFMSProductID;

      _stdPrivateStyle = "";
      StdPrivateStyle = _stdPrivateStyle;

      _stdProductCode = "";
      StdProductCode = _stdProductCode;

      _stdSCCost = 0.0;
      StdSCCost = _stdSCCost;

      _stdUseTax = 0.0;
      StdUseTax = _stdUseTax;

      _stdSCGP = 0.0;
      StdSCGP = _stdSCGP;

      _stdGrossSell = 0.0;
      StdGrossSell = _stdGrossSell;

      _stdSalesTax = 0.0;
      StdSalesTax = _stdSalesTax;

      _stdNetSell = 0.0;
      StdNetSell = _stdNetSell;

      _upgSCDescription = "";
      UpgSCDescription = _upgSCDescription;

      _upgSCRFMSProductID = 0;
      UpgSCRFMSProductID = _upgSCRFMSProductID;

      _upgPrivateStyle = "";
      UpgPrivateStyle = _upgPrivateStyle;

      _upgProductCode = "";
      UpgProductCode = _upgProductCode;

      _upgSCCost = 0.0;
      UpgSCCost = _upgSCCost;

      _upgUseTax = 0.0;
      UpgUseTax = _upgUseTax;

      _upgSCGP = 0.0;
      UpgSCGP = _upgSCGP;

      _upgGrossSell = 0.0;
      UpgGrossSell = _upgGrossSell;

      _upgSalesTax = 0.0;
      UpgSalesTax = _upgSalesTax;

      _upgNetSell = 0.0;
      UpgNetSell = _upgNetSell;

      _printDiag = false;
      PrintDiag = _printDiag;

      _fBADdctStd = false;
      FBADdctStd = _fBADdctStd;

      _printPattern1 = false;
      PrintPattern1 = _printPattern1;

      _printPattern2 = false;
      PrintPattern2 = _printPattern2;

      _printPattern3 = false;
      PrintPattern3 = _printPattern3;

      _unusedString = "";
      UnusedString = _unusedString;

      _printPattern4 = false;
      PrintPattern4 = _printPattern4;

      _printPattern1Diag = false;
      PrintPattern1Diag = _printPattern1Diag;

      _printPattern2Diag = false;
      PrintPattern2Diag = _printPattern2Diag;

      _printPattern3Diag = false;
      PrintPattern3Diag = _printPattern3Diag;

      _printPattern4Diag = false;
      PrintPattern4Diag = _printPattern4Diag;

      _insertedBy = "";
      InsertedBy = _insertedBy;

      // A null date matters for the UPDATE guard. A loaded row whose LastChangedDateTime is null
      // is matched with IS NULL rather than with an equality test.
      _insertedDateTime = null;
      InsertedDateTime = _insertedDateTime;

      _lastChangedBy = "";
      LastChangedBy = _lastChangedBy;

      _lastChangedDateTime = null;
      LastChangedDateTime = _lastChangedDateTime;

      // AddOnInit(true) runs on every construction path. The copy and reader constructors chain
      // through this one before they run their own AddOnInit(false).
      AddOnInit(true);
    }

    /// <summary>
    /// Copies another instance's current property values into both the fields and the properties,
    /// so the copy treats those values as unchanged. Edits the source had not saved become the
    /// copy's baseline, and an UPDATE from the copy would not send them. With clearPrimaryKey true,
    /// the default, TakeCatID stays 0 and Save on the copy inserts a new row. With false, the copy
    /// keeps the key and updates the source's row. A null source gives a default object.
    /// </summary>
    public VTakeoffByCategory(VTakeoffByCategory vtakeoffbycategory, Boolean clearPrimaryKey=true) : this() {
      if (vtakeoffbycategory != null) {
        // Only the key depends on the flag. The audit values, including LastChangedDateTime, are
        // copied either way. When the key is kept, the copy's UPDATE is therefore matched against
        // the source's last-known change time.
        if (!clearPrimaryKey) {
          _takeCatID = vtakeoffbycategory.TakeCatID;
          TakeCatID = _takeCatID;
        }

        _takeoffID = vtakeoffbycategory.TakeoffID;
        TakeoffID = _takeoffID;

        _planID = vtakeoffbycategory.PlanID;
        PlanID = _planID;

        _area = vtakeoffbycategory.Area;
        Area = _area;

        _standardFloor = vtakeoffbycategory.StandardFloor;
        StandardFloor = _standardFloor;

        _projectID = vtakeoffbycategory.ProjectID;
        ProjectID = _projectID;

        _productCategoryID = vtakeoffbycategory.ProductCategoryID;
        ProductCategoryID = _productCategoryID;

        _print = vtakeoffbycategory.Print;
        Print = _print;

        _fBASTD = vtakeoffbycategory.FBASTD;
        FBASTD = _fBASTD;

        _fBAA = vtakeoffbycategory.FBAA;
        FBAA = _fBAA;

        _fBA1 = vtakeoffbycategory.FBA1;
        FBA1 = _fBA1;

        _fBA2 = vtakeoffbycategory.FBA2;
        FBA2 = _fBA2;

        _fBA3 = vtakeoffbycategory.FBA3;
        FBA3 = _fBA3;

        _fBA4 = vtakeoffbycategory.FBA4;
        FBA4 = _fBA4;

        _fBA5 = vtakeoffbycategory.FBA5;
        FBA5 = _fBA5;

        _fBA6 = vtakeoffbycategory.FBA6;
        FBA6 = _fBA6;

        _fBA7 = vtakeoffbycategory.FBA7;
        FBA7 = _fBA7;

        _fBA8 = vtakeoffbycategory.FBA8;
        FBA8 = _fBA8;

        _fBA9 = vtakeoffbycategory.FBA9;
        FBA9 = _fBA9;

        _fBA10 = vtakeoffbycategory.FBA10;
        FBA10 = _fBA10;

        _fBA11 = vtakeoffbycategory.FBA11;
        FBA11 = _fBA11;

        _fBA12 = vtakeoffbycategory.FBA12;
        FBA12 = _fBA12;

        _fBA13 = vtakeoffbycategory.FBA13;
        FBA13 = _fBA13;

        _fBA14 = vtakeoffbycategory.FBA14;
        FBA14 = _fBA14;

        _fBA15 = vtakeoffbycategory.FBA15;
        FBA15 = _fBA15;

        _fBA16 = vtakeoffbycategory.FBA16;
        FBA16 = _fBA16;

        _fBA17 = vtakeoffbycategory.FBA17;
        FBA17 = _fBA17;

        _fBA18 = vtakeoffbycategory.FBA18;
        FBA18 = _fBA18;

        _fBA19 = vtakeoffbycategory.FBA19;
        FBA19 = _fBA19;

        _fBA20 = vtakeoffbycategory.FBA20;
        FBA20 = _fBA20;

        _fBA21 = vtakeoffbycategory.FBA21;
        FBA21 = _fBA21;

        _fBA22 = vtakeoffbycategory.FBA22;
        FBA22 = _fBA22;

        _fBA23 = vtakeoffbycategory.FBA23;
        FBA23 = _fBA23;

        _fBA24 = vtakeoffbycategory.FBA24;
        FBA24 = _fBA24;

        _fBA25 = vtakeoffbycategory.FBA25;
        FBA25 = _fBA25;

        _fBA26 = vtakeoffbycategory.FBA26;
        FBA26 = _fBA26;

        _fBA27 = vtakeoffbycategory.FBA27;
        FBA27 = _fBA27;

        _fBA28 = vtakeoffbycategory.FBA28;
        FBA28 = _fBA28;

        _fBA29 = vtakeoffbycategory.FBA29;
        FBA29 = _fBA29;

        _fBA30 = vtakeoffbycategory.FBA30;
        FBA30 = _fBA30;

        _stdSCDescription = vtakeoffbycategory.StdSCDescription;
        StdSCDescription = _stdSCDescription;

        _stdSCRFMSProductID = vtakeoffbycategory.StdSCRFMSProductID;
        StdSCRFMSProductID = _stdSCRFMSProductID;

        _stdPrivateStyle = vtakeoffbycategory.StdPrivateStyle;
        StdPrivateStyle = _stdPrivateStyle;

        _stdProductCode = vtakeoffbycategory.StdProductCode;
        StdProductCode = _stdProductCode;

        _stdSCCost = vtakeoffbycategory.StdSCCost;
        StdSCCost = _stdSCCost;

        _stdUseTax = vtakeoffbycategory.StdUseTax;
        StdUseTax = _stdUseTax;

        _stdSCGP = vtakeoffbycategory.StdSCGP;
        StdSCGP = _stdSCGP;

        _stdGrossSell = vtakeoffbycategory.StdGrossSell;
        StdGrossSell = _stdGrossSell;

        _stdSalesTax = vtakeoffbycategory.StdSalesTax;
        StdSalesTax = _stdSalesTax;

        _stdNetSell = vtakeoffbycategory.StdNetSell;
        StdNetSell = _stdNetSell;

        _upgSCDescription = vtakeoffbycategory.UpgSCDescription;
        UpgSCDescription = _upgSCDescription;

        _upgSCRFMSProductID = vtakeoffbycategory.UpgSCRFMSProductID;
        UpgSCRFMSProductID = _upgSCRFMSProductID;

        _upgPrivateStyle = vtakeoffbycategory.UpgPrivateStyle;
        UpgPrivateStyle = _upgPrivateStyle;

        _upgProductCode = vtakeoffbycategory.UpgProductCode;
        UpgProductCode = _upgProductCode;

        _upgSCCost = vtakeoffbycategory.UpgSCCost;
        UpgSCCost = _upgSCCost;

        _upgUseTax = vtakeoffbycategory.UpgUseTax;
        UpgUseTax = _upgUseTax;

        _upgSCGP = vtakeoffbycategory.UpgSCGP;
        UpgSCGP = _upgSCGP;

        _upgGrossSell = vtakeoffbycategory.UpgGrossSell;
        UpgGrossSell = _upgGrossSell;

        _upgSalesTax = vtakeoffbycategory.UpgSalesTax;
        UpgSalesTax = _upgSalesTax;

        _upgNetSell = vtakeoffbycategory.UpgNetSell;
        UpgNetSell = _upgNetSell;

        _printDiag = vtakeoffbycategory.PrintDiag;
        PrintDiag = _printDiag;

        _fBADdctStd = vtakeoffbycategory.FBADdctStd;
        FBADdctStd = _fBADdctStd;

        _printPattern1 = vtakeoffbycategory.PrintPattern1;
        PrintPattern1 = _printPattern1;

        _printPattern2 = vtakeoffbycategory.PrintPattern2;
        PrintPattern2 = _printPattern2;

        _printPattern3 = vtakeoffbycategory.PrintPattern3;
        PrintPattern3 = _printPattern3;

        _unusedString = vtakeoffbycategory.UnusedString;
        UnusedString = _unusedString;

        _printPattern4 = vtakeoffbycategory.PrintPattern4;
        PrintPattern4 = _printPattern4;

        _printPattern1Diag = vtakeoffbycategory.PrintPattern1Diag;
        PrintPattern1Diag = _printPattern1Diag;

        _printPattern2Diag = vtakeoffbycategory.PrintPattern2Diag;
        PrintPattern2Diag = _printPattern2Diag;

        _printPattern3Diag = vtakeoffbycategory.PrintPattern3Diag;
        PrintPattern3Diag = _printPattern3Diag;

        _printPattern4Diag = vtakeoffbycategory.PrintPattern4Diag;
        PrintPattern4Diag = _printPattern4Diag;

        _insertedBy = vtakeoffbycategory.InsertedBy;
        InsertedBy = _insertedBy;

        _insertedDateTime = vtakeoffbycategory.InsertedDateTime;
        InsertedDateTime = _insertedDateTime;

        _lastChangedBy = vtakeoffbycategory.LastChangedBy;
        LastChangedBy = _lastChangedBy;

        _lastChangedDateTime = vtakeoffbycategory.LastChangedDateTime;
        LastChangedDateTime = _lastChangedDateTime;

        // Runs after the AddOnInit(true) from the chained constructor, so for a non-null source
        // both calls happen, in that order.
        AddOnInit(false);
      }
    }

    /// <summary>
    /// Builds an object from the reader's current row. The reader must already be positioned by
    /// Read and must return columns in BASE_QUERY order. Both Get overloads use this constructor.
    /// The chained constructor's AddOnInit(true) runs before Init, and AddOnInit(false) runs after
    /// it.
    /// </summary>
    internal VTakeoffByCategory(SqlDataReader rs) : this() {
      Init(rs);
      AddOnInit(false);
    }

    /// <summary>
    /// Loads one row by ordinal into both fields and properties, which discards any unsaved
    /// property edits and makes the object match the database. Ordinals are tied to BASE_QUERY's
    /// column order. GetInt32, GetString, GetDouble and GetByte throw on a database NULL, and only
    /// the two date columns go through a nullable helper. Init assigns columns one at a time, so an
    /// exception part-way leaves earlier columns updated and later ones unchanged.
    /// </summary>
    private void Init(SqlDataReader rs) {
      _takeCatID = rs.GetInt32(0);
      TakeCatID = _takeCatID;

      _takeoffID = rs.GetInt32(1);
      TakeoffID = _takeoffID;

      _planID = rs.GetInt32(2);
      PlanID = _planID;

      // String columns pass through Utilities.EvalStringIgnoreTab before they are stored, so the
      // cached value is that method's result rather than necessarily the raw column text. A later
      // Save compares the property against this processed value.
      _area = Utilities.EvalStringIgnoreTab(rs.GetString(3));
      Area = _area;

      _standardFloor = Utilities.EvalStringIgnoreTab(rs.GetString(4));
      StandardFloor = _standardFloor;

      _projectID = rs.GetInt32(5);
      ProjectID = _projectID;

      _productCategoryID = rs.GetInt32(6);
      ProductCategoryID = _productCategoryID;

      // Print is a byte column converted to bool through Utilities.ConvertType with false as the
      // second argument. Every byte column below uses the same pattern.
      _print = Utilities.ConvertType<bool>(rs.GetByte(7),false);
      Print = _print;

      // FBASTD, FBAA and FBA1 through FBA30 take ordinals 8 to 39 in order, so FBAn is at ordinal
      // n + 9. For example, FBA1 is read from 10 and FBA30 from 39.
      _fBASTD = (Double)rs.GetDouble(8);
      FBASTD = _fBASTD;

      _fBAA = (Double)rs.GetDouble(9);
      FBAA = _fBAA;

      _fBA1 = (Double)rs.GetDouble(10);
      FBA1 = _fBA1;

      _fBA2 = (Double)rs.GetDouble(11);
      FBA2 = _fBA2;

      _fBA3 = (Double)rs.GetDouble(12);
      FBA3 = _fBA3;

      _fBA4 = (Double)rs.GetDouble(13);
      FBA4 = _fBA4;

      _fBA5 = (Double)rs.GetDouble(14);
      FBA5 = _fBA5;

      _fBA6 = (Double)rs.GetDouble(15);
      FBA6 = _fBA6;

      _fBA7 = (Double)rs.GetDouble(16);
      FBA7 = _fBA7;

      _fBA8 = (Double)rs.GetDouble(17);
      FBA8 = _fBA8;

      _fBA9 = (Double)rs.GetDouble(18);
      FBA9 = _fBA9;

      _fBA10 = (Double)rs.GetDouble(19);
      FBA10 = _fBA10;

      _fBA11 = (Double)rs.GetDouble(20);
      FBA11 = _fBA11;

      _fBA12 = (Double)rs.GetDouble(21);
      FBA12 = _fBA12;

      _fBA13 = (Double)rs.GetDouble(22);
      FBA13 = _fBA13;

      _fBA14 = (Double)rs.GetDouble(23);
      FBA14 = _fBA14;

      _fBA15 = (Double)rs.GetDouble(24);
      FBA15 = _fBA15;

      _fBA16 = (Double)rs.GetDouble(25);
      FBA16 = _fBA16;

      _fBA17 = (Double)rs.GetDouble(26);
      FBA17 = _fBA17;

      _fBA18 = (Double)rs.GetDouble(27);
      FBA18 = _fBA18;

      _fBA19 = (Double)rs.GetDouble(28);
      FBA19 = _fBA19;

      _fBA20 = (Double)rs.GetDouble(29);
      FBA20 = _fBA20;

      _fBA21 = (Double)rs.GetDouble(30);
      FBA21 = _fBA21;

      _fBA22 = (Double)rs.GetDouble(31);
      FBA22 = _fBA22;

      _fBA23 = (Double)rs.GetDouble(32);
      FBA23 = _fBA23;

      _fBA24 = (Double)rs.GetDouble(33);
      FBA24 = _fBA24;

      _fBA25 = (Double)rs.GetDouble(34);
      FBA25 = _fBA25;

      _fBA26 = (Double)rs.GetDouble(35);
      FBA26 = _fBA26;

      _fBA27 = (Double)rs.GetDouble(36);
      FBA27 = _fBA27;

      _fBA28 = (Double)rs.GetDouble(37);
      FBA28 = _fBA28;

      _fBA29 = (Double)rs.GetDouble(38);
      FBA29 = _fBA29;

      _fBA30 = (Double)rs.GetDouble(39);
      FBA30 = _fBA30;

      // The Std group fills ordinals 40 to 49 and the Upg group 50 to 59 in the same order, so
      // each Upg column sits ten ordinals after its Std counterpart. For example, StdSCCost is at
      // 44 and UpgSCCost at 54.
      _stdSCDescription = Utilities.EvalStringIgnoreTab(rs.GetString(40));
      StdSCDescription = _stdSCDescription;

      _stdSCRFMSProductID = rs.GetInt32(41);
      StdSCRFMSProductID = _stdSCRFMSProductID;

      _stdPrivateStyle = Utilities.EvalStringIgnoreTab(rs.GetString(42));
      StdPrivateStyle = _stdPrivateStyle;

      _stdProductCode = Utilities.EvalStringIgnoreTab(rs.GetString(43));
      StdProductCode = _stdProductCode;

      _stdSCCost = (Double)rs.GetDouble(44);
      StdSCCost = _stdSCCost;

      _stdUseTax = (Double)rs.GetDouble(45);
      StdUseTax = _stdUseTax;

      _stdSCGP = (Double)rs.GetDouble(46);
      StdSCGP = _stdSCGP;

      _stdGrossSell = (Double)rs.GetDouble(47);
      StdGrossSell = _stdGrossSell;

      _stdSalesTax = (Double)rs.GetDouble(48);
      StdSalesTax = _stdSalesTax;

      _stdNetSell = (Double)rs.GetDouble(49);
      StdNetSell = _stdNetSell;

      _upgSCDescription = Utilities.EvalStringIgnoreTab(rs.GetString(50));
      UpgSCDescription = _upgSCDescription;

      _upgSCRFMSProductID = rs.GetInt32(51);
      UpgSCRFMSProductID = _upgSCRFMSProductID;

      _upgPrivateStyle = Utilities.EvalStringIgnoreTab(rs.GetString(52));
      UpgPrivateStyle = _upgPrivateStyle;

      _upgProductCode = Utilities.EvalStringIgnoreTab(rs.GetString(53));
      UpgProductCode = _upgProductCode;

      _upgSCCost = (Double)rs.GetDouble(54);
      UpgSCCost = _upgSCCost;

      _upgUseTax = (Double)rs.GetDouble(55);
      UpgUseTax = _upgUseTax;

      _upgSCGP = (Double)rs.GetDouble(56);
      UpgSCGP = _upgSCGP;

      _upgGrossSell = (Double)rs.GetDouble(57);
      UpgGrossSell = _upgGrossSell;

      _upgSalesTax = (Double)rs.GetDouble(58);
      UpgSalesTax = _upgSalesTax;

      _upgNetSell = (Double)rs.GetDouble(59);
      UpgNetSell = _upgNetSell;

      _printDiag = Utilities.ConvertType<bool>(rs.GetByte(60),false);
      PrintDiag = _printDiag;

      _fBADdctStd = Utilities.ConvertType<bool>(rs.GetByte(61),false);
      FBADdctStd = _fBADdctStd;

      _printPattern1 = Utilities.ConvertType<bool>(rs.GetByte(62),false);
      PrintPattern1 = _printPattern1;

      _printPattern2 = Utilities.ConvertType<bool>(rs.GetByte(63),false);
      PrintPattern2 = _printPattern2;

      _printPattern3 = Utilities.ConvertType<bool>(rs.GetByte(64),false);
      PrintPattern3 = _printPattern3;

      // UnusedString at 65 is the only string among ordinals 60 to 70. Reading it with GetByte, or
      // reading one of the byte columns with GetString, would throw an InvalidCastException.
      _unusedString = Utilities.EvalStringIgnoreTab(rs.GetString(65));
      UnusedString = _unusedString;

      _printPattern4 = Utilities.ConvertType<bool>(rs.GetByte(66),false);
      PrintPattern4 = _printPattern4;

      _printPattern1Diag = Utilities.ConvertType<bool>(rs.GetByte(67),false);
      PrintPattern1Diag = _printPattern1Diag;

      _printPattern2Diag = Utilities.ConvertType<bool>(rs.GetByte(68),false);
      PrintPattern2Diag = _printPattern2Diag;

      _printPattern3Diag = Utilities.ConvertType<bool>(rs.GetByte(69),false);
      PrintPattern3Diag = _printPattern3Diag;

      _printPattern4Diag = Utilities.ConvertType<bool>(rs.GetByte(70),false);
      PrintPattern4Diag = _printPattern4Diag;

      _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(71));
      InsertedBy = _insertedBy;

      // SqlHelper.GetNullableDate is used for the dates so that a NULL column becomes a null
      // DateTime?. The LastChangedDateTime read here is what the next UPDATE's WHERE clause
      // compares against.
      _insertedDateTime = SqlHelper.GetNullableDate(rs,72);
      InsertedDateTime = _insertedDateTime;

      _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(73));
      LastChangedBy = _lastChangedBy;

      _lastChangedDateTime = SqlHelper.GetNullableDate(rs,74);
      LastChangedDateTime = _lastChangedDateTime;
    }

    /// <summary>
    /// Copies every value except TakeCatID from another instance into this object's properties
    /// only, leaving the cached fields as they were. Merged values that differ from this object's
    /// cache count as changes, so the next Save writes them to this object's own row.
    /// LastChangedDateTime is copied too, which replaces the timestamp the UPDATE guard will match
    /// on.
    /// </summary>
    public void Merge(VTakeoffByCategory vtakeoffbycategory) {
      if (vtakeoffbycategory != null) {
// TakeCatID is not copied, so this object keeps its own row identity and its ExistsInDatabase
// result.
this.TakeoffID = vtakeoffbycategory.TakeoffID;
this.PlanID = vtakeoffbycategory.PlanID;
this.Area = vtakeoffbycategory.Area;
this.StandardFloor = vtakeoffbycategory.StandardFloor;
this.ProjectID = vtakeoffbycategory.ProjectID;
this.ProductCategoryID = vtakeoffbycategory.ProductCategoryID;
this.Print = vtakeoffbycategory.Print;
this.FBASTD = vtakeoffbycategory.FBASTD;
this.FBAA = vtakeoffbycategory.FBAA;
this.FBA1 = vtakeoffbycategory.FBA1;
this.FBA2 = vtakeoffbycategory.FBA2;
this.FBA3 = vtakeoffbycategory.FBA3;
this.FBA4 = vtakeoffbycategory.FBA4;
this.FBA5 = vtakeoffbycategory.FBA5;
this.FBA6 = vtakeoffbycategory.FBA6;
this.FBA7 = vtakeoffbycategory.FBA7;
this.FBA8 = vtakeoffbycategory.FBA8;
this.FBA9 = vtakeoffbycategory.FBA9;
this.FBA10 = vtakeoffbycategory.FBA10;
this.FBA11 = vtakeoffbycategory.FBA11;
this.FBA12 = vtakeoffbycategory.FBA12;
this.FBA13 = vtakeoffbycategory.FBA13;
this.FBA14 = vtakeoffbycategory.FBA14;
this.FBA15 = vtakeoffbycategory.FBA15;
this.FBA16 = vtakeoffbycategory.FBA16;
this.FBA17 = vtakeoffbycategory.FBA17;
this.FBA18 = vtakeoffbycategory.FBA18;
this.FBA19 = vtakeoffbycategory.FBA19;
this.FBA20 = vtakeoffbycategory.FBA20;
this.FBA21 = vtakeoffbycategory.FBA21;
this.FBA22 = vtakeoffbycategory.FBA22;
this.FBA23 = vtakeoffbycategory.FBA23;
this.FBA24 = vtakeoffbycategory.FBA24;
this.FBA25 = vtakeoffbycategory.FBA25;
this.FBA26 = vtakeoffbycategory.FBA26;
this.FBA27 = vtakeoffbycategory.FBA27;
this.FBA28 = vtakeoffbycategory.FBA28;
this.FBA29 = vtakeoffbycategory.FBA29;
this.FBA30 = vtakeoffbycategory.FBA30;
this.StdSCDescription = vtakeoffbycategory.StdSCDescription;
this.StdSCRFMSProductID = vtakeoffbycategory.StdSCRFMSProductID;
this.StdPrivateStyle = vtakeoffbycategory.StdPrivateStyle;
this.StdProductCode = vtakeoffbycategory.StdProductCode;
this.StdSCCost = vtakeoffbycategory.StdSCCost;
this.StdUseTax = vtakeoffbycategory.StdUseTax;
this.StdSCGP = vtakeoffbycategory.StdSCGP;
this.StdGrossSell = vtakeoffbycategory.StdGrossSell;
this.StdSalesTax = vtakeoffbycategory.StdSalesTax;
this.StdNetSell = vtakeoffbycategory.StdNetSell;
this.UpgSCDescription = vtakeoffbycategory.UpgSCDescription;
this.UpgSCRFMSProductID = vtakeoffbycategory.UpgSCRFMSProductID;
this.UpgPrivateStyle = vtakeoffbycategory.UpgPrivateStyle;
this.UpgProductCode = vtakeoffbycategory.UpgProductCode;
this.UpgSCCost = vtakeoffbycategory.UpgSCCost;
this.UpgUseTax = vtakeoffbycategory.UpgUseTax;
this.UpgSCGP = vtakeoffbycategory.UpgSCGP;
this.UpgGrossSell = vtakeoffbycategory.UpgGrossSell;
this.UpgSalesTax = vtakeoffbycategory.UpgSalesTax;
this.UpgNetSell = vtakeoffbycategory.UpgNetSell;
this.PrintDiag = vtakeoffbycategory.PrintDiag;
this.FBADdctStd = vtakeoffbycategory.FBADdctStd;
this.PrintPattern1 = vtakeoffbycategory.PrintPattern1;
this.PrintPattern2 = vtakeoffbycategory.PrintPattern2;
this.PrintPattern3 = vtakeoffbycategory.PrintPattern3;
this.UnusedString = vtakeoffbycategory.UnusedString;
this.PrintPattern4 = vtakeoffbycategory.PrintPattern4;
this.PrintPattern1Diag = vtakeoffbycategory.PrintPattern1Diag;
this.PrintPattern2Diag = vtakeoffbycategory.PrintPattern2Diag;
this.PrintPattern3Diag = vtakeoffbycategory.PrintPattern3Diag;
this.PrintPattern4Diag = vtakeoffbycategory.PrintPattern4Diag;
// The audit properties have internal setters, which this class can use. These assignments replace
// the audit values in memory only, because Save never writes audit columns and the next Refresh
// overwrites them from the row.
this.InsertedBy = vtakeoffbycategory.InsertedBy;
this.InsertedDateTime = vtakeoffbycategory.InsertedDateTime;
this.LastChangedBy = vtakeoffbycategory.LastChangedBy;
this.LastChangedDateTime = vtakeoffbycategory.LastChangedDateTime;
      }
      AddOnInit(false);
    }

    /// <summary>
    /// Cached values: what the row held when it was last loaded, or the defaults for a new object.
    /// Only the constructors, Init and Delete's reset write them. Save's UPDATE treats each
    /// property that differs from its field as a changed column, and ResetFromCached copies them
    /// back onto the properties.
    /// </summary>
    private int _takeCatID;
    private int _takeoffID;
    private int _planID;
    private String _area;
    private String _standardFloor;
    private int _projectID;
    private int _productCategoryID;
    private bool _print;
    private double _fBASTD;
    private double _fBAA;
    private double _fBA1;
    private double _fBA2;
    private double _fBA3;
    private double _fBA4;
    private double _fBA5;
    private double _fBA6;
    private double _fBA7;
    private double _fBA8;
    private double _fBA9;
    private double _fBA10;
    private double _fBA11;
    private double _fBA12;
    private double _fBA13;
    private double _fBA14;
    private double _fBA15;
    private double _fBA16;
    private double _fBA17;
    private double _fBA18;
    private double _fBA19;
    private double _fBA20;
    private double _fBA21;
    private double _fBA22;
    private double _fBA23;
    private double _fBA24;
    private double _fBA25;
    private double _fBA26;
    private double _fBA27;
    private double _fBA28;
    private double _fBA29;
    private double _fBA30;
    private String _stdSCDescription;
    private int _stdSCRFMSProductID;
    private String _stdPrivateStyle;
    private String _stdProductCode;
    private double _stdSCCost;
    private double _stdUseTax;
    private double _stdSCGP;
    private double _stdGrossSell;
    private double _stdSalesTax;
    private double _stdNetSell;
    private String _upgSCDescription;
    private int _upgSCRFMSProductID;
    private String _upgPrivateStyle;
    private String _upgProductCode;
    private double _upgSCCost;
    private double _upgUseTax;
    private double _upgSCGP;
    private double _upgGrossSell;
    private double _upgSalesTax;
    private double _upgNetSell;
    private bool _printDiag;
    private bool _fBADdctStd;
    private bool _printPattern1;
    private bool _printPattern2;
    private bool _printPattern3;
    private String _unusedString;
    private bool _printPattern4;
    private bool _printPattern1Diag;
    private bool _printPattern2Diag;
    private bool _printPattern3Diag;
    private bool _printPattern4Diag;
    private String _insertedBy;
    /// <summary>
    /// Null means the column was NULL in the loaded row, or the object has not been loaded or has
    /// been deleted.
    /// </summary>
    private DateTime? _insertedDateTime;
    private String _lastChangedBy;
    private DateTime? _lastChangedDateTime;

    /// <summary>
    /// The key's setter is internal. Inside this class it is set from the new identity after an
    /// insert, from the row in Init, and back to 0 by Delete. A value of 0 means the object is not
    /// stored.
    /// </summary>
    public int TakeCatID { get; internal set; }

    /// <summary>
    /// The remaining column properties are plain auto-properties with no checks or change events.
    /// Any validation of their values happens only in the validator that Save calls, and only when
    /// skipValidation is false.
    /// </summary>
    public int TakeoffID { get; set; }

    public int PlanID { get; set; }

    public String Area { get; set; }

    public String StandardFloor { get; set; }

    public int ProjectID { get; set; }

    public int ProductCategoryID { get; set; }

    public bool Print { get; set; }

    public double FBASTD { get; set; }

    public double FBAA { get; set; }

    public double FBA1 { get; set; }

    public double FBA2 { get; set; }

    public double FBA3 { get; set; }

    public double FBA4 { get; set; }

    public double FBA5 { get; set; }

    public double FBA6 { get; set; }

    public double FBA7 { get; set; }

    public double FBA8 { get; set; }

    public double FBA9 { get; set; }

    public double FBA10 { get; set; }

    public double FBA11 { get; set; }

    public double FBA12 { get; set; }

    public double FBA13 { get; set; }

    public double FBA14 { get; set; }

    public double FBA15 { get; set; }

    public double FBA16 { get; set; }

    public double FBA17 { get; set; }

    public double FBA18 { get; set; }

    public double FBA19 { get; set; }

    public double FBA20 { get; set; }

    public double FBA21 { get; set; }

    public double FBA22 { get; set; }

    public double FBA23 { get; set; }

    public double FBA24 { get; set; }

    public double FBA25 { get; set; }

    public double FBA26 { get; set; }

    public double FBA27 { get; set; }

    public double FBA28 { get; set; }

    public double FBA29 { get; set; }

    public double FBA30 { get; set; }

    public String StdSCDescription { get; set; }

    public int StdSCRFMSProductID { get; set; }

    public String StdPrivateStyle { get; set; }

    public String StdProductCode { get; set; }

    public double StdSCCost { get; set; }

    public double StdUseTax { get; set; }

    public double StdSCGP { get; set; }

    public double StdGrossSell { get; set; }

    public double StdSalesTax { get; set; }

    public double StdNetSell { get; set; }

    public String UpgSCDescription { get; set; }

    public int UpgSCRFMSProductID { get; set; }

    public String UpgPrivateStyle { get; set; }

    public String UpgProductCode { get; set; }

    public double UpgSCCost { get; set; }

    public double UpgUseTax { get; set; }

    public double UpgSCGP { get; set; }

    public double UpgGrossSell { get; set; }

    public double UpgSalesTax { get; set; }

    public double UpgNetSell { get; set; }

    public bool PrintDiag { get; set; }

    public bool FBADdctStd { get; set; }

    public bool PrintPattern1 { get; set; }

    public bool PrintPattern2 { get; set; }

    public bool PrintPattern3 { get; set; }

    public String UnusedString { get; set; }

    public bool PrintPattern4 { get; set; }

    public bool PrintPattern1Diag { get; set; }

    public bool PrintPattern2Diag { get; set; }

    public bool PrintPattern3Diag { get; set; }

    public bool PrintPattern4Diag { get; set; }

    /// <summary>
    /// The audit properties are publicly readable but settable only within the assembly. Init fills
    /// them from the database and Save never sends them.
    /// </summary>
    public String InsertedBy { get; internal set; }

    public DateTime? InsertedDateTime { get; internal set; }

    public String LastChangedBy { get; internal set; }

    public DateTime? LastChangedDateTime { get; internal set; }

    /// <summary>
    /// A nonzero key is the only test for whether the row is stored, and Save uses it to choose
    /// between UPDATE and INSERT.
    /// </summary>
    public override bool ExistsInDatabase {
      get {
        return (TakeCatID != 0);
      }
    }

    /// <summary>
    /// The opposite of ExistsInDatabase: true for a new object or one whose row Delete has removed.
    /// </summary>
    public override bool IsInsert {
      get {
        return !ExistsInDatabase;
      }
    }

    /// <summary>
    /// The key as text, which is "0" for an object that has not been inserted or has been deleted.
    /// </summary>
    public override string DefaultFriendlyIdentity {
      get {
        return TakeCatID.ToString();
      }
    }

    /// <summary>
    /// Returns the table name, so the value is the same for every row.
    /// </summary>
    public override string DefaultFriendlyName {
      get {
        return TABLE;
      }
    }

    /// <summary>
    /// Writes this object to the table and returns the collected results instead of throwing. The
    /// branch comes from ExistsInDatabase. Both branches run in the same order: PreSave, optional
    /// validation, the SQL, Refresh on success, then PostSave. Exceptions are logged and added to
    /// the list under "Save".
    /// </summary>
    public override OperationResponseList Save(Boolean skipValidation=false) {
      // Starts as null so the catch block can tell whether the exception happened before a result
      // list was created.
      OperationResponseList reslist=null;
      IDataValidator validator = null;
      try {
        // The command comes from DbLogon.SqlCommand, and the using block disposes it whichever
        // branch runs or throws.
        using (SqlCommand cmd = DbLogon.SqlCommand) {
          if (ExistsInDatabase)
          {
            // In the update branch, the list is created with ModelOperation.Update, and the same
            // operation is passed to the validator.
            reslist = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            // PreSave receives the list before validation, so anything it records is already there
            // when IsError is checked below.
            PreSave(reslist, skipValidation);
            
            // With skipValidation true, no validator is created and reslist.Validation keeps
            // whatever the list was constructed with.
            if (!skipValidation) {
              validator = GetDataValidator();
              reslist.Validation = validator.Validate(ModelOperation.Update);
            }
            
            // IsError covers both the PreSave and validation results. When it is set, nothing is
            // written, Refresh is not called and PostSave is skipped, which leaves the property
            // edits in place for another attempt.
            if (!reslist.IsError) {
              // first controls comma placement: the first changed column is appended without a
              // leading comma and later ones with one. tracker records whether any column changed
              // at all.
              bool first = true;
              bool tracker = false;
              // The text starts as a bare SET and grows by one item per changed column, in the
              // fixed order of the blocks below.
              cmd.CommandText = "UPDATE [dbo].[VTakeoffByCategory] SET ";
              
              // Each block compares a property with its cached field and appends a SET item and
              // its parameter only when they differ. Ints and bools are compared by value. Strings
              // use the string != operator, which compares content, so assigning an equal string
              // is not a change, but null versus an empty string is.
              if (TakeoffID != _takeoffID)
              {
                cmd.CommandText += (first ? "" : ",") + "[TakeoffID]=@TakeoffID";
                SqlHelper.AddWithValue(cmd, "@TakeoffID", TakeoffID);
                tracker = true;
                first = false;
              }
              if (PlanID != _planID)
              {
                cmd.CommandText += (first ? "" : ",") + "[PlanID]=@PlanID";
                SqlHelper.AddWithValue(cmd, "@PlanID", PlanID);
                tracker = true;
                first = false;
              }
              if (Area != _area)
              {
                cmd.CommandText += (first ? "" : ",") + "[Area]=@Area";
                // String columns are sent as VarChar with their own size constants.
                SqlHelper.AddWithValue(cmd, "@Area", SqlDbType.VarChar, AREA_SIZE, EvalSqlString(false, true, Area));
                tracker = true;
                first = false;
              }
              if (StandardFloor != _standardFloor)
              {
                cmd.CommandText += (first ? "" : ",") + "[StandardFloor]=@StandardFloor";
                SqlHelper.AddWithValue(cmd, "@StandardFloor", SqlDbType.VarChar, STANDARDFLOOR_SIZE, EvalSqlString(false, true, StandardFloor));
                tracker = true;
                first = false;
              }
              if (ProjectID != _projectID)
              {
                cmd.CommandText += (first ? "" : ",") + "[ProjectID]=@ProjectID";
                SqlHelper.AddWithValue(cmd, "@ProjectID", ProjectID);
                tracker = true;
                first = false;
              }
              if (ProductCategoryID != _productCategoryID)
              {
                cmd.CommandText += (first ? "" : ",") + "[ProductCategoryID]=@ProductCategoryID";
                SqlHelper.AddWithValue(cmd, "@ProductCategoryID", ProductCategoryID);
                tracker = true;
                first = false;
              }
              // Bool properties are passed to the helper as bools, while Init reads these same
              // columns with GetByte.
              if (Print != _print)
              {
                cmd.CommandText += (first ? "" : ",") + "[Print]=@Print";
                SqlHelper.AddWithValue(cmd, "@Print", Print);
                tracker = true;
                first = false;
              }
              // Doubles are compared exactly. Replacing 2.5 with 2.5000001 is sent as a change,
              // but recomputing the same 2.5 is not.
              if (FBASTD != _fBASTD)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBASTD]=@FBASTD";
                SqlHelper.AddWithValue(cmd, "@FBASTD", FBASTD);
                tracker = true;
                first = false;
              }
              if (FBAA != _fBAA)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBAA]=@FBAA";
                SqlHelper.AddWithValue(cmd, "@FBAA", FBAA);
                tracker = true;
                first = false;
              }
              if (FBA1 != _fBA1)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA1]=@FBA1";
                SqlHelper.AddWithValue(cmd, "@FBA1", FBA1);
                tracker = true;
                first = false;
              }
              if (FBA2 != _fBA2)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA2]=@FBA2";
                SqlHelper.AddWithValue(cmd, "@FBA2", FBA2);
                tracker = true;
                first = false;
              }
              if (FBA3 != _fBA3)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA3]=@FBA3";
                SqlHelper.AddWithValue(cmd, "@FBA3", FBA3);
                tracker = true;
                first = false;
              }
              if (FBA4 != _fBA4)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA4]=@FBA4";
                SqlHelper.AddWithValue(cmd, "@FBA4", FBA4);
                tracker = true;
                first = false;
              }
              if (FBA5 != _fBA5)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA5]=@FBA5";
                SqlHelper.AddWithValue(cmd, "@FBA5", FBA5);
                tracker = true;
                first = false;
              }
              if (FBA6 != _fBA6)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA6]=@FBA6";
                SqlHelper.AddWithValue(cmd, "@FBA6", FBA6);
                tracker = true;
                first = false;
              }
              if (FBA7 != _fBA7)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA7]=@FBA7";
                SqlHelper.AddWithValue(cmd, "@FBA7", FBA7);
                tracker = true;
                first = false;
              }
              if (FBA8 != _fBA8)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA8]=@FBA8";
                SqlHelper.AddWithValue(cmd, "@FBA8", FBA8);
                tracker = true;
                first = false;
              }
              if (FBA9 != _fBA9)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA9]=@FBA9";
                SqlHelper.AddWithValue(cmd, "@FBA9", FBA9);
                tracker = true;
                first = false;
              }
              if (FBA10 != _fBA10)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA10]=@FBA10";
                SqlHelper.AddWithValue(cmd, "@FBA10", FBA10);
                tracker = true;
                first = false;
              }
              if (FBA11 != _fBA11)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA11]=@FBA11";
                SqlHelper.AddWithValue(cmd, "@FBA11", FBA11);
                tracker = true;
                first = false;
              }
              if (FBA12 != _fBA12)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA12]=@FBA12";
                SqlHelper.AddWithValue(cmd, "@FBA12", FBA12);
                tracker = true;
                first = false;
              }
              if (FBA13 != _fBA13)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA13]=@FBA13";
                SqlHelper.AddWithValue(cmd, "@FBA13", FBA13);
                tracker = true;
                first = false;
              }
              if (FBA14 != _fBA14)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA14]=@FBA14";
                SqlHelper.AddWithValue(cmd, "@FBA14", FBA14);
                tracker = true;
                first = false;
              }
              if (FBA15 != _fBA15)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA15]=@FBA15";
                SqlHelper.AddWithValue(cmd, "@FBA15", FBA15);
                tracker = true;
                first = false;
              }
              if (FBA16 != _fBA16)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA16]=@FBA16";
                SqlHelper.AddWithValue(cmd, "@FBA16", FBA16);
                tracker = true;
                first = false;
              }
              if (FBA17 != _fBA17)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA17]=@FBA17";
                SqlHelper.AddWithValue(cmd, "@FBA17", FBA17);
                tracker = true;
                first = false;
              }
              if (FBA18 != _fBA18)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA18]=@FBA18";
                SqlHelper.AddWithValue(cmd, "@FBA18", FBA18);
                tracker = true;
                first = false;
              }
              if (FBA19 != _fBA19)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA19]=@FBA19";
                SqlHelper.AddWithValue(cmd, "@FBA19", FBA19);
                tracker = true;
                first = false;
              }
              if (FBA20 != _fBA20)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA20]=@FBA20";
                SqlHelper.AddWithValue(cmd, "@FBA20", FBA20);
                tracker = true;
                first = false;
              }
              if (FBA21 != _fBA21)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA21]=@FBA21";
                SqlHelper.AddWithValue(cmd, "@FBA21", FBA21);
                tracker = true;
                first = false;
              }
              if (FBA22 != _fBA22)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA22]=@FBA22";
                SqlHelper.AddWithValue(cmd, "@FBA22", FBA22);
                tracker = true;
                first = false;
              }
              if (FBA23 != _fBA23)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA23]=@FBA23";
                SqlHelper.AddWithValue(cmd, "@FBA23", FBA23);
                tracker = true;
                first = false;
              }
              if (FBA24 != _fBA24)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA24]=@FBA24";
                SqlHelper.AddWithValue(cmd, "@FBA24", FBA24);
                tracker = true;
                first = false;
              }
              if (FBA25 != _fBA25)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA25]=@FBA25";
                SqlHelper.AddWithValue(cmd, "@FBA25", FBA25);
                tracker = true;
                first = false;
              }
              if (FBA26 != _fBA26)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA26]=@FBA26";
                SqlHelper.AddWithValue(cmd, "@FBA26", FBA26);
                tracker = true;
                first = false;
              }
              if (FBA27 != _fBA27)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA27]=@FBA27";
                SqlHelper.AddWithValue(cmd, "@FBA27", FBA27);
                tracker = true;
                first = false;
              }
              if (FBA28 != _fBA28)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA28]=@FBA28";
                SqlHelper.AddWithValue(cmd, "@FBA28", FBA28);
                tracker = true;
                first = false;
              }
              if (FBA29 != _fBA29)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA29]=@FBA29";
                SqlHelper.AddWithValue(cmd, "@FBA29", FBA29);
                tracker = true;
                first = false;
              }
              if (FBA30 != _fBA30)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBA30]=@FBA30";
                SqlHelper.AddWithValue(cmd, "@FBA30", FBA30);
                tracker = true;
                first = false;
              }
              // EvalSqlString(false, true, ...) is applied only to the value being sent. The
              // comparison above uses the raw property against the cached value.
              if (StdSCDescription != _stdSCDescription)
              {
                cmd.CommandText += (first ? "" : ",") + "[StdSCDescription]=@StdSCDescription";
                SqlHelper.AddWithValue(cmd, "@StdSCDescription", SqlDbType.VarChar, STDSCDESCRIPTION_SIZE, EvalSqlString(false, true, StdSCDescription));
                tracker = true;
                first = false;
              }
              if (StdSCRFMSProductID != _stdSCRFMSProductID)
              {
                cmd.CommandText += (first ? "" : ",") + "[StdSCRFMSProductID]=@StdSCRFMSProductID";
                SqlHelper.AddWithValue(cmd, "@StdSCRFMSProductID", StdSCRFMSProductID);
                tracker = true;
                first = false;
              }
              if (StdPrivateStyle != _stdPrivateStyle)
              {
                cmd.CommandText += (first ? "" : ",") + "[StdPrivateStyle]=@StdPrivateStyle";
                SqlHelper.AddWithValue(cmd, "@StdPrivateStyle", SqlDbType.VarChar, STDPRIVATESTYLE_SIZE, EvalSqlString(false, true, StdPrivateStyle));
                tracker = true;
                first = false;
              }
              if (StdProductCode != _stdProductCode)
              {
                cmd.CommandText += (first ? "" : ",") + "[StdProductCode]=@StdProductCode";
                SqlHelper.AddWithValue(cmd, "@StdProductCode", SqlDbType.VarChar, STDPRODUCTCODE_SIZE, EvalSqlString(false, true, StdProductCode));
                tracker = true;
                first = false;
              }
              if (StdSCCost != _stdSCCost)
              {
                cmd.CommandText += (first ? "" : ",") + "[StdSCCost]=@StdSCCost";
                SqlHelper.AddWithValue(cmd, "@StdSCCost", StdSCCost);
                tracker = true;
                first = false;
              }
              if (StdUseTax != _stdUseTax)
              {
                cmd.CommandText += (first ? "" : ",") + "[StdUseTax]=@StdUseTax";
                SqlHelper.AddWithValue(cmd, "@StdUseTax", StdUseTax);
                tracker = true;
                first = false;
              }
              if (StdSCGP != _stdSCGP)
              {
                cmd.CommandText += (first ? "" : ",") + "[StdSCGP]=@StdSCGP";
                SqlHelper.AddWithValue(cmd, "@StdSCGP", StdSCGP);
                tracker = true;
                first = false;
              }
              if (StdGrossSell != _stdGrossSell)
              {
                cmd.CommandText += (first ? "" : ",") + "[StdGrossSell]=@StdGrossSell";
                SqlHelper.AddWithValue(cmd, "@StdGrossSell", StdGrossSell);
                tracker = true;
                first = false;
              }
              if (StdSalesTax != _stdSalesTax)
              {
                cmd.CommandText += (first ? "" : ",") + "[StdSalesTax]=@StdSalesTax";
                SqlHelper.AddWithValue(cmd, "@StdSalesTax", StdSalesTax);
                tracker = true;
                first = false;
              }
              if (StdNetSell != _stdNetSell)
              {
                cmd.CommandText += (first ? "" : ",") + "[StdNetSell]=@StdNetSell";
                SqlHelper.AddWithValue(cmd, "@StdNetSell", StdNetSell);
                tracker = true;
                first = false;
              }
              if (UpgSCDescription != _upgSCDescription)
              {
                cmd.CommandText += (first ? "" : ",") + "[UpgSCDescription]=@UpgSCDescription";
                SqlHelper.AddWithValue(cmd, "@UpgSCDescription", SqlDbType.VarChar, UPGSCDESCRIPTION_SIZE, EvalSqlString(false, true, UpgSCDescription));
                tracker = true;
                first = false;
              }
              if (UpgSCRFMSProductID != _upgSCRFMSProductID)
              {
                cmd.CommandText += (first ? "" : ",") + "[UpgSCRFMSProductID]=@UpgSCRFMSProductID";
                SqlHelper.AddWithValue(cmd, "@UpgSCRFMSProductID", UpgSCRFMSProductID);
                tracker = true;
                first = false;
              }
              if (UpgPrivateStyle != _upgPrivateStyle)
              {
                cmd.CommandText += (first ? "" : ",") + "[UpgPrivateStyle]=@UpgPrivateStyle";
                SqlHelper.AddWithValue(cmd, "@UpgPrivateStyle", SqlDbType.VarChar, UPGPRIVATESTYLE_SIZE, EvalSqlString(false, true, UpgPrivateStyle));
                tracker = true;
                first = false;
              }
              if (UpgProductCode != _upgProductCode)
              {
                cmd.CommandText += (first ? "" : ",") + "[UpgProductCode]=@UpgProductCode";
                SqlHelper.AddWithValue(cmd, "@UpgProductCode", SqlDbType.VarChar, UPGPRODUCTCODE_SIZE, EvalSqlString(false, true, UpgProductCode));
                tracker = true;
                first = false;
              }
              if (UpgSCCost != _upgSCCost)
              {
                cmd.CommandText += (first ? "" : ",") + "[UpgSCCost]=@UpgSCCost";
                SqlHelper.AddWithValue(cmd, "@UpgSCCost", UpgSCCost);
                tracker = true;
                first = false;
              }
              if (UpgUseTax != _upgUseTax)
              {
                cmd.CommandText += (first ? "" : ",") + "[UpgUseTax]=@UpgUseTax";
                SqlHelper.AddWithValue(cmd, "@UpgUseTax", UpgUseTax);
                tracker = true;
                first = false;
              }
              if (UpgSCGP != _upgSCGP)
              {
                cmd.CommandText += (first ? "" : ",") + "[UpgSCGP]=@UpgSCGP";
                SqlHelper.AddWithValue(cmd, "@UpgSCGP", UpgSCGP);
                tracker = true;
                first = false;
              }
              if (UpgGrossSell != _upgGrossSell)
              {
                cmd.CommandText += (first ? "" : ",") + "[UpgGrossSell]=@UpgGrossSell";
                SqlHelper.AddWithValue(cmd, "@UpgGrossSell", UpgGrossSell);
                tracker = true;
                first = false;
              }
              if (UpgSalesTax != _upgSalesTax)
              {
                cmd.CommandText += (first ? "" : ",") + "[UpgSalesTax]=@UpgSalesTax";
                SqlHelper.AddWithValue(cmd, "@UpgSalesTax", UpgSalesTax);
                tracker = true;
                first = false;
              }
              if (UpgNetSell != _upgNetSell)
              {
                cmd.CommandText += (first ? "" : ",") + "[UpgNetSell]=@UpgNetSell";
                SqlHelper.AddWithValue(cmd, "@UpgNetSell", UpgNetSell);
                tracker = true;
                first = false;
              }
              // The flag columns from PrintDiag onward follow the same compare-and-append pattern,
              // with UnusedString the one string among them.
              if (PrintDiag != _printDiag)
              {
                cmd.CommandText += (first ? "" : ",") + "[PrintDiag]=@PrintDiag";
                SqlHelper.AddWithValue(cmd, "@PrintDiag", PrintDiag);
                tracker = true;
                first = false;
              }
              if (FBADdctStd != _fBADdctStd)
              {
                cmd.CommandText += (first ? "" : ",") + "[FBADdctStd]=@FBADdctStd";
                SqlHelper.AddWithValue(cmd, "@FBADdctStd", FBADdctStd);
                tracker = true;
                first = false;
              }
              if (PrintPattern1 != _printPattern1)
              {
                cmd.CommandText += (first ? "" : ",") + "[PrintPattern1]=@PrintPattern1";
                SqlHelper.AddWithValue(cmd, "@PrintPattern1", PrintPattern1);
                tracker = true;
                first = false;
              }
              if (PrintPattern2 != _printPattern2)
              {
                cmd.CommandText += (first ? "" : ",") + "[PrintPattern2]=@PrintPattern2";
                SqlHelper.AddWithValue(cmd, "@PrintPattern2", PrintPattern2);
                tracker = true;
                first = false;
              }
              if (PrintPattern3 != _printPattern3)
              {
                cmd.CommandText += (first ? "" : ",") + "[PrintPattern3]=@PrintPattern3";
                SqlHelper.AddWithValue(cmd, "@PrintPattern3", PrintPattern3);
                tracker = true;
                first = false;
              }
              // UnusedString is sent as a one-character Char, with the size written as the literal
              // 1 rather than a size constant.
              if (UnusedString != _unusedString)
              {
                cmd.CommandText += (first ? "" : ",") + "[UnusedString]=@UnusedString";
                SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString));
                tracker = true;
                first = false;
              }
              if (PrintPattern4 != _printPattern4)
              {
                cmd.CommandText += (first ? "" : ",") + "[PrintPattern4]=@PrintPattern4";
                SqlHelper.AddWithValue(cmd, "@PrintPattern4", PrintPattern4);
                tracker = true;
                first = false;
              }
              if (PrintPattern1Diag != _printPattern1Diag)
              {
                cmd.CommandText += (first ? "" : ",") + "[PrintPattern1Diag]=@PrintPattern1Diag";
                SqlHelper.AddWithValue(cmd, "@PrintPattern1Diag", PrintPattern1Diag);
                tracker = true;
                first = false;
              }
              if (PrintPattern2Diag != _printPattern2Diag)
              {
                cmd.CommandText += (first ? "" : ",") + "[PrintPattern2Diag]=@PrintPattern2Diag";
                SqlHelper.AddWithValue(cmd, "@PrintPattern2Diag", PrintPattern2Diag);
                tracker = true;
                first = false;
              }
              if (PrintPattern3Diag != _printPattern3Diag)
              {
                cmd.CommandText += (first ? "" : ",") + "[PrintPattern3Diag]=@PrintPattern3Diag";
                SqlHelper.AddWithValue(cmd, "@PrintPattern3Diag", PrintPattern3Diag);
                tracker = true;
                first = false;
              }
              if (PrintPattern4Diag != _printPattern4Diag)
              {
                cmd.CommandText += (first ? "" : ",") + "[PrintPattern4Diag]=@PrintPattern4Diag";
                SqlHelper.AddWithValue(cmd, "@PrintPattern4Diag", PrintPattern4Diag);
                tracker = true;
                first = false;
              }
              // The WHERE clause is appended whether or not anything changed. Example: if only
              // PlanID and Area changed and LastChangedDateTime is loaded, the text becomes UPDATE
              // [dbo].[VTakeoffByCategory] SET [PlanID]=@PlanID,[Area]=@Area WHERE
              // [TakeCatID]=@TakeCatID AND [LastChangedDateTime]=@LastChangedDateTime.
              cmd.CommandText += " WHERE [TakeCatID]=@TakeCatID ";
              SqlHelper.AddWithValue(cmd, "@TakeCatID", TakeCatID);
              // Matching on LastChangedDateTime means the update touches no row if the stored
              // value differs from the one this object loaded. A null value needs IS NULL because
              // NULL = NULL is not true in SQL.
              if (!LastChangedDateTime.HasValue) {
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              } else {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
              }
              // When no column changed, the command is never executed and no "Save" result is
              // added, so the empty SET clause is never sent. PostSave still runs.
              if (tracker)
              {
                // The helper's response, including any error it reports, is added to the list
                // under "Save", and Refresh runs only when that response has no error.
                SqlResponse rs = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                reslist.AddResult("Save", rs);
                if (!rs.IsError) {
                  // Refresh re-reads the row through Init so that fields and properties agree
                  // again and the audit columns pick up what the database now stores. Without it,
                  // the cached fields would keep their old values, and the next Save would list
                  // the same columns again and match on the old LastChangedDateTime.
                  Refresh();
                }
              }
              PostSave(reslist, skipValidation);
            }
          } else {
            // The insert branch runs the same PreSave and validation steps as the update branch,
            // using ModelOperation.Insert.
            reslist=new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            PreSave(reslist, skipValidation);

            if (!skipValidation) {
              validator = GetDataValidator();
              reslist.Validation = validator.Validate(ModelOperation.Insert);
            }

            // As in the update branch, an error after PreSave or validation skips the INSERT, the
            // Refresh and PostSave.
            if (!reslist.IsError) {
              // Lists every column except TakeCatID and the four audit columns, 70 in all, and
              // each of them is bound below whether or not it was set. The column list and the
              // VALUES list must stay in the same order.
              cmd.CommandText = "INSERT INTO [dbo].[VTakeoffByCategory] ([TakeoffID],[PlanID],[Area],[StandardFloor],[ProjectID],[ProductCategoryID],[Print],[FBASTD],[FBAA],[FBA1],[FBA2],[FBA3],[FBA4],[FBA5],[FBA6],[FBA7],[FBA8],[FBA9],[FBA10],[FBA11],[FBA12],[FBA13],[FBA14],[FBA15],[FBA16],[FBA17],[FBA18],[FBA19],[FBA20],[FBA21],[FBA22],[FBA23],[FBA24],[FBA25],[FBA26],[FBA27],[FBA28],[FBA29],[FBA30],[StdSCDescription],[StdSCRFMSProductID],[StdPrivateStyle],[StdProductCode],[StdSCCost],[StdUseTax],[StdSCGP],[StdGrossSell],[StdSalesTax],[StdNetSell],[UpgSCDescription],[UpgSCRFMSProductID],[UpgPrivateStyle],[UpgProductCode],[UpgSCCost],[UpgUseTax],[UpgSCGP],[UpgGrossSell],[UpgSalesTax],[UpgNetSell],[PrintDiag],[FBADdctStd],[PrintPattern1],[PrintPattern2],[PrintPattern3],[UnusedString],[PrintPattern4],[PrintPattern1Diag],[PrintPattern2Diag],[PrintPattern3Diag],[PrintPattern4Diag]) VALUES (@TakeoffID,@PlanID,@Area,@StandardFloor,@ProjectID,@ProductCategoryID,@Print,@FBASTD,@FBAA,@FBA1,@FBA2,@FBA3,@FBA4,@FBA5,@FBA6,@FBA7,@FBA8,@FBA9,@FBA10,@FBA11,@FBA12,@FBA13,@FBA14,@FBA15,@FBA16,@FBA17,@FBA18,@FBA19,@FBA20,@FBA21,@FBA22,@FBA23,@FBA24,@FBA25,@FBA26,@FBA27,@FBA28,@FBA29,@FBA30,@StdSCDescription,@StdSCRFMSProductID,@StdPrivateStyle,@StdProductCode,@StdSCCost,@StdUseTax,@StdSCGP,@StdGrossSell,@StdSalesTax,@StdNetSell,@UpgSCDescription,@UpgSCRFMSProductID,@UpgPrivateStyle,@UpgProductCode,@UpgSCCost,@UpgUseTax,@UpgSCGP,@UpgGrossSell,@UpgSalesTax,@UpgNetSell,@PrintDiag,@FBADdctStd,@PrintPattern1,@PrintPattern2,@PrintPattern3,@UnusedString,@PrintPattern4,@PrintPattern1Diag,@PrintPattern2Diag,@PrintPattern3Diag,@PrintPattern4Diag)";
              SqlHelper.AddWithValue(cmd, "@TakeoffID", TakeoffID);
              SqlHelper.AddWithValue(cmd, "@PlanID", PlanID);
              SqlHelper.AddWithValue(cmd, "@Area", SqlDbType.VarChar, AREA_SIZE, EvalSqlString(false, true, Area));
              SqlHelper.AddWithValue(cmd, "@StandardFloor", SqlDbType.VarChar, STANDARDFLOOR_SIZE, EvalSqlString(false, true, StandardFloor));
              SqlHelper.AddWithValue(cmd, "@ProjectID", ProjectID);
              SqlHelper.AddWithValue(cmd, "@ProductCategoryID", ProductCategoryID);
              // Because every column is bound, the constructor's defaults are stored for anything
              // the caller did not set: 0, 0.0, false or an empty string, including all 32 FBA
              // columns.
              SqlHelper.AddWithValue(cmd, "@Print", Print);
              SqlHelper.AddWithValue(cmd, "@FBASTD", FBASTD);
              SqlHelper.AddWithValue(cmd, "@FBAA", FBAA);
              SqlHelper.AddWithValue(cmd, "@FBA1", FBA1);
              SqlHelper.AddWithValue(cmd, "@FBA2", FBA2);
              SqlHelper.AddWithValue(cmd, "@FBA3", FBA3);
              SqlHelper.AddWithValue(cmd, "@FBA4", FBA4);
              SqlHelper.AddWithValue(cmd, "@FBA5", FBA5);
              SqlHelper.AddWithValue(cmd, "@FBA6", FBA6);
              SqlHelper.AddWithValue(cmd, "@FBA7", FBA7);
              SqlHelper.AddWithValue(cmd, "@FBA8", FBA8);
              SqlHelper.AddWithValue(cmd, "@FBA9", FBA9);
              SqlHelper.AddWithValue(cmd, "@FBA10", FBA10);
              SqlHelper.AddWithValue(cmd, "@FBA11", FBA11);
              SqlHelper.AddWithValue(cmd, "@FBA12", FBA12);
              SqlHelper.AddWithValue(cmd, "@FBA13", FBA13);
              SqlHelper.AddWithValue(cmd, "@FBA14", FBA14);
              SqlHelper.AddWithValue(cmd, "@FBA15", FBA15);
              SqlHelper.AddWithValue(cmd, "@FBA16", FBA16);
              SqlHelper.AddWithValue(cmd, "@FBA17", FBA17);
              SqlHelper.AddWithValue(cmd, "@FBA18", FBA18);
              SqlHelper.AddWithValue(cmd, "@FBA19", FBA19);
              SqlHelper.AddWithValue(cmd, "@FBA20", FBA20);
              SqlHelper.AddWithValue(cmd, "@FBA21", FBA21);
              SqlHelper.AddWithValue(cmd, "@FBA22", FBA22);
              SqlHelper.AddWithValue(cmd, "@FBA23", FBA23);
              SqlHelper.AddWithValue(cmd, "@FBA24", FBA24);
              SqlHelper.AddWithValue(cmd, "@FBA25", FBA25);
              SqlHelper.AddWithValue(cmd, "@FBA26", FBA26);
              SqlHelper.AddWithValue(cmd, "@FBA27", FBA27);
              SqlHelper.AddWithValue(cmd, "@FBA28", FBA28);
              SqlHelper.AddWithValue(cmd, "@FBA29", FBA29);
              SqlHelper.AddWithValue(cmd, "@FBA30", FBA30);
              // The string columns use the same VarChar sizes and EvalSqlString call as the update
              // branch, so a value is sent the same way by either path.
              SqlHelper.AddWithValue(cmd, "@StdSCDescription", SqlDbType.VarChar, STDSCDESCRIPTION_SIZE, EvalSqlString(false, true, StdSCDescription));
              SqlHelper.AddWithValue(cmd, "@StdSCRFMSProductID", StdSCRFMSProductID);
              SqlHelper.AddWithValue(cmd, "@StdPrivateStyle", SqlDbType.VarChar, STDPRIVATESTYLE_SIZE, EvalSqlString(false, true, StdPrivateStyle));
              SqlHelper.AddWithValue(cmd, "@StdProductCode", SqlDbType.VarChar, STDPRODUCTCODE_SIZE, EvalSqlString(false, true, StdProductCode));
              SqlHelper.AddWithValue(cmd, "@StdSCCost", StdSCCost);
              SqlHelper.AddWithValue(cmd, "@StdUseTax", StdUseTax);
              SqlHelper.AddWithValue(cmd, "@StdSCGP", StdSCGP);
              SqlHelper.AddWithValue(cmd, "@StdGrossSell", StdGrossSell);
              SqlHelper.AddWithValue(cmd, "@StdSalesTax", StdSalesTax);
              SqlHelper.AddWithValue(cmd, "@StdNetSell", StdNetSell);
              SqlHelper.AddWithValue(cmd, "@UpgSCDescription", SqlDbType.VarChar, UPGSCDESCRIPTION_SIZE, EvalSqlString(false, true, UpgSCDescription));
              SqlHelper.AddWithValue(cmd, "@UpgSCRFMSProductID", UpgSCRFMSProductID);
              SqlHelper.AddWithValue(cmd, "@UpgPrivateStyle", SqlDbType.VarChar, UPGPRIVATESTYLE_SIZE, EvalSqlString(false, true, UpgPrivateStyle));
              SqlHelper.AddWithValue(cmd, "@UpgProductCode", SqlDbType.VarChar, UPGPRODUCTCODE_SIZE, EvalSqlString(false, true, UpgProductCode));
              SqlHelper.AddWithValue(cmd, "@UpgSCCost", UpgSCCost);
              SqlHelper.AddWithValue(cmd, "@UpgUseTax", UpgUseTax);
              SqlHelper.AddWithValue(cmd, "@UpgSCGP", UpgSCGP);
              SqlHelper.AddWithValue(cmd, "@UpgGrossSell", UpgGrossSell);
              SqlHelper.AddWithValue(cmd, "@UpgSalesTax", UpgSalesTax);
              SqlHelper.AddWithValue(cmd, "@UpgNetSell", UpgNetSell);
              SqlHelper.AddWithValue(cmd, "@PrintDiag", PrintDiag);
              SqlHelper.AddWithValue(cmd, "@FBADdctStd", FBADdctStd);
              SqlHelper.AddWithValue(cmd, "@PrintPattern1", PrintPattern1);
              SqlHelper.AddWithValue(cmd, "@PrintPattern2", PrintPattern2);
              SqlHelper.AddWithValue(cmd, "@PrintPattern3", PrintPattern3);
              SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString));
              SqlHelper.AddWithValue(cmd, "@PrintPattern4", PrintPattern4);
              SqlHelper.AddWithValue(cmd, "@PrintPattern1Diag", PrintPattern1Diag);
              SqlHelper.AddWithValue(cmd, "@PrintPattern2Diag", PrintPattern2Diag);
              SqlHelper.AddWithValue(cmd, "@PrintPattern3Diag", PrintPattern3Diag);
              SqlHelper.AddWithValue(cmd, "@PrintPattern4Diag", PrintPattern4Diag);
              // The insert helper's response carries the new row's identity, and it is added to
              // the list under "Save" whether or not it reports an error.
              SqlResponse rs=SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              reslist.AddResult("Save", rs);
              if (!rs.IsError) {
                // The identity must be stored as the key before Refresh, because Refresh selects
                // by TakeCatID and would otherwise look for row 0 and find nothing. Setting it
                // also makes ExistsInDatabase true, so the next Save runs the UPDATE branch.
                TakeCatID = (int)rs.Identity;
                Refresh();
              }
              PostSave(reslist, skipValidation);
            }
          }
        }
      } catch (Exception e) {
        LOG.Error(e);
        // If the exception came before either branch created the list, a new one is made here.
        // ExistsInDatabase chooses Update or Insert as its operation, the same test the try block
        // used.
        if (reslist == null) reslist = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        reslist.AddResult("Save", e);
      }
      return reslist;
    }

    /// <summary>
    /// Reloads this object's row by TakeCatID and returns true only if a row was found and read.
    /// When no row matches, for example with key 0 or after the row was deleted elsewhere, nothing
    /// changes and false is returned. On an exception, the error is logged and false is returned.
    /// </summary>
    public override Boolean Refresh() {
      bool ok = false;
      try {
        using (SqlCommand cmd = DbLogon.SqlCommand) {
          // This is the same SELECT that Get uses, filtered by this object's key, which is bound
          // as a parameter.
          cmd.CommandText = BASE_QUERY + "WHERE [TakeCatID]=@TakeCatID";
          SqlHelper.AddWithValue(cmd, "@TakeCatID", TakeCatID);
          using (SqlDataReader rs = cmd.ExecuteReader()) {
            // Only the first row is read, because TakeCatID serves as the unique key throughout
            // this class.
            if (rs.Read()) {
              Init(rs);
              ok = true;
            }
          }
        }
      } catch (Exception e) {
        LOG.Error(e);
        ok = false;
      }
      return ok;
    }

    /// <summary>
    /// Loads one row by key into a new object. It returns null both when no row matches and when
    /// any exception occurs, so callers cannot tell those two cases apart; the exception only
    /// reaches the log.
    /// </summary>
    public static VTakeoffByCategory Get(int TakeCatID) {
      VTakeoffByCategory value = null;
      try {
        using (SqlCommand cmd = DbLogon.SqlCommand) {
          cmd.CommandText = BASE_QUERY + "WHERE [TakeCatID]=@TakeCatID";
          SqlHelper.AddWithValue(cmd, "@TakeCatID", TakeCatID);
          using (SqlDataReader rs = cmd.ExecuteReader()) {
            // Read positions the reader before the constructor reads ordinals from it.
            if (rs.Read()) {
              value = new VTakeoffByCategory(rs);
            }
          }
        }
      } catch (Exception e) {
        LOG.Error(e);
        value = null;
      }
      return value;
    }

    /// <summary>
    /// Loads the rows whose keys are in the given list, one object per row returned. Keys with no
    /// row are simply missing from the result. On any exception the partly filled list is replaced
    /// by an empty one, so a failure looks the same as no matches.
    /// </summary>
    public static List<VTakeoffByCategory> Get(List<int> TakeCatID) {
      List<VTakeoffByCategory> list = new List<VTakeoffByCategory>();
      try {
        using (SqlCommand cmd = DbLogon.SqlCommand) {
          // The text ends in WHERE followed by a space. SqlHelper.AddSqlInClause adds the key
          // condition from the id list, with @Param passed as the parameter name.
          cmd.CommandText = BASE_QUERY + "WHERE ";
          SqlHelper.AddSqlInClause(cmd, "@Param", "[TakeCatID]", TakeCatID);
          using (SqlDataReader rs = cmd.ExecuteReader()) {
            // Each row becomes its own object through the reader constructor, in the order the
            // database returns the rows.
            while(rs.Read()) {
              list.Add(new VTakeoffByCategory(rs));
            }
          }
        }
      } catch (Exception e) {
        LOG.Error(e);
        list = new List<VTakeoffByCategory>();
      }
      return list;
    }

    /// <summary>
    /// Discards unsaved edits by copying every cached field back onto its property, including the
    /// key and audit values. Afterwards an update Save finds no changed columns and executes
    /// nothing. The database is not read; Refresh is the method that picks up changes stored there.
    /// </summary>
    public void ResetFromCached() {
      TakeCatID = _takeCatID;
      TakeoffID = _takeoffID;
      PlanID = _planID;
      Area = _area;
      StandardFloor = _standardFloor;
      ProjectID = _projectID;
      ProductCategoryID = _productCategoryID;
      Print = _print;
      FBASTD = _fBASTD;
      FBAA = _fBAA;
      FBA1 = _fBA1;
      FBA2 = _fBA2;
      FBA3 = _fBA3;
      FBA4 = _fBA4;
      FBA5 = _fBA5;
      FBA6 = _fBA6;
      FBA7 = _fBA7;
      FBA8 = _fBA8;
      FBA9 = _fBA9;
      FBA10 = _fBA10;
      FBA11 = _fBA11;
      FBA12 = _fBA12;
      FBA13 = _fBA13;
      FBA14 = _fBA14;
      FBA15 = _fBA15;
      FBA16 = _fBA16;
      FBA17 = _fBA17;
      FBA18 = _fBA18;
      FBA19 = _fBA19;
      FBA20 = _fBA20;
      FBA21 = _fBA21;
      FBA22 = _fBA22;
      FBA23 = _fBA23;
      FBA24 = _fBA24;
      FBA25 = _fBA25;
      FBA26 = _fBA26;
      FBA27 = _fBA27;
      FBA28 = _fBA28;
      FBA29 = _fBA29;
      FBA30 = _fBA30;
      StdSCDescription = _stdSCDescription;
      StdSCRFMSProductID = _stdSCRFMSProductID;
      StdPrivateStyle = _stdPrivateStyle;
      StdProductCode = _stdProductCode;
      StdSCCost = _stdSCCost;
      StdUseTax = _stdUseTax;
      StdSCGP = _stdSCGP;
      StdGrossSell = _stdGrossSell;
      StdSalesTax = _stdSalesTax;
      StdNetSell = _stdNetSell;
      UpgSCDescription = _upgSCDescription;
      UpgSCRFMSProductID = _upgSCRFMSProductID;
      UpgPrivateStyle = _upgPrivateStyle;
      UpgProductCode = _upgProductCode;
      UpgSCCost = _upgSCCost;
      UpgUseTax = _upgUseTax;
      UpgSCGP = _upgSCGP;
      UpgGrossSell = _upgGrossSell;
      UpgSalesTax = _upgSalesTax;
      UpgNetSell = _upgNetSell;
      PrintDiag = _printDiag;
      FBADdctStd = _fBADdctStd;
      PrintPattern1 = _printPattern1;
      PrintPattern2 = _printPattern2;
      PrintPattern3 = _printPattern3;
      UnusedString = _unusedString;
      PrintPattern4 = _printPattern4;
      PrintPattern1Diag = _printPattern1Diag;
      PrintPattern2Diag = _printPattern2Diag;
      PrintPattern3Diag = _printPattern3Diag;
      PrintPattern4Diag = _printPattern4Diag;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }
    
    /// <summary>
    /// Deletes this object's row by key and returns the results instead of throwing. Validation
    /// runs unless skipValidation is true, and an error from it stops the delete. On success the
    /// key and audit values are reset, so ExistsInDatabase becomes false while the other properties
    /// keep their values, and a later Save would insert them as a new row.
    /// </summary>
    public override OperationResponseList Delete(bool skipValidation=false) {
      // Unlike in Save, the list is created before the try block, so the catch block can always
      // add to it.
      OperationResponseList reslist = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator validator = null;
      try {
        using (SqlCommand cmd = DbLogon.SqlCommand) {
          if (!skipValidation) {
            validator = GetDataValidator();
            reslist.Validation = validator.Validate(ModelOperation.Delete);
          }
          if (!reslist.IsError) {
            // The DELETE matches on the key alone, without the LastChangedDateTime test that the
            // UPDATE uses.
            cmd.CommandText = "DELETE FROM [dbo].[VTakeoffByCategory] WHERE [TakeCatID]=@TakeCatID";
            SqlHelper.AddWithValue(cmd, "@TakeCatID", TakeCatID);
            SqlResponse rs = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            reslist.AddResult("Delete", rs);
            // PostDelete runs after the result is recorded and before the success check, so it is
            // called whether or not the delete reported an error.
            PostDelete(reslist);
            if (!rs.IsError) {
              // Only the key and audit values are cleared. The other cached fields keep their
              // loaded values, so those properties still compare equal to their fields.
              _takeCatID = 0;
              TakeCatID = _takeCatID;
              _insertedBy = "";
              InsertedBy = _insertedBy;
              _insertedDateTime = null;
              InsertedDateTime = _insertedDateTime;
              _lastChangedBy = "";
              LastChangedBy = _lastChangedBy;
              _lastChangedDateTime = null;
              LastChangedDateTime = _lastChangedDateTime;
            }
          }
        }
      } catch (Exception e) {
        LOG.Error(e);
        reslist.AddResult("Delete", e);
      }
      return reslist;
    }

    /// <summary>
    /// Returns the fixed type name rather than the key, so every instance prints the same text.
    /// DefaultFriendlyIdentity gives the key.
    /// </summary>
    public override string ToString()
    {
      return "VTakeoffByCategory";
    }

    // Object overrides

    public override bool Equals(object obj) {
      // Equality depends on TakeCatID alone. All unsaved or deleted instances, whose key is 0, are
      // equal to one another, and two objects for the same row are equal even when their other
      // values differ.
      return ((obj != null) && (obj is VTakeoffByCategory) && (((VTakeoffByCategory)obj).TakeCatID == TakeCatID));
    }

    public override int GetHashCode() {
      // Matches Equals by hashing only the key. The hash changes whenever Save assigns an identity
      // or Delete resets the key to 0.
      return TakeCatID.GetHashCode();
    }

  }


  
}
