/*
 * Saves a VOptionCategory object to the [dbo].[VOptionCategory] table, picking an UPDATE or an
 * INSERT by ExistsInDatabase. Both paths run PreSave, then optional validation through
 * GetDataValidator, then the SQL write through SqlHelper, then Refresh on success, then PostSave,
 * and they gather every outcome in one OperationResponseList returned to the caller. The UPDATE
 * path sends only the properties that differ from their underscore-prefixed fields, and its WHERE
 * clause matches on OptionCategoryID plus the LastChangedDateTime the object holds. A row whose
 * stamp has since moved on is therefore matched by no row. The INSERT path writes every listed
 * column and takes the new identity as OptionCategoryID. Exceptions inside the try are logged and
 * returned as a "Save" result instead of being rethrown.
 */
using Newtonsoft.Json;
using NLog;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    public partial class VOptionCategory : AbstractModel
    {
        #region Save Functions
        /// <summary>
        /// Returns the response list instead of throwing for failures raised inside the try block.
        /// When skipValidation is true, no validator is built and no Validation result is set. The
        /// flag is still passed to the OperationResponseList constructor, PreSave and PostSave, so
        /// those can act on it too. Callers learn about success or failure only by inspecting the
        /// returned list, for example through IsError.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Starts as null so that the catch block can tell whether the failure happened before
            // any response existed. Once a branch assigns it, later results and any caught
            // exception are added to that same object.
            OperationResponseList operationResponse = null;
            // Declared outside both branches so the update and insert paths can share one local.
            // It stays null when skipValidation is true, because GetDataValidator is called only
            // inside the validation guard.
            IDataValidator validator = null;
            try
            {
                // One command object from Database.DbLogon.SqlCommand serves whichever statement
                // is built below. The using block disposes it when the block ends, including when
                // an exception jumps to the catch. Parameters accumulate on this single command,
                // so each path adds each parameter name exactly once.
                using (var sqlCmd = Database.DbLogon.SqlCommand)
                {


                    // Chooses the statement. When true, the row is updated in place and keyed by
                    // OptionCategoryID. When false, a new row is inserted. The same property is
                    // read again in the catch block to label a response created there.
                    if (ExistsInDatabase)
                    {
                        // The response is created before PreSave and validation so that both can
                        // record into it. It is tagged ModelOperation.Update, which is what
                        // distinguishes it from the insert path's response.
                        operationResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation and before the change tests below. Any
                        // property values it sets are therefore validated and, where they differ
                        // from the loaded fields, included in the SET list.
                        this.PreSave(operationResponse, skipValidation);
                        // With skipValidation true, this block is skipped and the only thing that
                        // can stop the write is an error already recorded in operationResponse,
                        // for example by PreSave.
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            // The validator is asked for the Update rules, and its result is
                            // stored on the response. The IsError test on the next step then
                            // decides whether any SQL runs.
                            operationResponse.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // This is the gate for the whole update. If validation or PreSave left an
                        // error, no SQL is built or run, PostSave is not called, and the response
                        // is returned with only those results.
                        if (!operationResponse.IsError)
                        {
                            // firstParam decides whether the next SET fragment needs a leading
                            // comma. changes records whether any column was added at all. Both
                            // flags start fresh on every Save call.
                            var firstParam = true;
                            var changes = false;
                            // Assigning with = replaces any text the command arrived with. The
                            // trailing space after SET lets the first fragment be appended without
                            // its own separator.
                            sqlCmd.CommandText = "UPDATE [dbo].[VOptionCategory] SET ";
                            // ProjectID is compared with _projectID, and the column is written
                            // only when they differ. Because this is the first test, firstParam is
                            // still true here, so no comma is ever placed before it. Example: with
                            // only ProjectID changed, the text becomes "UPDATE
                            // [dbo].[VOptionCategory] SET [ProjectID]=@ProjectID".
                            if (this.ProjectID != this._projectID)
                            {
                                // The ternary puts a comma before every fragment except the first
                                // one added. The SET list therefore reads "a=@a,b=@b" with no
                                // stray comma at either end, whatever subset of columns changed.
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[ProjectID]=@ProjectID";
								// The parameter name must match the placeholder appended just
								// above. SqlClient binds parameters by name, so a typo in either
								// string leaves the placeholder without a value when the command
								// runs. Non-text columns such as this one use the two-argument
								// overload, with no SqlDbType or size given.
								SqlHelper.AddWithValue(sqlCmd, "@ProjectID", this.ProjectID);
                                // Both flags are set together. changes tells the later gate that
                                // the SET list is not empty, and firstParam = false switches on
                                // the comma for every later column.
                                changes = true;
                                firstParam = false;
                            }
                            // The product code goes through the typed overload as VarChar with an
                            // inline size of 21, where the other text columns pass a named *_SIZE
                            // constant. The INSERT path passes the same type, size and
                            // EvalSqlString(false, true, ...) call, so both statements bind this
                            // parameter alike.
                            if (this.ZENLAVOProductCode != this._zenlaVoProductCode)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[ZENLAVOProductCode]=@ZENLAVOProductCode";
								SqlHelper.AddWithValue(sqlCmd, "@ZENLAVOProductCode", SqlDbType.VarChar, 21, EvalSqlString(false, true, this.ZENLAVOProductCode));
                                changes = true;
                                firstParam = false;
                            }
                            // If ProjectID also changed, CategoryName follows a comma: "...SET
                            // [ProjectID]=@ProjectID,[CategoryName]=@CategoryName". If it did not,
                            // firstParam is still true and CategoryName opens the list with no
                            // comma.
                            if (this.CategoryName != this._categoryName)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[CategoryName]=@CategoryName";
								// CATEGORYNAME_SIZE is the declared size of the VarChar parameter.
								// The INSERT path passes the same constant for @CategoryName, so
								// editing the size in one place only would make the two paths bind
								// the column differently.
								SqlHelper.AddWithValue(sqlCmd, "@CategoryName", SqlDbType.VarChar, CATEGORYNAME_SIZE, EvalSqlString(false, true, this.CategoryName));
                                changes = true;
                                firstParam = false;
                            }
                            // CategoryType is tested independently of CategoryName. Changing only
                            // the type writes only [CategoryType], leaving the stored name
                            // untouched.
                            if (this.CategoryType != this._categoryType)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[CategoryType]=@CategoryType";
								// Like the other text columns, the value is wrapped by
								// EvalSqlString(false, true, ...) before binding. The wrapped
								// value is what goes to the database, not the raw property.
								SqlHelper.AddWithValue(sqlCmd, "@CategoryType", SqlDbType.VarChar, CATEGORYTYPE_SIZE, EvalSqlString(false, true, this.CategoryType));
                                changes = true;
                                firstParam = false;
                            }
                            // Participation begins a run of non-text settings bound by value
                            // alone. The order of these blocks fixes only the order of assignments
                            // in the SET list, and that order does not change the outcome of a SQL
                            // UPDATE.
                            if (this.Participation != this._participation)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Participation]=@Participation";
								SqlHelper.AddWithValue(sqlCmd, "@Participation", this.Participation);
                                changes = true;
                                firstParam = false;
                            }
                            // A DesignFee value that compares equal to _designFee under != leaves
                            // the column out. Only the state at the moment Save runs matters, not
                            // how often the property was set before.
                            if (this.DesignFee != this._designFee)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[DesignFee]=@DesignFee";
								SqlHelper.AddWithValue(sqlCmd, "@DesignFee", this.DesignFee);
                                changes = true;
                                firstParam = false;
                            }
                            // Each block stands on its own. SFIncrease is tested whether or not
                            // DesignFee changed. The only state carried between blocks is the two
                            // flags, the growing CommandText and the command's parameter list.
                            if (this.SFIncrease != this._sFIncrease)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[SFIncrease]=@SFIncrease";
								SqlHelper.AddWithValue(sqlCmd, "@SFIncrease", this.SFIncrease);
                                changes = true;
                                firstParam = false;
                            }
                            // DiagSFIncrease has its own baseline field, _diagSFIncrease, separate
                            // from SFIncrease's. Changing one of the pair sends only that column.
                            if (this.DiagSFIncrease != this._diagSFIncrease)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[DiagSFIncrease]=@DiagSFIncrease";
								SqlHelper.AddWithValue(sqlCmd, "@DiagSFIncrease", this.DiagSFIncrease);
                                changes = true;
                                firstParam = false;
                            }
                            // DiagDefaultLabor and the ID column tested next are compared
                            // separately. Updating the labor value without its ID, or the other
                            // way round, writes just the one column that differs.
                            if (this.DiagDefaultLabor != this._diagDefaultLabor)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[DiagDefaultLabor]=@DiagDefaultLabor";
								SqlHelper.AddWithValue(sqlCmd, "@DiagDefaultLabor", this.DiagDefaultLabor);
                                changes = true;
                                firstParam = false;
                            }
                            // DiagDefZENLAVOLaborID is bound with no explicit type. The command
                            // text only names @DiagDefZENLAVOLaborID, so the value is whatever the
                            // property holds when Save runs.
                            if (this.DiagDefZENLAVOLaborID != this._diagDefZENLAVOLaborID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[DiagDefZENLAVOLaborID]=@DiagDefZENLAVOLaborID";
								SqlHelper.AddWithValue(sqlCmd, "@DiagDefZENLAVOLaborID", this.DiagDefZENLAVOLaborID);
                                changes = true;
                                firstParam = false;
                            }
                            // DiagOBIIncrease follows the same pattern: one != test against
                            // _diagOBIIncrease, one SET fragment, one parameter, and both flags
                            // set.
                            if (this.DiagOBIIncrease != this._diagOBIIncrease)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[DiagOBIIncrease]=@DiagOBIIncrease";
								SqlHelper.AddWithValue(sqlCmd, "@DiagOBIIncrease", this.DiagOBIIncrease);
                                changes = true;
                                firstParam = false;
                            }
                            // OBIStdGP and OBIUpgGP, the next block, are tested independently. A
                            // Save after changing only one of them writes one assignment.
                            if (this.OBIStdGP != this._oBIStdGP)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIStdGP]=@OBIStdGP";
								SqlHelper.AddWithValue(sqlCmd, "@OBIStdGP", this.OBIStdGP);
                                changes = true;
                                firstParam = false;
                            }
                            // Example of comma placement: if only OBIStdGP and OBIUpgGP changed,
                            // the list reads "[OBIStdGP]=@OBIStdGP,[OBIUpgGP]=@OBIUpgGP". The
                            // comma comes from firstParam having been cleared by the OBIStdGP
                            // block.
                            if (this.OBIUpgGP != this._oBIUpgGP)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIUpgGP]=@OBIUpgGP";
								SqlHelper.AddWithValue(sqlCmd, "@OBIUpgGP", this.OBIUpgGP);
                                changes = true;
                                firstParam = false;
                            }
                            // Worked example: with CategoryName, DesignFee and Tax changed, the
                            // SET list becomes
                            // "[CategoryName]=@CategoryName,[DesignFee]=@DesignFee,[Tax]=@Tax",
                            // and exactly those three parameters are on the command before the
                            // WHERE part is added.
                            if (this.Tax != this._tax)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Tax]=@Tax";
								SqlHelper.AddWithValue(sqlCmd, "@Tax", this.Tax);
                                changes = true;
                                firstParam = false;
                            }
                            // TaxPercent is compared with _taxPercent on its own. A change to Tax
                            // alone does not pull TaxPercent into the statement, and the same
                            // holds the other way round.
                            if (this.TaxPercent != this._taxPercent)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[TaxPercent]=@TaxPercent";
								SqlHelper.AddWithValue(sqlCmd, "@TaxPercent", this.TaxPercent);
                                changes = true;
                                firstParam = false;
                            }
                            // DefaultGP follows the shared pattern. When it is unchanged, neither
                            // the fragment nor the @DefaultGP parameter is added, so the command
                            // carries no parameter it does not use.
                            if (this.DefaultGP != this._defaultGP)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[DefaultGP]=@DefaultGP";
								SqlHelper.AddWithValue(sqlCmd, "@DefaultGP", this.DefaultGP);
                                changes = true;
                                firstParam = false;
                            }
                            // DefaultLabor and ZENLAVODefLaborID, in the next block, are separate
                            // columns with separate baselines and separate tests.
                            if (this.DefaultLabor != this._defaultLabor)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[DefaultLabor]=@DefaultLabor";
								SqlHelper.AddWithValue(sqlCmd, "@DefaultLabor", this.DefaultLabor);
                                changes = true;
                                firstParam = false;
                            }
                            // The ID column is bound by value with no size or type, like the other
                            // non-text columns in this run.
                            if (this.ZENLAVODefLaborID != this._zenlaVoDefLaborID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[ZENLAVODefLaborID]=@ZENLAVODefLaborID";
								SqlHelper.AddWithValue(sqlCmd, "@ZENLAVODefLaborID", this.ZENLAVODefLaborID);
                                changes = true;
                                firstParam = false;
                            }
                            // UserInstalled is written only when it differs from _userInstalled.
                            // An unchanged value keeps whatever is stored in the row.
                            if (this.UserInstalled != this._userInstalled)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[UserInstalled]=@UserInstalled";
								SqlHelper.AddWithValue(sqlCmd, "@UserInstalled", this.UserInstalled);
                                changes = true;
                                firstParam = false;
                            }
                            // Grout is bound by value here. The grout text columns further down,
                            // ZENLAVOGrout and the numbered ones, are bound as VarChar instead.
                            if (this.Grout != this._grout)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grout]=@Grout";
								SqlHelper.AddWithValue(sqlCmd, "@Grout", this.Grout);
                                changes = true;
                                firstParam = false;
                            }
                            // GrpStd opens the run of text columns GrpStd, GrpA and Grp1 to Grp30.
                            // Each one is bound as VarChar with its own *_SIZE constant and passed
                            // through EvalSqlString(false, true, ...), matching the INSERT path
                            // call for call.
                            if (this.GrpStd != this._grpStd)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[GrpStd]=@GrpStd";
								// The thirty Grp columns and GrpStd/GrpA share one size of 20.
								SqlHelper.AddWithValue(sqlCmd, "@GrpStd", SqlDbType.VarChar, GRPSTD_SIZE, EvalSqlString(false, true, this.GrpStd));
                                changes = true;
                                firstParam = false;
                            }
                            // GrpA uses GRPA_SIZE. If these constants are ever changed, the
                            // matching INSERT call below must use the same constant, or the two
                            // statements will declare different parameter sizes.
                            if (this.GrpA != this._grpA)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[GrpA]=@GrpA";
								// The comma test still applies inside this run. If GrpStd changed
								// too, "[GrpA]=@GrpA" is preceded by a comma; if nothing before it
								// changed, GrpA opens the list.
								SqlHelper.AddWithValue(sqlCmd, "@GrpA", SqlDbType.VarChar, GRPA_SIZE, EvalSqlString(false, true, this.GrpA));
                                changes = true;
                                firstParam = false;
                            }
                            // Grp1 to Grp30 repeat the GrpA block with the number swapped in the
                            // column name, the parameter name, the size constant and the property.
                            // When adding or renaming one, all four must change together.
                            if (this.Grp1 != this._grp1)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp1]=@Grp1";
								// GRP1_SIZE is the size for @Grp1 only. Each numbered Grp column
								// has its own constant name, even where the constants share a
								// value.
								SqlHelper.AddWithValue(sqlCmd, "@Grp1", SqlDbType.VarChar, GRP1_SIZE, EvalSqlString(false, true, this.Grp1));
                                changes = true;
                                firstParam = false;
                            }
                            // Grp2 is independent of Grp1. Editing only Grp2 produces the fragment
                            // "[Grp2]=@Grp2", with a comma only if an earlier column was also
                            // added.
                            if (this.Grp2 != this._grp2)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp2]=@Grp2";
								SqlHelper.AddWithValue(sqlCmd, "@Grp2", SqlDbType.VarChar, GRP2_SIZE, EvalSqlString(false, true, this.Grp2));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp3 != this._grp3)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp3]=@Grp3";
								SqlHelper.AddWithValue(sqlCmd, "@Grp3", SqlDbType.VarChar, GRP3_SIZE, EvalSqlString(false, true, this.Grp3));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp4 != this._grp4)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp4]=@Grp4";
								SqlHelper.AddWithValue(sqlCmd, "@Grp4", SqlDbType.VarChar, GRP4_SIZE, EvalSqlString(false, true, this.Grp4));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp5 != this._grp5)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp5]=@Grp5";
								SqlHelper.AddWithValue(sqlCmd, "@Grp5", SqlDbType.VarChar, GRP5_SIZE, EvalSqlString(false, true, this.Grp5));
                                changes = true;
                                firstParam = false;
                            }
                            // Grp6 follows the same comparison with _grp6. The shared firstParam
                            // flag means that whichever of the Grp columns changes first, among
                            // all earlier columns, carries no comma.
                            if (this.Grp6 != this._grp6)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp6]=@Grp6";
								SqlHelper.AddWithValue(sqlCmd, "@Grp6", SqlDbType.VarChar, GRP6_SIZE, EvalSqlString(false, true, this.Grp6));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp7 != this._grp7)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp7]=@Grp7";
								SqlHelper.AddWithValue(sqlCmd, "@Grp7", SqlDbType.VarChar, GRP7_SIZE, EvalSqlString(false, true, this.Grp7));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp8 != this._grp8)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp8]=@Grp8";
								SqlHelper.AddWithValue(sqlCmd, "@Grp8", SqlDbType.VarChar, GRP8_SIZE, EvalSqlString(false, true, this.Grp8));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp9 != this._grp9)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp9]=@Grp9";
								SqlHelper.AddWithValue(sqlCmd, "@Grp9", SqlDbType.VarChar, GRP9_SIZE, EvalSqlString(false, true, this.Grp9));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp10 != this._grp10)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp10]=@Grp10";
								SqlHelper.AddWithValue(sqlCmd, "@Grp10", SqlDbType.VarChar, GRP10_SIZE, EvalSqlString(false, true, this.Grp10));
                                changes = true;
                                firstParam = false;
                            }
                            // Grp11 uses GRP11_SIZE and the same EvalSqlString(false, true, ...)
                            // wrapping as the rest of the run.
                            if (this.Grp11 != this._grp11)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp11]=@Grp11";
								SqlHelper.AddWithValue(sqlCmd, "@Grp11", SqlDbType.VarChar, GRP11_SIZE, EvalSqlString(false, true, this.Grp11));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp12 != this._grp12)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp12]=@Grp12";
								SqlHelper.AddWithValue(sqlCmd, "@Grp12", SqlDbType.VarChar, GRP12_SIZE, EvalSqlString(false, true, this.Grp12));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp13 != this._grp13)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp13]=@Grp13";
								SqlHelper.AddWithValue(sqlCmd, "@Grp13", SqlDbType.VarChar, GRP13_SIZE, EvalSqlString(false, true, this.Grp13));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp14 != this._grp14)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp14]=@Grp14";
								SqlHelper.AddWithValue(sqlCmd, "@Grp14", SqlDbType.VarChar, GRP14_SIZE, EvalSqlString(false, true, this.Grp14));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp15 != this._grp15)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp15]=@Grp15";
								SqlHelper.AddWithValue(sqlCmd, "@Grp15", SqlDbType.VarChar, GRP15_SIZE, EvalSqlString(false, true, this.Grp15));
                                changes = true;
                                firstParam = false;
                            }
                            // Grp16 sits mid-run. Its test, fragment and parameter are
                            // self-contained, so reordering these blocks would change only the
                            // order of SET assignments, not the result.
                            if (this.Grp16 != this._grp16)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp16]=@Grp16";
								SqlHelper.AddWithValue(sqlCmd, "@Grp16", SqlDbType.VarChar, GRP16_SIZE, EvalSqlString(false, true, this.Grp16));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp17 != this._grp17)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp17]=@Grp17";
								SqlHelper.AddWithValue(sqlCmd, "@Grp17", SqlDbType.VarChar, GRP17_SIZE, EvalSqlString(false, true, this.Grp17));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp18 != this._grp18)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp18]=@Grp18";
								SqlHelper.AddWithValue(sqlCmd, "@Grp18", SqlDbType.VarChar, GRP18_SIZE, EvalSqlString(false, true, this.Grp18));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp19 != this._grp19)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp19]=@Grp19";
								SqlHelper.AddWithValue(sqlCmd, "@Grp19", SqlDbType.VarChar, GRP19_SIZE, EvalSqlString(false, true, this.Grp19));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp20 != this._grp20)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp20]=@Grp20";
								SqlHelper.AddWithValue(sqlCmd, "@Grp20", SqlDbType.VarChar, GRP20_SIZE, EvalSqlString(false, true, this.Grp20));
                                changes = true;
                                firstParam = false;
                            }
                            // Grp21 follows the pattern. The property Grp21 is compared with the
                            // field _grp21, and the parameter name @Grp21 must match the fragment.
                            if (this.Grp21 != this._grp21)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp21]=@Grp21";
								SqlHelper.AddWithValue(sqlCmd, "@Grp21", SqlDbType.VarChar, GRP21_SIZE, EvalSqlString(false, true, this.Grp21));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp22 != this._grp22)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp22]=@Grp22";
								SqlHelper.AddWithValue(sqlCmd, "@Grp22", SqlDbType.VarChar, GRP22_SIZE, EvalSqlString(false, true, this.Grp22));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp23 != this._grp23)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp23]=@Grp23";
								SqlHelper.AddWithValue(sqlCmd, "@Grp23", SqlDbType.VarChar, GRP23_SIZE, EvalSqlString(false, true, this.Grp23));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp24 != this._grp24)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp24]=@Grp24";
								SqlHelper.AddWithValue(sqlCmd, "@Grp24", SqlDbType.VarChar, GRP24_SIZE, EvalSqlString(false, true, this.Grp24));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp25 != this._grp25)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp25]=@Grp25";
								SqlHelper.AddWithValue(sqlCmd, "@Grp25", SqlDbType.VarChar, GRP25_SIZE, EvalSqlString(false, true, this.Grp25));
                                changes = true;
                                firstParam = false;
                            }
                            // Grp26 uses GRP26_SIZE. Numbering in the column, field, property and
                            // parameter names lines up one for one across the run.
                            if (this.Grp26 != this._grp26)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp26]=@Grp26";
								SqlHelper.AddWithValue(sqlCmd, "@Grp26", SqlDbType.VarChar, GRP26_SIZE, EvalSqlString(false, true, this.Grp26));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp27 != this._grp27)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp27]=@Grp27";
								SqlHelper.AddWithValue(sqlCmd, "@Grp27", SqlDbType.VarChar, GRP27_SIZE, EvalSqlString(false, true, this.Grp27));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp28 != this._grp28)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp28]=@Grp28";
								SqlHelper.AddWithValue(sqlCmd, "@Grp28", SqlDbType.VarChar, GRP28_SIZE, EvalSqlString(false, true, this.Grp28));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Grp29 != this._grp29)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp29]=@Grp29";
								SqlHelper.AddWithValue(sqlCmd, "@Grp29", SqlDbType.VarChar, GRP29_SIZE, EvalSqlString(false, true, this.Grp29));
                                changes = true;
                                firstParam = false;
                            }
                            // Grp30 closes the numbered Grp run. The block after it moves on to
                            // the ZENLAVOGrout text and ID columns.
                            if (this.Grp30 != this._grp30)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Grp30]=@Grp30";
								SqlHelper.AddWithValue(sqlCmd, "@Grp30", SqlDbType.VarChar, GRP30_SIZE, EvalSqlString(false, true, this.Grp30));
                                changes = true;
                                firstParam = false;
                            }
                            // ZENLAVOGrout is followed by its ID column, ZENLAVOGroutID. The two
                            // are tested separately, so changing just the text writes just the
                            // text, and the stored ID stays as it was.
                            if (this.ZENLAVOGrout != this._zenlaVoGrout)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[ZENLAVOGrout]=@ZENLAVOGrout";
								// The four ZENLAVOGrout text columns use size 80 in both
								// branches.
								SqlHelper.AddWithValue(sqlCmd, "@ZENLAVOGrout", SqlDbType.VarChar, 80, EvalSqlString(false, true, this.ZENLAVOGrout));
                                changes = true;
                                firstParam = false;
                            }
                            // The grout ID is bound by value with no explicit type, unlike the
                            // VarChar text column just before it.
                            if (this.ZENLAVOGroutID != this._zenlaVoGroutID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[ZENLAVOGroutID]=@ZENLAVOGroutID";
								SqlHelper.AddWithValue(sqlCmd, "@ZENLAVOGroutID", this.ZENLAVOGroutID);
                                changes = true;
                                firstParam = false;
                            }
                            // OBIGPA begins the run OBIGPA and OBIGP1 to OBIGP30. All of them are
                            // bound by value with the two-argument overload and no size.
                            if (this.OBIGPA != this._oBIGPA)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGPA]=@OBIGPA";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGPA", this.OBIGPA);
                                changes = true;
                                firstParam = false;
                            }
                            // OBIGP1 compares with _oBIGP1. Note the field naming: a lower-case o
                            // followed by BIGP, a form used for each column in this run.
                            if (this.OBIGP1 != this._oBIGP1)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP1]=@OBIGP1";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP1", this.OBIGP1);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP2 != this._oBIGP2)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP2]=@OBIGP2";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP2", this.OBIGP2);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP3 != this._oBIGP3)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP3]=@OBIGP3";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP3", this.OBIGP3);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP4 != this._oBIGP4)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP4]=@OBIGP4";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP4", this.OBIGP4);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP5 != this._oBIGP5)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP5]=@OBIGP5";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP5", this.OBIGP5);
                                changes = true;
                                firstParam = false;
                            }
                            // OBIGP6 follows the same pattern. An unchanged value adds neither a
                            // fragment nor a parameter.
                            if (this.OBIGP6 != this._oBIGP6)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP6]=@OBIGP6";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP6", this.OBIGP6);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP7 != this._oBIGP7)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP7]=@OBIGP7";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP7", this.OBIGP7);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP8 != this._oBIGP8)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP8]=@OBIGP8";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP8", this.OBIGP8);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP9 != this._oBIGP9)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP9]=@OBIGP9";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP9", this.OBIGP9);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP10 != this._oBIGP10)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP10]=@OBIGP10";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP10", this.OBIGP10);
                                changes = true;
                                firstParam = false;
                            }
                            // OBIGP11 is tested on its own. Example: if it is the only changed
                            // column, the statement is "UPDATE [dbo].[VOptionCategory] SET
                            // [OBIGP11]=@OBIGP11 WHERE ...".
                            if (this.OBIGP11 != this._oBIGP11)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP11]=@OBIGP11";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP11", this.OBIGP11);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP12 != this._oBIGP12)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP12]=@OBIGP12";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP12", this.OBIGP12);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP13 != this._oBIGP13)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP13]=@OBIGP13";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP13", this.OBIGP13);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP14 != this._oBIGP14)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP14]=@OBIGP14";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP14", this.OBIGP14);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP15 != this._oBIGP15)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP15]=@OBIGP15";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP15", this.OBIGP15);
                                changes = true;
                                firstParam = false;
                            }
                            // OBIGP16 is mid-run. Its comma depends only on whether any block
                            // before it, in any group, has already added a column.
                            if (this.OBIGP16 != this._oBIGP16)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP16]=@OBIGP16";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP16", this.OBIGP16);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP17 != this._oBIGP17)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP17]=@OBIGP17";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP17", this.OBIGP17);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP18 != this._oBIGP18)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP18]=@OBIGP18";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP18", this.OBIGP18);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP19 != this._oBIGP19)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP19]=@OBIGP19";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP19", this.OBIGP19);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP20 != this._oBIGP20)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP20]=@OBIGP20";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP20", this.OBIGP20);
                                changes = true;
                                firstParam = false;
                            }
                            // OBIGP21 keeps the one-to-one naming of column, placeholder,
                            // parameter, property and field that the whole run relies on.
                            if (this.OBIGP21 != this._oBIGP21)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP21]=@OBIGP21";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP21", this.OBIGP21);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP22 != this._oBIGP22)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP22]=@OBIGP22";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP22", this.OBIGP22);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP23 != this._oBIGP23)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP23]=@OBIGP23";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP23", this.OBIGP23);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP24 != this._oBIGP24)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP24]=@OBIGP24";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP24", this.OBIGP24);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP25 != this._oBIGP25)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP25]=@OBIGP25";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP25", this.OBIGP25);
                                changes = true;
                                firstParam = false;
                            }
                            // OBIGP26 follows the same pattern. Adding a column to this run means
                            // adding both this kind of block and the matching INSERT column,
                            // placeholder and parameter.
                            if (this.OBIGP26 != this._oBIGP26)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP26]=@OBIGP26";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP26", this.OBIGP26);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP27 != this._oBIGP27)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP27]=@OBIGP27";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP27", this.OBIGP27);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP28 != this._oBIGP28)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP28]=@OBIGP28";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP28", this.OBIGP28);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.OBIGP29 != this._oBIGP29)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP29]=@OBIGP29";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP29", this.OBIGP29);
                                changes = true;
                                firstParam = false;
                            }
                            // OBIGP30 ends the OBIGP run. The PRTCPTN run that follows mirrors its
                            // layout: one A column, then columns 1 to 30.
                            if (this.OBIGP30 != this._oBIGP30)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OBIGP30]=@OBIGP30";
								SqlHelper.AddWithValue(sqlCmd, "@OBIGP30", this.OBIGP30);
                                changes = true;
                                firstParam = false;
                            }
                            // PRTCPTNA opens the run PRTCPTNA and PRTCPTN1 to PRTCPTN30, all bound
                            // by value like the OBIGP columns.
                            if (this.PRTCPTNA != this._pRTCPTNA)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTNA]=@PRTCPTNA";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTNA", this.PRTCPTNA);
                                changes = true;
                                firstParam = false;
                            }
                            // PRTCPTN1 compares with _pRTCPTN1. The field names here use a
                            // lower-case p prefix followed by the rest of the column name.
                            if (this.PRTCPTN1 != this._pRTCPTN1)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN1]=@PRTCPTN1";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN1", this.PRTCPTN1);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN2 != this._pRTCPTN2)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN2]=@PRTCPTN2";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN2", this.PRTCPTN2);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN3 != this._pRTCPTN3)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN3]=@PRTCPTN3";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN3", this.PRTCPTN3);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN4 != this._pRTCPTN4)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN4]=@PRTCPTN4";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN4", this.PRTCPTN4);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN5 != this._pRTCPTN5)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN5]=@PRTCPTN5";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN5", this.PRTCPTN5);
                                changes = true;
                                firstParam = false;
                            }
                            // PRTCPTN6 follows the pattern. Each column in the run has its own
                            // flag-setting block, so the columns can change independently.
                            if (this.PRTCPTN6 != this._pRTCPTN6)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN6]=@PRTCPTN6";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN6", this.PRTCPTN6);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN7 != this._pRTCPTN7)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN7]=@PRTCPTN7";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN7", this.PRTCPTN7);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN8 != this._pRTCPTN8)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN8]=@PRTCPTN8";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN8", this.PRTCPTN8);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN9 != this._pRTCPTN9)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN9]=@PRTCPTN9";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN9", this.PRTCPTN9);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN10 != this._pRTCPTN10)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN10]=@PRTCPTN10";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN10", this.PRTCPTN10);
                                changes = true;
                                firstParam = false;
                            }
                            // PRTCPTN11 contributes "[PRTCPTN11]=@PRTCPTN11", with or without a
                            // leading comma depending on firstParam.
                            if (this.PRTCPTN11 != this._pRTCPTN11)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN11]=@PRTCPTN11";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN11", this.PRTCPTN11);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN12 != this._pRTCPTN12)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN12]=@PRTCPTN12";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN12", this.PRTCPTN12);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN13 != this._pRTCPTN13)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN13]=@PRTCPTN13";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN13", this.PRTCPTN13);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN14 != this._pRTCPTN14)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN14]=@PRTCPTN14";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN14", this.PRTCPTN14);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN15 != this._pRTCPTN15)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN15]=@PRTCPTN15";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN15", this.PRTCPTN15);
                                changes = true;
                                firstParam = false;
                            }
                            // PRTCPTN16 is mid-run. If it is the only change, the update touches
                            // only that column plus the WHERE filter.
                            if (this.PRTCPTN16 != this._pRTCPTN16)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN16]=@PRTCPTN16";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN16", this.PRTCPTN16);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN17 != this._pRTCPTN17)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN17]=@PRTCPTN17";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN17", this.PRTCPTN17);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN18 != this._pRTCPTN18)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN18]=@PRTCPTN18";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN18", this.PRTCPTN18);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN19 != this._pRTCPTN19)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN19]=@PRTCPTN19";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN19", this.PRTCPTN19);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN20 != this._pRTCPTN20)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN20]=@PRTCPTN20";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN20", this.PRTCPTN20);
                                changes = true;
                                firstParam = false;
                            }
                            // PRTCPTN21 follows the same comparison against _pRTCPTN21.
                            if (this.PRTCPTN21 != this._pRTCPTN21)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN21]=@PRTCPTN21";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN21", this.PRTCPTN21);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN22 != this._pRTCPTN22)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN22]=@PRTCPTN22";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN22", this.PRTCPTN22);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN23 != this._pRTCPTN23)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN23]=@PRTCPTN23";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN23", this.PRTCPTN23);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN24 != this._pRTCPTN24)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN24]=@PRTCPTN24";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN24", this.PRTCPTN24);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN25 != this._pRTCPTN25)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN25]=@PRTCPTN25";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN25", this.PRTCPTN25);
                                changes = true;
                                firstParam = false;
                            }
                            // PRTCPTN26 follows the same pattern. The parameter name must stay in
                            // step with the fragment text, since binding is by name.
                            if (this.PRTCPTN26 != this._pRTCPTN26)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN26]=@PRTCPTN26";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN26", this.PRTCPTN26);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN27 != this._pRTCPTN27)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN27]=@PRTCPTN27";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN27", this.PRTCPTN27);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN28 != this._pRTCPTN28)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN28]=@PRTCPTN28";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN28", this.PRTCPTN28);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.PRTCPTN29 != this._pRTCPTN29)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN29]=@PRTCPTN29";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN29", this.PRTCPTN29);
                                changes = true;
                                firstParam = false;
                            }
                            // PRTCPTN30 ends the run. The grout text and ID pairs numbered 2 to 4
                            // come next.
                            if (this.PRTCPTN30 != this._pRTCPTN30)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[PRTCPTN30]=@PRTCPTN30";
								SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN30", this.PRTCPTN30);
                                changes = true;
                                firstParam = false;
                            }
                            // ZENLAVOGrout2 is the text half of the second grout pair. It is bound
                            // as VarChar with the inline size 80, the same as the unnumbered
                            // ZENLAVOGrout.
                            if (this.ZENLAVOGrout2 != this._zenlaVoGrout2)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[ZENLAVOGrout2]=@ZENLAVOGrout2";
								SqlHelper.AddWithValue(sqlCmd, "@ZENLAVOGrout2", SqlDbType.VarChar, 80, EvalSqlString(false, true, this.ZENLAVOGrout2));
                                changes = true;
                                firstParam = false;
                            }
                            // ZENLAVOGrout2ID is bound by value. Its change test uses the field
                            // _zenlaVoGrout2ID, not the text field, so each half of the pair is
                            // written only when it changes.
                            if (this.ZENLAVOGrout2ID != this._zenlaVoGrout2ID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[ZENLAVOGrout2ID]=@ZENLAVOGrout2ID";
								SqlHelper.AddWithValue(sqlCmd, "@ZENLAVOGrout2ID", this.ZENLAVOGrout2ID);
                                changes = true;
                                firstParam = false;
                            }
                            // ZENLAVOGrout3 follows the grout text pattern: VarChar with size 80
                            // and an EvalSqlString(false, true, ...) wrapper.
                            if (this.ZENLAVOGrout3 != this._zenlaVoGrout3)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[ZENLAVOGrout3]=@ZENLAVOGrout3";
								SqlHelper.AddWithValue(sqlCmd, "@ZENLAVOGrout3", SqlDbType.VarChar, 80, EvalSqlString(false, true, this.ZENLAVOGrout3));
                                changes = true;
                                firstParam = false;
                            }
                            // ZENLAVOGrout3ID is tested separately from its text column, as with
                            // the other pairs.
                            if (this.ZENLAVOGrout3ID != this._zenlaVoGrout3ID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[ZENLAVOGrout3ID]=@ZENLAVOGrout3ID";
								SqlHelper.AddWithValue(sqlCmd, "@ZENLAVOGrout3ID", this.ZENLAVOGrout3ID);
                                changes = true;
                                firstParam = false;
                            }
                            // ZENLAVOGrout4 is the text half of the last grout pair, with the same
                            // VarChar size 80 binding.
                            if (this.ZENLAVOGrout4 != this._zenlaVoGrout4)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[ZENLAVOGrout4]=@ZENLAVOGrout4";
								SqlHelper.AddWithValue(sqlCmd, "@ZENLAVOGrout4", SqlDbType.VarChar, 80, EvalSqlString(false, true, this.ZENLAVOGrout4));
                                changes = true;
                                firstParam = false;
                            }
                            // ZENLAVOGrout4ID closes the grout pairs and is bound by value.
                            if (this.ZENLAVOGrout4ID != this._zenlaVoGrout4ID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[ZENLAVOGrout4ID]=@ZENLAVOGrout4ID";
								SqlHelper.AddWithValue(sqlCmd, "@ZENLAVOGrout4ID", this.ZENLAVOGrout4ID);
                                changes = true;
                                firstParam = false;
                            }
                            // OECatNote is a text column sized by OECATNOTE_SIZE. The INSERT path
                            // uses the same constant for @OECatNote.
                            if (this.OECatNote != this._oECatNote)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OECatNote]=@OECatNote";
								SqlHelper.AddWithValue(sqlCmd, "@OECatNote", SqlDbType.VarChar, OECATNOTE_SIZE, EvalSqlString(false, true, this.OECatNote));
                                changes = true;
                                firstParam = false;
                            }
                            // EstInstallDate is bound with the two-argument overload, so no
                            // SqlDbType is stated here. The value sent is whatever the property
                            // holds.
                            if (this.EstInstallDate != this._estInstallDate)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[EstInstallDate]=@EstInstallDate";
								SqlHelper.AddWithValue(sqlCmd, "@EstInstallDate", this.EstInstallDate);
                                changes = true;
                                firstParam = false;
                            }
                            // UnusedString is the one column in this method bound as
                            // SqlDbType.Char instead of VarChar, with size 1. The INSERT path uses
                            // the same type and size.
                            if (this.UnusedString != this._unusedString)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[UnusedString]=@UnusedString";
								SqlHelper.AddWithValue(sqlCmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, this.UnusedString));
                                changes = true;
                                firstParam = false;
                            }
                            // OEPrtcptn and the two columns after it, its RFMSID and its product
                            // text, are compared one by one. They can change independently.
                            if (this.OEPrtcptn != this._oEPrtcptn)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OEPrtcptn]=@OEPrtcptn";
								SqlHelper.AddWithValue(sqlCmd, "@OEPrtcptn", this.OEPrtcptn);
                                changes = true;
                                firstParam = false;
                            }
                            // OEPrtcptnRFMSID is bound by value and compared with
                            // _oEPrtcptnRFMSID.
                            if (this.OEPrtcptnRFMSID != this._oEPrtcptnRFMSID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OEPrtcptnRFMSID]=@OEPrtcptnRFMSID";
								SqlHelper.AddWithValue(sqlCmd, "@OEPrtcptnRFMSID", this.OEPrtcptnRFMSID);
                                changes = true;
                                firstParam = false;
                            }
                            // OEPrtcptnProduct is text, bound as VarChar with
                            // OEPRTCPTNPRODUCT_SIZE and wrapped by EvalSqlString(false, true,
                            // ...).
                            if (this.OEPrtcptnProduct != this._oEPrtcptnProduct)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OEPrtcptnProduct]=@OEPrtcptnProduct";
								SqlHelper.AddWithValue(sqlCmd, "@OEPrtcptnProduct", SqlDbType.VarChar, OEPRTCPTNPRODUCT_SIZE, EvalSqlString(false, true, this.OEPrtcptnProduct));
                                changes = true;
                                firstParam = false;
                            }
                            // GroutPC is a text column sized by GROUTPC_SIZE, handled the same way
                            // as the other VarChar columns.
                            if (this.GroutPC != this._groutPC)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[GroutPC]=@GroutPC";
								SqlHelper.AddWithValue(sqlCmd, "@GroutPC", SqlDbType.VarChar, GROUTPC_SIZE, EvalSqlString(false, true, this.GroutPC));
                                changes = true;
                                firstParam = false;
                            }
                            // StandardPricingMethod starts three related settings, the pricing
                            // method, deduct method and deduct percent. Each is tested and written
                            // on its own.
                            if (this.StandardPricingMethod != this._standardPricingMethod)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[StandardPricingMethod]=@StandardPricingMethod";
								SqlHelper.AddWithValue(sqlCmd, "@StandardPricingMethod", this.StandardPricingMethod);
                                changes = true;
                                firstParam = false;
                            }
                            // StandardDeductMethod compares with _standardDeductMethod. Changing
                            // the method without the percent writes only the method.
                            if (this.StandardDeductMethod != this._standardDeductMethod)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[StandardDeductMethod]=@StandardDeductMethod";
								SqlHelper.AddWithValue(sqlCmd, "@StandardDeductMethod", this.StandardDeductMethod);
                                changes = true;
                                firstParam = false;
                            }
                            // StandardDeductPercent is bound by value. It is written only when it
                            // differs from its loaded field.
                            if (this.StandardDeductPercent != this._standardDeductPercent)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[StandardDeductPercent]=@StandardDeductPercent";
								SqlHelper.AddWithValue(sqlCmd, "@StandardDeductPercent", this.StandardDeductPercent);
                                changes = true;
                                firstParam = false;
                            }
                            // OELabor follows the shared non-text pattern.
                            if (this.OELabor != this._oELabor)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[OELabor]=@OELabor";
								SqlHelper.AddWithValue(sqlCmd, "@OELabor", this.OELabor);
                                changes = true;
                                firstParam = false;
                            }
                            // ProdCatID is bound by value and written only when it differs from
                            // _prodCatID.
                            if (this.ProdCatID != this._prodCatID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[ProdCatID]=@ProdCatID";
								SqlHelper.AddWithValue(sqlCmd, "@ProdCatID", this.ProdCatID);
                                changes = true;
                                firstParam = false;
                            }
                            // IndependentCat follows the same pattern, one test and one fragment.
                            if (this.IndependentCat != this._independentCat)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[IndependentCat]=@IndependentCat";
								SqlHelper.AddWithValue(sqlCmd, "@IndependentCat", this.IndependentCat);
                                changes = true;
                                firstParam = false;
                            }
                            // WasteIncrease is the last column before the TU name and unit type
                            // runs.
                            if (this.WasteIncrease != this._wasteIncrease)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[WasteIncrease]=@WasteIncrease";
								SqlHelper.AddWithValue(sqlCmd, "@WasteIncrease", this.WasteIncrease);
                                changes = true;
                                firstParam = false;
                            }
                            // TU1Name opens the run TU1Name to TU10Name. Each is VarChar with its
                            // own TUnNAME_SIZE constant, and each is wrapped by
                            // EvalSqlString(false, true, ...).
                            if (this.TU1Name != this._tU1Name)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[TU1Name]=@TU1Name";
								SqlHelper.AddWithValue(sqlCmd, "@TU1Name", SqlDbType.VarChar, TU1NAME_SIZE, EvalSqlString(false, true, this.TU1Name));
                                changes = true;
                                firstParam = false;
                            }
                            // TU2Name uses TU2NAME_SIZE. The number in the constant must match the
                            // column, as each run pairs them one for one.
                            if (this.TU2Name != this._tU2Name)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[TU2Name]=@TU2Name";
								SqlHelper.AddWithValue(sqlCmd, "@TU2Name", SqlDbType.VarChar, TU2NAME_SIZE, EvalSqlString(false, true, this.TU2Name));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.TU3Name != this._tU3Name)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[TU3Name]=@TU3Name";
								SqlHelper.AddWithValue(sqlCmd, "@TU3Name", SqlDbType.VarChar, TU3NAME_SIZE, EvalSqlString(false, true, this.TU3Name));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.TU4Name != this._tU4Name)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[TU4Name]=@TU4Name";
								SqlHelper.AddWithValue(sqlCmd, "@TU4Name", SqlDbType.VarChar, TU4NAME_SIZE, EvalSqlString(false, true, this.TU4Name));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.TU5Name != this._tU5Name)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[TU5Name]=@TU5Name";
								SqlHelper.AddWithValue(sqlCmd, "@TU5Name", SqlDbType.VarChar, TU5NAME_SIZE, EvalSqlString(false, true, this.TU5Name));
                                changes = true;
                                firstParam = false;
                            }
                            // TU6Name follows the pattern, tested against _tU6Name.
                            if (this.TU6Name != this._tU6Name)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[TU6Name]=@TU6Name";
								SqlHelper.AddWithValue(sqlCmd, "@TU6Name", SqlDbType.VarChar, TU6NAME_SIZE, EvalSqlString(false, true, this.TU6Name));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.TU7Name != this._tU7Name)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[TU7Name]=@TU7Name";
								SqlHelper.AddWithValue(sqlCmd, "@TU7Name", SqlDbType.VarChar, TU7NAME_SIZE, EvalSqlString(false, true, this.TU7Name));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.TU8Name != this._tU8Name)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[TU8Name]=@TU8Name";
								SqlHelper.AddWithValue(sqlCmd, "@TU8Name", SqlDbType.VarChar, TU8NAME_SIZE, EvalSqlString(false, true, this.TU8Name));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.TU9Name != this._tU9Name)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[TU9Name]=@TU9Name";
								SqlHelper.AddWithValue(sqlCmd, "@TU9Name", SqlDbType.VarChar, TU9NAME_SIZE, EvalSqlString(false, true, this.TU9Name));
                                changes = true;
                                firstParam = false;
                            }
                            // TU10Name ends the name run. The unit type run that follows uses the
                            // same 1 to 10 numbering.
                            if (this.TU10Name != this._tU10Name)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[TU10Name]=@TU10Name";
								SqlHelper.AddWithValue(sqlCmd, "@TU10Name", SqlDbType.VarChar, TU10NAME_SIZE, EvalSqlString(false, true, this.TU10Name));
                                changes = true;
                                firstParam = false;
                            }
                            // TU1UnitType opens the run TU1UnitType to TU10UnitType, each bound as
                            // VarChar with its own TUnUNITTYPE_SIZE constant.
                            if (this.TU1UnitType != this._tU1UnitType)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[TU1UnitType]=@TU1UnitType";
								// The name and unit type of the same TU number are separate
								// columns. Changing TU1UnitType alone does not rewrite TU1Name.
								SqlHelper.AddWithValue(sqlCmd, "@TU1UnitType", SqlDbType.VarChar, TU1UNITTYPE_SIZE, EvalSqlString(false, true, this.TU1UnitType));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.TU2UnitType != this._tU2UnitType)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[TU2UnitType]=@TU2UnitType";
								SqlHelper.AddWithValue(sqlCmd, "@TU2UnitType", SqlDbType.VarChar, TU2UNITTYPE_SIZE, EvalSqlString(false, true, this.TU2UnitType));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.TU3UnitType != this._tU3UnitType)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[TU3UnitType]=@TU3UnitType";
								SqlHelper.AddWithValue(sqlCmd, "@TU3UnitType", SqlDbType.VarChar, TU3UNITTYPE_SIZE, EvalSqlString(false, true, this.TU3UnitType));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.TU4UnitType != this._tU4UnitType)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[TU4UnitType]=@TU4UnitType";
								SqlHelper.AddWithValue(sqlCmd, "@TU4UnitType", SqlDbType.VarChar, TU4UNITTYPE_SIZE, EvalSqlString(false, true, this.TU4UnitType));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.TU5UnitType != this._tU5UnitType)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[TU5UnitType]=@TU5UnitType";
								SqlHelper.AddWithValue(sqlCmd, "@TU5UnitType", SqlDbType.VarChar, TU5UNITTYPE_SIZE, EvalSqlString(false, true, this.TU5UnitType));
                                changes = true;
                                firstParam = false;
                            }
                            // TU6UnitType follows the pattern, tested against _tU6UnitType.
                            if (this.TU6UnitType != this._tU6UnitType)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[TU6UnitType]=@TU6UnitType";
								SqlHelper.AddWithValue(sqlCmd, "@TU6UnitType", SqlDbType.VarChar, TU6UNITTYPE_SIZE, EvalSqlString(false, true, this.TU6UnitType));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.TU7UnitType != this._tU7UnitType)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[TU7UnitType]=@TU7UnitType";
								SqlHelper.AddWithValue(sqlCmd, "@TU7UnitType", SqlDbType.VarChar, TU7UNITTYPE_SIZE, EvalSqlString(false, true, this.TU7UnitType));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.TU8UnitType != this._tU8UnitType)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[TU8UnitType]=@TU8UnitType";
								SqlHelper.AddWithValue(sqlCmd, "@TU8UnitType", SqlDbType.VarChar, TU8UNITTYPE_SIZE, EvalSqlString(false, true, this.TU8UnitType));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.TU9UnitType != this._tU9UnitType)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[TU9UnitType]=@TU9UnitType";
								SqlHelper.AddWithValue(sqlCmd, "@TU9UnitType", SqlDbType.VarChar, TU9UNITTYPE_SIZE, EvalSqlString(false, true, this.TU9UnitType));
                                changes = true;
                                firstParam = false;
                            }
                            // TU10UnitType ends the unit type run. Ten pattern groups follow, each
                            // with the same ten columns.
                            if (this.TU10UnitType != this._tU10UnitType)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[TU10UnitType]=@TU10UnitType";
								SqlHelper.AddWithValue(sqlCmd, "@TU10UnitType", SqlDbType.VarChar, TU10UNITTYPE_SIZE, EvalSqlString(false, true, this.TU10UnitType));
                                changes = true;
                                firstParam = false;
                            }
                            // Pattern1Name opens the first of ten pattern groups. Each group has a
                            // Name, Inc, DefLbr, DefLbrRFMSID, DiagName, DiagInc, DiagDefLbr,
                            // DiagDefLbrRFMSID, OBIInc and OBIDiagInc column, in that order, and
                            // only the Name and DiagName columns are text.
                            if (this.Pattern1Name != this._pattern1Name)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern1Name]=@Pattern1Name";
								// Pattern1Name is bound as VarChar with PATTERN1NAME_SIZE. The
								// INSERT path binds it the same way.
								SqlHelper.AddWithValue(sqlCmd, "@Pattern1Name", SqlDbType.VarChar, PATTERN1NAME_SIZE, EvalSqlString(false, true, this.Pattern1Name));
                                changes = true;
                                firstParam = false;
                            }
                            // Pattern1Inc is bound by value. Its test is independent of
                            // Pattern1Name, so renaming a pattern does not resend its increase.
                            if (this.Pattern1Inc != this._pattern1Inc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern1Inc]=@Pattern1Inc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern1Inc", this.Pattern1Inc);
                                changes = true;
                                firstParam = false;
                            }
                            // Pattern1DefLbr and Pattern1DefLbrRFMSID, the next block, are
                            // separate columns with separate change tests.
                            if (this.Pattern1DefLbr != this._pattern1DefLbr)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern1DefLbr]=@Pattern1DefLbr";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern1DefLbr", this.Pattern1DefLbr);
                                changes = true;
                                firstParam = false;
                            }
                            // Pattern1DefLbrRFMSID is bound by value with no explicit type.
                            if (this.Pattern1DefLbrRFMSID != this._pattern1DefLbrRFMSID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern1DefLbrRFMSID]=@Pattern1DefLbrRFMSID";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern1DefLbrRFMSID", this.Pattern1DefLbrRFMSID);
                                changes = true;
                                firstParam = false;
                            }
                            // Pattern1DiagName is the second text column in the group, sized by
                            // PATTERN1DIAGNAME_SIZE.
                            if (this.Pattern1DiagName != this._pattern1DiagName)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern1DiagName]=@Pattern1DiagName";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern1DiagName", SqlDbType.VarChar, PATTERN1DIAGNAME_SIZE, EvalSqlString(false, true, this.Pattern1DiagName));
                                changes = true;
                                firstParam = false;
                            }
                            // Pattern1DiagInc is the diagonal counterpart of Pattern1Inc, with its
                            // own field _pattern1DiagInc.
                            if (this.Pattern1DiagInc != this._pattern1DiagInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern1DiagInc]=@Pattern1DiagInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern1DiagInc", this.Pattern1DiagInc);
                                changes = true;
                                firstParam = false;
                            }
                            // Pattern1DiagDefLbr is compared with _pattern1DiagDefLbr and bound by
                            // value.
                            if (this.Pattern1DiagDefLbr != this._pattern1DiagDefLbr)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern1DiagDefLbr]=@Pattern1DiagDefLbr";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern1DiagDefLbr", this.Pattern1DiagDefLbr);
                                changes = true;
                                firstParam = false;
                            }
                            // Pattern1DiagDefLbrRFMSID is bound by value. Its parameter name is
                            // the longest in the group and must match the fragment exactly.
                            if (this.Pattern1DiagDefLbrRFMSID != this._pattern1DiagDefLbrRFMSID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern1DiagDefLbrRFMSID]=@Pattern1DiagDefLbrRFMSID";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern1DiagDefLbrRFMSID", this.Pattern1DiagDefLbrRFMSID);
                                changes = true;
                                firstParam = false;
                            }
                            // Pattern1OBIInc and Pattern1OBIDiagInc, the next block, close the
                            // first pattern group.
                            if (this.Pattern1OBIInc != this._pattern1OBIInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern1OBIInc]=@Pattern1OBIInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern1OBIInc", this.Pattern1OBIInc);
                                changes = true;
                                firstParam = false;
                            }
                            // Pattern1OBIDiagInc is the last column of group 1. The next block
                            // starts group 2 with Pattern2Name.
                            if (this.Pattern1OBIDiagInc != this._pattern1OBIDiagInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern1OBIDiagInc]=@Pattern1OBIDiagInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern1OBIDiagInc", this.Pattern1OBIDiagInc);
                                changes = true;
                                firstParam = false;
                            }
                            // Pattern2Name starts group 2, which repeats group 1's ten blocks with
                            // 2 in every column, parameter, constant, property and field name.
                            if (this.Pattern2Name != this._pattern2Name)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern2Name]=@Pattern2Name";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern2Name", SqlDbType.VarChar, PATTERN2NAME_SIZE, EvalSqlString(false, true, this.Pattern2Name));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern2Inc != this._pattern2Inc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern2Inc]=@Pattern2Inc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern2Inc", this.Pattern2Inc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern2DefLbr != this._pattern2DefLbr)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern2DefLbr]=@Pattern2DefLbr";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern2DefLbr", this.Pattern2DefLbr);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern2DefLbrRFMSID != this._pattern2DefLbrRFMSID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern2DefLbrRFMSID]=@Pattern2DefLbrRFMSID";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern2DefLbrRFMSID", this.Pattern2DefLbrRFMSID);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern2DiagName != this._pattern2DiagName)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern2DiagName]=@Pattern2DiagName";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern2DiagName", SqlDbType.VarChar, PATTERN2DIAGNAME_SIZE, EvalSqlString(false, true, this.Pattern2DiagName));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern2DiagInc != this._pattern2DiagInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern2DiagInc]=@Pattern2DiagInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern2DiagInc", this.Pattern2DiagInc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern2DiagDefLbr != this._pattern2DiagDefLbr)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern2DiagDefLbr]=@Pattern2DiagDefLbr";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern2DiagDefLbr", this.Pattern2DiagDefLbr);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern2DiagDefLbrRFMSID != this._pattern2DiagDefLbrRFMSID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern2DiagDefLbrRFMSID]=@Pattern2DiagDefLbrRFMSID";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern2DiagDefLbrRFMSID", this.Pattern2DiagDefLbrRFMSID);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern2OBIInc != this._pattern2OBIInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern2OBIInc]=@Pattern2OBIInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern2OBIInc", this.Pattern2OBIInc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern2OBIDiagInc != this._pattern2OBIDiagInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern2OBIDiagInc]=@Pattern2OBIDiagInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern2OBIDiagInc", this.Pattern2OBIDiagInc);
                                changes = true;
                                firstParam = false;
                            }
                            // Pattern3Name starts group 3, with the same ten-block layout. Groups
                            // 2 to 10 differ only in the number.
                            if (this.Pattern3Name != this._pattern3Name)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern3Name]=@Pattern3Name";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern3Name", SqlDbType.VarChar, PATTERN3NAME_SIZE, EvalSqlString(false, true, this.Pattern3Name));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern3Inc != this._pattern3Inc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern3Inc]=@Pattern3Inc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern3Inc", this.Pattern3Inc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern3DefLbr != this._pattern3DefLbr)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern3DefLbr]=@Pattern3DefLbr";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern3DefLbr", this.Pattern3DefLbr);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern3DefLbrRFMSID != this._pattern3DefLbrRFMSID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern3DefLbrRFMSID]=@Pattern3DefLbrRFMSID";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern3DefLbrRFMSID", this.Pattern3DefLbrRFMSID);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern3DiagName != this._pattern3DiagName)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern3DiagName]=@Pattern3DiagName";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern3DiagName", SqlDbType.VarChar, PATTERN3DIAGNAME_SIZE, EvalSqlString(false, true, this.Pattern3DiagName));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern3DiagInc != this._pattern3DiagInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern3DiagInc]=@Pattern3DiagInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern3DiagInc", this.Pattern3DiagInc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern3DiagDefLbr != this._pattern3DiagDefLbr)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern3DiagDefLbr]=@Pattern3DiagDefLbr";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern3DiagDefLbr", this.Pattern3DiagDefLbr);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern3DiagDefLbrRFMSID != this._pattern3DiagDefLbrRFMSID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern3DiagDefLbrRFMSID]=@Pattern3DiagDefLbrRFMSID";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern3DiagDefLbrRFMSID", this.Pattern3DiagDefLbrRFMSID);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern3OBIInc != this._pattern3OBIInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern3OBIInc]=@Pattern3OBIInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern3OBIInc", this.Pattern3OBIInc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern3OBIDiagInc != this._pattern3OBIDiagInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern3OBIDiagInc]=@Pattern3OBIDiagInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern3OBIDiagInc", this.Pattern3OBIDiagInc);
                                changes = true;
                                firstParam = false;
                            }
                            // Pattern4Name starts group 4. Its text columns use PATTERN4NAME_SIZE
                            // and PATTERN4DIAGNAME_SIZE.
                            if (this.Pattern4Name != this._pattern4Name)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern4Name]=@Pattern4Name";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern4Name", SqlDbType.VarChar, PATTERN4NAME_SIZE, EvalSqlString(false, true, this.Pattern4Name));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern4Inc != this._pattern4Inc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern4Inc]=@Pattern4Inc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern4Inc", this.Pattern4Inc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern4DefLbr != this._pattern4DefLbr)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern4DefLbr]=@Pattern4DefLbr";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern4DefLbr", this.Pattern4DefLbr);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern4DefLbrRFMSID != this._pattern4DefLbrRFMSID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern4DefLbrRFMSID]=@Pattern4DefLbrRFMSID";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern4DefLbrRFMSID", this.Pattern4DefLbrRFMSID);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern4DiagName != this._pattern4DiagName)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern4DiagName]=@Pattern4DiagName";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern4DiagName", SqlDbType.VarChar, PATTERN4DIAGNAME_SIZE, EvalSqlString(false, true, this.Pattern4DiagName));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern4DiagInc != this._pattern4DiagInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern4DiagInc]=@Pattern4DiagInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern4DiagInc", this.Pattern4DiagInc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern4DiagDefLbr != this._pattern4DiagDefLbr)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern4DiagDefLbr]=@Pattern4DiagDefLbr";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern4DiagDefLbr", this.Pattern4DiagDefLbr);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern4DiagDefLbrRFMSID != this._pattern4DiagDefLbrRFMSID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern4DiagDefLbrRFMSID]=@Pattern4DiagDefLbrRFMSID";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern4DiagDefLbrRFMSID", this.Pattern4DiagDefLbrRFMSID);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern4OBIInc != this._pattern4OBIInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern4OBIInc]=@Pattern4OBIInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern4OBIInc", this.Pattern4OBIInc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern4OBIDiagInc != this._pattern4OBIDiagInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern4OBIDiagInc]=@Pattern4OBIDiagInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern4OBIDiagInc", this.Pattern4OBIDiagInc);
                                changes = true;
                                firstParam = false;
                            }
                            // Pattern5Name starts group 5, with the same layout and independent
                            // change tests.
                            if (this.Pattern5Name != this._pattern5Name)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern5Name]=@Pattern5Name";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern5Name", SqlDbType.VarChar, PATTERN5NAME_SIZE, EvalSqlString(false, true, this.Pattern5Name));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern5Inc != this._pattern5Inc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern5Inc]=@Pattern5Inc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern5Inc", this.Pattern5Inc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern5DefLbr != this._pattern5DefLbr)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern5DefLbr]=@Pattern5DefLbr";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern5DefLbr", this.Pattern5DefLbr);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern5DefLbrRFMSID != this._pattern5DefLbrRFMSID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern5DefLbrRFMSID]=@Pattern5DefLbrRFMSID";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern5DefLbrRFMSID", this.Pattern5DefLbrRFMSID);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern5DiagName != this._pattern5DiagName)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern5DiagName]=@Pattern5DiagName";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern5DiagName", SqlDbType.VarChar, PATTERN5DIAGNAME_SIZE, EvalSqlString(false, true, this.Pattern5DiagName));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern5DiagInc != this._pattern5DiagInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern5DiagInc]=@Pattern5DiagInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern5DiagInc", this.Pattern5DiagInc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern5DiagDefLbr != this._pattern5DiagDefLbr)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern5DiagDefLbr]=@Pattern5DiagDefLbr";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern5DiagDefLbr", this.Pattern5DiagDefLbr);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern5DiagDefLbrRFMSID != this._pattern5DiagDefLbrRFMSID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern5DiagDefLbrRFMSID]=@Pattern5DiagDefLbrRFMSID";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern5DiagDefLbrRFMSID", this.Pattern5DiagDefLbrRFMSID);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern5OBIInc != this._pattern5OBIInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern5OBIInc]=@Pattern5OBIInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern5OBIInc", this.Pattern5OBIInc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern5OBIDiagInc != this._pattern5OBIDiagInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern5OBIDiagInc]=@Pattern5OBIDiagInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern5OBIDiagInc", this.Pattern5OBIDiagInc);
                                changes = true;
                                firstParam = false;
                            }
                            // Pattern6Name starts group 6, with the same ten-block layout.
                            if (this.Pattern6Name != this._pattern6Name)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern6Name]=@Pattern6Name";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern6Name", SqlDbType.VarChar, PATTERN6NAME_SIZE, EvalSqlString(false, true, this.Pattern6Name));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern6Inc != this._pattern6Inc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern6Inc]=@Pattern6Inc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern6Inc", this.Pattern6Inc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern6DefLbr != this._pattern6DefLbr)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern6DefLbr]=@Pattern6DefLbr";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern6DefLbr", this.Pattern6DefLbr);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern6DefLbrRFMSID != this._pattern6DefLbrRFMSID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern6DefLbrRFMSID]=@Pattern6DefLbrRFMSID";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern6DefLbrRFMSID", this.Pattern6DefLbrRFMSID);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern6DiagName != this._pattern6DiagName)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern6DiagName]=@Pattern6DiagName";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern6DiagName", SqlDbType.VarChar, PATTERN6DIAGNAME_SIZE, EvalSqlString(false, true, this.Pattern6DiagName));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern6DiagInc != this._pattern6DiagInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern6DiagInc]=@Pattern6DiagInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern6DiagInc", this.Pattern6DiagInc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern6DiagDefLbr != this._pattern6DiagDefLbr)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern6DiagDefLbr]=@Pattern6DiagDefLbr";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern6DiagDefLbr", this.Pattern6DiagDefLbr);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern6DiagDefLbrRFMSID != this._pattern6DiagDefLbrRFMSID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern6DiagDefLbrRFMSID]=@Pattern6DiagDefLbrRFMSID";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern6DiagDefLbrRFMSID", this.Pattern6DiagDefLbrRFMSID);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern6OBIInc != this._pattern6OBIInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern6OBIInc]=@Pattern6OBIInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern6OBIInc", this.Pattern6OBIInc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern6OBIDiagInc != this._pattern6OBIDiagInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern6OBIDiagInc]=@Pattern6OBIDiagInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern6OBIDiagInc", this.Pattern6OBIDiagInc);
                                changes = true;
                                firstParam = false;
                            }
                            // Pattern7Name starts group 7. Its Name and DiagName are VarChar, and
                            // the other eight columns are bound by value.
                            if (this.Pattern7Name != this._pattern7Name)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern7Name]=@Pattern7Name";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern7Name", SqlDbType.VarChar, PATTERN7NAME_SIZE, EvalSqlString(false, true, this.Pattern7Name));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern7Inc != this._pattern7Inc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern7Inc]=@Pattern7Inc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern7Inc", this.Pattern7Inc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern7DefLbr != this._pattern7DefLbr)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern7DefLbr]=@Pattern7DefLbr";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern7DefLbr", this.Pattern7DefLbr);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern7DefLbrRFMSID != this._pattern7DefLbrRFMSID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern7DefLbrRFMSID]=@Pattern7DefLbrRFMSID";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern7DefLbrRFMSID", this.Pattern7DefLbrRFMSID);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern7DiagName != this._pattern7DiagName)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern7DiagName]=@Pattern7DiagName";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern7DiagName", SqlDbType.VarChar, PATTERN7DIAGNAME_SIZE, EvalSqlString(false, true, this.Pattern7DiagName));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern7DiagInc != this._pattern7DiagInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern7DiagInc]=@Pattern7DiagInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern7DiagInc", this.Pattern7DiagInc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern7DiagDefLbr != this._pattern7DiagDefLbr)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern7DiagDefLbr]=@Pattern7DiagDefLbr";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern7DiagDefLbr", this.Pattern7DiagDefLbr);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern7DiagDefLbrRFMSID != this._pattern7DiagDefLbrRFMSID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern7DiagDefLbrRFMSID]=@Pattern7DiagDefLbrRFMSID";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern7DiagDefLbrRFMSID", this.Pattern7DiagDefLbrRFMSID);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern7OBIInc != this._pattern7OBIInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern7OBIInc]=@Pattern7OBIInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern7OBIInc", this.Pattern7OBIInc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern7OBIDiagInc != this._pattern7OBIDiagInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern7OBIDiagInc]=@Pattern7OBIDiagInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern7OBIDiagInc", this.Pattern7OBIDiagInc);
                                changes = true;
                                firstParam = false;
                            }
                            // Pattern8Name starts group 8, with the same layout.
                            if (this.Pattern8Name != this._pattern8Name)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern8Name]=@Pattern8Name";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern8Name", SqlDbType.VarChar, PATTERN8NAME_SIZE, EvalSqlString(false, true, this.Pattern8Name));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern8Inc != this._pattern8Inc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern8Inc]=@Pattern8Inc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern8Inc", this.Pattern8Inc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern8DefLbr != this._pattern8DefLbr)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern8DefLbr]=@Pattern8DefLbr";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern8DefLbr", this.Pattern8DefLbr);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern8DefLbrRFMSID != this._pattern8DefLbrRFMSID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern8DefLbrRFMSID]=@Pattern8DefLbrRFMSID";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern8DefLbrRFMSID", this.Pattern8DefLbrRFMSID);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern8DiagName != this._pattern8DiagName)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern8DiagName]=@Pattern8DiagName";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern8DiagName", SqlDbType.VarChar, PATTERN8DIAGNAME_SIZE, EvalSqlString(false, true, this.Pattern8DiagName));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern8DiagInc != this._pattern8DiagInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern8DiagInc]=@Pattern8DiagInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern8DiagInc", this.Pattern8DiagInc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern8DiagDefLbr != this._pattern8DiagDefLbr)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern8DiagDefLbr]=@Pattern8DiagDefLbr";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern8DiagDefLbr", this.Pattern8DiagDefLbr);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern8DiagDefLbrRFMSID != this._pattern8DiagDefLbrRFMSID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern8DiagDefLbrRFMSID]=@Pattern8DiagDefLbrRFMSID";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern8DiagDefLbrRFMSID", this.Pattern8DiagDefLbrRFMSID);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern8OBIInc != this._pattern8OBIInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern8OBIInc]=@Pattern8OBIInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern8OBIInc", this.Pattern8OBIInc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern8OBIDiagInc != this._pattern8OBIDiagInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern8OBIDiagInc]=@Pattern8OBIDiagInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern8OBIDiagInc", this.Pattern8OBIDiagInc);
                                changes = true;
                                firstParam = false;
                            }
                            // Pattern9Name starts group 9, with the same layout.
                            if (this.Pattern9Name != this._pattern9Name)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern9Name]=@Pattern9Name";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern9Name", SqlDbType.VarChar, PATTERN9NAME_SIZE, EvalSqlString(false, true, this.Pattern9Name));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern9Inc != this._pattern9Inc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern9Inc]=@Pattern9Inc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern9Inc", this.Pattern9Inc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern9DefLbr != this._pattern9DefLbr)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern9DefLbr]=@Pattern9DefLbr";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern9DefLbr", this.Pattern9DefLbr);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern9DefLbrRFMSID != this._pattern9DefLbrRFMSID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern9DefLbrRFMSID]=@Pattern9DefLbrRFMSID";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern9DefLbrRFMSID", this.Pattern9DefLbrRFMSID);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern9DiagName != this._pattern9DiagName)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern9DiagName]=@Pattern9DiagName";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern9DiagName", SqlDbType.VarChar, PATTERN9DIAGNAME_SIZE, EvalSqlString(false, true, this.Pattern9DiagName));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern9DiagInc != this._pattern9DiagInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern9DiagInc]=@Pattern9DiagInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern9DiagInc", this.Pattern9DiagInc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern9DiagDefLbr != this._pattern9DiagDefLbr)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern9DiagDefLbr]=@Pattern9DiagDefLbr";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern9DiagDefLbr", this.Pattern9DiagDefLbr);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern9DiagDefLbrRFMSID != this._pattern9DiagDefLbrRFMSID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern9DiagDefLbrRFMSID]=@Pattern9DiagDefLbrRFMSID";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern9DiagDefLbrRFMSID", this.Pattern9DiagDefLbrRFMSID);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern9OBIInc != this._pattern9OBIInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern9OBIInc]=@Pattern9OBIInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern9OBIInc", this.Pattern9OBIInc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern9OBIDiagInc != this._pattern9OBIDiagInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern9OBIDiagInc]=@Pattern9OBIDiagInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern9OBIDiagInc", this.Pattern9OBIDiagInc);
                                changes = true;
                                firstParam = false;
                            }
                            // Pattern10Name starts group 10, the last pattern group and the last
                            // set of change tests before the WHERE clause.
                            if (this.Pattern10Name != this._pattern10Name)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern10Name]=@Pattern10Name";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern10Name", SqlDbType.VarChar, PATTERN10NAME_SIZE, EvalSqlString(false, true, this.Pattern10Name));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern10Inc != this._pattern10Inc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern10Inc]=@Pattern10Inc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern10Inc", this.Pattern10Inc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern10DefLbr != this._pattern10DefLbr)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern10DefLbr]=@Pattern10DefLbr";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern10DefLbr", this.Pattern10DefLbr);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern10DefLbrRFMSID != this._pattern10DefLbrRFMSID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern10DefLbrRFMSID]=@Pattern10DefLbrRFMSID";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern10DefLbrRFMSID", this.Pattern10DefLbrRFMSID);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern10DiagName != this._pattern10DiagName)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern10DiagName]=@Pattern10DiagName";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern10DiagName", SqlDbType.VarChar, PATTERN10DIAGNAME_SIZE, EvalSqlString(false, true, this.Pattern10DiagName));
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern10DiagInc != this._pattern10DiagInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern10DiagInc]=@Pattern10DiagInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern10DiagInc", this.Pattern10DiagInc);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern10DiagDefLbr != this._pattern10DiagDefLbr)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern10DiagDefLbr]=@Pattern10DiagDefLbr";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern10DiagDefLbr", this.Pattern10DiagDefLbr);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern10DiagDefLbrRFMSID != this._pattern10DiagDefLbrRFMSID)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern10DiagDefLbrRFMSID]=@Pattern10DiagDefLbrRFMSID";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern10DiagDefLbrRFMSID", this.Pattern10DiagDefLbrRFMSID);
                                changes = true;
                                firstParam = false;
                            }
                            if (this.Pattern10OBIInc != this._pattern10OBIInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern10OBIInc]=@Pattern10OBIInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern10OBIInc", this.Pattern10OBIInc);
                                changes = true;
                                firstParam = false;
                            }
                            // Pattern10OBIDiagInc is the final change test. After it, the SET list
                            // is complete and firstParam is no longer read.
                            if (this.Pattern10OBIDiagInc != this._pattern10OBIDiagInc)
                            {
                                sqlCmd.CommandText += (firstParam ? "" : ",") + "[Pattern10OBIDiagInc]=@Pattern10OBIDiagInc";
								SqlHelper.AddWithValue(sqlCmd, "@Pattern10OBIDiagInc", this.Pattern10OBIDiagInc);
                                changes = true;
                                firstParam = false;
                            }
                            // The WHERE clause is appended whether or not any column changed, so
                            // the text is complete before the changes gate. The leading space
                            // separates it from the last SET fragment, and the trailing space lets
                            // "AND" follow directly.
                            sqlCmd.CommandText += " WHERE [OptionCategoryID]=@OptionCategoryID ";
							// OptionCategoryID identifies the row. This parameter is added even
							// when no column changed, but in that case the command is never
							// executed.
							SqlHelper.AddWithValue(sqlCmd, "@OptionCategoryID", this.OptionCategoryID);
                            // The row is also matched on LastChangedDateTime, so an update
                            // succeeds only while the stored stamp equals the one this object
                            // holds. A null stamp needs its own branch because, in SQL, "= NULL"
                            // matches no row.
                            if (this.LastChangedDateTime == null)
                            {
                                // Example: for a loaded row whose stamp is null, the tail reads
                                // "WHERE [OptionCategoryID]=@OptionCategoryID AND
                                // [LastChangedDateTime] IS NULL", and no stamp parameter is added.
                                sqlCmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                // Example: with a non-null stamp, the tail reads "WHERE
                                // [OptionCategoryID]=@OptionCategoryID AND
                                // [LastChangedDateTime]=@LastChangedDateTime". If another save has
                                // changed the stored stamp, this filter matches no row.
                                sqlCmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								// .Value unwraps the nullable stamp. That is possible here only
								// because the null case was taken by the other branch.
								SqlHelper.AddWithValue(sqlCmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // Without a changed column, the SET list is empty and the text would
                            // read "SET  WHERE ...". Testing changes means nothing is executed in
                            // that case, and Refresh is skipped, but PostSave below still runs.
                            if (changes)
                            {
                                // The assembled UPDATE and its parameters go to
                                // SqlHelper.ExecuteUpdateWithErrorReporting along with the
                                // argument 1. The helper's result carries an IsError flag, which
                                // is read below.
                                var response = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCmd, 1);
                                // The update result is stored under the "Save" key, the same key
                                // the insert path and the catch block use. Callers therefore look
                                // in one place whichever way the save went.
                                operationResponse.AddResult("Save", response);
                                // Refresh runs only after a successful update. After a reported
                                // error, the object keeps its in-memory values.
                                if (!response.IsError)
                                {
                                    // Refresh is called after the write and before PostSave, so
                                    // PostSave sees the object in its refreshed state.
                                    this.Refresh();
                                }
                            }

                            // PostSave runs once the validation gate is passed, whether the update
                            // ran, failed or was skipped for lack of changes. It receives the same
                            // response, so it can add results of its own.
                            this.PostSave(operationResponse, skipValidation);
                        }
                    }
                    else
                    {
                        // The insert path builds its response tagged ModelOperation.Insert.
                        // Otherwise it mirrors the update path's setup.
                        operationResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // As on the update path, PreSave runs before validation, so values it sets
                        // are validated and then written by the INSERT below.
                        this.PreSave(operationResponse, skipValidation);
                        // Skipping validation leaves only errors already on the response, for
                        // example from PreSave, able to block the insert.
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            // The validator is asked for the Insert rules, which can differ from
                            // the Update rules used on the other path.
                            operationResponse.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        // If IsError is true, nothing is inserted, OptionCategoryID stays as it
                        // was, and PostSave is not called.
                        if (!operationResponse.IsError)
                        {
                            // Every column in the list is written, with no change test.
                            // OptionCategoryID and LastChangedDateTime are not in the list. The
                            // VALUES placeholders follow the column order, so adding a column
                            // means adding it to both lists and adding a matching parameter below.
                            sqlCmd.CommandText = @"INSERT INTO [dbo].[VOptionCategory] ([ProjectID],[ZENLAVOProductCode],[CategoryName],[CategoryType],[Participation],[DesignFee],[SFIncrease],[DiagSFIncrease],[DiagDefaultLabor],[DiagDefZENLAVOLaborID],[DiagOBIIncrease],[OBIStdGP],[OBIUpgGP],[Tax],[TaxPercent],[DefaultGP],[DefaultLabor],[ZENLAVODefLaborID],[UserInstalled],[Grout],[GrpStd],[GrpA],[Grp1],[Grp2],[Grp3],[Grp4],[Grp5],[Grp6],[Grp7],[Grp8],[Grp9],[Grp10],[Grp11],[Grp12],[Grp13],[Grp14],[Grp15],[Grp16],[Grp17],[Grp18],[Grp19],[Grp20],[Grp21],[Grp22],[Grp23],[Grp24],[Grp25],[Grp26],[Grp27],[Grp28],[Grp29],[Grp30],[ZENLAVOGrout],[ZENLAVOGroutID],[OBIGPA],[OBIGP1],[OBIGP2],[OBIGP3],[OBIGP4],[OBIGP5],[OBIGP6],[OBIGP7],[OBIGP8],[OBIGP9],[OBIGP10],[OBIGP11],[OBIGP12],[OBIGP13],[OBIGP14],[OBIGP15],[OBIGP16],[OBIGP17],[OBIGP18],[OBIGP19],[OBIGP20],[OBIGP21],[OBIGP22],[OBIGP23],[OBIGP24],[OBIGP25],[OBIGP26],[OBIGP27],[OBIGP28],[OBIGP29],[OBIGP30],[PRTCPTNA],[PRTCPTN1],[PRTCPTN2],[PRTCPTN3],[PRTCPTN4],[PRTCPTN5],[PRTCPTN6],[PRTCPTN7],[PRTCPTN8],[PRTCPTN9],[PRTCPTN10],[PRTCPTN11],[PRTCPTN12],[PRTCPTN13],[PRTCPTN14],[PRTCPTN15],[PRTCPTN16],[PRTCPTN17],[PRTCPTN18],[PRTCPTN19],[PRTCPTN20],[PRTCPTN21],[PRTCPTN22],[PRTCPTN23],[PRTCPTN24],[PRTCPTN25],[PRTCPTN26],[PRTCPTN27],[PRTCPTN28],[PRTCPTN29],[PRTCPTN30],[ZENLAVOGrout2],[ZENLAVOGrout2ID],[ZENLAVOGrout3],[ZENLAVOGrout3ID],[ZENLAVOGrout4],[ZENLAVOGrout4ID],[OECatNote],[EstInstallDate],[UnusedString],[OEPrtcptn],[OEPrtcptnRFMSID],[OEPrtcptnProduct],[GroutPC],[StandardPricingMethod],[StandardDeductMethod],[StandardDeductPercent],[OELabor],[ProdCatID],[IndependentCat],[WasteIncrease],[TU1Name],[TU2Name],[TU3Name],[TU4Name],[TU5Name],[TU6Name],[TU7Name],[TU8Name],[TU9Name],[TU10Name],[TU1UnitType],[TU2UnitType],[TU3UnitType],[TU4UnitType],[TU5UnitType],[TU6UnitType],[TU7UnitType],[TU8UnitType],[TU9UnitType],[TU10UnitType],[Pattern1Name],[Pattern1Inc],[Pattern1DefLbr],[Pattern1DefLbrRFMSID],[Pattern1DiagName],[Pattern1DiagInc],[Pattern1DiagDefLbr],[Pattern1DiagDefLbrRFMSID],[Pattern1OBIInc],[Pattern1OBIDiagInc],[Pattern2Name],[Pattern2Inc],[Pattern2DefLbr],[Pattern2DefLbrRFMSID],[Pattern2DiagName],[Pattern2DiagInc],[Pattern2DiagDefLbr],[Pattern2DiagDefLbrRFMSID],[Pattern2OBIInc],[Pattern2OBIDiagInc],[Pattern3Name],[Pattern3Inc],[Pattern3DefLbr],[Pattern3DefLbrRFMSID],[Pattern3DiagName],[Pattern3DiagInc],[Pattern3DiagDefLbr],[Pattern3DiagDefLbrRFMSID],[Pattern3OBIInc],[Pattern3OBIDiagInc],[Pattern4Name],[Pattern4Inc],[Pattern4DefLbr],[Pattern4DefLbrRFMSID],[Pattern4DiagName],[Pattern4DiagInc],[Pattern4DiagDefLbr],[Pattern4DiagDefLbrRFMSID],[Pattern4OBIInc],[Pattern4OBIDiagInc],[Pattern5Name],[Pattern5Inc],[Pattern5DefLbr],[Pattern5DefLbrRFMSID],[Pattern5DiagName],[Pattern5DiagInc],[Pattern5DiagDefLbr],[Pattern5DiagDefLbrRFMSID],[Pattern5OBIInc],[Pattern5OBIDiagInc],[Pattern6Name],[Pattern6Inc],[Pattern6DefLbr],[Pattern6DefLbrRFMSID],[Pattern6DiagName],[Pattern6DiagInc],[Pattern6DiagDefLbr],[Pattern6DiagDefLbrRFMSID],[Pattern6OBIInc],[Pattern6OBIDiagInc],[Pattern7Name],[Pattern7Inc],[Pattern7DefLbr],[Pattern7DefLbrRFMSID],[Pattern7DiagName],[Pattern7DiagInc],[Pattern7DiagDefLbr],[Pattern7DiagDefLbrRFMSID],[Pattern7OBIInc],[Pattern7OBIDiagInc],[Pattern8Name],[Pattern8Inc],[Pattern8DefLbr],[Pattern8DefLbrRFMSID],[Pattern8DiagName],[Pattern8DiagInc],[Pattern8DiagDefLbr],[Pattern8DiagDefLbrRFMSID],[Pattern8OBIInc],[Pattern8OBIDiagInc],[Pattern9Name],[Pattern9Inc],[Pattern9DefLbr],[Pattern9DefLbrRFMSID],[Pattern9DiagName],[Pattern9DiagInc],[Pattern9DiagDefLbr],[Pattern9DiagDefLbrRFMSID],[Pattern9OBIInc],[Pattern9OBIDiagInc],[Pattern10Name],[Pattern10Inc],[Pattern10DefLbr],[Pattern10DefLbrRFMSID],[Pattern10DiagName],[Pattern10DiagInc],[Pattern10DiagDefLbr],[Pattern10DiagDefLbrRFMSID],[Pattern10OBIInc],[Pattern10OBIDiagInc]) VALUES (@ProjectID,@ZENLAVOProductCode,@CategoryName,@CategoryType,@Participation,@DesignFee,@SFIncrease,@DiagSFIncrease,@DiagDefaultLabor,@DiagDefZENLAVOLaborID,@DiagOBIIncrease,@OBIStdGP,@OBIUpgGP,@Tax,@TaxPercent,@DefaultGP,@DefaultLabor,@ZENLAVODefLaborID,@UserInstalled,@Grout,@GrpStd,@GrpA,@Grp1,@Grp2,@Grp3,@Grp4,@Grp5,@Grp6,@Grp7,@Grp8,@Grp9,@Grp10,@Grp11,@Grp12,@Grp13,@Grp14,@Grp15,@Grp16,@Grp17,@Grp18,@Grp19,@Grp20,@Grp21,@Grp22,@Grp23,@Grp24,@Grp25,@Grp26,@Grp27,@Grp28,@Grp29,@Grp30,@ZENLAVOGrout,@ZENLAVOGroutID,@OBIGPA,@OBIGP1,@OBIGP2,@OBIGP3,@OBIGP4,@OBIGP5,@OBIGP6,@OBIGP7,@OBIGP8,@OBIGP9,@OBIGP10,@OBIGP11,@OBIGP12,@OBIGP13,@OBIGP14,@OBIGP15,@OBIGP16,@OBIGP17,@OBIGP18,@OBIGP19,@OBIGP20,@OBIGP21,@OBIGP22,@OBIGP23,@OBIGP24,@OBIGP25,@OBIGP26,@OBIGP27,@OBIGP28,@OBIGP29,@OBIGP30,@PRTCPTNA,@PRTCPTN1,@PRTCPTN2,@PRTCPTN3,@PRTCPTN4,@PRTCPTN5,@PRTCPTN6,@PRTCPTN7,@PRTCPTN8,@PRTCPTN9,@PRTCPTN10,@PRTCPTN11,@PRTCPTN12,@PRTCPTN13,@PRTCPTN14,@PRTCPTN15,@PRTCPTN16,@PRTCPTN17,@PRTCPTN18,@PRTCPTN19,@PRTCPTN20,@PRTCPTN21,@PRTCPTN22,@PRTCPTN23,@PRTCPTN24,@PRTCPTN25,@PRTCPTN26,@PRTCPTN27,@PRTCPTN28,@PRTCPTN29,@PRTCPTN30,@ZENLAVOGrout2,@ZENLAVOGrout2ID,@ZENLAVOGrout3,@ZENLAVOGrout3ID,@ZENLAVOGrout4,@ZENLAVOGrout4ID,@OECatNote,@EstInstallDate,@UnusedString,@OEPrtcptn,@OEPrtcptnRFMSID,@OEPrtcptnProduct,@GroutPC,@StandardPricingMethod,@StandardDeductMethod,@StandardDeductPercent,@OELabor,@ProdCatID,@IndependentCat,@WasteIncrease,@TU1Name,@TU2Name,@TU3Name,@TU4Name,@TU5Name,@TU6Name,@TU7Name,@TU8Name,@TU9Name,@TU10Name,@TU1UnitType,@TU2UnitType,@TU3UnitType,@TU4UnitType,@TU5UnitType,@TU6UnitType,@TU7UnitType,@TU8UnitType,@TU9UnitType,@TU10UnitType,@Pattern1Name,@Pattern1Inc,@Pattern1DefLbr,@Pattern1DefLbrRFMSID,@Pattern1DiagName,@Pattern1DiagInc,@Pattern1DiagDefLbr,@Pattern1DiagDefLbrRFMSID,@Pattern1OBIInc,@Pattern1OBIDiagInc,@Pattern2Name,@Pattern2Inc,@Pattern2DefLbr,@Pattern2DefLbrRFMSID,@Pattern2DiagName,@Pattern2DiagInc,@Pattern2DiagDefLbr,@Pattern2DiagDefLbrRFMSID,@Pattern2OBIInc,@Pattern2OBIDiagInc,@Pattern3Name,@Pattern3Inc,@Pattern3DefLbr,@Pattern3DefLbrRFMSID,@Pattern3DiagName,@Pattern3DiagInc,@Pattern3DiagDefLbr,@Pattern3DiagDefLbrRFMSID,@Pattern3OBIInc,@Pattern3OBIDiagInc,@Pattern4Name,@Pattern4Inc,@Pattern4DefLbr,@Pattern4DefLbrRFMSID,@Pattern4DiagName,@Pattern4DiagInc,@Pattern4DiagDefLbr,@Pattern4DiagDefLbrRFMSID,@Pattern4OBIInc,@Pattern4OBIDiagInc,@Pattern5Name,@Pattern5Inc,@Pattern5DefLbr,@Pattern5DefLbrRFMSID,@Pattern5DiagName,@Pattern5DiagInc,@Pattern5DiagDefLbr,@Pattern5DiagDefLbrRFMSID,@Pattern5OBIInc,@Pattern5OBIDiagInc,@Pattern6Name,@Pattern6Inc,@Pattern6DefLbr,@Pattern6DefLbrRFMSID,@Pattern6DiagName,@Pattern6DiagInc,@Pattern6DiagDefLbr,@Pattern6DiagDefLbrRFMSID,@Pattern6OBIInc,@Pattern6OBIDiagInc,@Pattern7Name,@Pattern7Inc,@Pattern7DefLbr,@Pattern7DefLbrRFMSID,@Pattern7DiagName,@Pattern7DiagInc,@Pattern7DiagDefLbr,@Pattern7DiagDefLbrRFMSID,@Pattern7OBIInc,@Pattern7OBIDiagInc,@Pattern8Name,@Pattern8Inc,@Pattern8DefLbr,@Pattern8DefLbrRFMSID,@Pattern8DiagName,@Pattern8DiagInc,@Pattern8DiagDefLbr,@Pattern8DiagDefLbrRFMSID,@Pattern8OBIInc,@Pattern8OBIDiagInc,@Pattern9Name,@Pattern9Inc,@Pattern9DefLbr,@Pattern9DefLbrRFMSID,@Pattern9DiagName,@Pattern9DiagInc,@Pattern9DiagDefLbr,@Pattern9DiagDefLbrRFMSID,@Pattern9OBIInc,@Pattern9OBIDiagInc,@Pattern10Name,@Pattern10Inc,@Pattern10DefLbr,@Pattern10DefLbrRFMSID,@Pattern10DiagName,@Pattern10DiagInc,@Pattern10DiagDefLbr,@Pattern10DiagDefLbrRFMSID,@Pattern10OBIInc,@Pattern10OBIDiagInc)";
							// Each placeholder in VALUES needs a parameter of the same name.
							// SqlClient binds by name, so the order of these calls does not
							// matter, but a missing or misspelled name makes the insert fail when
							// it runs.
							SqlHelper.AddWithValue(sqlCmd, "@ProjectID", this.ProjectID);
							// The product code is bound exactly as on the update path: VarChar,
							// size 21 and the same EvalSqlString(false, true, ...) wrapping.
							SqlHelper.AddWithValue(sqlCmd, "@ZENLAVOProductCode", SqlDbType.VarChar, 21, EvalSqlString(false, true, this.ZENLAVOProductCode));
							// CategoryName and CategoryType use the same size constants as the
							// update path, so a row written by either statement is bound the same
							// way.
							SqlHelper.AddWithValue(sqlCmd, "@CategoryName", SqlDbType.VarChar, CATEGORYNAME_SIZE, EvalSqlString(false, true, this.CategoryName));
							SqlHelper.AddWithValue(sqlCmd, "@CategoryType", SqlDbType.VarChar, CATEGORYTYPE_SIZE, EvalSqlString(false, true, this.CategoryType));
							// Non-text values from here to Grout are bound by value with the
							// two-argument overload, as in the update blocks.
							SqlHelper.AddWithValue(sqlCmd, "@Participation", this.Participation);
							SqlHelper.AddWithValue(sqlCmd, "@DesignFee", this.DesignFee);
							SqlHelper.AddWithValue(sqlCmd, "@SFIncrease", this.SFIncrease);
							SqlHelper.AddWithValue(sqlCmd, "@DiagSFIncrease", this.DiagSFIncrease);
							SqlHelper.AddWithValue(sqlCmd, "@DiagDefaultLabor", this.DiagDefaultLabor);
							// The ID columns are bound by value like the other numeric settings.
							// No conversion is applied here.
							SqlHelper.AddWithValue(sqlCmd, "@DiagDefZENLAVOLaborID", this.DiagDefZENLAVOLaborID);
							SqlHelper.AddWithValue(sqlCmd, "@DiagOBIIncrease", this.DiagOBIIncrease);
							SqlHelper.AddWithValue(sqlCmd, "@OBIStdGP", this.OBIStdGP);
							SqlHelper.AddWithValue(sqlCmd, "@OBIUpgGP", this.OBIUpgGP);
							// Tax and TaxPercent are both written on insert, whatever values they
							// hold, because this path has no change tests.
							SqlHelper.AddWithValue(sqlCmd, "@Tax", this.Tax);
							SqlHelper.AddWithValue(sqlCmd, "@TaxPercent", this.TaxPercent);
							SqlHelper.AddWithValue(sqlCmd, "@DefaultGP", this.DefaultGP);
							SqlHelper.AddWithValue(sqlCmd, "@DefaultLabor", this.DefaultLabor);
							SqlHelper.AddWithValue(sqlCmd, "@ZENLAVODefLaborID", this.ZENLAVODefLaborID);
							// UserInstalled and Grout finish the leading non-text settings before
							// the Grp text run.
							SqlHelper.AddWithValue(sqlCmd, "@UserInstalled", this.UserInstalled);
							SqlHelper.AddWithValue(sqlCmd, "@Grout", this.Grout);
							// GrpStd, GrpA and Grp1 to Grp30 are bound as VarChar with the same
							// *_SIZE constants the update path uses, so both statements declare
							// these parameters alike.
							SqlHelper.AddWithValue(sqlCmd, "@GrpStd", SqlDbType.VarChar, GRPSTD_SIZE, EvalSqlString(false, true, this.GrpStd));
							SqlHelper.AddWithValue(sqlCmd, "@GrpA", SqlDbType.VarChar, GRPA_SIZE, EvalSqlString(false, true, this.GrpA));
							// The Grp1 to Grp30 lines follow the column list order. Only the names
							// matter for binding, but keeping the order makes a missing line easy
							// to spot.
							SqlHelper.AddWithValue(sqlCmd, "@Grp1", SqlDbType.VarChar, GRP1_SIZE, EvalSqlString(false, true, this.Grp1));
							SqlHelper.AddWithValue(sqlCmd, "@Grp2", SqlDbType.VarChar, GRP2_SIZE, EvalSqlString(false, true, this.Grp2));
							SqlHelper.AddWithValue(sqlCmd, "@Grp3", SqlDbType.VarChar, GRP3_SIZE, EvalSqlString(false, true, this.Grp3));
							SqlHelper.AddWithValue(sqlCmd, "@Grp4", SqlDbType.VarChar, GRP4_SIZE, EvalSqlString(false, true, this.Grp4));
							SqlHelper.AddWithValue(sqlCmd, "@Grp5", SqlDbType.VarChar, GRP5_SIZE, EvalSqlString(false, true, this.Grp5));
							SqlHelper.AddWithValue(sqlCmd, "@Grp6", SqlDbType.VarChar, GRP6_SIZE, EvalSqlString(false, true, this.Grp6));
							SqlHelper.AddWithValue(sqlCmd, "@Grp7", SqlDbType.VarChar, GRP7_SIZE, EvalSqlString(false, true, this.Grp7));
							SqlHelper.AddWithValue(sqlCmd, "@Grp8", SqlDbType.VarChar, GRP8_SIZE, EvalSqlString(false, true, this.Grp8));
							SqlHelper.AddWithValue(sqlCmd, "@Grp9", SqlDbType.VarChar, GRP9_SIZE, EvalSqlString(false, true, this.Grp9));
							SqlHelper.AddWithValue(sqlCmd, "@Grp10", SqlDbType.VarChar, GRP10_SIZE, EvalSqlString(false, true, this.Grp10));
							SqlHelper.AddWithValue(sqlCmd, "@Grp11", SqlDbType.VarChar, GRP11_SIZE, EvalSqlString(false, true, this.Grp11));
							SqlHelper.AddWithValue(sqlCmd, "@Grp12", SqlDbType.VarChar, GRP12_SIZE, EvalSqlString(false, true, this.Grp12));
							SqlHelper.AddWithValue(sqlCmd, "@Grp13", SqlDbType.VarChar, GRP13_SIZE, EvalSqlString(false, true, this.Grp13));
							SqlHelper.AddWithValue(sqlCmd, "@Grp14", SqlDbType.VarChar, GRP14_SIZE, EvalSqlString(false, true, this.Grp14));
							SqlHelper.AddWithValue(sqlCmd, "@Grp15", SqlDbType.VarChar, GRP15_SIZE, EvalSqlString(false, true, this.Grp15));
							SqlHelper.AddWithValue(sqlCmd, "@Grp16", SqlDbType.VarChar, GRP16_SIZE, EvalSqlString(false, true, this.Grp16));
							SqlHelper.AddWithValue(sqlCmd, "@Grp17", SqlDbType.VarChar, GRP17_SIZE, EvalSqlString(false, true, this.Grp17));
							SqlHelper.AddWithValue(sqlCmd, "@Grp18", SqlDbType.VarChar, GRP18_SIZE, EvalSqlString(false, true, this.Grp18));
							SqlHelper.AddWithValue(sqlCmd, "@Grp19", SqlDbType.VarChar, GRP19_SIZE, EvalSqlString(false, true, this.Grp19));
							SqlHelper.AddWithValue(sqlCmd, "@Grp20", SqlDbType.VarChar, GRP20_SIZE, EvalSqlString(false, true, this.Grp20));
							SqlHelper.AddWithValue(sqlCmd, "@Grp21", SqlDbType.VarChar, GRP21_SIZE, EvalSqlString(false, true, this.Grp21));
							SqlHelper.AddWithValue(sqlCmd, "@Grp22", SqlDbType.VarChar, GRP22_SIZE, EvalSqlString(false, true, this.Grp22));
							SqlHelper.AddWithValue(sqlCmd, "@Grp23", SqlDbType.VarChar, GRP23_SIZE, EvalSqlString(false, true, this.Grp23));
							SqlHelper.AddWithValue(sqlCmd, "@Grp24", SqlDbType.VarChar, GRP24_SIZE, EvalSqlString(false, true, this.Grp24));
							SqlHelper.AddWithValue(sqlCmd, "@Grp25", SqlDbType.VarChar, GRP25_SIZE, EvalSqlString(false, true, this.Grp25));
							SqlHelper.AddWithValue(sqlCmd, "@Grp26", SqlDbType.VarChar, GRP26_SIZE, EvalSqlString(false, true, this.Grp26));
							SqlHelper.AddWithValue(sqlCmd, "@Grp27", SqlDbType.VarChar, GRP27_SIZE, EvalSqlString(false, true, this.Grp27));
							SqlHelper.AddWithValue(sqlCmd, "@Grp28", SqlDbType.VarChar, GRP28_SIZE, EvalSqlString(false, true, this.Grp28));
							SqlHelper.AddWithValue(sqlCmd, "@Grp29", SqlDbType.VarChar, GRP29_SIZE, EvalSqlString(false, true, this.Grp29));
							// Grp30 is the last Grp text parameter. The grout text and ID pair
							// follows.
							SqlHelper.AddWithValue(sqlCmd, "@Grp30", SqlDbType.VarChar, GRP30_SIZE, EvalSqlString(false, true, this.Grp30));
							// ZENLAVOGrout is bound as VarChar with the same inline size 80 used
							// on the update path.
							SqlHelper.AddWithValue(sqlCmd, "@ZENLAVOGrout", SqlDbType.VarChar, 80, EvalSqlString(false, true, this.ZENLAVOGrout));
							// The grout ID is bound by value, matching the update path's handling.
							SqlHelper.AddWithValue(sqlCmd, "@ZENLAVOGroutID", this.ZENLAVOGroutID);
							// OBIGPA and OBIGP1 to OBIGP30 are bound by value, one call per
							// placeholder in the VALUES list.
							SqlHelper.AddWithValue(sqlCmd, "@OBIGPA", this.OBIGPA);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP1", this.OBIGP1);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP2", this.OBIGP2);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP3", this.OBIGP3);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP4", this.OBIGP4);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP5", this.OBIGP5);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP6", this.OBIGP6);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP7", this.OBIGP7);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP8", this.OBIGP8);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP9", this.OBIGP9);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP10", this.OBIGP10);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP11", this.OBIGP11);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP12", this.OBIGP12);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP13", this.OBIGP13);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP14", this.OBIGP14);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP15", this.OBIGP15);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP16", this.OBIGP16);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP17", this.OBIGP17);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP18", this.OBIGP18);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP19", this.OBIGP19);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP20", this.OBIGP20);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP21", this.OBIGP21);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP22", this.OBIGP22);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP23", this.OBIGP23);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP24", this.OBIGP24);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP25", this.OBIGP25);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP26", this.OBIGP26);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP27", this.OBIGP27);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP28", this.OBIGP28);
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP29", this.OBIGP29);
							// OBIGP30 closes the OBIGP parameters. The PRTCPTN run follows in the
							// same A, 1 to 30 layout.
							SqlHelper.AddWithValue(sqlCmd, "@OBIGP30", this.OBIGP30);
							// PRTCPTNA and PRTCPTN1 to PRTCPTN30 are bound by value, as in the
							// update blocks.
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTNA", this.PRTCPTNA);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN1", this.PRTCPTN1);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN2", this.PRTCPTN2);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN3", this.PRTCPTN3);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN4", this.PRTCPTN4);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN5", this.PRTCPTN5);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN6", this.PRTCPTN6);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN7", this.PRTCPTN7);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN8", this.PRTCPTN8);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN9", this.PRTCPTN9);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN10", this.PRTCPTN10);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN11", this.PRTCPTN11);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN12", this.PRTCPTN12);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN13", this.PRTCPTN13);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN14", this.PRTCPTN14);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN15", this.PRTCPTN15);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN16", this.PRTCPTN16);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN17", this.PRTCPTN17);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN18", this.PRTCPTN18);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN19", this.PRTCPTN19);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN20", this.PRTCPTN20);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN21", this.PRTCPTN21);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN22", this.PRTCPTN22);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN23", this.PRTCPTN23);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN24", this.PRTCPTN24);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN25", this.PRTCPTN25);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN26", this.PRTCPTN26);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN27", this.PRTCPTN27);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN28", this.PRTCPTN28);
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN29", this.PRTCPTN29);
							// PRTCPTN30 is the last of that run. The grout pairs 2 to 4 come next,
							// each as a text call and then an ID call.
							SqlHelper.AddWithValue(sqlCmd, "@PRTCPTN30", this.PRTCPTN30);
							// The numbered grout text columns use VarChar with size 80, and their
							// IDs are bound by value on the following line.
							SqlHelper.AddWithValue(sqlCmd, "@ZENLAVOGrout2", SqlDbType.VarChar, 80, EvalSqlString(false, true, this.ZENLAVOGrout2));
							SqlHelper.AddWithValue(sqlCmd, "@ZENLAVOGrout2ID", this.ZENLAVOGrout2ID);
							SqlHelper.AddWithValue(sqlCmd, "@ZENLAVOGrout3", SqlDbType.VarChar, 80, EvalSqlString(false, true, this.ZENLAVOGrout3));
							SqlHelper.AddWithValue(sqlCmd, "@ZENLAVOGrout3ID", this.ZENLAVOGrout3ID);
							SqlHelper.AddWithValue(sqlCmd, "@ZENLAVOGrout4", SqlDbType.VarChar, 80, EvalSqlString(false, true, this.ZENLAVOGrout4));
							// ZENLAVOGrout4ID is the last grout ID parameter, matching its
							// placeholder near the middle of the VALUES list.
							SqlHelper.AddWithValue(sqlCmd, "@ZENLAVOGrout4ID", this.ZENLAVOGrout4ID);
							// OECatNote uses OECATNOTE_SIZE, the same constant as the update block
							// for this column.
							SqlHelper.AddWithValue(sqlCmd, "@OECatNote", SqlDbType.VarChar, OECATNOTE_SIZE, EvalSqlString(false, true, this.OECatNote));
							// EstInstallDate is bound without an explicit type, as on the update
							// path.
							SqlHelper.AddWithValue(sqlCmd, "@EstInstallDate", this.EstInstallDate);
							// UnusedString is bound as Char with size 1, the one fixed-length
							// character parameter in the statement, matching its update block.
							SqlHelper.AddWithValue(sqlCmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, this.UnusedString));
							// OEPrtcptn and OEPrtcptnRFMSID are bound by value, and the product
							// text follows as VarChar.
							SqlHelper.AddWithValue(sqlCmd, "@OEPrtcptn", this.OEPrtcptn);
							SqlHelper.AddWithValue(sqlCmd, "@OEPrtcptnRFMSID", this.OEPrtcptnRFMSID);
							// OEPrtcptnProduct uses OEPRTCPTNPRODUCT_SIZE, and GroutPC on the next
							// line uses GROUTPC_SIZE, both wrapped by EvalSqlString(false, true,
							// ...).
							SqlHelper.AddWithValue(sqlCmd, "@OEPrtcptnProduct", SqlDbType.VarChar, OEPRTCPTNPRODUCT_SIZE, EvalSqlString(false, true, this.OEPrtcptnProduct));
							SqlHelper.AddWithValue(sqlCmd, "@GroutPC", SqlDbType.VarChar, GROUTPC_SIZE, EvalSqlString(false, true, this.GroutPC));
							// The standard pricing and deduct settings are bound by value. All
							// three are written on insert whatever they hold.
							SqlHelper.AddWithValue(sqlCmd, "@StandardPricingMethod", this.StandardPricingMethod);
							SqlHelper.AddWithValue(sqlCmd, "@StandardDeductMethod", this.StandardDeductMethod);
							SqlHelper.AddWithValue(sqlCmd, "@StandardDeductPercent", this.StandardDeductPercent);
							SqlHelper.AddWithValue(sqlCmd, "@OELabor", this.OELabor);
							// ProdCatID and IndependentCat are bound by value, as in their update
							// blocks.
							SqlHelper.AddWithValue(sqlCmd, "@ProdCatID", this.ProdCatID);
							SqlHelper.AddWithValue(sqlCmd, "@IndependentCat", this.IndependentCat);
							// WasteIncrease is the last non-text setting before the TU name and
							// unit type runs.
							SqlHelper.AddWithValue(sqlCmd, "@WasteIncrease", this.WasteIncrease);
							// TU1Name to TU10Name are bound as VarChar with their own TUnNAME_SIZE
							// constants, matching the update path.
							SqlHelper.AddWithValue(sqlCmd, "@TU1Name", SqlDbType.VarChar, TU1NAME_SIZE, EvalSqlString(false, true, this.TU1Name));
							SqlHelper.AddWithValue(sqlCmd, "@TU2Name", SqlDbType.VarChar, TU2NAME_SIZE, EvalSqlString(false, true, this.TU2Name));
							SqlHelper.AddWithValue(sqlCmd, "@TU3Name", SqlDbType.VarChar, TU3NAME_SIZE, EvalSqlString(false, true, this.TU3Name));
							SqlHelper.AddWithValue(sqlCmd, "@TU4Name", SqlDbType.VarChar, TU4NAME_SIZE, EvalSqlString(false, true, this.TU4Name));
							SqlHelper.AddWithValue(sqlCmd, "@TU5Name", SqlDbType.VarChar, TU5NAME_SIZE, EvalSqlString(false, true, this.TU5Name));
							SqlHelper.AddWithValue(sqlCmd, "@TU6Name", SqlDbType.VarChar, TU6NAME_SIZE, EvalSqlString(false, true, this.TU6Name));
							SqlHelper.AddWithValue(sqlCmd, "@TU7Name", SqlDbType.VarChar, TU7NAME_SIZE, EvalSqlString(false, true, this.TU7Name));
							SqlHelper.AddWithValue(sqlCmd, "@TU8Name", SqlDbType.VarChar, TU8NAME_SIZE, EvalSqlString(false, true, this.TU8Name));
							SqlHelper.AddWithValue(sqlCmd, "@TU9Name", SqlDbType.VarChar, TU9NAME_SIZE, EvalSqlString(false, true, this.TU9Name));
							SqlHelper.AddWithValue(sqlCmd, "@TU10Name", SqlDbType.VarChar, TU10NAME_SIZE, EvalSqlString(false, true, this.TU10Name));
							// TU1UnitType to TU10UnitType are bound as VarChar with their
							// TUnUNITTYPE_SIZE constants.
							SqlHelper.AddWithValue(sqlCmd, "@TU1UnitType", SqlDbType.VarChar, TU1UNITTYPE_SIZE, EvalSqlString(false, true, this.TU1UnitType));
							SqlHelper.AddWithValue(sqlCmd, "@TU2UnitType", SqlDbType.VarChar, TU2UNITTYPE_SIZE, EvalSqlString(false, true, this.TU2UnitType));
							SqlHelper.AddWithValue(sqlCmd, "@TU3UnitType", SqlDbType.VarChar, TU3UNITTYPE_SIZE, EvalSqlString(false, true, this.TU3UnitType));
							SqlHelper.AddWithValue(sqlCmd, "@TU4UnitType", SqlDbType.VarChar, TU4UNITTYPE_SIZE, EvalSqlString(false, true, this.TU4UnitType));
							SqlHelper.AddWithValue(sqlCmd, "@TU5UnitType", SqlDbType.VarChar, TU5UNITTYPE_SIZE, EvalSqlString(false, true, this.TU5UnitType));
							SqlHelper.AddWithValue(sqlCmd, "@TU6UnitType", SqlDbType.VarChar, TU6UNITTYPE_SIZE, EvalSqlString(false, true, this.TU6UnitType));
							SqlHelper.AddWithValue(sqlCmd, "@TU7UnitType", SqlDbType.VarChar, TU7UNITTYPE_SIZE, EvalSqlString(false, true, this.TU7UnitType));
							SqlHelper.AddWithValue(sqlCmd, "@TU8UnitType", SqlDbType.VarChar, TU8UNITTYPE_SIZE, EvalSqlString(false, true, this.TU8UnitType));
							SqlHelper.AddWithValue(sqlCmd, "@TU9UnitType", SqlDbType.VarChar, TU9UNITTYPE_SIZE, EvalSqlString(false, true, this.TU9UnitType));
							SqlHelper.AddWithValue(sqlCmd, "@TU10UnitType", SqlDbType.VarChar, TU10UNITTYPE_SIZE, EvalSqlString(false, true, this.TU10UnitType));
							// Each pattern group is bound in ten calls. Name and DiagName are
							// VarChar with the group's size constants, and the other eight are by
							// value.
							SqlHelper.AddWithValue(sqlCmd, "@Pattern1Name", SqlDbType.VarChar, PATTERN1NAME_SIZE, EvalSqlString(false, true, this.Pattern1Name));
							// Pattern1Inc and the rest of group 1's numeric columns are bound by
							// value in the same order as in the column list.
							SqlHelper.AddWithValue(sqlCmd, "@Pattern1Inc", this.Pattern1Inc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern1DefLbr", this.Pattern1DefLbr);
							// The RFMSID columns of each group are bound by value, the same way as
							// on the update path.
							SqlHelper.AddWithValue(sqlCmd, "@Pattern1DefLbrRFMSID", this.Pattern1DefLbrRFMSID);
							// Pattern1DiagName uses PATTERN1DIAGNAME_SIZE, which is separate from
							// PATTERN1NAME_SIZE even within the same group.
							SqlHelper.AddWithValue(sqlCmd, "@Pattern1DiagName", SqlDbType.VarChar, PATTERN1DIAGNAME_SIZE, EvalSqlString(false, true, this.Pattern1DiagName));
							SqlHelper.AddWithValue(sqlCmd, "@Pattern1DiagInc", this.Pattern1DiagInc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern1DiagDefLbr", this.Pattern1DiagDefLbr);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern1DiagDefLbrRFMSID", this.Pattern1DiagDefLbrRFMSID);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern1OBIInc", this.Pattern1OBIInc);
							// Pattern1OBIDiagInc closes group 1's parameters. Groups 2 to 10
							// repeat the same ten calls with their own numbers.
							SqlHelper.AddWithValue(sqlCmd, "@Pattern1OBIDiagInc", this.Pattern1OBIDiagInc);
							// Group 2 begins. A missing call in any group leaves its placeholder
							// unbound, and the whole insert fails.
							SqlHelper.AddWithValue(sqlCmd, "@Pattern2Name", SqlDbType.VarChar, PATTERN2NAME_SIZE, EvalSqlString(false, true, this.Pattern2Name));
							SqlHelper.AddWithValue(sqlCmd, "@Pattern2Inc", this.Pattern2Inc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern2DefLbr", this.Pattern2DefLbr);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern2DefLbrRFMSID", this.Pattern2DefLbrRFMSID);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern2DiagName", SqlDbType.VarChar, PATTERN2DIAGNAME_SIZE, EvalSqlString(false, true, this.Pattern2DiagName));
							SqlHelper.AddWithValue(sqlCmd, "@Pattern2DiagInc", this.Pattern2DiagInc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern2DiagDefLbr", this.Pattern2DiagDefLbr);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern2DiagDefLbrRFMSID", this.Pattern2DiagDefLbrRFMSID);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern2OBIInc", this.Pattern2OBIInc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern2OBIDiagInc", this.Pattern2OBIDiagInc);
							// Group 3 begins, with the same ten calls as group 1.
							SqlHelper.AddWithValue(sqlCmd, "@Pattern3Name", SqlDbType.VarChar, PATTERN3NAME_SIZE, EvalSqlString(false, true, this.Pattern3Name));
							SqlHelper.AddWithValue(sqlCmd, "@Pattern3Inc", this.Pattern3Inc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern3DefLbr", this.Pattern3DefLbr);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern3DefLbrRFMSID", this.Pattern3DefLbrRFMSID);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern3DiagName", SqlDbType.VarChar, PATTERN3DIAGNAME_SIZE, EvalSqlString(false, true, this.Pattern3DiagName));
							SqlHelper.AddWithValue(sqlCmd, "@Pattern3DiagInc", this.Pattern3DiagInc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern3DiagDefLbr", this.Pattern3DiagDefLbr);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern3DiagDefLbrRFMSID", this.Pattern3DiagDefLbrRFMSID);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern3OBIInc", this.Pattern3OBIInc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern3OBIDiagInc", this.Pattern3OBIDiagInc);
							// Group 4 begins, binding Pattern4Name with PATTERN4NAME_SIZE.
							SqlHelper.AddWithValue(sqlCmd, "@Pattern4Name", SqlDbType.VarChar, PATTERN4NAME_SIZE, EvalSqlString(false, true, this.Pattern4Name));
							SqlHelper.AddWithValue(sqlCmd, "@Pattern4Inc", this.Pattern4Inc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern4DefLbr", this.Pattern4DefLbr);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern4DefLbrRFMSID", this.Pattern4DefLbrRFMSID);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern4DiagName", SqlDbType.VarChar, PATTERN4DIAGNAME_SIZE, EvalSqlString(false, true, this.Pattern4DiagName));
							SqlHelper.AddWithValue(sqlCmd, "@Pattern4DiagInc", this.Pattern4DiagInc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern4DiagDefLbr", this.Pattern4DiagDefLbr);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern4DiagDefLbrRFMSID", this.Pattern4DiagDefLbrRFMSID);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern4OBIInc", this.Pattern4OBIInc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern4OBIDiagInc", this.Pattern4OBIDiagInc);
							// Group 5 begins, with the same layout.
							SqlHelper.AddWithValue(sqlCmd, "@Pattern5Name", SqlDbType.VarChar, PATTERN5NAME_SIZE, EvalSqlString(false, true, this.Pattern5Name));
							SqlHelper.AddWithValue(sqlCmd, "@Pattern5Inc", this.Pattern5Inc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern5DefLbr", this.Pattern5DefLbr);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern5DefLbrRFMSID", this.Pattern5DefLbrRFMSID);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern5DiagName", SqlDbType.VarChar, PATTERN5DIAGNAME_SIZE, EvalSqlString(false, true, this.Pattern5DiagName));
							SqlHelper.AddWithValue(sqlCmd, "@Pattern5DiagInc", this.Pattern5DiagInc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern5DiagDefLbr", this.Pattern5DiagDefLbr);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern5DiagDefLbrRFMSID", this.Pattern5DiagDefLbrRFMSID);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern5OBIInc", this.Pattern5OBIInc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern5OBIDiagInc", this.Pattern5OBIDiagInc);
							// Group 6 begins, with the same layout.
							SqlHelper.AddWithValue(sqlCmd, "@Pattern6Name", SqlDbType.VarChar, PATTERN6NAME_SIZE, EvalSqlString(false, true, this.Pattern6Name));
							SqlHelper.AddWithValue(sqlCmd, "@Pattern6Inc", this.Pattern6Inc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern6DefLbr", this.Pattern6DefLbr);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern6DefLbrRFMSID", this.Pattern6DefLbrRFMSID);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern6DiagName", SqlDbType.VarChar, PATTERN6DIAGNAME_SIZE, EvalSqlString(false, true, this.Pattern6DiagName));
							SqlHelper.AddWithValue(sqlCmd, "@Pattern6DiagInc", this.Pattern6DiagInc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern6DiagDefLbr", this.Pattern6DiagDefLbr);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern6DiagDefLbrRFMSID", this.Pattern6DiagDefLbrRFMSID);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern6OBIInc", this.Pattern6OBIInc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern6OBIDiagInc", this.Pattern6OBIDiagInc);
							// Group 7 begins, with the same layout.
							SqlHelper.AddWithValue(sqlCmd, "@Pattern7Name", SqlDbType.VarChar, PATTERN7NAME_SIZE, EvalSqlString(false, true, this.Pattern7Name));
							SqlHelper.AddWithValue(sqlCmd, "@Pattern7Inc", this.Pattern7Inc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern7DefLbr", this.Pattern7DefLbr);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern7DefLbrRFMSID", this.Pattern7DefLbrRFMSID);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern7DiagName", SqlDbType.VarChar, PATTERN7DIAGNAME_SIZE, EvalSqlString(false, true, this.Pattern7DiagName));
							SqlHelper.AddWithValue(sqlCmd, "@Pattern7DiagInc", this.Pattern7DiagInc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern7DiagDefLbr", this.Pattern7DiagDefLbr);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern7DiagDefLbrRFMSID", this.Pattern7DiagDefLbrRFMSID);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern7OBIInc", this.Pattern7OBIInc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern7OBIDiagInc", this.Pattern7OBIDiagInc);
							// Group 8 begins, with the same layout.
							SqlHelper.AddWithValue(sqlCmd, "@Pattern8Name", SqlDbType.VarChar, PATTERN8NAME_SIZE, EvalSqlString(false, true, this.Pattern8Name));
							SqlHelper.AddWithValue(sqlCmd, "@Pattern8Inc", this.Pattern8Inc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern8DefLbr", this.Pattern8DefLbr);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern8DefLbrRFMSID", this.Pattern8DefLbrRFMSID);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern8DiagName", SqlDbType.VarChar, PATTERN8DIAGNAME_SIZE, EvalSqlString(false, true, this.Pattern8DiagName));
							SqlHelper.AddWithValue(sqlCmd, "@Pattern8DiagInc", this.Pattern8DiagInc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern8DiagDefLbr", this.Pattern8DiagDefLbr);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern8DiagDefLbrRFMSID", this.Pattern8DiagDefLbrRFMSID);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern8OBIInc", this.Pattern8OBIInc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern8OBIDiagInc", this.Pattern8OBIDiagInc);
							// Group 9 begins, with the same layout.
							SqlHelper.AddWithValue(sqlCmd, "@Pattern9Name", SqlDbType.VarChar, PATTERN9NAME_SIZE, EvalSqlString(false, true, this.Pattern9Name));
							SqlHelper.AddWithValue(sqlCmd, "@Pattern9Inc", this.Pattern9Inc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern9DefLbr", this.Pattern9DefLbr);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern9DefLbrRFMSID", this.Pattern9DefLbrRFMSID);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern9DiagName", SqlDbType.VarChar, PATTERN9DIAGNAME_SIZE, EvalSqlString(false, true, this.Pattern9DiagName));
							SqlHelper.AddWithValue(sqlCmd, "@Pattern9DiagInc", this.Pattern9DiagInc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern9DiagDefLbr", this.Pattern9DiagDefLbr);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern9DiagDefLbrRFMSID", this.Pattern9DiagDefLbrRFMSID);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern9OBIInc", this.Pattern9OBIInc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern9OBIDiagInc", this.Pattern9OBIDiagInc);
							// Group 10 begins. Its calls are the last parameters added before the
							// statement runs.
							SqlHelper.AddWithValue(sqlCmd, "@Pattern10Name", SqlDbType.VarChar, PATTERN10NAME_SIZE, EvalSqlString(false, true, this.Pattern10Name));
							SqlHelper.AddWithValue(sqlCmd, "@Pattern10Inc", this.Pattern10Inc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern10DefLbr", this.Pattern10DefLbr);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern10DefLbrRFMSID", this.Pattern10DefLbrRFMSID);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern10DiagName", SqlDbType.VarChar, PATTERN10DIAGNAME_SIZE, EvalSqlString(false, true, this.Pattern10DiagName));
							SqlHelper.AddWithValue(sqlCmd, "@Pattern10DiagInc", this.Pattern10DiagInc);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern10DiagDefLbr", this.Pattern10DiagDefLbr);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern10DiagDefLbrRFMSID", this.Pattern10DiagDefLbrRFMSID);
							SqlHelper.AddWithValue(sqlCmd, "@Pattern10OBIInc", this.Pattern10OBIInc);
							// Pattern10OBIDiagInc matches the final placeholder in VALUES, so
							// every placeholder now has a parameter.
							SqlHelper.AddWithValue(sqlCmd, "@Pattern10OBIDiagInc", this.Pattern10OBIDiagInc);
							// The helper runs the INSERT and reports both errors and the new row's
							// identity. Identity is read only when IsError is false.
							var response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCmd);
                            // The insert result goes under the same "Save" key the update path
                            // uses.
                            operationResponse.AddResult("Save", response);
                            // On failure, OptionCategoryID is left unchanged and Refresh is
                            // skipped, so the object still looks unsaved to ExistsInDatabase only
                            // if that property depends on the key.
                            if (!response.IsError)
                            {
                                // The key must be set before Refresh, since it is the only
                                // identifier this object gets for the new row.
                                this.OptionCategoryID = response.Identity;
                                // Refresh runs on the new row after the key is assigned. As on the
                                // update path, it runs before PostSave.
                                this.Refresh();
                            }

                            // PostSave runs whether the insert succeeded or reported an error, as
                            // long as the validation gate was passed.
                            this.PostSave(operationResponse, skipValidation);
                        }
                    }
                }
            }            
            catch (Exception e)
            {
                // The exception is logged through LOG before being folded into the response, so it
                // is recorded even if the caller ignores the result.
                LOG.Error(e);
                // If the failure happened before a response existed, for example while getting the
                // command or reading ExistsInDatabase, a new list is built here. ExistsInDatabase
                // is read again to tag it Update or Insert.
                if (operationResponse == null) operationResponse = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // The exception is added under "Save", the same key as a normal result, so callers
                // find success and failure in one place.
                operationResponse.AddResult("Save", e);
            }
            // The returned list holds whatever was gathered: PreSave and PostSave results,
            // validation, the SQL outcome or the caught exception. Callers check it, since nothing
            // thrown inside the try reaches them.
            return operationResponse;
        }
        #endregion
    }
}
