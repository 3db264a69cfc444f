/*
 * Saves one VProductCategory object to [dbo].[VProductCategory], updating the row when
 * ExistsInDatabase is true and inserting one otherwise. An update compares each property with its
 * underscore-prefixed field and sends only the differing columns, finding the row by
 * ProductCategoryID and requiring LastChangedDateTime to match. An insert writes every column and
 * stores the returned identity in ProductCategoryID. Both paths run PreSave, then validation
 * unless skipValidation is set, execute only while the response holds no error, call Refresh after
 * a successful statement and end with PostSave. Exceptions are logged and returned inside the
 * OperationResponseList rather than thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common{
	public partial class VProductCategory {

	/// <summary>
	/// Returns an OperationResponseList describing the outcome, not the bare result of the SQL
	/// call. Passing skipValidation=true only bypasses GetDataValidator and Validate; PreSave and
	/// PostSave still receive the flag and run. Exceptions raised inside the try block are caught
	/// below, so callers learn about failures such as a rejected statement by inspecting the
	/// returned list, not by catching.
	/// </summary>
	public override OperationResponseList Save(bool skipValidation=false) {
		// Stays null until a branch creates the response; the catch block tests for null to know
		// whether the failure happened before any response existed, for example while the command
		// was being obtained.
		OperationResponseList o = null;
		IDataValidator v = null;
		try {
			// The command is disposed when the using block ends, whichever branch ran and whether
			// or not an exception left the block, so it must not be kept after Save returns. Only
			// one branch runs per call, and each branch adds every parameter name at most once.
			using(SqlCommand cmd=DbLogon.SqlCommand){
				// ExistsInDatabase is read here to choose UPDATE or INSERT, and read again in the
				// catch block when no response exists yet.
				if (ExistsInDatabase) {
					// The response is created before PreSave so the hook is handed the same list
					// that Save returns, and it is tagged Update so callers can tell which
					// statement was attempted.
					o = new OperationResponseList(ModelOperation.Update, skipValidation, this);
					// PreSave runs before the validator is fetched and before any property is
					// compared, so any property PreSave sets is both validated and, if it now
					// differs from its field, included in the SET list.
					this.PreSave(o, skipValidation);
					// With skipValidation true this method assigns nothing to o.Validation, so
					// o.IsError then depends only on what the constructor and PreSave put into the
					// response.
					if (!skipValidation) {
						v = GetDataValidator();
						// The check below reads o.IsError after this assignment, so whatever the
						// validation result contributes to that flag decides whether the update is
						// built and sent.
						o.Validation = v.Validate(ModelOperation.Update);
					}
					// When the response already reports an error from PreSave or validation, no
					// SQL is built or sent and PostSave is skipped as well, because PostSave sits
					// inside this block.
					if (!o.IsError) {
						// Decides whether the next SET item needs a leading comma; it turns false
						// at the first differing column and never turns back.
						bool first = true;
						// Records whether any column made it into the SET list. If none did, the
						// partly built statement is never executed and no database round trip
						// happens.
						bool dataWasChanged = false;
						// The SET list is appended to this prefix one column at a time by the
						// blocks below, in a fixed order that matches the INSERT column list
						// further down.
						cmd.CommandText = "UPDATE [dbo].[VProductCategory] SET ";

						// Every block below follows the same four steps: compare the property with
						// its underscore field, append the column assignment with a comma when
						// needed, bind the parameter, and set both flags. Example: if only
						// DesignFee and Tax differ, the text becomes UPDATE
						// [dbo].[VProductCategory] SET [DesignFee]=@DesignFee,[Tax]=@Tax followed
						// by the WHERE clause, and the command carries @DesignFee, @Tax and
						// @ProductCategoryID, plus @LastChangedDateTime when that value is set.
						if (this.ProjectID != this._projectID) {
							// ProjectID is the first candidate, so when it differs first is still
							// true and no comma is written. It is an ordinary updatable column
							// here, unlike ProductCategoryID, which only appears in the WHERE
							// clause.
							cmd.CommandText += (first ? "" : ",") + "[ProjectID]=@ProjectID";
							// The two-argument AddWithValue passes no SqlDbType or size, leaving
							// the parameter's type to SqlHelper and the value; the string columns
							// below use the typed overload instead.
							SqlHelper.AddWithValue(cmd, "@ProjectID", this.ProjectID);
							dataWasChanged = true;
							first = false;
						}

						// ZENLAVOProductCode uses the literal size 21 rather than a named
						// constant, and the insert path repeats that literal, so a change in the
						// column width has to be made in both places.
						if (this.ZENLAVOProductCode != this._zenlaVoProductCode) {
							cmd.CommandText += (first ? "" : ",") + "[ZENLAVOProductCode]=@ZENLAVOProductCode";
							// The raw property is what was compared above, but the value bound is
							// the output of EvalSqlString with the flags false and true, the same
							// call every string column uses on both paths.
							SqlHelper.AddWithValue(cmd, "@ZENLAVOProductCode", SqlDbType.VarChar, 21, EvalSqlString(false, true, this.ZENLAVOProductCode));
							dataWasChanged = true;
							first = false;
						}

						// Changes are detected on the raw property values, so two values that
						// EvalSqlString would turn into the same text still count as a change and
						// produce a write.
						if (this.ProductCategoryName != this._productCategoryName) {
							cmd.CommandText += (first ? "" : ",") + "[ProductCategoryName]=@ProductCategoryName";
							// PRODUCTCATEGORYNAME_SIZE sets the declared VarChar length of the
							// parameter; the insert path binds the same constant, so both
							// statements follow a change to it.
							SqlHelper.AddWithValue(cmd, "@ProductCategoryName", SqlDbType.VarChar, PRODUCTCATEGORYNAME_SIZE, EvalSqlString(false, true, this.ProductCategoryName));
							dataWasChanged = true;
							first = false;
						}

						// ProductCategoryType and PadTakeoffType follow the same typed-string
						// pattern as ProductCategoryName, each with its own _SIZE constant.
						if (this.ProductCategoryType != this._productCategoryType) {
							cmd.CommandText += (first ? "" : ",") + "[ProductCategoryType]=@ProductCategoryType";
							SqlHelper.AddWithValue(cmd, "@ProductCategoryType", SqlDbType.VarChar, PRODUCTCATEGORYTYPE_SIZE, EvalSqlString(false, true, this.ProductCategoryType));
							dataWasChanged = true;
							first = false;
						}

						if (this.PadTakeoffType != this._padTakeoffType) {
							cmd.CommandText += (first ? "" : ",") + "[PadTakeoffType]=@PadTakeoffType";
							SqlHelper.AddWithValue(cmd, "@PadTakeoffType", SqlDbType.VarChar, PADTAKEOFFTYPE_SIZE, EvalSqlString(false, true, this.PadTakeoffType));
							dataWasChanged = true;
							first = false;
						}

						// From Participation onward the untyped overload is used for every column
						// that is not bound as a string, so the blocks differ only in the name; a
						// renamed property must be changed in the comparison, the column text and
						// the parameter name together.
						if (this.Participation != this._participation) {
							cmd.CommandText += (first ? "" : ",") + "[Participation]=@Participation";
							// The parameter name must match the @Participation placeholder written
							// one line up exactly, or SQL Server rejects the statement because the
							// variable is undeclared.
							SqlHelper.AddWithValue(cmd, "@Participation", this.Participation);
							dataWasChanged = true;
							first = false;
						}

						// DesignFee, Deduct and TUDeduct are compared one at a time; when several
						// differ they all land in the same single statement, not one statement per
						// column.
						if (this.DesignFee != this._designFee) {
							cmd.CommandText += (first ? "" : ",") + "[DesignFee]=@DesignFee";
							SqlHelper.AddWithValue(cmd, "@DesignFee", this.DesignFee);
							dataWasChanged = true;
							first = false;
						}

						if (this.Deduct != this._deduct) {
							cmd.CommandText += (first ? "" : ",") + "[Deduct]=@Deduct";
							SqlHelper.AddWithValue(cmd, "@Deduct", this.Deduct);
							dataWasChanged = true;
							first = false;
						}

						if (this.TUDeduct != this._tUDeduct) {
							cmd.CommandText += (first ? "" : ",") + "[TUDeduct]=@TUDeduct";
							SqlHelper.AddWithValue(cmd, "@TUDeduct", this.TUDeduct);
							dataWasChanged = true;
							first = false;
						}

						if (this.SFIncrease != this._sFIncrease) {
							cmd.CommandText += (first ? "" : ",") + "[SFIncrease]=@SFIncrease";
							SqlHelper.AddWithValue(cmd, "@SFIncrease", this.SFIncrease);
							dataWasChanged = true;
							first = false;
						}

						// If SFIncrease and DiagSFIncrease both differ, both go into one SET list
						// as [SFIncrease]=@SFIncrease,[DiagSFIncrease]=@DiagSFIncrease, since
						// first is already false by this block.
						if (this.DiagSFIncrease != this._diagSFIncrease) {
							cmd.CommandText += (first ? "" : ",") + "[DiagSFIncrease]=@DiagSFIncrease";
							SqlHelper.AddWithValue(cmd, "@DiagSFIncrease", this.DiagSFIncrease);
							dataWasChanged = true;
							first = false;
						}

						// DiagDefaultLabor, DiagZENLAVODefLaborID and DiagFBAIncrease are tracked
						// independently of DefaultLabor, ZENLAVODefLaborID and the FBA columns
						// further down, even where the names pair up.
						if (this.DiagDefaultLabor != this._diagDefaultLabor) {
							cmd.CommandText += (first ? "" : ",") + "[DiagDefaultLabor]=@DiagDefaultLabor";
							SqlHelper.AddWithValue(cmd, "@DiagDefaultLabor", this.DiagDefaultLabor);
							dataWasChanged = true;
							first = false;
						}

						if (this.DiagZENLAVODefLaborID != this._diagZENLAVODefLaborID) {
							cmd.CommandText += (first ? "" : ",") + "[DiagZENLAVODefLaborID]=@DiagZENLAVODefLaborID";
							SqlHelper.AddWithValue(cmd, "@DiagZENLAVODefLaborID", this.DiagZENLAVODefLaborID);
							dataWasChanged = true;
							first = false;
						}

						if (this.DiagFBAIncrease != this._diagFBAIncrease) {
							cmd.CommandText += (first ? "" : ",") + "[DiagFBAIncrease]=@DiagFBAIncrease";
							SqlHelper.AddWithValue(cmd, "@DiagFBAIncrease", this.DiagFBAIncrease);
							dataWasChanged = true;
							first = false;
						}

						// FBAStdGP and FBAUpgGP are distinct columns from the FBAGPA and FBAGP1 to
						// FBAGP30 series written after the grout ID.
						if (this.FBAStdGP != this._fBAStdGP) {
							cmd.CommandText += (first ? "" : ",") + "[FBAStdGP]=@FBAStdGP";
							SqlHelper.AddWithValue(cmd, "@FBAStdGP", this.FBAStdGP);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAUpgGP != this._fBAUpgGP) {
							cmd.CommandText += (first ? "" : ",") + "[FBAUpgGP]=@FBAUpgGP";
							SqlHelper.AddWithValue(cmd, "@FBAUpgGP", this.FBAUpgGP);
							dataWasChanged = true;
							first = false;
						}

						// Tax and TaxPrcnt are separate columns with separate fields; a change in
						// TaxPrcnt alone writes only [TaxPrcnt].
						if (this.Tax != this._tax) {
							cmd.CommandText += (first ? "" : ",") + "[Tax]=@Tax";
							SqlHelper.AddWithValue(cmd, "@Tax", this.Tax);
							dataWasChanged = true;
							first = false;
						}

						if (this.TaxPrcnt != this._taxPrcnt) {
							cmd.CommandText += (first ? "" : ",") + "[TaxPrcnt]=@TaxPrcnt";
							SqlHelper.AddWithValue(cmd, "@TaxPrcnt", this.TaxPrcnt);
							dataWasChanged = true;
							first = false;
						}

						if (this.DefaultGP != this._defaultGP) {
							cmd.CommandText += (first ? "" : ",") + "[DefaultGP]=@DefaultGP";
							SqlHelper.AddWithValue(cmd, "@DefaultGP", this.DefaultGP);
							dataWasChanged = true;
							first = false;
						}

						// DefaultLabor is compared only with its own field; DiagDefaultLabor above
						// and the PatternNDefLbr columns below are not touched by a change here.
						if (this.DefaultLabor != this._defaultLabor) {
							cmd.CommandText += (first ? "" : ",") + "[DefaultLabor]=@DefaultLabor";
							SqlHelper.AddWithValue(cmd, "@DefaultLabor", this.DefaultLabor);
							dataWasChanged = true;
							first = false;
						}

						// The backing fields for the ZENLAVO names are spelled with the casing
						// _zenlaVo, so a text search for the property name in matching case will
						// not find them.
						if (this.ZENLAVODefLaborID != this._zenlaVoDefLaborID) {
							cmd.CommandText += (first ? "" : ",") + "[ZENLAVODefLaborID]=@ZENLAVODefLaborID";
							SqlHelper.AddWithValue(cmd, "@ZENLAVODefLaborID", this.ZENLAVODefLaborID);
							dataWasChanged = true;
							first = false;
						}

						if (this.UserInstalled != this._userInstalled) {
							cmd.CommandText += (first ? "" : ",") + "[UserInstalled]=@UserInstalled";
							SqlHelper.AddWithValue(cmd, "@UserInstalled", this.UserInstalled);
							dataWasChanged = true;
							first = false;
						}

						if (this.TUNone != this._tUNone) {
							cmd.CommandText += (first ? "" : ",") + "[TUNone]=@TUNone";
							SqlHelper.AddWithValue(cmd, "@TUNone", this.TUNone);
							dataWasChanged = true;
							first = false;
						}

						// Grout here is its own column, separate from ZENLAVOGrout, its ID columns
						// and GroutPC further down.
						if (this.Grout != this._grout) {
							cmd.CommandText += (first ? "" : ",") + "[Grout]=@Grout";
							SqlHelper.AddWithValue(cmd, "@Grout", this.Grout);
							dataWasChanged = true;
							first = false;
						}

						// Base, QuarterRound, Threshold, Reducer, StairNosing and TMolding each
						// have exactly one block, so no column can appear twice in the SET list in
						// one save.
						if (this.Base != this._base) {
							cmd.CommandText += (first ? "" : ",") + "[Base]=@Base";
							SqlHelper.AddWithValue(cmd, "@Base", this.Base);
							dataWasChanged = true;
							first = false;
						}

						if (this.QuarterRound != this._quarterRound) {
							cmd.CommandText += (first ? "" : ",") + "[QuarterRound]=@QuarterRound";
							SqlHelper.AddWithValue(cmd, "@QuarterRound", this.QuarterRound);
							dataWasChanged = true;
							first = false;
						}

						if (this.Threshold != this._threshold) {
							cmd.CommandText += (first ? "" : ",") + "[Threshold]=@Threshold";
							SqlHelper.AddWithValue(cmd, "@Threshold", this.Threshold);
							dataWasChanged = true;
							first = false;
						}

						if (this.Reducer != this._reducer) {
							cmd.CommandText += (first ? "" : ",") + "[Reducer]=@Reducer";
							SqlHelper.AddWithValue(cmd, "@Reducer", this.Reducer);
							dataWasChanged = true;
							first = false;
						}

						if (this.StairNosing != this._stairNosing) {
							cmd.CommandText += (first ? "" : ",") + "[StairNosing]=@StairNosing";
							SqlHelper.AddWithValue(cmd, "@StairNosing", this.StairNosing);
							dataWasChanged = true;
							first = false;
						}

						if (this.TMolding != this._tMolding) {
							cmd.CommandText += (first ? "" : ",") + "[TMolding]=@TMolding";
							SqlHelper.AddWithValue(cmd, "@TMolding", this.TMolding);
							dataWasChanged = true;
							first = false;
						}

						// OtherTrim1 to OtherTrim10 are ten fixed columns with no loop behind
						// them; an eleventh would need a new block here, a new column and
						// placeholder in the INSERT text and a new AddWithValue on the insert
						// path.
						if (this.OtherTrim1 != this._otherTrim1) {
							cmd.CommandText += (first ? "" : ",") + "[OtherTrim1]=@OtherTrim1";
							SqlHelper.AddWithValue(cmd, "@OtherTrim1", this.OtherTrim1);
							dataWasChanged = true;
							first = false;
						}

						if (this.OtherTrim2 != this._otherTrim2) {
							cmd.CommandText += (first ? "" : ",") + "[OtherTrim2]=@OtherTrim2";
							SqlHelper.AddWithValue(cmd, "@OtherTrim2", this.OtherTrim2);
							dataWasChanged = true;
							first = false;
						}

						if (this.OtherTrim3 != this._otherTrim3) {
							cmd.CommandText += (first ? "" : ",") + "[OtherTrim3]=@OtherTrim3";
							SqlHelper.AddWithValue(cmd, "@OtherTrim3", this.OtherTrim3);
							dataWasChanged = true;
							first = false;
						}

						if (this.OtherTrim4 != this._otherTrim4) {
							cmd.CommandText += (first ? "" : ",") + "[OtherTrim4]=@OtherTrim4";
							SqlHelper.AddWithValue(cmd, "@OtherTrim4", this.OtherTrim4);
							dataWasChanged = true;
							first = false;
						}

						if (this.OtherTrim5 != this._otherTrim5) {
							cmd.CommandText += (first ? "" : ",") + "[OtherTrim5]=@OtherTrim5";
							SqlHelper.AddWithValue(cmd, "@OtherTrim5", this.OtherTrim5);
							dataWasChanged = true;
							first = false;
						}

						if (this.OtherTrim6 != this._otherTrim6) {
							cmd.CommandText += (first ? "" : ",") + "[OtherTrim6]=@OtherTrim6";
							SqlHelper.AddWithValue(cmd, "@OtherTrim6", this.OtherTrim6);
							dataWasChanged = true;
							first = false;
						}

						if (this.OtherTrim7 != this._otherTrim7) {
							cmd.CommandText += (first ? "" : ",") + "[OtherTrim7]=@OtherTrim7";
							SqlHelper.AddWithValue(cmd, "@OtherTrim7", this.OtherTrim7);
							dataWasChanged = true;
							first = false;
						}

						if (this.OtherTrim8 != this._otherTrim8) {
							cmd.CommandText += (first ? "" : ",") + "[OtherTrim8]=@OtherTrim8";
							SqlHelper.AddWithValue(cmd, "@OtherTrim8", this.OtherTrim8);
							dataWasChanged = true;
							first = false;
						}

						if (this.OtherTrim9 != this._otherTrim9) {
							cmd.CommandText += (first ? "" : ",") + "[OtherTrim9]=@OtherTrim9";
							SqlHelper.AddWithValue(cmd, "@OtherTrim9", this.OtherTrim9);
							dataWasChanged = true;
							first = false;
						}

						if (this.OtherTrim10 != this._otherTrim10) {
							cmd.CommandText += (first ? "" : ",") + "[OtherTrim10]=@OtherTrim10";
							SqlHelper.AddWithValue(cmd, "@OtherTrim10", this.OtherTrim10);
							dataWasChanged = true;
							first = false;
						}

						// Pad is written on its own and is not linked in this method to
						// PadTakeoffType or PadOrderQtyPrcnt, which have their own blocks.
						if (this.Pad != this._pad) {
							cmd.CommandText += (first ? "" : ",") + "[Pad]=@Pad";
							SqlHelper.AddWithValue(cmd, "@Pad", this.Pad);
							dataWasChanged = true;
							first = false;
						}

						// The W-prefixed group (WHardiBacker, WVinylMembrane, WParticleBoard,
						// WOtherUnder1 to WOtherUnder5) is mirrored by a C-prefixed group of the
						// same eight columns below; the two groups share no fields.
						if (this.WHardiBacker != this._wHardiBacker) {
							cmd.CommandText += (first ? "" : ",") + "[WHardiBacker]=@WHardiBacker";
							SqlHelper.AddWithValue(cmd, "@WHardiBacker", this.WHardiBacker);
							dataWasChanged = true;
							first = false;
						}

						if (this.WVinylMembrane != this._wVinylMembrane) {
							cmd.CommandText += (first ? "" : ",") + "[WVinylMembrane]=@WVinylMembrane";
							SqlHelper.AddWithValue(cmd, "@WVinylMembrane", this.WVinylMembrane);
							dataWasChanged = true;
							first = false;
						}

						if (this.WParticleBoard != this._wParticleBoard) {
							cmd.CommandText += (first ? "" : ",") + "[WParticleBoard]=@WParticleBoard";
							SqlHelper.AddWithValue(cmd, "@WParticleBoard", this.WParticleBoard);
							dataWasChanged = true;
							first = false;
						}

						if (this.WOtherUnder1 != this._wOtherUnder1) {
							cmd.CommandText += (first ? "" : ",") + "[WOtherUnder1]=@WOtherUnder1";
							SqlHelper.AddWithValue(cmd, "@WOtherUnder1", this.WOtherUnder1);
							dataWasChanged = true;
							first = false;
						}

						if (this.WOtherUnder2 != this._wOtherUnder2) {
							cmd.CommandText += (first ? "" : ",") + "[WOtherUnder2]=@WOtherUnder2";
							SqlHelper.AddWithValue(cmd, "@WOtherUnder2", this.WOtherUnder2);
							dataWasChanged = true;
							first = false;
						}

						if (this.WOtherUnder3 != this._wOtherUnder3) {
							cmd.CommandText += (first ? "" : ",") + "[WOtherUnder3]=@WOtherUnder3";
							SqlHelper.AddWithValue(cmd, "@WOtherUnder3", this.WOtherUnder3);
							dataWasChanged = true;
							first = false;
						}

						if (this.WOtherUnder4 != this._wOtherUnder4) {
							cmd.CommandText += (first ? "" : ",") + "[WOtherUnder4]=@WOtherUnder4";
							SqlHelper.AddWithValue(cmd, "@WOtherUnder4", this.WOtherUnder4);
							dataWasChanged = true;
							first = false;
						}

						if (this.WOtherUnder5 != this._wOtherUnder5) {
							cmd.CommandText += (first ? "" : ",") + "[WOtherUnder5]=@WOtherUnder5";
							SqlHelper.AddWithValue(cmd, "@WOtherUnder5", this.WOtherUnder5);
							dataWasChanged = true;
							first = false;
						}

						// The C-prefixed group repeats the W group's eight columns in the same
						// order, so a column added to one group does not appear in the other
						// unless it is added there too.
						if (this.CHardiBacker != this._cHardiBacker) {
							cmd.CommandText += (first ? "" : ",") + "[CHardiBacker]=@CHardiBacker";
							SqlHelper.AddWithValue(cmd, "@CHardiBacker", this.CHardiBacker);
							dataWasChanged = true;
							first = false;
						}

						if (this.CVinylMembrane != this._cVinylMembrane) {
							cmd.CommandText += (first ? "" : ",") + "[CVinylMembrane]=@CVinylMembrane";
							SqlHelper.AddWithValue(cmd, "@CVinylMembrane", this.CVinylMembrane);
							dataWasChanged = true;
							first = false;
						}

						if (this.CParticleBoard != this._cParticleBoard) {
							cmd.CommandText += (first ? "" : ",") + "[CParticleBoard]=@CParticleBoard";
							SqlHelper.AddWithValue(cmd, "@CParticleBoard", this.CParticleBoard);
							dataWasChanged = true;
							first = false;
						}

						if (this.COtherUnder1 != this._cOtherUnder1) {
							cmd.CommandText += (first ? "" : ",") + "[COtherUnder1]=@COtherUnder1";
							SqlHelper.AddWithValue(cmd, "@COtherUnder1", this.COtherUnder1);
							dataWasChanged = true;
							first = false;
						}

						if (this.COtherUnder2 != this._cOtherUnder2) {
							cmd.CommandText += (first ? "" : ",") + "[COtherUnder2]=@COtherUnder2";
							SqlHelper.AddWithValue(cmd, "@COtherUnder2", this.COtherUnder2);
							dataWasChanged = true;
							first = false;
						}

						if (this.COtherUnder3 != this._cOtherUnder3) {
							cmd.CommandText += (first ? "" : ",") + "[COtherUnder3]=@COtherUnder3";
							SqlHelper.AddWithValue(cmd, "@COtherUnder3", this.COtherUnder3);
							dataWasChanged = true;
							first = false;
						}

						if (this.COtherUnder4 != this._cOtherUnder4) {
							cmd.CommandText += (first ? "" : ",") + "[COtherUnder4]=@COtherUnder4";
							SqlHelper.AddWithValue(cmd, "@COtherUnder4", this.COtherUnder4);
							dataWasChanged = true;
							first = false;
						}

						if (this.COtherUnder5 != this._cOtherUnder5) {
							cmd.CommandText += (first ? "" : ",") + "[COtherUnder5]=@COtherUnder5";
							SqlHelper.AddWithValue(cmd, "@COtherUnder5", this.COtherUnder5);
							dataWasChanged = true;
							first = false;
						}

						// ManualDeduct is written independently of Deduct and TUDeduct near the
						// top; nothing in this method keeps those values consistent with each
						// other.
						if (this.ManualDeduct != this._manualDeduct) {
							cmd.CommandText += (first ? "" : ",") + "[ManualDeduct]=@ManualDeduct";
							SqlHelper.AddWithValue(cmd, "@ManualDeduct", this.ManualDeduct);
							dataWasChanged = true;
							first = false;
						}

						// EstInstallDate goes through the untyped overload like the numeric
						// columns, so its SQL type is not declared here; LastChangedDateTime, by
						// contrast, never enters the SET list and only filters the row.
						if (this.EstInstallDate != this._estInstallDate) {
							cmd.CommandText += (first ? "" : ",") + "[EstInstallDate]=@EstInstallDate";
							SqlHelper.AddWithValue(cmd, "@EstInstallDate", this.EstInstallDate);
							dataWasChanged = true;
							first = false;
						}

						// GrpStd and GrpA open a run of thirty-two string columns (GrpStd, GrpA,
						// Grp1 to Grp30), each bound as VarChar with its own _SIZE constant, so
						// the widths can differ from one column to the next.
						if (this.GrpStd != this._grpStd) {
							cmd.CommandText += (first ? "" : ",") + "[GrpStd]=@GrpStd";
							SqlHelper.AddWithValue(cmd, "@GrpStd", SqlDbType.VarChar, GRPSTD_SIZE, EvalSqlString(false, true, this.GrpStd));
							dataWasChanged = true;
							first = false;
						}

						if (this.GrpA != this._grpA) {
							cmd.CommandText += (first ? "" : ",") + "[GrpA]=@GrpA";
							SqlHelper.AddWithValue(cmd, "@GrpA", SqlDbType.VarChar, GRPA_SIZE, EvalSqlString(false, true, this.GrpA));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp1 != this._grp1) {
							cmd.CommandText += (first ? "" : ",") + "[Grp1]=@Grp1";
							SqlHelper.AddWithValue(cmd, "@Grp1", SqlDbType.VarChar, GRP1_SIZE, EvalSqlString(false, true, this.Grp1));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp2 != this._grp2) {
							cmd.CommandText += (first ? "" : ",") + "[Grp2]=@Grp2";
							SqlHelper.AddWithValue(cmd, "@Grp2", SqlDbType.VarChar, GRP2_SIZE, EvalSqlString(false, true, this.Grp2));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp3 != this._grp3) {
							cmd.CommandText += (first ? "" : ",") + "[Grp3]=@Grp3";
							SqlHelper.AddWithValue(cmd, "@Grp3", SqlDbType.VarChar, GRP3_SIZE, EvalSqlString(false, true, this.Grp3));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp4 != this._grp4) {
							cmd.CommandText += (first ? "" : ",") + "[Grp4]=@Grp4";
							SqlHelper.AddWithValue(cmd, "@Grp4", SqlDbType.VarChar, GRP4_SIZE, EvalSqlString(false, true, this.Grp4));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp5 != this._grp5) {
							cmd.CommandText += (first ? "" : ",") + "[Grp5]=@Grp5";
							SqlHelper.AddWithValue(cmd, "@Grp5", SqlDbType.VarChar, GRP5_SIZE, EvalSqlString(false, true, this.Grp5));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp6 != this._grp6) {
							cmd.CommandText += (first ? "" : ",") + "[Grp6]=@Grp6";
							SqlHelper.AddWithValue(cmd, "@Grp6", SqlDbType.VarChar, GRP6_SIZE, EvalSqlString(false, true, this.Grp6));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp7 != this._grp7) {
							cmd.CommandText += (first ? "" : ",") + "[Grp7]=@Grp7";
							SqlHelper.AddWithValue(cmd, "@Grp7", SqlDbType.VarChar, GRP7_SIZE, EvalSqlString(false, true, this.Grp7));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp8 != this._grp8) {
							cmd.CommandText += (first ? "" : ",") + "[Grp8]=@Grp8";
							SqlHelper.AddWithValue(cmd, "@Grp8", SqlDbType.VarChar, GRP8_SIZE, EvalSqlString(false, true, this.Grp8));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp9 != this._grp9) {
							cmd.CommandText += (first ? "" : ",") + "[Grp9]=@Grp9";
							SqlHelper.AddWithValue(cmd, "@Grp9", SqlDbType.VarChar, GRP9_SIZE, EvalSqlString(false, true, this.Grp9));
							dataWasChanged = true;
							first = false;
						}

						// The Grp blocks run in numeric order, matching the INSERT column list, so
						// one path can be checked against the other column by column.
						if (this.Grp10 != this._grp10) {
							cmd.CommandText += (first ? "" : ",") + "[Grp10]=@Grp10";
							SqlHelper.AddWithValue(cmd, "@Grp10", SqlDbType.VarChar, GRP10_SIZE, EvalSqlString(false, true, this.Grp10));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp11 != this._grp11) {
							cmd.CommandText += (first ? "" : ",") + "[Grp11]=@Grp11";
							SqlHelper.AddWithValue(cmd, "@Grp11", SqlDbType.VarChar, GRP11_SIZE, EvalSqlString(false, true, this.Grp11));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp12 != this._grp12) {
							cmd.CommandText += (first ? "" : ",") + "[Grp12]=@Grp12";
							SqlHelper.AddWithValue(cmd, "@Grp12", SqlDbType.VarChar, GRP12_SIZE, EvalSqlString(false, true, this.Grp12));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp13 != this._grp13) {
							cmd.CommandText += (first ? "" : ",") + "[Grp13]=@Grp13";
							SqlHelper.AddWithValue(cmd, "@Grp13", SqlDbType.VarChar, GRP13_SIZE, EvalSqlString(false, true, this.Grp13));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp14 != this._grp14) {
							cmd.CommandText += (first ? "" : ",") + "[Grp14]=@Grp14";
							SqlHelper.AddWithValue(cmd, "@Grp14", SqlDbType.VarChar, GRP14_SIZE, EvalSqlString(false, true, this.Grp14));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp15 != this._grp15) {
							cmd.CommandText += (first ? "" : ",") + "[Grp15]=@Grp15";
							SqlHelper.AddWithValue(cmd, "@Grp15", SqlDbType.VarChar, GRP15_SIZE, EvalSqlString(false, true, this.Grp15));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp16 != this._grp16) {
							cmd.CommandText += (first ? "" : ",") + "[Grp16]=@Grp16";
							SqlHelper.AddWithValue(cmd, "@Grp16", SqlDbType.VarChar, GRP16_SIZE, EvalSqlString(false, true, this.Grp16));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp17 != this._grp17) {
							cmd.CommandText += (first ? "" : ",") + "[Grp17]=@Grp17";
							SqlHelper.AddWithValue(cmd, "@Grp17", SqlDbType.VarChar, GRP17_SIZE, EvalSqlString(false, true, this.Grp17));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp18 != this._grp18) {
							cmd.CommandText += (first ? "" : ",") + "[Grp18]=@Grp18";
							SqlHelper.AddWithValue(cmd, "@Grp18", SqlDbType.VarChar, GRP18_SIZE, EvalSqlString(false, true, this.Grp18));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp19 != this._grp19) {
							cmd.CommandText += (first ? "" : ",") + "[Grp19]=@Grp19";
							SqlHelper.AddWithValue(cmd, "@Grp19", SqlDbType.VarChar, GRP19_SIZE, EvalSqlString(false, true, this.Grp19));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp20 != this._grp20) {
							cmd.CommandText += (first ? "" : ",") + "[Grp20]=@Grp20";
							SqlHelper.AddWithValue(cmd, "@Grp20", SqlDbType.VarChar, GRP20_SIZE, EvalSqlString(false, true, this.Grp20));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp21 != this._grp21) {
							cmd.CommandText += (first ? "" : ",") + "[Grp21]=@Grp21";
							SqlHelper.AddWithValue(cmd, "@Grp21", SqlDbType.VarChar, GRP21_SIZE, EvalSqlString(false, true, this.Grp21));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp22 != this._grp22) {
							cmd.CommandText += (first ? "" : ",") + "[Grp22]=@Grp22";
							SqlHelper.AddWithValue(cmd, "@Grp22", SqlDbType.VarChar, GRP22_SIZE, EvalSqlString(false, true, this.Grp22));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp23 != this._grp23) {
							cmd.CommandText += (first ? "" : ",") + "[Grp23]=@Grp23";
							SqlHelper.AddWithValue(cmd, "@Grp23", SqlDbType.VarChar, GRP23_SIZE, EvalSqlString(false, true, this.Grp23));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp24 != this._grp24) {
							cmd.CommandText += (first ? "" : ",") + "[Grp24]=@Grp24";
							SqlHelper.AddWithValue(cmd, "@Grp24", SqlDbType.VarChar, GRP24_SIZE, EvalSqlString(false, true, this.Grp24));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp25 != this._grp25) {
							cmd.CommandText += (first ? "" : ",") + "[Grp25]=@Grp25";
							SqlHelper.AddWithValue(cmd, "@Grp25", SqlDbType.VarChar, GRP25_SIZE, EvalSqlString(false, true, this.Grp25));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp26 != this._grp26) {
							cmd.CommandText += (first ? "" : ",") + "[Grp26]=@Grp26";
							SqlHelper.AddWithValue(cmd, "@Grp26", SqlDbType.VarChar, GRP26_SIZE, EvalSqlString(false, true, this.Grp26));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp27 != this._grp27) {
							cmd.CommandText += (first ? "" : ",") + "[Grp27]=@Grp27";
							SqlHelper.AddWithValue(cmd, "@Grp27", SqlDbType.VarChar, GRP27_SIZE, EvalSqlString(false, true, this.Grp27));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp28 != this._grp28) {
							cmd.CommandText += (first ? "" : ",") + "[Grp28]=@Grp28";
							SqlHelper.AddWithValue(cmd, "@Grp28", SqlDbType.VarChar, GRP28_SIZE, EvalSqlString(false, true, this.Grp28));
							dataWasChanged = true;
							first = false;
						}

						if (this.Grp29 != this._grp29) {
							cmd.CommandText += (first ? "" : ",") + "[Grp29]=@Grp29";
							SqlHelper.AddWithValue(cmd, "@Grp29", SqlDbType.VarChar, GRP29_SIZE, EvalSqlString(false, true, this.Grp29));
							dataWasChanged = true;
							first = false;
						}

						// Grp30 is the last of the Grp series; the grout name and ID pair follows
						// before the FBAGP series starts.
						if (this.Grp30 != this._grp30) {
							cmd.CommandText += (first ? "" : ",") + "[Grp30]=@Grp30";
							SqlHelper.AddWithValue(cmd, "@Grp30", SqlDbType.VarChar, GRP30_SIZE, EvalSqlString(false, true, this.Grp30));
							dataWasChanged = true;
							first = false;
						}

						// The grout name columns (ZENLAVOGrout and ZENLAVOGrout2 to 4) are
						// VarChar 80. Their ID columns go through the untyped overload.
						if (this.ZENLAVOGrout != this._zenlaVoGrout) {
							cmd.CommandText += (first ? "" : ",") + "[ZENLAVOGrout]=@ZENLAVOGrout";
							// The same literal 80 appears in eight AddWithValue calls, four here
							// for ZENLAVOGrout to ZENLAVOGrout4 and four on the insert path, so a
							// width change has to reach all of them.
							SqlHelper.AddWithValue(cmd, "@ZENLAVOGrout", SqlDbType.VarChar, 80, EvalSqlString(false, true, this.ZENLAVOGrout));
							dataWasChanged = true;
							first = false;
						}

						// ZENLAVOGroutID is compared separately from ZENLAVOGrout, so a new ID
						// with an unchanged name writes only the ID column, and the reverse also
						// holds.
						if (this.ZENLAVOGroutID != this._zenlaVoGroutID) {
							cmd.CommandText += (first ? "" : ",") + "[ZENLAVOGroutID]=@ZENLAVOGroutID";
							SqlHelper.AddWithValue(cmd, "@ZENLAVOGroutID", this.ZENLAVOGroutID);
							dataWasChanged = true;
							first = false;
						}

						// FBAGPA and FBAGP1 to FBAGP30 are thirty-one columns bound with the
						// untyped overload, laid out like the Grp series with the A column first
						// and then 1 to 30.
						if (this.FBAGPA != this._fBAGPA) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGPA]=@FBAGPA";
							SqlHelper.AddWithValue(cmd, "@FBAGPA", this.FBAGPA);
							dataWasChanged = true;
							first = false;
						}

						// Example: if FBAGP1 is the only change in the whole object, first is
						// still true here, so the statement becomes UPDATE
						// [dbo].[VProductCategory] SET [FBAGP1]=@FBAGP1 followed by the WHERE
						// clause, with no comma anywhere in the SET list.
						if (this.FBAGP1 != this._fBAGP1) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP1]=@FBAGP1";
							SqlHelper.AddWithValue(cmd, "@FBAGP1", this.FBAGP1);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP2 != this._fBAGP2) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP2]=@FBAGP2";
							SqlHelper.AddWithValue(cmd, "@FBAGP2", this.FBAGP2);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP3 != this._fBAGP3) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP3]=@FBAGP3";
							SqlHelper.AddWithValue(cmd, "@FBAGP3", this.FBAGP3);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP4 != this._fBAGP4) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP4]=@FBAGP4";
							SqlHelper.AddWithValue(cmd, "@FBAGP4", this.FBAGP4);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP5 != this._fBAGP5) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP5]=@FBAGP5";
							SqlHelper.AddWithValue(cmd, "@FBAGP5", this.FBAGP5);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP6 != this._fBAGP6) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP6]=@FBAGP6";
							SqlHelper.AddWithValue(cmd, "@FBAGP6", this.FBAGP6);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP7 != this._fBAGP7) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP7]=@FBAGP7";
							SqlHelper.AddWithValue(cmd, "@FBAGP7", this.FBAGP7);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP8 != this._fBAGP8) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP8]=@FBAGP8";
							SqlHelper.AddWithValue(cmd, "@FBAGP8", this.FBAGP8);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP9 != this._fBAGP9) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP9]=@FBAGP9";
							SqlHelper.AddWithValue(cmd, "@FBAGP9", this.FBAGP9);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP10 != this._fBAGP10) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP10]=@FBAGP10";
							SqlHelper.AddWithValue(cmd, "@FBAGP10", this.FBAGP10);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP11 != this._fBAGP11) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP11]=@FBAGP11";
							SqlHelper.AddWithValue(cmd, "@FBAGP11", this.FBAGP11);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP12 != this._fBAGP12) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP12]=@FBAGP12";
							SqlHelper.AddWithValue(cmd, "@FBAGP12", this.FBAGP12);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP13 != this._fBAGP13) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP13]=@FBAGP13";
							SqlHelper.AddWithValue(cmd, "@FBAGP13", this.FBAGP13);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP14 != this._fBAGP14) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP14]=@FBAGP14";
							SqlHelper.AddWithValue(cmd, "@FBAGP14", this.FBAGP14);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP15 != this._fBAGP15) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP15]=@FBAGP15";
							SqlHelper.AddWithValue(cmd, "@FBAGP15", this.FBAGP15);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP16 != this._fBAGP16) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP16]=@FBAGP16";
							SqlHelper.AddWithValue(cmd, "@FBAGP16", this.FBAGP16);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP17 != this._fBAGP17) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP17]=@FBAGP17";
							SqlHelper.AddWithValue(cmd, "@FBAGP17", this.FBAGP17);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP18 != this._fBAGP18) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP18]=@FBAGP18";
							SqlHelper.AddWithValue(cmd, "@FBAGP18", this.FBAGP18);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP19 != this._fBAGP19) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP19]=@FBAGP19";
							SqlHelper.AddWithValue(cmd, "@FBAGP19", this.FBAGP19);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP20 != this._fBAGP20) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP20]=@FBAGP20";
							SqlHelper.AddWithValue(cmd, "@FBAGP20", this.FBAGP20);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP21 != this._fBAGP21) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP21]=@FBAGP21";
							SqlHelper.AddWithValue(cmd, "@FBAGP21", this.FBAGP21);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP22 != this._fBAGP22) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP22]=@FBAGP22";
							SqlHelper.AddWithValue(cmd, "@FBAGP22", this.FBAGP22);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP23 != this._fBAGP23) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP23]=@FBAGP23";
							SqlHelper.AddWithValue(cmd, "@FBAGP23", this.FBAGP23);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP24 != this._fBAGP24) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP24]=@FBAGP24";
							SqlHelper.AddWithValue(cmd, "@FBAGP24", this.FBAGP24);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP25 != this._fBAGP25) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP25]=@FBAGP25";
							SqlHelper.AddWithValue(cmd, "@FBAGP25", this.FBAGP25);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP26 != this._fBAGP26) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP26]=@FBAGP26";
							SqlHelper.AddWithValue(cmd, "@FBAGP26", this.FBAGP26);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP27 != this._fBAGP27) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP27]=@FBAGP27";
							SqlHelper.AddWithValue(cmd, "@FBAGP27", this.FBAGP27);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP28 != this._fBAGP28) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP28]=@FBAGP28";
							SqlHelper.AddWithValue(cmd, "@FBAGP28", this.FBAGP28);
							dataWasChanged = true;
							first = false;
						}

						if (this.FBAGP29 != this._fBAGP29) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP29]=@FBAGP29";
							SqlHelper.AddWithValue(cmd, "@FBAGP29", this.FBAGP29);
							dataWasChanged = true;
							first = false;
						}

						// FBAGP30 closes its series; PRTCPTNA and PRTCPTN1 to PRTCPTN30 follow
						// with the same A-then-numbers layout.
						if (this.FBAGP30 != this._fBAGP30) {
							cmd.CommandText += (first ? "" : ",") + "[FBAGP30]=@FBAGP30";
							SqlHelper.AddWithValue(cmd, "@FBAGP30", this.FBAGP30);
							dataWasChanged = true;
							first = false;
						}

						// PRTCPTNA and PRTCPTN1 to PRTCPTN30 are thirty-one separately tracked
						// columns; a change to several of them in one edit still produces a single
						// UPDATE statement.
						if (this.PRTCPTNA != this._pRTCPTNA) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTNA]=@PRTCPTNA";
							SqlHelper.AddWithValue(cmd, "@PRTCPTNA", this.PRTCPTNA);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN1 != this._pRTCPTN1) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN1]=@PRTCPTN1";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN1", this.PRTCPTN1);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN2 != this._pRTCPTN2) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN2]=@PRTCPTN2";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN2", this.PRTCPTN2);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN3 != this._pRTCPTN3) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN3]=@PRTCPTN3";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN3", this.PRTCPTN3);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN4 != this._pRTCPTN4) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN4]=@PRTCPTN4";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN4", this.PRTCPTN4);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN5 != this._pRTCPTN5) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN5]=@PRTCPTN5";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN5", this.PRTCPTN5);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN6 != this._pRTCPTN6) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN6]=@PRTCPTN6";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN6", this.PRTCPTN6);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN7 != this._pRTCPTN7) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN7]=@PRTCPTN7";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN7", this.PRTCPTN7);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN8 != this._pRTCPTN8) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN8]=@PRTCPTN8";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN8", this.PRTCPTN8);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN9 != this._pRTCPTN9) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN9]=@PRTCPTN9";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN9", this.PRTCPTN9);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN10 != this._pRTCPTN10) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN10]=@PRTCPTN10";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN10", this.PRTCPTN10);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN11 != this._pRTCPTN11) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN11]=@PRTCPTN11";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN11", this.PRTCPTN11);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN12 != this._pRTCPTN12) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN12]=@PRTCPTN12";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN12", this.PRTCPTN12);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN13 != this._pRTCPTN13) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN13]=@PRTCPTN13";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN13", this.PRTCPTN13);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN14 != this._pRTCPTN14) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN14]=@PRTCPTN14";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN14", this.PRTCPTN14);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN15 != this._pRTCPTN15) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN15]=@PRTCPTN15";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN15", this.PRTCPTN15);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN16 != this._pRTCPTN16) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN16]=@PRTCPTN16";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN16", this.PRTCPTN16);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN17 != this._pRTCPTN17) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN17]=@PRTCPTN17";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN17", this.PRTCPTN17);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN18 != this._pRTCPTN18) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN18]=@PRTCPTN18";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN18", this.PRTCPTN18);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN19 != this._pRTCPTN19) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN19]=@PRTCPTN19";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN19", this.PRTCPTN19);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN20 != this._pRTCPTN20) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN20]=@PRTCPTN20";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN20", this.PRTCPTN20);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN21 != this._pRTCPTN21) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN21]=@PRTCPTN21";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN21", this.PRTCPTN21);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN22 != this._pRTCPTN22) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN22]=@PRTCPTN22";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN22", this.PRTCPTN22);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN23 != this._pRTCPTN23) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN23]=@PRTCPTN23";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN23", this.PRTCPTN23);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN24 != this._pRTCPTN24) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN24]=@PRTCPTN24";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN24", this.PRTCPTN24);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN25 != this._pRTCPTN25) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN25]=@PRTCPTN25";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN25", this.PRTCPTN25);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN26 != this._pRTCPTN26) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN26]=@PRTCPTN26";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN26", this.PRTCPTN26);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN27 != this._pRTCPTN27) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN27]=@PRTCPTN27";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN27", this.PRTCPTN27);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN28 != this._pRTCPTN28) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN28]=@PRTCPTN28";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN28", this.PRTCPTN28);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN29 != this._pRTCPTN29) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN29]=@PRTCPTN29";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN29", this.PRTCPTN29);
							dataWasChanged = true;
							first = false;
						}

						if (this.PRTCPTN30 != this._pRTCPTN30) {
							cmd.CommandText += (first ? "" : ",") + "[PRTCPTN30]=@PRTCPTN30";
							SqlHelper.AddWithValue(cmd, "@PRTCPTN30", this.PRTCPTN30);
							dataWasChanged = true;
							first = false;
						}

						// ZENLAVOGrout2, 3 and 4 each sit next to their ID column, in the same
						// order as on the INSERT path.
						if (this.ZENLAVOGrout2 != this._zenlaVoGrout2) {
							cmd.CommandText += (first ? "" : ",") + "[ZENLAVOGrout2]=@ZENLAVOGrout2";
							SqlHelper.AddWithValue(cmd, "@ZENLAVOGrout2", SqlDbType.VarChar, 80, EvalSqlString(false, true, this.ZENLAVOGrout2));
							dataWasChanged = true;
							first = false;
						}

						// Each name and ID is compared on its own; when both differ, two
						// assignments are appended, name first, with a comma between them.
						if (this.ZENLAVOGrout2ID != this._zenlaVoGrout2ID) {
							cmd.CommandText += (first ? "" : ",") + "[ZENLAVOGrout2ID]=@ZENLAVOGrout2ID";
							SqlHelper.AddWithValue(cmd, "@ZENLAVOGrout2ID", this.ZENLAVOGrout2ID);
							dataWasChanged = true;
							first = false;
						}

						if (this.ZENLAVOGrout3 != this._zenlaVoGrout3) {
							cmd.CommandText += (first ? "" : ",") + "[ZENLAVOGrout3]=@ZENLAVOGrout3";
							SqlHelper.AddWithValue(cmd, "@ZENLAVOGrout3", SqlDbType.VarChar, 80, EvalSqlString(false, true, this.ZENLAVOGrout3));
							dataWasChanged = true;
							first = false;
						}

						if (this.ZENLAVOGrout3ID != this._zenlaVoGrout3ID) {
							cmd.CommandText += (first ? "" : ",") + "[ZENLAVOGrout3ID]=@ZENLAVOGrout3ID";
							SqlHelper.AddWithValue(cmd, "@ZENLAVOGrout3ID", this.ZENLAVOGrout3ID);
							dataWasChanged = true;
							first = false;
						}

						if (this.ZENLAVOGrout4 != this._zenlaVoGrout4) {
							cmd.CommandText += (first ? "" : ",") + "[ZENLAVOGrout4]=@ZENLAVOGrout4";
							SqlHelper.AddWithValue(cmd, "@ZENLAVOGrout4", SqlDbType.VarChar, 80, EvalSqlString(false, true, this.ZENLAVOGrout4));
							dataWasChanged = true;
							first = false;
						}

						if (this.ZENLAVOGrout4ID != this._zenlaVoGrout4ID) {
							cmd.CommandText += (first ? "" : ",") + "[ZENLAVOGrout4ID]=@ZENLAVOGrout4ID";
							SqlHelper.AddWithValue(cmd, "@ZENLAVOGrout4ID", this.ZENLAVOGrout4ID);
							dataWasChanged = true;
							first = false;
						}

						// Pattern1Name to Pattern3Name are typed VarChar strings with their own
						// _SIZE constants; Pattern4Name is handled much later, after OELabor, in
						// both statements.
						if (this.Pattern1Name != this._pattern1Name) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern1Name]=@Pattern1Name";
							SqlHelper.AddWithValue(cmd, "@Pattern1Name", SqlDbType.VarChar, PATTERN1NAME_SIZE, EvalSqlString(false, true, this.Pattern1Name));
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern2Name != this._pattern2Name) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern2Name]=@Pattern2Name";
							SqlHelper.AddWithValue(cmd, "@Pattern2Name", SqlDbType.VarChar, PATTERN2NAME_SIZE, EvalSqlString(false, true, this.Pattern2Name));
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern3Name != this._pattern3Name) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern3Name]=@Pattern3Name";
							SqlHelper.AddWithValue(cmd, "@Pattern3Name", SqlDbType.VarChar, PATTERN3NAME_SIZE, EvalSqlString(false, true, this.Pattern3Name));
							dataWasChanged = true;
							first = false;
						}

						// The numeric pattern settings are grouped by kind, not by pattern number:
						// all three Inc columns, then the three DefLbr, then the RFMSID and FBAInc
						// triples.
						if (this.Pattern1Inc != this._pattern1Inc) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern1Inc]=@Pattern1Inc";
							SqlHelper.AddWithValue(cmd, "@Pattern1Inc", this.Pattern1Inc);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern2Inc != this._pattern2Inc) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern2Inc]=@Pattern2Inc";
							SqlHelper.AddWithValue(cmd, "@Pattern2Inc", this.Pattern2Inc);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern3Inc != this._pattern3Inc) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern3Inc]=@Pattern3Inc";
							SqlHelper.AddWithValue(cmd, "@Pattern3Inc", this.Pattern3Inc);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern1DefLbr != this._pattern1DefLbr) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern1DefLbr]=@Pattern1DefLbr";
							SqlHelper.AddWithValue(cmd, "@Pattern1DefLbr", this.Pattern1DefLbr);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern2DefLbr != this._pattern2DefLbr) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern2DefLbr]=@Pattern2DefLbr";
							SqlHelper.AddWithValue(cmd, "@Pattern2DefLbr", this.Pattern2DefLbr);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern3DefLbr != this._pattern3DefLbr) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern3DefLbr]=@Pattern3DefLbr";
							SqlHelper.AddWithValue(cmd, "@Pattern3DefLbr", this.Pattern3DefLbr);
							dataWasChanged = true;
							first = false;
						}

						// Each pattern's RFMSID is compared with its own field and bound untyped,
						// so one pattern's value can change without writing the others.
						if (this.Pattern1DefLbrRFMSID != this._pattern1DefLbrRFMSID) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern1DefLbrRFMSID]=@Pattern1DefLbrRFMSID";
							SqlHelper.AddWithValue(cmd, "@Pattern1DefLbrRFMSID", this.Pattern1DefLbrRFMSID);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern2DefLbrRFMSID != this._pattern2DefLbrRFMSID) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern2DefLbrRFMSID]=@Pattern2DefLbrRFMSID";
							SqlHelper.AddWithValue(cmd, "@Pattern2DefLbrRFMSID", this.Pattern2DefLbrRFMSID);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern3DefLbrRFMSID != this._pattern3DefLbrRFMSID) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern3DefLbrRFMSID]=@Pattern3DefLbrRFMSID";
							SqlHelper.AddWithValue(cmd, "@Pattern3DefLbrRFMSID", this.Pattern3DefLbrRFMSID);
							dataWasChanged = true;
							first = false;
						}

						// Pattern1FBAInc to Pattern3FBAInc close the first pattern group; the
						// fourth pattern's FBAInc is written after Pattern4DefLbrRFMSID.
						if (this.Pattern1FBAInc != this._pattern1FBAInc) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern1FBAInc]=@Pattern1FBAInc";
							SqlHelper.AddWithValue(cmd, "@Pattern1FBAInc", this.Pattern1FBAInc);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern2FBAInc != this._pattern2FBAInc) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern2FBAInc]=@Pattern2FBAInc";
							SqlHelper.AddWithValue(cmd, "@Pattern2FBAInc", this.Pattern2FBAInc);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern3FBAInc != this._pattern3FBAInc) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern3FBAInc]=@Pattern3FBAInc";
							SqlHelper.AddWithValue(cmd, "@Pattern3FBAInc", this.Pattern3FBAInc);
							dataWasChanged = true;
							first = false;
						}

						// AddtlDeductMethod and OrderQtyMethod use the untyped overload, so they
						// reach SqlHelper with no type or size given.
						if (this.AddtlDeductMethod != this._addtlDeductMethod) {
							cmd.CommandText += (first ? "" : ",") + "[AddtlDeductMethod]=@AddtlDeductMethod";
							SqlHelper.AddWithValue(cmd, "@AddtlDeductMethod", this.AddtlDeductMethod);
							dataWasChanged = true;
							first = false;
						}

						if (this.OrderQtyMethod != this._orderQtyMethod) {
							cmd.CommandText += (first ? "" : ",") + "[OrderQtyMethod]=@OrderQtyMethod";
							SqlHelper.AddWithValue(cmd, "@OrderQtyMethod", this.OrderQtyMethod);
							dataWasChanged = true;
							first = false;
						}

						if (this.OECatNote != this._oECatNote) {
							cmd.CommandText += (first ? "" : ",") + "[OECatNote]=@OECatNote";
							SqlHelper.AddWithValue(cmd, "@OECatNote", SqlDbType.VarChar, OECATNOTE_SIZE, EvalSqlString(false, true, this.OECatNote));
							dataWasChanged = true;
							first = false;
						}

						// UnusedString is the only column in either statement bound as
						// SqlDbType.Char, with a fixed length of 1; it is still compared and
						// written like every other column.
						if (this.UnusedString != this._unusedString) {
							cmd.CommandText += (first ? "" : ",") + "[UnusedString]=@UnusedString";
							SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, this.UnusedString));
							dataWasChanged = true;
							first = false;
						}

						if (this.StandardPriceMethod != this._standardPriceMethod) {
							cmd.CommandText += (first ? "" : ",") + "[StandardPriceMethod]=@StandardPriceMethod";
							SqlHelper.AddWithValue(cmd, "@StandardPriceMethod", this.StandardPriceMethod);
							dataWasChanged = true;
							first = false;
						}

						// OEPrtcptn, OEPrtcptnRFMSID and OEPrtcptnProduct are three separate
						// columns; only OEPrtcptnProduct is bound as a typed string, with
						// OEPRTCPTNPRODUCT_SIZE.
						if (this.OEPrtcptn != this._oEPrtcptn) {
							cmd.CommandText += (first ? "" : ",") + "[OEPrtcptn]=@OEPrtcptn";
							SqlHelper.AddWithValue(cmd, "@OEPrtcptn", this.OEPrtcptn);
							dataWasChanged = true;
							first = false;
						}

						if (this.OEPrtcptnRFMSID != this._oEPrtcptnRFMSID) {
							cmd.CommandText += (first ? "" : ",") + "[OEPrtcptnRFMSID]=@OEPrtcptnRFMSID";
							SqlHelper.AddWithValue(cmd, "@OEPrtcptnRFMSID", this.OEPrtcptnRFMSID);
							dataWasChanged = true;
							first = false;
						}

						if (this.OEPrtcptnProduct != this._oEPrtcptnProduct) {
							cmd.CommandText += (first ? "" : ",") + "[OEPrtcptnProduct]=@OEPrtcptnProduct";
							SqlHelper.AddWithValue(cmd, "@OEPrtcptnProduct", SqlDbType.VarChar, OEPRTCPTNPRODUCT_SIZE, EvalSqlString(false, true, this.OEPrtcptnProduct));
							dataWasChanged = true;
							first = false;
						}

						// GroutPC is a string column distinct from Grout and the ZENLAVOGrout
						// names, bound as VarChar with GROUTPC_SIZE.
						if (this.GroutPC != this._groutPC) {
							cmd.CommandText += (first ? "" : ",") + "[GroutPC]=@GroutPC";
							SqlHelper.AddWithValue(cmd, "@GroutPC", SqlDbType.VarChar, GROUTPC_SIZE, EvalSqlString(false, true, this.GroutPC));
							dataWasChanged = true;
							first = false;
						}

						// PadOrderQtyPrcnt, WAreaOrderQtyPrcnt and StandardDeductPrcnt are passed
						// untyped; nothing in this method checks their range, so the Validate call
						// above is the only check before the write.
						if (this.PadOrderQtyPrcnt != this._padOrderQtyPrcnt) {
							cmd.CommandText += (first ? "" : ",") + "[PadOrderQtyPrcnt]=@PadOrderQtyPrcnt";
							SqlHelper.AddWithValue(cmd, "@PadOrderQtyPrcnt", this.PadOrderQtyPrcnt);
							dataWasChanged = true;
							first = false;
						}

						if (this.WAreaOrderQtyPrcnt != this._wAreaOrderQtyPrcnt) {
							cmd.CommandText += (first ? "" : ",") + "[WAreaOrderQtyPrcnt]=@WAreaOrderQtyPrcnt";
							SqlHelper.AddWithValue(cmd, "@WAreaOrderQtyPrcnt", this.WAreaOrderQtyPrcnt);
							dataWasChanged = true;
							first = false;
						}

						if (this.StandardDeductPrcnt != this._standardDeductPrcnt) {
							cmd.CommandText += (first ? "" : ",") + "[StandardDeductPrcnt]=@StandardDeductPrcnt";
							SqlHelper.AddWithValue(cmd, "@StandardDeductPrcnt", this.StandardDeductPrcnt);
							dataWasChanged = true;
							first = false;
						}

						if (this.OELabor != this._oELabor) {
							cmd.CommandText += (first ? "" : ",") + "[OELabor]=@OELabor";
							SqlHelper.AddWithValue(cmd, "@OELabor", this.OELabor);
							dataWasChanged = true;
							first = false;
						}

						// The fourth pattern's columns sit here, after OELabor, rather than beside
						// Pattern1 to Pattern3; the INSERT column list uses the same position, so
						// the two paths stay aligned.
						if (this.Pattern4Name != this._pattern4Name) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern4Name]=@Pattern4Name";
							SqlHelper.AddWithValue(cmd, "@Pattern4Name", SqlDbType.VarChar, PATTERN4NAME_SIZE, EvalSqlString(false, true, this.Pattern4Name));
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern4Inc != this._pattern4Inc) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern4Inc]=@Pattern4Inc";
							SqlHelper.AddWithValue(cmd, "@Pattern4Inc", this.Pattern4Inc);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern4DefLbr != this._pattern4DefLbr) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern4DefLbr]=@Pattern4DefLbr";
							SqlHelper.AddWithValue(cmd, "@Pattern4DefLbr", this.Pattern4DefLbr);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern4DefLbrRFMSID != this._pattern4DefLbrRFMSID) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern4DefLbrRFMSID]=@Pattern4DefLbrRFMSID";
							SqlHelper.AddWithValue(cmd, "@Pattern4DefLbrRFMSID", this.Pattern4DefLbrRFMSID);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern4FBAInc != this._pattern4FBAInc) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern4FBAInc]=@Pattern4FBAInc";
							SqlHelper.AddWithValue(cmd, "@Pattern4FBAInc", this.Pattern4FBAInc);
							dataWasChanged = true;
							first = false;
						}

						// The Diag pattern columns come in four-column runs covering patterns 1 to
						// 4: DiagInc, then DiagDefLbr, then DiagDefLbrRFMSID, then FBADiagInc.
						if (this.Pattern1DiagInc != this._pattern1DiagInc) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern1DiagInc]=@Pattern1DiagInc";
							SqlHelper.AddWithValue(cmd, "@Pattern1DiagInc", this.Pattern1DiagInc);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern2DiagInc != this._pattern2DiagInc) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern2DiagInc]=@Pattern2DiagInc";
							SqlHelper.AddWithValue(cmd, "@Pattern2DiagInc", this.Pattern2DiagInc);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern3DiagInc != this._pattern3DiagInc) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern3DiagInc]=@Pattern3DiagInc";
							SqlHelper.AddWithValue(cmd, "@Pattern3DiagInc", this.Pattern3DiagInc);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern4DiagInc != this._pattern4DiagInc) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern4DiagInc]=@Pattern4DiagInc";
							SqlHelper.AddWithValue(cmd, "@Pattern4DiagInc", this.Pattern4DiagInc);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern1DiagDefLbr != this._pattern1DiagDefLbr) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern1DiagDefLbr]=@Pattern1DiagDefLbr";
							SqlHelper.AddWithValue(cmd, "@Pattern1DiagDefLbr", this.Pattern1DiagDefLbr);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern2DiagDefLbr != this._pattern2DiagDefLbr) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern2DiagDefLbr]=@Pattern2DiagDefLbr";
							SqlHelper.AddWithValue(cmd, "@Pattern2DiagDefLbr", this.Pattern2DiagDefLbr);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern3DiagDefLbr != this._pattern3DiagDefLbr) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern3DiagDefLbr]=@Pattern3DiagDefLbr";
							SqlHelper.AddWithValue(cmd, "@Pattern3DiagDefLbr", this.Pattern3DiagDefLbr);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern4DiagDefLbr != this._pattern4DiagDefLbr) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern4DiagDefLbr]=@Pattern4DiagDefLbr";
							SqlHelper.AddWithValue(cmd, "@Pattern4DiagDefLbr", this.Pattern4DiagDefLbr);
							dataWasChanged = true;
							first = false;
						}

						// Pattern1DiagDefLbrRFMSID to Pattern4DiagDefLbrRFMSID are separate
						// columns from the non-Diag RFMSID columns with the same pattern numbers.
						if (this.Pattern1DiagDefLbrRFMSID != this._pattern1DiagDefLbrRFMSID) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern1DiagDefLbrRFMSID]=@Pattern1DiagDefLbrRFMSID";
							SqlHelper.AddWithValue(cmd, "@Pattern1DiagDefLbrRFMSID", this.Pattern1DiagDefLbrRFMSID);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern2DiagDefLbrRFMSID != this._pattern2DiagDefLbrRFMSID) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern2DiagDefLbrRFMSID]=@Pattern2DiagDefLbrRFMSID";
							SqlHelper.AddWithValue(cmd, "@Pattern2DiagDefLbrRFMSID", this.Pattern2DiagDefLbrRFMSID);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern3DiagDefLbrRFMSID != this._pattern3DiagDefLbrRFMSID) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern3DiagDefLbrRFMSID]=@Pattern3DiagDefLbrRFMSID";
							SqlHelper.AddWithValue(cmd, "@Pattern3DiagDefLbrRFMSID", this.Pattern3DiagDefLbrRFMSID);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern4DiagDefLbrRFMSID != this._pattern4DiagDefLbrRFMSID) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern4DiagDefLbrRFMSID]=@Pattern4DiagDefLbrRFMSID";
							SqlHelper.AddWithValue(cmd, "@Pattern4DiagDefLbrRFMSID", this.Pattern4DiagDefLbrRFMSID);
							dataWasChanged = true;
							first = false;
						}

						// Pattern1FBADiagInc to Pattern4FBADiagInc are the last pattern group
						// before UnderlaymentTakeoff in both statements.
						if (this.Pattern1FBADiagInc != this._pattern1FBADiagInc) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern1FBADiagInc]=@Pattern1FBADiagInc";
							SqlHelper.AddWithValue(cmd, "@Pattern1FBADiagInc", this.Pattern1FBADiagInc);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern2FBADiagInc != this._pattern2FBADiagInc) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern2FBADiagInc]=@Pattern2FBADiagInc";
							SqlHelper.AddWithValue(cmd, "@Pattern2FBADiagInc", this.Pattern2FBADiagInc);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern3FBADiagInc != this._pattern3FBADiagInc) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern3FBADiagInc]=@Pattern3FBADiagInc";
							SqlHelper.AddWithValue(cmd, "@Pattern3FBADiagInc", this.Pattern3FBADiagInc);
							dataWasChanged = true;
							first = false;
						}

						if (this.Pattern4FBADiagInc != this._pattern4FBADiagInc) {
							cmd.CommandText += (first ? "" : ",") + "[Pattern4FBADiagInc]=@Pattern4FBADiagInc";
							SqlHelper.AddWithValue(cmd, "@Pattern4FBADiagInc", this.Pattern4FBADiagInc);
							dataWasChanged = true;
							first = false;
						}

						// UnderlaymentTakeoff is the last column in both statements; a column
						// placed after it must also follow @UnderlaymentTakeoff in the VALUES list
						// and its AddWithValue on the insert path.
						if (this.UnderlaymentTakeoff != this._underlaymentTakeoff) {
							cmd.CommandText += (first ? "" : ",") + "[UnderlaymentTakeoff]=@UnderlaymentTakeoff";
							SqlHelper.AddWithValue(cmd, "@UnderlaymentTakeoff", this.UnderlaymentTakeoff);
							dataWasChanged = true;
							first = false;
						}


						// The leading space separates WHERE from the last SET item, and the
						// trailing space separates the key test from the AND appended next. The
						// key column never appears in the SET list, so an update cannot change
						// ProductCategoryID.
						cmd.CommandText += " WHERE [ProductCategoryID]=@ProductCategoryID ";
						// SqlClient matches parameters by name, so binding @ProductCategoryID
						// after all the SET parameters is fine even though it appears later in the
						// text than they do.
						SqlHelper.AddWithValue(cmd, "@ProductCategoryID", this.ProductCategoryID);

						// LastChangedDateTime works as a concurrency check: the row is updated
						// only if it still holds the value this object has. A null needs IS NULL
						// because in SQL a comparison with NULL never evaluates to true, so an
						// equality test against a null parameter would match no row.
						if(this.LastChangedDateTime == null)
							cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
						else {
							// Example: with both values set the tail reads WHERE
							// [ProductCategoryID]=@ProductCategoryID AND
							// [LastChangedDateTime]=@LastChangedDateTime. If the stored timestamp
							// has changed since this object got its value, no row matches, and the
							// outcome is whatever ExecuteUpdateWithErrorReporting reports for that
							// case.
							cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
							// This branch is only reached when LastChangedDateTime holds a value,
							// so reading .Value cannot throw here.
							SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
						}
						// With no differing column the statement is skipped, no Save result is
						// added and Refresh is not called, yet PostSave below still runs; the
						// response then holds no Save entry from this path.
						if (dataWasChanged) {
							// The result, success or failure, is recorded on the response under
							// the key Save, the same key the insert path and the catch block use.
							SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
							o.AddResult("Save", sqlResponse);

							// Refresh runs only after a successful statement; on failure this
							// method changes neither the properties nor their underscore fields,
							// apart from whatever PreSave did.
							if (sqlResponse.IsError == false) {
								Refresh();
							}
						}
						// PostSave runs whenever PreSave and validation left no error, whether or
						// not a statement was sent and whether or not it succeeded, and it is
						// given the same response list.
						this.PostSave(o, skipValidation);
					}
				}
				else {
					// The insert path follows the same order as the update path: response,
					// PreSave, optional validation, then the statement only if no error is
					// reported yet.
					o = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
					this.PreSave(o, skipValidation);
					if (!skipValidation) {
						v = GetDataValidator();
						o.Validation = v.Validate(ModelOperation.Insert);
					}
					// As on the update path, an error from PreSave or validation skips both the
					// INSERT and PostSave.
					if (!o.IsError) {
						// The statement lists every column written on the update path, in the same
						// order, but not ProductCategoryID or LastChangedDateTime; the first comes
						// back as the identity and the second is left to the table. Each
						// placeholder in VALUES sits at the same position as its column, so a new
						// column needs its placeholder at the matching position.
						cmd.CommandText = "INSERT INTO [dbo].[VProductCategory] ([ProjectID],[ZENLAVOProductCode],[ProductCategoryName],[ProductCategoryType],[PadTakeoffType],[Participation],[DesignFee],[Deduct],[TUDeduct],[SFIncrease],[DiagSFIncrease],[DiagDefaultLabor],[DiagZENLAVODefLaborID],[DiagFBAIncrease],[FBAStdGP],[FBAUpgGP],[Tax],[TaxPrcnt],[DefaultGP],[DefaultLabor],[ZENLAVODefLaborID],[UserInstalled],[TUNone],[Grout],[Base],[QuarterRound],[Threshold],[Reducer],[StairNosing],[TMolding],[OtherTrim1],[OtherTrim2],[OtherTrim3],[OtherTrim4],[OtherTrim5],[OtherTrim6],[OtherTrim7],[OtherTrim8],[OtherTrim9],[OtherTrim10],[Pad],[WHardiBacker],[WVinylMembrane],[WParticleBoard],[WOtherUnder1],[WOtherUnder2],[WOtherUnder3],[WOtherUnder4],[WOtherUnder5],[CHardiBacker],[CVinylMembrane],[CParticleBoard],[COtherUnder1],[COtherUnder2],[COtherUnder3],[COtherUnder4],[COtherUnder5],[ManualDeduct],[EstInstallDate],[GrpStd],[GrpA],[Grp1],[Grp2],[Grp3],[Grp4],[Grp5],[Grp6],[Grp7],[Grp8],[Grp9],[Grp10],[Grp11],[Grp12],[Grp13],[Grp14],[Grp15],[Grp16],[Grp17],[Grp18],[Grp19],[Grp20],[Grp21],[Grp22],[Grp23],[Grp24],[Grp25],[Grp26],[Grp27],[Grp28],[Grp29],[Grp30],[ZENLAVOGrout],[ZENLAVOGroutID],[FBAGPA],[FBAGP1],[FBAGP2],[FBAGP3],[FBAGP4],[FBAGP5],[FBAGP6],[FBAGP7],[FBAGP8],[FBAGP9],[FBAGP10],[FBAGP11],[FBAGP12],[FBAGP13],[FBAGP14],[FBAGP15],[FBAGP16],[FBAGP17],[FBAGP18],[FBAGP19],[FBAGP20],[FBAGP21],[FBAGP22],[FBAGP23],[FBAGP24],[FBAGP25],[FBAGP26],[FBAGP27],[FBAGP28],[FBAGP29],[FBAGP30],[PRTCPTNA],[PRTCPTN1],[PRTCPTN2],[PRTCPTN3],[PRTCPTN4],[PRTCPTN5],[PRTCPTN6],[PRTCPTN7],[PRTCPTN8],[PRTCPTN9],[PRTCPTN10],[PRTCPTN11],[PRTCPTN12],[PRTCPTN13],[PRTCPTN14],[PRTCPTN15],[PRTCPTN16],[PRTCPTN17],[PRTCPTN18],[PRTCPTN19],[PRTCPTN20],[PRTCPTN21],[PRTCPTN22],[PRTCPTN23],[PRTCPTN24],[PRTCPTN25],[PRTCPTN26],[PRTCPTN27],[PRTCPTN28],[PRTCPTN29],[PRTCPTN30],[ZENLAVOGrout2],[ZENLAVOGrout2ID],[ZENLAVOGrout3],[ZENLAVOGrout3ID],[ZENLAVOGrout4],[ZENLAVOGrout4ID],[Pattern1Name],[Pattern2Name],[Pattern3Name],[Pattern1Inc],[Pattern2Inc],[Pattern3Inc],[Pattern1DefLbr],[Pattern2DefLbr],[Pattern3DefLbr],[Pattern1DefLbrRFMSID],[Pattern2DefLbrRFMSID],[Pattern3DefLbrRFMSID],[Pattern1FBAInc],[Pattern2FBAInc],[Pattern3FBAInc],[AddtlDeductMethod],[OrderQtyMethod],[OECatNote],[UnusedString],[StandardPriceMethod],[OEPrtcptn],[OEPrtcptnRFMSID],[OEPrtcptnProduct],[GroutPC],[PadOrderQtyPrcnt],[WAreaOrderQtyPrcnt],[StandardDeductPrcnt],[OELabor],[Pattern4Name],[Pattern4Inc],[Pattern4DefLbr],[Pattern4DefLbrRFMSID],[Pattern4FBAInc],[Pattern1DiagInc],[Pattern2DiagInc],[Pattern3DiagInc],[Pattern4DiagInc],[Pattern1DiagDefLbr],[Pattern2DiagDefLbr],[Pattern3DiagDefLbr],[Pattern4DiagDefLbr],[Pattern1DiagDefLbrRFMSID],[Pattern2DiagDefLbrRFMSID],[Pattern3DiagDefLbrRFMSID],[Pattern4DiagDefLbrRFMSID],[Pattern1FBADiagInc],[Pattern2FBADiagInc],[Pattern3FBADiagInc],[Pattern4FBADiagInc],[UnderlaymentTakeoff]) VALUES (@ProjectID,@ZENLAVOProductCode,@ProductCategoryName,@ProductCategoryType,@PadTakeoffType,@Participation,@DesignFee,@Deduct,@TUDeduct,@SFIncrease,@DiagSFIncrease,@DiagDefaultLabor,@DiagZENLAVODefLaborID,@DiagFBAIncrease,@FBAStdGP,@FBAUpgGP,@Tax,@TaxPrcnt,@DefaultGP,@DefaultLabor,@ZENLAVODefLaborID,@UserInstalled,@TUNone,@Grout,@Base,@QuarterRound,@Threshold,@Reducer,@StairNosing,@TMolding,@OtherTrim1,@OtherTrim2,@OtherTrim3,@OtherTrim4,@OtherTrim5,@OtherTrim6,@OtherTrim7,@OtherTrim8,@OtherTrim9,@OtherTrim10,@Pad,@WHardiBacker,@WVinylMembrane,@WParticleBoard,@WOtherUnder1,@WOtherUnder2,@WOtherUnder3,@WOtherUnder4,@WOtherUnder5,@CHardiBacker,@CVinylMembrane,@CParticleBoard,@COtherUnder1,@COtherUnder2,@COtherUnder3,@COtherUnder4,@COtherUnder5,@ManualDeduct,@EstInstallDate,@GrpStd,@GrpA,@Grp1,@Grp2,@Grp3,@Grp4,@Grp5,@Grp6,@Grp7,@Grp8,@Grp9,@Grp10,@Grp11,@Grp12,@Grp13,@Grp14,@Grp15,@Grp16,@Grp17,@Grp18,@Grp19,@Grp20,@Grp21,@Grp22,@Grp23,@Grp24,@Grp25,@Grp26,@Grp27,@Grp28,@Grp29,@Grp30,@ZENLAVOGrout,@ZENLAVOGroutID,@FBAGPA,@FBAGP1,@FBAGP2,@FBAGP3,@FBAGP4,@FBAGP5,@FBAGP6,@FBAGP7,@FBAGP8,@FBAGP9,@FBAGP10,@FBAGP11,@FBAGP12,@FBAGP13,@FBAGP14,@FBAGP15,@FBAGP16,@FBAGP17,@FBAGP18,@FBAGP19,@FBAGP20,@FBAGP21,@FBAGP22,@FBAGP23,@FBAGP24,@FBAGP25,@FBAGP26,@FBAGP27,@FBAGP28,@FBAGP29,@FBAGP30,@PRTCPTNA,@PRTCPTN1,@PRTCPTN2,@PRTCPTN3,@PRTCPTN4,@PRTCPTN5,@PRTCPTN6,@PRTCPTN7,@PRTCPTN8,@PRTCPTN9,@PRTCPTN10,@PRTCPTN11,@PRTCPTN12,@PRTCPTN13,@PRTCPTN14,@PRTCPTN15,@PRTCPTN16,@PRTCPTN17,@PRTCPTN18,@PRTCPTN19,@PRTCPTN20,@PRTCPTN21,@PRTCPTN22,@PRTCPTN23,@PRTCPTN24,@PRTCPTN25,@PRTCPTN26,@PRTCPTN27,@PRTCPTN28,@PRTCPTN29,@PRTCPTN30,@ZENLAVOGrout2,@ZENLAVOGrout2ID,@ZENLAVOGrout3,@ZENLAVOGrout3ID,@ZENLAVOGrout4,@ZENLAVOGrout4ID,@Pattern1Name,@Pattern2Name,@Pattern3Name,@Pattern1Inc,@Pattern2Inc,@Pattern3Inc,@Pattern1DefLbr,@Pattern2DefLbr,@Pattern3DefLbr,@Pattern1DefLbrRFMSID,@Pattern2DefLbrRFMSID,@Pattern3DefLbrRFMSID,@Pattern1FBAInc,@Pattern2FBAInc,@Pattern3FBAInc,@AddtlDeductMethod,@OrderQtyMethod,@OECatNote,@UnusedString,@StandardPriceMethod,@OEPrtcptn,@OEPrtcptnRFMSID,@OEPrtcptnProduct,@GroutPC,@PadOrderQtyPrcnt,@WAreaOrderQtyPrcnt,@StandardDeductPrcnt,@OELabor,@Pattern4Name,@Pattern4Inc,@Pattern4DefLbr,@Pattern4DefLbrRFMSID,@Pattern4FBAInc,@Pattern1DiagInc,@Pattern2DiagInc,@Pattern3DiagInc,@Pattern4DiagInc,@Pattern1DiagDefLbr,@Pattern2DiagDefLbr,@Pattern3DiagDefLbr,@Pattern4DiagDefLbr,@Pattern1DiagDefLbrRFMSID,@Pattern2DiagDefLbrRFMSID,@Pattern3DiagDefLbrRFMSID,@Pattern4DiagDefLbrRFMSID,@Pattern1FBADiagInc,@Pattern2FBADiagInc,@Pattern3FBADiagInc,@Pattern4FBADiagInc,@UnderlaymentTakeoff)";

						// Unlike the update path, every parameter is bound whether or not it
						// differs from its field, so the insert writes the full current state of
						// the object. Each name must match a placeholder above; a placeholder with
						// no parameter makes SQL Server reject the statement.
						SqlHelper.AddWithValue(cmd, "@ProjectID", this.ProjectID);
						// The literal 21 must stay the same as in the update block for
						// ZENLAVOProductCode.
						SqlHelper.AddWithValue(cmd, "@ZENLAVOProductCode", SqlDbType.VarChar, 21, EvalSqlString(false, true, this.ZENLAVOProductCode));
						SqlHelper.AddWithValue(cmd, "@ProductCategoryName", SqlDbType.VarChar, PRODUCTCATEGORYNAME_SIZE, EvalSqlString(false, true, this.ProductCategoryName));
						SqlHelper.AddWithValue(cmd, "@ProductCategoryType", SqlDbType.VarChar, PRODUCTCATEGORYTYPE_SIZE, EvalSqlString(false, true, this.ProductCategoryType));
						SqlHelper.AddWithValue(cmd, "@PadTakeoffType", SqlDbType.VarChar, PADTAKEOFFTYPE_SIZE, EvalSqlString(false, true, this.PadTakeoffType));
						// Every listed column gets an explicit value, so no column default in the
						// table applies to these columns on insert.
						SqlHelper.AddWithValue(cmd, "@Participation", this.Participation);
						SqlHelper.AddWithValue(cmd, "@DesignFee", this.DesignFee);
						SqlHelper.AddWithValue(cmd, "@Deduct", this.Deduct);
						SqlHelper.AddWithValue(cmd, "@TUDeduct", this.TUDeduct);
						SqlHelper.AddWithValue(cmd, "@SFIncrease", this.SFIncrease);
						SqlHelper.AddWithValue(cmd, "@DiagSFIncrease", this.DiagSFIncrease);
						SqlHelper.AddWithValue(cmd, "@DiagDefaultLabor", this.DiagDefaultLabor);
						SqlHelper.AddWithValue(cmd, "@DiagZENLAVODefLaborID", this.DiagZENLAVODefLaborID);
						SqlHelper.AddWithValue(cmd, "@DiagFBAIncrease", this.DiagFBAIncrease);
						SqlHelper.AddWithValue(cmd, "@FBAStdGP", this.FBAStdGP);
						SqlHelper.AddWithValue(cmd, "@FBAUpgGP", this.FBAUpgGP);
						SqlHelper.AddWithValue(cmd, "@Tax", this.Tax);
						SqlHelper.AddWithValue(cmd, "@TaxPrcnt", this.TaxPrcnt);
						SqlHelper.AddWithValue(cmd, "@DefaultGP", this.DefaultGP);
						SqlHelper.AddWithValue(cmd, "@DefaultLabor", this.DefaultLabor);
						SqlHelper.AddWithValue(cmd, "@ZENLAVODefLaborID", this.ZENLAVODefLaborID);
						SqlHelper.AddWithValue(cmd, "@UserInstalled", this.UserInstalled);
						SqlHelper.AddWithValue(cmd, "@TUNone", this.TUNone);
						SqlHelper.AddWithValue(cmd, "@Grout", this.Grout);
						SqlHelper.AddWithValue(cmd, "@Base", this.Base);
						SqlHelper.AddWithValue(cmd, "@QuarterRound", this.QuarterRound);
						SqlHelper.AddWithValue(cmd, "@Threshold", this.Threshold);
						SqlHelper.AddWithValue(cmd, "@Reducer", this.Reducer);
						SqlHelper.AddWithValue(cmd, "@StairNosing", this.StairNosing);
						SqlHelper.AddWithValue(cmd, "@TMolding", this.TMolding);
						SqlHelper.AddWithValue(cmd, "@OtherTrim1", this.OtherTrim1);
						SqlHelper.AddWithValue(cmd, "@OtherTrim2", this.OtherTrim2);
						SqlHelper.AddWithValue(cmd, "@OtherTrim3", this.OtherTrim3);
						SqlHelper.AddWithValue(cmd, "@OtherTrim4", this.OtherTrim4);
						SqlHelper.AddWithValue(cmd, "@OtherTrim5", this.OtherTrim5);
						SqlHelper.AddWithValue(cmd, "@OtherTrim6", this.OtherTrim6);
						SqlHelper.AddWithValue(cmd, "@OtherTrim7", this.OtherTrim7);
						SqlHelper.AddWithValue(cmd, "@OtherTrim8", this.OtherTrim8);
						SqlHelper.AddWithValue(cmd, "@OtherTrim9", this.OtherTrim9);
						SqlHelper.AddWithValue(cmd, "@OtherTrim10", this.OtherTrim10);
						SqlHelper.AddWithValue(cmd, "@Pad", this.Pad);
						SqlHelper.AddWithValue(cmd, "@WHardiBacker", this.WHardiBacker);
						SqlHelper.AddWithValue(cmd, "@WVinylMembrane", this.WVinylMembrane);
						SqlHelper.AddWithValue(cmd, "@WParticleBoard", this.WParticleBoard);
						SqlHelper.AddWithValue(cmd, "@WOtherUnder1", this.WOtherUnder1);
						SqlHelper.AddWithValue(cmd, "@WOtherUnder2", this.WOtherUnder2);
						SqlHelper.AddWithValue(cmd, "@WOtherUnder3", this.WOtherUnder3);
						SqlHelper.AddWithValue(cmd, "@WOtherUnder4", this.WOtherUnder4);
						SqlHelper.AddWithValue(cmd, "@WOtherUnder5", this.WOtherUnder5);
						SqlHelper.AddWithValue(cmd, "@CHardiBacker", this.CHardiBacker);
						SqlHelper.AddWithValue(cmd, "@CVinylMembrane", this.CVinylMembrane);
						SqlHelper.AddWithValue(cmd, "@CParticleBoard", this.CParticleBoard);
						SqlHelper.AddWithValue(cmd, "@COtherUnder1", this.COtherUnder1);
						SqlHelper.AddWithValue(cmd, "@COtherUnder2", this.COtherUnder2);
						SqlHelper.AddWithValue(cmd, "@COtherUnder3", this.COtherUnder3);
						SqlHelper.AddWithValue(cmd, "@COtherUnder4", this.COtherUnder4);
						SqlHelper.AddWithValue(cmd, "@COtherUnder5", this.COtherUnder5);
						SqlHelper.AddWithValue(cmd, "@ManualDeduct", this.ManualDeduct);
						SqlHelper.AddWithValue(cmd, "@EstInstallDate", this.EstInstallDate);
						// The thirty-two Grp parameters use the same _SIZE constants as the update
						// blocks, so each column's declared width matches on both paths.
						SqlHelper.AddWithValue(cmd, "@GrpStd", SqlDbType.VarChar, GRPSTD_SIZE, EvalSqlString(false, true, this.GrpStd));
						SqlHelper.AddWithValue(cmd, "@GrpA", SqlDbType.VarChar, GRPA_SIZE, EvalSqlString(false, true, this.GrpA));
						SqlHelper.AddWithValue(cmd, "@Grp1", SqlDbType.VarChar, GRP1_SIZE, EvalSqlString(false, true, this.Grp1));
						SqlHelper.AddWithValue(cmd, "@Grp2", SqlDbType.VarChar, GRP2_SIZE, EvalSqlString(false, true, this.Grp2));
						SqlHelper.AddWithValue(cmd, "@Grp3", SqlDbType.VarChar, GRP3_SIZE, EvalSqlString(false, true, this.Grp3));
						SqlHelper.AddWithValue(cmd, "@Grp4", SqlDbType.VarChar, GRP4_SIZE, EvalSqlString(false, true, this.Grp4));
						SqlHelper.AddWithValue(cmd, "@Grp5", SqlDbType.VarChar, GRP5_SIZE, EvalSqlString(false, true, this.Grp5));
						SqlHelper.AddWithValue(cmd, "@Grp6", SqlDbType.VarChar, GRP6_SIZE, EvalSqlString(false, true, this.Grp6));
						SqlHelper.AddWithValue(cmd, "@Grp7", SqlDbType.VarChar, GRP7_SIZE, EvalSqlString(false, true, this.Grp7));
						SqlHelper.AddWithValue(cmd, "@Grp8", SqlDbType.VarChar, GRP8_SIZE, EvalSqlString(false, true, this.Grp8));
						SqlHelper.AddWithValue(cmd, "@Grp9", SqlDbType.VarChar, GRP9_SIZE, EvalSqlString(false, true, this.Grp9));
						SqlHelper.AddWithValue(cmd, "@Grp10", SqlDbType.VarChar, GRP10_SIZE, EvalSqlString(false, true, this.Grp10));
						SqlHelper.AddWithValue(cmd, "@Grp11", SqlDbType.VarChar, GRP11_SIZE, EvalSqlString(false, true, this.Grp11));
						SqlHelper.AddWithValue(cmd, "@Grp12", SqlDbType.VarChar, GRP12_SIZE, EvalSqlString(false, true, this.Grp12));
						SqlHelper.AddWithValue(cmd, "@Grp13", SqlDbType.VarChar, GRP13_SIZE, EvalSqlString(false, true, this.Grp13));
						SqlHelper.AddWithValue(cmd, "@Grp14", SqlDbType.VarChar, GRP14_SIZE, EvalSqlString(false, true, this.Grp14));
						SqlHelper.AddWithValue(cmd, "@Grp15", SqlDbType.VarChar, GRP15_SIZE, EvalSqlString(false, true, this.Grp15));
						SqlHelper.AddWithValue(cmd, "@Grp16", SqlDbType.VarChar, GRP16_SIZE, EvalSqlString(false, true, this.Grp16));
						SqlHelper.AddWithValue(cmd, "@Grp17", SqlDbType.VarChar, GRP17_SIZE, EvalSqlString(false, true, this.Grp17));
						SqlHelper.AddWithValue(cmd, "@Grp18", SqlDbType.VarChar, GRP18_SIZE, EvalSqlString(false, true, this.Grp18));
						SqlHelper.AddWithValue(cmd, "@Grp19", SqlDbType.VarChar, GRP19_SIZE, EvalSqlString(false, true, this.Grp19));
						SqlHelper.AddWithValue(cmd, "@Grp20", SqlDbType.VarChar, GRP20_SIZE, EvalSqlString(false, true, this.Grp20));
						SqlHelper.AddWithValue(cmd, "@Grp21", SqlDbType.VarChar, GRP21_SIZE, EvalSqlString(false, true, this.Grp21));
						SqlHelper.AddWithValue(cmd, "@Grp22", SqlDbType.VarChar, GRP22_SIZE, EvalSqlString(false, true, this.Grp22));
						SqlHelper.AddWithValue(cmd, "@Grp23", SqlDbType.VarChar, GRP23_SIZE, EvalSqlString(false, true, this.Grp23));
						SqlHelper.AddWithValue(cmd, "@Grp24", SqlDbType.VarChar, GRP24_SIZE, EvalSqlString(false, true, this.Grp24));
						SqlHelper.AddWithValue(cmd, "@Grp25", SqlDbType.VarChar, GRP25_SIZE, EvalSqlString(false, true, this.Grp25));
						SqlHelper.AddWithValue(cmd, "@Grp26", SqlDbType.VarChar, GRP26_SIZE, EvalSqlString(false, true, this.Grp26));
						SqlHelper.AddWithValue(cmd, "@Grp27", SqlDbType.VarChar, GRP27_SIZE, EvalSqlString(false, true, this.Grp27));
						SqlHelper.AddWithValue(cmd, "@Grp28", SqlDbType.VarChar, GRP28_SIZE, EvalSqlString(false, true, this.Grp28));
						SqlHelper.AddWithValue(cmd, "@Grp29", SqlDbType.VarChar, GRP29_SIZE, EvalSqlString(false, true, this.Grp29));
						SqlHelper.AddWithValue(cmd, "@Grp30", SqlDbType.VarChar, GRP30_SIZE, EvalSqlString(false, true, this.Grp30));
						// The grout name, its ID and the FBAGP series follow the Grp parameters in
						// the same order as the column list.
						SqlHelper.AddWithValue(cmd, "@ZENLAVOGrout", SqlDbType.VarChar, 80, EvalSqlString(false, true, this.ZENLAVOGrout));
						SqlHelper.AddWithValue(cmd, "@ZENLAVOGroutID", this.ZENLAVOGroutID);
						SqlHelper.AddWithValue(cmd, "@FBAGPA", this.FBAGPA);
						SqlHelper.AddWithValue(cmd, "@FBAGP1", this.FBAGP1);
						SqlHelper.AddWithValue(cmd, "@FBAGP2", this.FBAGP2);
						SqlHelper.AddWithValue(cmd, "@FBAGP3", this.FBAGP3);
						SqlHelper.AddWithValue(cmd, "@FBAGP4", this.FBAGP4);
						SqlHelper.AddWithValue(cmd, "@FBAGP5", this.FBAGP5);
						SqlHelper.AddWithValue(cmd, "@FBAGP6", this.FBAGP6);
						SqlHelper.AddWithValue(cmd, "@FBAGP7", this.FBAGP7);
						SqlHelper.AddWithValue(cmd, "@FBAGP8", this.FBAGP8);
						SqlHelper.AddWithValue(cmd, "@FBAGP9", this.FBAGP9);
						SqlHelper.AddWithValue(cmd, "@FBAGP10", this.FBAGP10);
						SqlHelper.AddWithValue(cmd, "@FBAGP11", this.FBAGP11);
						SqlHelper.AddWithValue(cmd, "@FBAGP12", this.FBAGP12);
						SqlHelper.AddWithValue(cmd, "@FBAGP13", this.FBAGP13);
						SqlHelper.AddWithValue(cmd, "@FBAGP14", this.FBAGP14);
						SqlHelper.AddWithValue(cmd, "@FBAGP15", this.FBAGP15);
						SqlHelper.AddWithValue(cmd, "@FBAGP16", this.FBAGP16);
						SqlHelper.AddWithValue(cmd, "@FBAGP17", this.FBAGP17);
						SqlHelper.AddWithValue(cmd, "@FBAGP18", this.FBAGP18);
						SqlHelper.AddWithValue(cmd, "@FBAGP19", this.FBAGP19);
						SqlHelper.AddWithValue(cmd, "@FBAGP20", this.FBAGP20);
						SqlHelper.AddWithValue(cmd, "@FBAGP21", this.FBAGP21);
						SqlHelper.AddWithValue(cmd, "@FBAGP22", this.FBAGP22);
						SqlHelper.AddWithValue(cmd, "@FBAGP23", this.FBAGP23);
						SqlHelper.AddWithValue(cmd, "@FBAGP24", this.FBAGP24);
						SqlHelper.AddWithValue(cmd, "@FBAGP25", this.FBAGP25);
						SqlHelper.AddWithValue(cmd, "@FBAGP26", this.FBAGP26);
						SqlHelper.AddWithValue(cmd, "@FBAGP27", this.FBAGP27);
						SqlHelper.AddWithValue(cmd, "@FBAGP28", this.FBAGP28);
						SqlHelper.AddWithValue(cmd, "@FBAGP29", this.FBAGP29);
						SqlHelper.AddWithValue(cmd, "@FBAGP30", this.FBAGP30);
						// PRTCPTNA through PRTCPTN30 occupy the same relative place here as in
						// VALUES, so a missing or misnamed parameter can be spotted by reading the
						// two lists side by side.
						SqlHelper.AddWithValue(cmd, "@PRTCPTNA", this.PRTCPTNA);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN1", this.PRTCPTN1);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN2", this.PRTCPTN2);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN3", this.PRTCPTN3);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN4", this.PRTCPTN4);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN5", this.PRTCPTN5);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN6", this.PRTCPTN6);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN7", this.PRTCPTN7);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN8", this.PRTCPTN8);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN9", this.PRTCPTN9);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN10", this.PRTCPTN10);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN11", this.PRTCPTN11);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN12", this.PRTCPTN12);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN13", this.PRTCPTN13);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN14", this.PRTCPTN14);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN15", this.PRTCPTN15);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN16", this.PRTCPTN16);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN17", this.PRTCPTN17);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN18", this.PRTCPTN18);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN19", this.PRTCPTN19);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN20", this.PRTCPTN20);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN21", this.PRTCPTN21);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN22", this.PRTCPTN22);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN23", this.PRTCPTN23);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN24", this.PRTCPTN24);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN25", this.PRTCPTN25);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN26", this.PRTCPTN26);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN27", this.PRTCPTN27);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN28", this.PRTCPTN28);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN29", this.PRTCPTN29);
						SqlHelper.AddWithValue(cmd, "@PRTCPTN30", this.PRTCPTN30);
						SqlHelper.AddWithValue(cmd, "@ZENLAVOGrout2", SqlDbType.VarChar, 80, EvalSqlString(false, true, this.ZENLAVOGrout2));
						SqlHelper.AddWithValue(cmd, "@ZENLAVOGrout2ID", this.ZENLAVOGrout2ID);
						SqlHelper.AddWithValue(cmd, "@ZENLAVOGrout3", SqlDbType.VarChar, 80, EvalSqlString(false, true, this.ZENLAVOGrout3));
						SqlHelper.AddWithValue(cmd, "@ZENLAVOGrout3ID", this.ZENLAVOGrout3ID);
						SqlHelper.AddWithValue(cmd, "@ZENLAVOGrout4", SqlDbType.VarChar, 80, EvalSqlString(false, true, this.ZENLAVOGrout4));
						SqlHelper.AddWithValue(cmd, "@ZENLAVOGrout4ID", this.ZENLAVOGrout4ID);
						// The first three patterns' parameters follow the grouping by kind used in
						// the column list: names, Inc, DefLbr, RFMSID, then FBAInc.
						SqlHelper.AddWithValue(cmd, "@Pattern1Name", SqlDbType.VarChar, PATTERN1NAME_SIZE, EvalSqlString(false, true, this.Pattern1Name));
						SqlHelper.AddWithValue(cmd, "@Pattern2Name", SqlDbType.VarChar, PATTERN2NAME_SIZE, EvalSqlString(false, true, this.Pattern2Name));
						SqlHelper.AddWithValue(cmd, "@Pattern3Name", SqlDbType.VarChar, PATTERN3NAME_SIZE, EvalSqlString(false, true, this.Pattern3Name));
						SqlHelper.AddWithValue(cmd, "@Pattern1Inc", this.Pattern1Inc);
						SqlHelper.AddWithValue(cmd, "@Pattern2Inc", this.Pattern2Inc);
						SqlHelper.AddWithValue(cmd, "@Pattern3Inc", this.Pattern3Inc);
						SqlHelper.AddWithValue(cmd, "@Pattern1DefLbr", this.Pattern1DefLbr);
						SqlHelper.AddWithValue(cmd, "@Pattern2DefLbr", this.Pattern2DefLbr);
						SqlHelper.AddWithValue(cmd, "@Pattern3DefLbr", this.Pattern3DefLbr);
						SqlHelper.AddWithValue(cmd, "@Pattern1DefLbrRFMSID", this.Pattern1DefLbrRFMSID);
						SqlHelper.AddWithValue(cmd, "@Pattern2DefLbrRFMSID", this.Pattern2DefLbrRFMSID);
						SqlHelper.AddWithValue(cmd, "@Pattern3DefLbrRFMSID", this.Pattern3DefLbrRFMSID);
						SqlHelper.AddWithValue(cmd, "@Pattern1FBAInc", this.Pattern1FBAInc);
						SqlHelper.AddWithValue(cmd, "@Pattern2FBAInc", this.Pattern2FBAInc);
						SqlHelper.AddWithValue(cmd, "@Pattern3FBAInc", this.Pattern3FBAInc);
						SqlHelper.AddWithValue(cmd, "@AddtlDeductMethod", this.AddtlDeductMethod);
						SqlHelper.AddWithValue(cmd, "@OrderQtyMethod", this.OrderQtyMethod);
						SqlHelper.AddWithValue(cmd, "@OECatNote", SqlDbType.VarChar, OECATNOTE_SIZE, EvalSqlString(false, true, this.OECatNote));
						// UnusedString keeps the Char type and length 1 used on the update path.
						SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, this.UnusedString));
						SqlHelper.AddWithValue(cmd, "@StandardPriceMethod", this.StandardPriceMethod);
						SqlHelper.AddWithValue(cmd, "@OEPrtcptn", this.OEPrtcptn);
						SqlHelper.AddWithValue(cmd, "@OEPrtcptnRFMSID", this.OEPrtcptnRFMSID);
						SqlHelper.AddWithValue(cmd, "@OEPrtcptnProduct", SqlDbType.VarChar, OEPRTCPTNPRODUCT_SIZE, EvalSqlString(false, true, this.OEPrtcptnProduct));
						SqlHelper.AddWithValue(cmd, "@GroutPC", SqlDbType.VarChar, GROUTPC_SIZE, EvalSqlString(false, true, this.GroutPC));
						SqlHelper.AddWithValue(cmd, "@PadOrderQtyPrcnt", this.PadOrderQtyPrcnt);
						SqlHelper.AddWithValue(cmd, "@WAreaOrderQtyPrcnt", this.WAreaOrderQtyPrcnt);
						SqlHelper.AddWithValue(cmd, "@StandardDeductPrcnt", this.StandardDeductPrcnt);
						SqlHelper.AddWithValue(cmd, "@OELabor", this.OELabor);
						// Pattern4Name and the other fourth-pattern values come after OELabor here
						// too, matching their position in the column list.
						SqlHelper.AddWithValue(cmd, "@Pattern4Name", SqlDbType.VarChar, PATTERN4NAME_SIZE, EvalSqlString(false, true, this.Pattern4Name));
						SqlHelper.AddWithValue(cmd, "@Pattern4Inc", this.Pattern4Inc);
						SqlHelper.AddWithValue(cmd, "@Pattern4DefLbr", this.Pattern4DefLbr);
						SqlHelper.AddWithValue(cmd, "@Pattern4DefLbrRFMSID", this.Pattern4DefLbrRFMSID);
						SqlHelper.AddWithValue(cmd, "@Pattern4FBAInc", this.Pattern4FBAInc);
						// The Diag pattern parameters run in groups of four, patterns 1 to 4,
						// ending with the FBADiagInc group and then UnderlaymentTakeoff.
						SqlHelper.AddWithValue(cmd, "@Pattern1DiagInc", this.Pattern1DiagInc);
						SqlHelper.AddWithValue(cmd, "@Pattern2DiagInc", this.Pattern2DiagInc);
						SqlHelper.AddWithValue(cmd, "@Pattern3DiagInc", this.Pattern3DiagInc);
						SqlHelper.AddWithValue(cmd, "@Pattern4DiagInc", this.Pattern4DiagInc);
						SqlHelper.AddWithValue(cmd, "@Pattern1DiagDefLbr", this.Pattern1DiagDefLbr);
						SqlHelper.AddWithValue(cmd, "@Pattern2DiagDefLbr", this.Pattern2DiagDefLbr);
						SqlHelper.AddWithValue(cmd, "@Pattern3DiagDefLbr", this.Pattern3DiagDefLbr);
						SqlHelper.AddWithValue(cmd, "@Pattern4DiagDefLbr", this.Pattern4DiagDefLbr);
						SqlHelper.AddWithValue(cmd, "@Pattern1DiagDefLbrRFMSID", this.Pattern1DiagDefLbrRFMSID);
						SqlHelper.AddWithValue(cmd, "@Pattern2DiagDefLbrRFMSID", this.Pattern2DiagDefLbrRFMSID);
						SqlHelper.AddWithValue(cmd, "@Pattern3DiagDefLbrRFMSID", this.Pattern3DiagDefLbrRFMSID);
						SqlHelper.AddWithValue(cmd, "@Pattern4DiagDefLbrRFMSID", this.Pattern4DiagDefLbrRFMSID);
						SqlHelper.AddWithValue(cmd, "@Pattern1FBADiagInc", this.Pattern1FBADiagInc);
						SqlHelper.AddWithValue(cmd, "@Pattern2FBADiagInc", this.Pattern2FBADiagInc);
						SqlHelper.AddWithValue(cmd, "@Pattern3FBADiagInc", this.Pattern3FBADiagInc);
						SqlHelper.AddWithValue(cmd, "@Pattern4FBADiagInc", this.Pattern4FBADiagInc);
						SqlHelper.AddWithValue(cmd, "@UnderlaymentTakeoff", this.UnderlaymentTakeoff);
						// The insert helper returns the new identity value in sqlResponse.Identity.
						SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
						// The outcome is recorded under the same Save key as on the update path.
						o.AddResult("Save", sqlResponse);

						if (sqlResponse.IsError == false) {
							// The key is set from the identity before Refresh is called, so
							// Refresh runs with the new ProductCategoryID already in place.
							// Because this sits inside the success check, a failed insert leaves
							// ProductCategoryID unchanged.
							this.ProductCategoryID = sqlResponse.Identity;
							Refresh();
						}
						// PostSave runs after a successful or failed INSERT alike, provided
						// PreSave and validation reported no error.
						this.PostSave(o, skipValidation);
					}
				}
			}
		}
		catch (Exception e) {
			// Every exception from the try block, including ones thrown by PreSave, the validator,
			// Refresh or PostSave, is logged here before being recorded.
			LOG.Error(e);
			// o is still null only when the exception came before a branch created its response,
			// such as while getting the command; the operation is then chosen by reading
			// ExistsInDatabase again. Otherwise the existing response, with any validation or Save
			// results already in it, receives the exception as an extra entry.
			if (o == null) o = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
			// The exception is stored under the key Save, so callers find statement results and
			// exceptions under one name; PostSave is not called for a save that ends here.
			o.AddResult("Save", e);
		}
		// Every path reaches this line with o set: each branch creates it first, and the catch
		// block creates it when missing.
		return o;
	}

	}
}
