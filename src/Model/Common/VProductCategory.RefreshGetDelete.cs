/*
 * Loads, reloads, restores and deletes VProductCategory rows keyed by ProductCategoryID. Refresh
 * and the single Get both run BASE_QUERY filtered on that key and read only the first row: Refresh
 * fills the current instance through Init, while Get builds a new one. The list Get adds its
 * condition through AddSqlInClause instead. Each database method catches every exception, logs it
 * through LOG and reports failure as false, null, an empty list or an error entry rather than
 * throwing. ResetFromCached and Delete both work on the pairing between public properties and
 * underscore-prefixed fields, and Equals and GetHashCode depend on ProductCategoryID alone.
 */
using Zenlavo.Database;
using Zenlavo.Model.Settings;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Zenlavo.Model.Common
{
  public partial class VProductCategory : AbstractModel
  {
    #region Static Retrieval Methods

    /// <summary>
    /// Fetch the data for this object
    /// </summary>
    /// <returns></returns>
    public override bool Refresh()
    {
      // Starts false, so a key with no matching row returns false and Init is never called,
      // leaving the object's values as they were.
      var status = false;
      try
      {
        using (var cmd = DbLogon.SqlCommand)
        {
          // BASE_QUERY is joined straight to "WHERE", so it has to end in whitespace for the SQL
          // to parse.
          cmd.CommandText = BASE_QUERY + "WHERE [ProductCategoryID]=@ProductCategoryID";
          // The key goes in as a parameter rather than being spliced into the text.
          cmd.AddWithValue("@ProductCategoryID", ProductCategoryID);
          using (var dr = cmd.ExecuteReader())
          {
            // Only the first row is read; any further rows with the same key would be ignored.
            if (dr.Read())
            {
              Init(dr);
              // Set only after Init returns, so an exception thrown by Init still ends in the
              // catch and a false result.
              status = true;
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Connection, query and Init failures all land here; the caller only sees false and cannot
        // tell them apart from a missing row.
        LOG.Error(ex);
        status = false;
      }

      return status;
    }

    /// <summary>
    /// Get a single object based on the database primary key.
    /// </summary>
    /// <param name="ProductCategoryID"></param>
    /// <returns></returns>
    public static VProductCategory Get(int ProductCategoryID)
    {
      // Null is the result both when no row matches and when the query fails.
      VProductCategory business = null;

      try
      {
        using (var cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY + "WHERE [ProductCategoryID]=@ProductCategoryID";
          cmd.AddWithValue("@ProductCategoryID", ProductCategoryID);
          using (var dr = cmd.ExecuteReader())
          {
            if (dr.Read())
            {
              // The reader-based constructor builds the object from the current row.
              business = new VProductCategory(dr);
            }
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        business = null;
      }
      return business;

    }
    /// <summary>
    /// Get a list of objects based on the multiple database primary keys.
    /// </summary>
    /// <param name="ProductCategoryID"></param>
    /// <returns></returns>
    public static List<VProductCategory> Get(List<int> ProductCategoryID)
    {
      // Stays empty when no key matches, so callers get an empty list rather than null.
      var objects = new List<VProductCategory>();

      try
      {
        using (var cmd = DbLogon.SqlCommand)
        {
          // The text ends at "WHERE ", so the whole condition comes from AddSqlInClause, which is
          // given the parameter prefix, the column and the key list.
          cmd.CommandText = BASE_QUERY + "WHERE ";
          cmd.AddSqlInClause("@Param", "[ProductCategoryID]", ProductCategoryID);
          using (var dr = cmd.ExecuteReader())
          {
            while (dr.Read())
            {
              // One object per returned row; keys with no row simply produce no entry.
              objects.Add(new VProductCategory(dr));
            }
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        // On failure the partly filled list is thrown away, so callers never receive a partial
        // result alongside a logged error.
        objects = new List<VProductCategory>();
      }
      return objects;
    }
    #endregion

    /// <summary>
    /// Copies every underscore-prefixed field back onto its matching public property, which
    /// discards any property edits made since those fields were last set. It touches no database,
    /// and the key is restored with everything else.
    /// </summary>
    public void ResetFromCached()
    {
      ProductCategoryID = _productCategoryID;
      ProjectID = _projectID;
      ZENLAVOProductCode = _zenlaVoProductCode;
      ProductCategoryName = _productCategoryName;
      ProductCategoryType = _productCategoryType;
      PadTakeoffType = _padTakeoffType;
      Participation = _participation;
      DesignFee = _designFee;
      Deduct = _deduct;
      TUDeduct = _tUDeduct;
      SFIncrease = _sFIncrease;
      DiagSFIncrease = _diagSFIncrease;
      DiagDefaultLabor = _diagDefaultLabor;
      DiagZENLAVODefLaborID = _diagZENLAVODefLaborID;
      DiagFBAIncrease = _diagFBAIncrease;
      FBAStdGP = _fBAStdGP;
      FBAUpgGP = _fBAUpgGP;
      Tax = _tax;
      TaxPrcnt = _taxPrcnt;
      DefaultGP = _defaultGP;
      DefaultLabor = _defaultLabor;
      ZENLAVODefLaborID = _zenlaVoDefLaborID;
      UserInstalled = _userInstalled;
      TUNone = _tUNone;
      Grout = _grout;
      Base = _base;
      QuarterRound = _quarterRound;
      Threshold = _threshold;
      Reducer = _reducer;
      StairNosing = _stairNosing;
      TMolding = _tMolding;
      OtherTrim1 = _otherTrim1;
      OtherTrim2 = _otherTrim2;
      OtherTrim3 = _otherTrim3;
      OtherTrim4 = _otherTrim4;
      OtherTrim5 = _otherTrim5;
      OtherTrim6 = _otherTrim6;
      OtherTrim7 = _otherTrim7;
      OtherTrim8 = _otherTrim8;
      OtherTrim9 = _otherTrim9;
      OtherTrim10 = _otherTrim10;
      Pad = _pad;
      WHardiBacker = _wHardiBacker;
      WVinylMembrane = _wVinylMembrane;
      WParticleBoard = _wParticleBoard;
      WOtherUnder1 = _wOtherUnder1;
      WOtherUnder2 = _wOtherUnder2;
      WOtherUnder3 = _wOtherUnder3;
      WOtherUnder4 = _wOtherUnder4;
      WOtherUnder5 = _wOtherUnder5;
      CHardiBacker = _cHardiBacker;
      CVinylMembrane = _cVinylMembrane;
      CParticleBoard = _cParticleBoard;
      COtherUnder1 = _cOtherUnder1;
      COtherUnder2 = _cOtherUnder2;
      COtherUnder3 = _cOtherUnder3;
      COtherUnder4 = _cOtherUnder4;
      COtherUnder5 = _cOtherUnder5;
      ManualDeduct = _manualDeduct;
      EstInstallDate = _estInstallDate;
      GrpStd = _grpStd;
      GrpA = _grpA;
      Grp1 = _grp1;
      Grp2 = _grp2;
      Grp3 = _grp3;
      Grp4 = _grp4;
      Grp5 = _grp5;
      Grp6 = _grp6;
      Grp7 = _grp7;
      Grp8 = _grp8;
      Grp9 = _grp9;
      Grp10 = _grp10;
      Grp11 = _grp11;
      Grp12 = _grp12;
      Grp13 = _grp13;
      Grp14 = _grp14;
      Grp15 = _grp15;
      Grp16 = _grp16;
      Grp17 = _grp17;
      Grp18 = _grp18;
      Grp19 = _grp19;
      Grp20 = _grp20;
      Grp21 = _grp21;
      Grp22 = _grp22;
      Grp23 = _grp23;
      Grp24 = _grp24;
      Grp25 = _grp25;
      Grp26 = _grp26;
      Grp27 = _grp27;
      Grp28 = _grp28;
      Grp29 = _grp29;
      Grp30 = _grp30;
      ZENLAVOGrout = _zenlaVoGrout;
      ZENLAVOGroutID = _zenlaVoGroutID;
      FBAGPA = _fBAGPA;
      FBAGP1 = _fBAGP1;
      FBAGP2 = _fBAGP2;
      FBAGP3 = _fBAGP3;
      FBAGP4 = _fBAGP4;
      FBAGP5 = _fBAGP5;
      FBAGP6 = _fBAGP6;
      FBAGP7 = _fBAGP7;
      FBAGP8 = _fBAGP8;
      FBAGP9 = _fBAGP9;
      FBAGP10 = _fBAGP10;
      FBAGP11 = _fBAGP11;
      FBAGP12 = _fBAGP12;
      FBAGP13 = _fBAGP13;
      FBAGP14 = _fBAGP14;
      FBAGP15 = _fBAGP15;
      FBAGP16 = _fBAGP16;
      FBAGP17 = _fBAGP17;
      FBAGP18 = _fBAGP18;
      FBAGP19 = _fBAGP19;
      FBAGP20 = _fBAGP20;
      FBAGP21 = _fBAGP21;
      FBAGP22 = _fBAGP22;
      FBAGP23 = _fBAGP23;
      FBAGP24 = _fBAGP24;
      FBAGP25 = _fBAGP25;
      FBAGP26 = _fBAGP26;
      FBAGP27 = _fBAGP27;
      FBAGP28 = _fBAGP28;
      FBAGP29 = _fBAGP29;
      FBAGP30 = _fBAGP30;
      PRTCPTNA = _pRTCPTNA;
      PRTCPTN1 = _pRTCPTN1;
      PRTCPTN2 = _pRTCPTN2;
      PRTCPTN3 = _pRTCPTN3;
      PRTCPTN4 = _pRTCPTN4;
      PRTCPTN5 = _pRTCPTN5;
      PRTCPTN6 = _pRTCPTN6;
      PRTCPTN7 = _pRTCPTN7;
      PRTCPTN8 = _pRTCPTN8;
      PRTCPTN9 = _pRTCPTN9;
      PRTCPTN10 = _pRTCPTN10;
      PRTCPTN11 = _pRTCPTN11;
      PRTCPTN12 = _pRTCPTN12;
      PRTCPTN13 = _pRTCPTN13;
      PRTCPTN14 = _pRTCPTN14;
      PRTCPTN15 = _pRTCPTN15;
      PRTCPTN16 = _pRTCPTN16;
      PRTCPTN17 = _pRTCPTN17;
      PRTCPTN18 = _pRTCPTN18;
      PRTCPTN19 = _pRTCPTN19;
      PRTCPTN20 = _pRTCPTN20;
      PRTCPTN21 = _pRTCPTN21;
      PRTCPTN22 = _pRTCPTN22;
      PRTCPTN23 = _pRTCPTN23;
      PRTCPTN24 = _pRTCPTN24;
      PRTCPTN25 = _pRTCPTN25;
      PRTCPTN26 = _pRTCPTN26;
      PRTCPTN27 = _pRTCPTN27;
      PRTCPTN28 = _pRTCPTN28;
      PRTCPTN29 = _pRTCPTN29;
      PRTCPTN30 = _pRTCPTN30;
      ZENLAVOGrout2 = _zenlaVoGrout2;
      ZENLAVOGrout2ID = _zenlaVoGrout2ID;
      ZENLAVOGrout3 = _zenlaVoGrout3;
      ZENLAVOGrout3ID = _zenlaVoGrout3ID;
      ZENLAVOGrout4 = _zenlaVoGrout4;
      ZENLAVOGrout4ID = _zenlaVoGrout4ID;
      Pattern1Name = _pattern1Name;
      Pattern2Name = _pattern2Name;
      Pattern3Name = _pattern3Name;
      Pattern1Inc = _pattern1Inc;
      Pattern2Inc = _pattern2Inc;
      Pattern3Inc = _pattern3Inc;
      Pattern1DefLbr = _pattern1DefLbr;
      Pattern2DefLbr = _pattern2DefLbr;
      Pattern3DefLbr = _pattern3DefLbr;
      Pattern1DefLbrRFMSID = _pattern1DefLbrRFMSID;
      Pattern2DefLbrRFMSID = _pattern2DefLbrRFMSID;
      Pattern3DefLbrRFMSID = _pattern3DefLbrRFMSID;
      Pattern1FBAInc = _pattern1FBAInc;
      Pattern2FBAInc = _pattern2FBAInc;
      Pattern3FBAInc = _pattern3FBAInc;
      AddtlDeductMethod = _addtlDeductMethod;
      OrderQtyMethod = _orderQtyMethod;
      OECatNote = _oECatNote;
      UnusedString = _unusedString;
      StandardPriceMethod = _standardPriceMethod;
      OEPrtcptn = _oEPrtcptn;
      OEPrtcptnRFMSID = _oEPrtcptnRFMSID;
      OEPrtcptnProduct = _oEPrtcptnProduct;
      GroutPC = _groutPC;
      PadOrderQtyPrcnt = _padOrderQtyPrcnt;
      WAreaOrderQtyPrcnt = _wAreaOrderQtyPrcnt;
      StandardDeductPrcnt = _standardDeductPrcnt;
      OELabor = _oELabor;
      Pattern4Name = _pattern4Name;
      Pattern4Inc = _pattern4Inc;
      Pattern4DefLbr = _pattern4DefLbr;
      Pattern4DefLbrRFMSID = _pattern4DefLbrRFMSID;
      Pattern4FBAInc = _pattern4FBAInc;
      Pattern1DiagInc = _pattern1DiagInc;
      Pattern2DiagInc = _pattern2DiagInc;
      Pattern3DiagInc = _pattern3DiagInc;
      Pattern4DiagInc = _pattern4DiagInc;
      Pattern1DiagDefLbr = _pattern1DiagDefLbr;
      Pattern2DiagDefLbr = _pattern2DiagDefLbr;
      Pattern3DiagDefLbr = _pattern3DiagDefLbr;
      Pattern4DiagDefLbr = _pattern4DiagDefLbr;
      Pattern1DiagDefLbrRFMSID = _pattern1DiagDefLbrRFMSID;
      Pattern2DiagDefLbrRFMSID = _pattern2DiagDefLbrRFMSID;
      Pattern3DiagDefLbrRFMSID = _pattern3DiagDefLbrRFMSID;
      Pattern4DiagDefLbrRFMSID = _pattern4DiagDefLbrRFMSID;
      Pattern1FBADiagInc = _pattern1FBADiagInc;
      Pattern2FBADiagInc = _pattern2FBADiagInc;
      Pattern3FBADiagInc = _pattern3FBADiagInc;
      Pattern4FBADiagInc = _pattern4FBADiagInc;
      UnderlaymentTakeoff = _underlaymentTakeoff;

      // Audit values are restored too, so after this call every property listed here again equals
      // its underscore field.
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }

    #region Delete Methods

    /// <summary>
    /// Method to delete this object from the database.  Database logging will take place in the stored procedure.
    /// </summary>
    /// <param name="skipValidation"></param>
    /// <returns></returns>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
      // Created before the try so that validation results, the SQL result or a caught exception
      // all end up in the same object that is returned.
      OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

      IDataValidator validator = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          // With skipValidation true no validator is created and no validation result is stored,
          // so the delete runs unconditionally.
          if (!skipValidation)
          {
            // Setup the validator
            validator = this.GetDataValidator();
            orl.Validation = validator.Validate(ModelOperation.Delete);
          }

          // A validation error stops here and no SQL is sent; the returned list then carries only
          // the validation outcome.
          if (!orl.IsError)
          {
            // Do the delete - this will only be reached if the validation is passed or is skipped
            cmd.CommandText = "DELETE FROM [dbo].[VProductCategory] WHERE [ProductCategoryID]=@ProductCategoryID";
            cmd.AddWithValue("@ProductCategoryID", ProductCategoryID);
            // The helper's response is recorded under the name "Delete", which is also the name
            // used for a caught exception below.
            SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            orl.AddResult("Delete", sqlResponse);

            // PostDelete runs whether or not the SQL reported an error, and it sees the list after
            // the SQL result has been added.
            this.PostDelete(orl);

            // The identity is cleared only when the row was actually removed; on an SQL error the
            // object keeps its key and audit data.
            if (!sqlResponse.IsError)
            {
              // Reset the PrimaryKey and Audit info
              ProductCategoryID = 0;
              // The underscore field is cleared as well, so a later ResetFromCached cannot bring
              // back the deleted key; for example, deleting key 42 leaves both ProductCategoryID
              // and _productCategoryID at 0.
              _productCategoryID = 0;
              // Each assignment writes the property and its field together, keeping the same
              // pairing for the audit values.
              InsertedBy = _insertedBy = "";
              InsertedDateTime = _insertedDateTime = null;
              LastChangedBy = _lastChangedBy = "";
              LastChangedDateTime = _lastChangedDateTime = null;
            }
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        // Exceptions are reported as a result entry rather than rethrown, so callers must inspect
        // the returned list to learn that the delete failed.
        orl.AddResult("Delete", ex);
      }

      return orl;
    }
    #endregion

    public override string ToString()
    {
      // Returns the type name only, without the key, so log lines for different categories look
      // alike.
      return "VProductCategory";
    }

    public override bool Equals(object obj)
    {
      // Equality rests on the key alone, so two unsaved objects with key 0 are equal. A deleted
      // object also equals any other object whose key is 0. Because the check uses "is", an
      // instance of a derived type with the same key also counts as equal.
      return obj != null && (obj is VProductCategory) && (((VProductCategory)obj).ProductCategoryID == this.ProductCategoryID);
    }

    public override int GetHashCode()
    {
      // Matches Equals by hashing only the key. Delete changes the key to 0, so an object stored
      // in a hash-based collection before deletion would no longer be found under its new hash.
      return this.ProductCategoryID.GetHashCode();
    }
  }
}
