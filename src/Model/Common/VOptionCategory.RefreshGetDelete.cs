/*
 * Loads, reverts and deletes rows of the VOptionCategory table, identified by OptionCategoryID.
 * Refresh re-reads the row into the current instance through Init, while both Get overloads build
 * new instances from the same BASE_QUERY text plus a WHERE clause. ResetFromCached copies the
 * underscore-prefixed cached fields back onto the public properties. Delete runs optional
 * validation, then issues a DELETE and clears the key and audit fields in both property and cache.
 * Each database method catches every exception, logs it through LOG and signals failure through
 * its return value instead of throwing, and equality and hashing rest on OptionCategoryID alone.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
  ///	<summary>
  ///	Business objects representing the 'VOptionCategory' table.
  ///	</summary>
  public	partial	class	VOptionCategory : AbstractModel
  {
    ///	<summary>
    ///	Retrieve an updated copy from the database.
    ///	</summary>
    public	override	bool	Refresh()
    {
      // Starts as false and becomes true only when a row is read, so a key with no matching row
      // returns false and leaves every property as it was.
      bool	ret	= false;
      try
      {
        using	(	SqlCommand	command	=	DbLogon.SqlCommand )
        {
          // The key filter is appended to the shared BASE_QUERY, the same text Get uses, so Init
          // here and the reader constructor in Get see the same column set.
          command.CommandText	=	BASE_QUERY + "WHERE [OptionCategoryID]=@OptionCategoryID";
          // Binds whatever OptionCategoryID the instance holds right now, so if that property was
          // changed since loading, Refresh reads the row for the new key rather than the original
          // one.
          SqlHelper.AddWithValue( command, "@OptionCategoryID", this.OptionCategoryID );
          using (	SqlDataReader	dataReader	=	command.ExecuteReader() )
          {
            // Only the first row is consumed; a matching row is the only case that touches the
            // instance's state.
            if (	dataReader.Read() )
            {
              // Init overwrites the instance's values from the reader, which discards any unsaved
              // edits made to the properties.
              Init( dataReader );
              ret	= true;
            }
          }
        }
      }
      catch ( Exception e )
      {
        // A query or connection failure is logged, and the method then reports false just as it
        // does for a missing row, so callers cannot tell the two apart from the return value.
        LOG.Error( e );
        ret	= false;
      }
      return	ret;
    }

    ///	<summary>
    ///	Retrieve an object from the database, matching on the primary key.
    ///	</summary>
    public	static	VOptionCategory Get ( int	OptionCategoryID )
    {
      // Null is returned both when no row matches the key and when the query throws.
      VOptionCategory	ret	= null;
      try
      {
        using	(	SqlCommand	command	=	DbLogon.SqlCommand )
        {
          command.CommandText	=	BASE_QUERY + "WHERE [OptionCategoryID]=@OptionCategoryID";
          SqlHelper.AddWithValue( command, "@OptionCategoryID", OptionCategoryID );
          using (	SqlDataReader	dataReader	=	command.ExecuteReader() )
          {
            if (	dataReader.Read() )
            {
              // Builds a new instance from the reader instead of reusing an existing one, so other
              // objects that hold the same key are not updated.
              ret	= new	VOptionCategory( dataReader );
            }
          }
        }
      }
      catch ( Exception e )
      {
        LOG.Error( e );
        ret	= null;
      }
      return	ret;
    }

    ///	<summary>
    ///	Retrieve a list of objects from the database, matching on a list of primary keys
    ///	</summary>
    public	static	List<VOptionCategory> Get ( List<int> OptionCategoryID )
    {
      // An empty list is the result both when nothing matches and when an error occurs.
      List<VOptionCategory>	ret	= new	List<VOptionCategory>();
      try
      {
        using	(	SqlCommand	command	=	DbLogon.SqlCommand )
        {
          // The condition text is completed by AddSqlInClause on the next line, which adds the
          // [OptionCategoryID] test and its parameters named from the "@Param" prefix.
          command.CommandText	=	BASE_QUERY + "WHERE ";
          SqlHelper.AddSqlInClause<int>( command, "@Param", "[OptionCategoryID]", OptionCategoryID, false, false );
          using (	SqlDataReader	dataReader	=	command.ExecuteReader() )
          {
            // Rows are added in the order the reader returns them, which need not match the order
            // of the keys passed in, so callers should not pair results with inputs by position.
            while ( dataReader.Read() )
            {
              ret.Add( new VOptionCategory( dataReader ) );
            }
          }
        }
      }
      catch ( Exception e )
      {
        LOG.Error( e );
        // Replacing the list on failure discards any rows already added before the exception, so a
        // partial result is never returned.
        ret	= new	List<VOptionCategory>();
      }
      return	ret;
    }

    ///	<summary>
    ///	Set values back to those most recently retrieved from the database.
    ///	</summary>
    public	void	ResetFromCached()
    {
      // Each public property is set back from its cached counterpart. After a successful Delete
      // the cache holds key 0 and empty audit fields, so calling this method then restores those
      // cleared values and not the deleted row's key.
      this.OptionCategoryID	= _optionCategoryID;
      this.ProjectID	= _projectID;
      this.ZENLAVOProductCode	= _zenlaVoProductCode;
      this.CategoryName	= _categoryName;
      this.CategoryType	= _categoryType;
      this.Participation	= _participation;
      this.DesignFee	= _designFee;
      this.SFIncrease	= _sFIncrease;
      this.DiagSFIncrease	= _diagSFIncrease;
      this.DiagDefaultLabor	= _diagDefaultLabor;
      this.DiagDefZENLAVOLaborID	= _diagDefZENLAVOLaborID;
      this.DiagOBIIncrease	= _diagOBIIncrease;
      this.OBIStdGP	= _oBIStdGP;
      this.OBIUpgGP	= _oBIUpgGP;
      this.Tax	= _tax;
      this.TaxPercent	= _taxPercent;
      this.DefaultGP	= _defaultGP;
      this.DefaultLabor	= _defaultLabor;
      this.ZENLAVODefLaborID	= _zenlaVoDefLaborID;
      this.UserInstalled	= _userInstalled;
      this.Grout	= _grout;
      this.GrpStd	= _grpStd;
      this.GrpA	= _grpA;
      this.Grp1	= _grp1;
      this.Grp2	= _grp2;
      this.Grp3	= _grp3;
      this.Grp4	= _grp4;
      this.Grp5	= _grp5;
      this.Grp6	= _grp6;
      this.Grp7	= _grp7;
      this.Grp8	= _grp8;
      this.Grp9	= _grp9;
      this.Grp10	= _grp10;
      this.Grp11	= _grp11;
      this.Grp12	= _grp12;
      this.Grp13	= _grp13;
      this.Grp14	= _grp14;
      this.Grp15	= _grp15;
      this.Grp16	= _grp16;
      this.Grp17	= _grp17;
      this.Grp18	= _grp18;
      this.Grp19	= _grp19;
      this.Grp20	= _grp20;
      this.Grp21	= _grp21;
      this.Grp22	= _grp22;
      this.Grp23	= _grp23;
      this.Grp24	= _grp24;
      this.Grp25	= _grp25;
      this.Grp26	= _grp26;
      this.Grp27	= _grp27;
      this.Grp28	= _grp28;
      this.Grp29	= _grp29;
      this.Grp30	= _grp30;
      this.ZENLAVOGrout	= _zenlaVoGrout;
      this.ZENLAVOGroutID	= _zenlaVoGroutID;
      this.OBIGPA	= _oBIGPA;
      this.OBIGP1	= _oBIGP1;
      this.OBIGP2	= _oBIGP2;
      this.OBIGP3	= _oBIGP3;
      this.OBIGP4	= _oBIGP4;
      this.OBIGP5	= _oBIGP5;
      this.OBIGP6	= _oBIGP6;
      this.OBIGP7	= _oBIGP7;
      this.OBIGP8	= _oBIGP8;
      this.OBIGP9	= _oBIGP9;
      this.OBIGP10	= _oBIGP10;
      this.OBIGP11	= _oBIGP11;
      this.OBIGP12	= _oBIGP12;
      this.OBIGP13	= _oBIGP13;
      this.OBIGP14	= _oBIGP14;
      this.OBIGP15	= _oBIGP15;
      this.OBIGP16	= _oBIGP16;
      this.OBIGP17	= _oBIGP17;
      this.OBIGP18	= _oBIGP18;
      this.OBIGP19	= _oBIGP19;
      this.OBIGP20	= _oBIGP20;
      this.OBIGP21	= _oBIGP21;
      this.OBIGP22	= _oBIGP22;
      this.OBIGP23	= _oBIGP23;
      this.OBIGP24	= _oBIGP24;
      this.OBIGP25	= _oBIGP25;
      this.OBIGP26	= _oBIGP26;
      this.OBIGP27	= _oBIGP27;
      this.OBIGP28	= _oBIGP28;
      this.OBIGP29	= _oBIGP29;
      this.OBIGP30	= _oBIGP30;
      this.PRTCPTNA	= _pRTCPTNA;
      this.PRTCPTN1	= _pRTCPTN1;
      this.PRTCPTN2	= _pRTCPTN2;
      this.PRTCPTN3	= _pRTCPTN3;
      this.PRTCPTN4	= _pRTCPTN4;
      this.PRTCPTN5	= _pRTCPTN5;
      this.PRTCPTN6	= _pRTCPTN6;
      this.PRTCPTN7	= _pRTCPTN7;
      this.PRTCPTN8	= _pRTCPTN8;
      this.PRTCPTN9	= _pRTCPTN9;
      this.PRTCPTN10	= _pRTCPTN10;
      this.PRTCPTN11	= _pRTCPTN11;
      this.PRTCPTN12	= _pRTCPTN12;
      this.PRTCPTN13	= _pRTCPTN13;
      this.PRTCPTN14	= _pRTCPTN14;
      this.PRTCPTN15	= _pRTCPTN15;
      this.PRTCPTN16	= _pRTCPTN16;
      this.PRTCPTN17	= _pRTCPTN17;
      this.PRTCPTN18	= _pRTCPTN18;
      this.PRTCPTN19	= _pRTCPTN19;
      this.PRTCPTN20	= _pRTCPTN20;
      this.PRTCPTN21	= _pRTCPTN21;
      this.PRTCPTN22	= _pRTCPTN22;
      this.PRTCPTN23	= _pRTCPTN23;
      this.PRTCPTN24	= _pRTCPTN24;
      this.PRTCPTN25	= _pRTCPTN25;
      this.PRTCPTN26	= _pRTCPTN26;
      this.PRTCPTN27	= _pRTCPTN27;
      this.PRTCPTN28	= _pRTCPTN28;
      this.PRTCPTN29	= _pRTCPTN29;
      this.PRTCPTN30	= _pRTCPTN30;
      this.ZENLAVOGrout2	= _zenlaVoGrout2;
      this.ZENLAVOGrout2ID	= _zenlaVoGrout2ID;
      this.ZENLAVOGrout3	= _zenlaVoGrout3;
      this.ZENLAVOGrout3ID	= _zenlaVoGrout3ID;
      this.ZENLAVOGrout4	= _zenlaVoGrout4;
      this.ZENLAVOGrout4ID	= _zenlaVoGrout4ID;
      this.OECatNote	= _oECatNote;
      this.EstInstallDate	= _estInstallDate;
      this.UnusedString	= _unusedString;
      this.OEPrtcptn	= _oEPrtcptn;
      this.OEPrtcptnRFMSID	= _oEPrtcptnRFMSID;
      this.OEPrtcptnProduct	= _oEPrtcptnProduct;
      this.GroutPC	= _groutPC;
      this.StandardPricingMethod	= _standardPricingMethod;
      this.StandardDeductMethod	= _standardDeductMethod;
      this.StandardDeductPercent	= _standardDeductPercent;
      this.OELabor	= _oELabor;
      this.ProdCatID	= _prodCatID;
      this.IndependentCat	= _independentCat;
      this.WasteIncrease	= _wasteIncrease;
      this.TU1Name	= _tU1Name;
      this.TU2Name	= _tU2Name;
      this.TU3Name	= _tU3Name;
      this.TU4Name	= _tU4Name;
      this.TU5Name	= _tU5Name;
      this.TU6Name	= _tU6Name;
      this.TU7Name	= _tU7Name;
      this.TU8Name	= _tU8Name;
      this.TU9Name	= _tU9Name;
      this.TU10Name	= _tU10Name;
      this.TU1UnitType	= _tU1UnitType;
      this.TU2UnitType	= _tU2UnitType;
      this.TU3UnitType	= _tU3UnitType;
      this.TU4UnitType	= _tU4UnitType;
      this.TU5UnitType	= _tU5UnitType;
      this.TU6UnitType	= _tU6UnitType;
      this.TU7UnitType	= _tU7UnitType;
      this.TU8UnitType	= _tU8UnitType;
      this.TU9UnitType	= _tU9UnitType;
      this.TU10UnitType	= _tU10UnitType;
      this.Pattern1Name	= _pattern1Name;
      this.Pattern1Inc	= _pattern1Inc;
      this.Pattern1DefLbr	= _pattern1DefLbr;
      this.Pattern1DefLbrRFMSID	= _pattern1DefLbrRFMSID;
      this.Pattern1DiagName	= _pattern1DiagName;
      this.Pattern1DiagInc	= _pattern1DiagInc;
      this.Pattern1DiagDefLbr	= _pattern1DiagDefLbr;
      this.Pattern1DiagDefLbrRFMSID	= _pattern1DiagDefLbrRFMSID;
      this.Pattern1OBIInc	= _pattern1OBIInc;
      this.Pattern1OBIDiagInc	= _pattern1OBIDiagInc;
      this.Pattern2Name	= _pattern2Name;
      this.Pattern2Inc	= _pattern2Inc;
      this.Pattern2DefLbr	= _pattern2DefLbr;
      this.Pattern2DefLbrRFMSID	= _pattern2DefLbrRFMSID;
      this.Pattern2DiagName	= _pattern2DiagName;
      this.Pattern2DiagInc	= _pattern2DiagInc;
      this.Pattern2DiagDefLbr	= _pattern2DiagDefLbr;
      this.Pattern2DiagDefLbrRFMSID	= _pattern2DiagDefLbrRFMSID;
      this.Pattern2OBIInc	= _pattern2OBIInc;
      this.Pattern2OBIDiagInc	= _pattern2OBIDiagInc;
      this.Pattern3Name	= _pattern3Name;
      this.Pattern3Inc	= _pattern3Inc;
      this.Pattern3DefLbr	= _pattern3DefLbr;
      this.Pattern3DefLbrRFMSID	= _pattern3DefLbrRFMSID;
      this.Pattern3DiagName	= _pattern3DiagName;
      this.Pattern3DiagInc	= _pattern3DiagInc;
      this.Pattern3DiagDefLbr	= _pattern3DiagDefLbr;
      this.Pattern3DiagDefLbrRFMSID	= _pattern3DiagDefLbrRFMSID;
      this.Pattern3OBIInc	= _pattern3OBIInc;
      this.Pattern3OBIDiagInc	= _pattern3OBIDiagInc;
      this.Pattern4Name	= _pattern4Name;
      this.Pattern4Inc	= _pattern4Inc;
      this.Pattern4DefLbr	= _pattern4DefLbr;
      this.Pattern4DefLbrRFMSID	= _pattern4DefLbrRFMSID;
      this.Pattern4DiagName	= _pattern4DiagName;
      this.Pattern4DiagInc	= _pattern4DiagInc;
      this.Pattern4DiagDefLbr	= _pattern4DiagDefLbr;
      this.Pattern4DiagDefLbrRFMSID	= _pattern4DiagDefLbrRFMSID;
      this.Pattern4OBIInc	= _pattern4OBIInc;
      this.Pattern4OBIDiagInc	= _pattern4OBIDiagInc;
      this.Pattern5Name	= _pattern5Name;
      this.Pattern5Inc	= _pattern5Inc;
      this.Pattern5DefLbr	= _pattern5DefLbr;
      this.Pattern5DefLbrRFMSID	= _pattern5DefLbrRFMSID;
      this.Pattern5DiagName	= _pattern5DiagName;
      this.Pattern5DiagInc	= _pattern5DiagInc;
      this.Pattern5DiagDefLbr	= _pattern5DiagDefLbr;
      this.Pattern5DiagDefLbrRFMSID	= _pattern5DiagDefLbrRFMSID;
      this.Pattern5OBIInc	= _pattern5OBIInc;
      this.Pattern5OBIDiagInc	= _pattern5OBIDiagInc;
      this.Pattern6Name	= _pattern6Name;
      this.Pattern6Inc	= _pattern6Inc;
      this.Pattern6DefLbr	= _pattern6DefLbr;
      this.Pattern6DefLbrRFMSID	= _pattern6DefLbrRFMSID;
      this.Pattern6DiagName	= _pattern6DiagName;
      this.Pattern6DiagInc	= _pattern6DiagInc;
      this.Pattern6DiagDefLbr	= _pattern6DiagDefLbr;
      this.Pattern6DiagDefLbrRFMSID	= _pattern6DiagDefLbrRFMSID;
      this.Pattern6OBIInc	= _pattern6OBIInc;
      this.Pattern6OBIDiagInc	= _pattern6OBIDiagInc;
      this.Pattern7Name	= _pattern7Name;
      this.Pattern7Inc	= _pattern7Inc;
      this.Pattern7DefLbr	= _pattern7DefLbr;
      this.Pattern7DefLbrRFMSID	= _pattern7DefLbrRFMSID;
      this.Pattern7DiagName	= _pattern7DiagName;
      this.Pattern7DiagInc	= _pattern7DiagInc;
      this.Pattern7DiagDefLbr	= _pattern7DiagDefLbr;
      this.Pattern7DiagDefLbrRFMSID	= _pattern7DiagDefLbrRFMSID;
      this.Pattern7OBIInc	= _pattern7OBIInc;
      this.Pattern7OBIDiagInc	= _pattern7OBIDiagInc;
      this.Pattern8Name	= _pattern8Name;
      this.Pattern8Inc	= _pattern8Inc;
      this.Pattern8DefLbr	= _pattern8DefLbr;
      this.Pattern8DefLbrRFMSID	= _pattern8DefLbrRFMSID;
      this.Pattern8DiagName	= _pattern8DiagName;
      this.Pattern8DiagInc	= _pattern8DiagInc;
      this.Pattern8DiagDefLbr	= _pattern8DiagDefLbr;
      this.Pattern8DiagDefLbrRFMSID	= _pattern8DiagDefLbrRFMSID;
      this.Pattern8OBIInc	= _pattern8OBIInc;
      this.Pattern8OBIDiagInc	= _pattern8OBIDiagInc;
      this.Pattern9Name	= _pattern9Name;
      this.Pattern9Inc	= _pattern9Inc;
      this.Pattern9DefLbr	= _pattern9DefLbr;
      this.Pattern9DefLbrRFMSID	= _pattern9DefLbrRFMSID;
      this.Pattern9DiagName	= _pattern9DiagName;
      this.Pattern9DiagInc	= _pattern9DiagInc;
      this.Pattern9DiagDefLbr	= _pattern9DiagDefLbr;
      this.Pattern9DiagDefLbrRFMSID	= _pattern9DiagDefLbrRFMSID;
      this.Pattern9OBIInc	= _pattern9OBIInc;
      this.Pattern9OBIDiagInc	= _pattern9OBIDiagInc;
      this.Pattern10Name	= _pattern10Name;
      this.Pattern10Inc	= _pattern10Inc;
      this.Pattern10DefLbr	= _pattern10DefLbr;
      this.Pattern10DefLbrRFMSID	= _pattern10DefLbrRFMSID;
      this.Pattern10DiagName	= _pattern10DiagName;
      this.Pattern10DiagInc	= _pattern10DiagInc;
      this.Pattern10DiagDefLbr	= _pattern10DiagDefLbr;
      this.Pattern10DiagDefLbrRFMSID	= _pattern10DiagDefLbrRFMSID;
      this.Pattern10OBIInc	= _pattern10OBIInc;
      this.Pattern10OBIDiagInc	= _pattern10OBIDiagInc;
      // The audit fields are restored as well, so after a reset they show who inserted and last
      // changed the row as of the cached values.
      this.InsertedBy	= _insertedBy;
      this.InsertedDateTime	= _insertedDateTime;
      this.LastChangedBy	= _lastChangedBy;
      this.LastChangedDateTime	= _lastChangedDateTime;
    }

    ///	<summary>
    ///	Deletes the current object from the database, and clears the primary key and all tracking fields.
    ///	</summary>
    public	override	OperationResponseList Delete ( bool skipValidation = false )
    {
      // The response records the operation, whether validation was skipped and this object, and
      // collects the validation and delete results added below.
      OperationResponseList ret = new OperationResponseList( ModelOperation.Delete, skipValidation, this );
      // A validator is only obtained when validation runs; with skipValidation true it stays null
      // and is never used.
      IDataValidator validator = null;
      try
      {
        // The command is created before validation runs, so a failure to obtain it lands in the
        // catch block even when validation would have rejected the delete.
        using ( SqlCommand command = DbLogon.SqlCommand )
        {
          // validate
          if ( !skipValidation )
          {
            // Validation for ModelOperation.Delete is stored on the response; if it reports
            // errors, ret.IsError is true and the DELETE below is never sent.
            validator = GetDataValidator();
            // call on validator
            ret.Validation	= validator.Validate( ModelOperation.Delete );
          }
          // delete if no errors found
          if ( !ret.IsError )
          {
            // The row is chosen by the current OptionCategoryID property, not by the cached
            // _optionCategoryID, so changing the property beforehand deletes a different row.
            command.CommandText	= "DELETE FROM [dbo].[VOptionCategory] WHERE [OptionCategoryID]=@OptionCategoryID";
            SqlHelper.AddWithValue( command, "@OptionCategoryID", this.OptionCategoryID );
            // The delete outcome comes back as an SqlResponse instead of an exception; it is added
            // to ret under the key "Delete" so callers can inspect it.
            SqlResponse deleteResponse = SqlHelper.ExecuteDeleteWithErrorReporting( command );
            // copy to response
            ret.AddResult( "Delete", deleteResponse );
            // clear this
            PostDelete( ret );
            // PostDelete has already run with the response by this point, whether or not the
            // delete itself failed; only the clearing of fields below depends on success.
            if ( !deleteResponse.IsError )
            {
              // Each chained assignment sets both the property and its cache, so ResetFromCached
              // cannot bring back the deleted key or audit data. All other columns keep their
              // values in both places.
              this.OptionCategoryID	= _optionCategoryID	= 0;
              this.InsertedBy	= _insertedBy	= "";
              this.InsertedDateTime	= _insertedDateTime	= null;
              this.LastChangedBy	= _lastChangedBy	= "";
              this.LastChangedDateTime	= _lastChangedDateTime	= null;
            }
          }
        }
      }
      catch ( Exception e )
      {
        // Any exception, whether from validation or from the delete, is logged and added to the
        // response under "Delete", so the caller still receives an OperationResponseList instead
        // of an exception.
        LOG.Error( e );
        ret.AddResult( "Delete", e );
      }
      return	ret;
    }

    /// <summary>
    /// Returns the fixed type name for every instance, without the key or any column value.
    /// </summary>
    public	override	string	ToString ()
    {
      return	"VOptionCategory";
    }

    /// <summary>
    /// Two instances are equal when both are VOptionCategory and share an OptionCategoryID,
    /// whatever their other values hold. After a successful Delete the key is 0, so any two deleted
    /// instances compare equal.
    /// </summary>
    public	override	bool	Equals( object obj )
    {
      return	( obj != null &&
              obj is VOptionCategory &&
              ((VOptionCategory)obj).OptionCategoryID == this.OptionCategoryID );
    }

    /// <summary>
    /// The hash uses the same key as Equals, which keeps the two consistent. Because
    /// OptionCategoryID can change, including through Delete, Refresh or ResetFromCached, an
    /// instance should not be altered that way while it is stored in a hash-based collection.
    /// </summary>
    public	override	int	GetHashCode ()
    {
      return	this.OptionCategoryID.GetHashCode();
    }
  }
}
