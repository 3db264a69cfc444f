/*
 * Saves a Personnel model to the [dbo].[Personnel] table, choosing an UPDATE when ExistsInDatabase
 * is true and an INSERT otherwise. Both paths create an OperationResponseList and run PreSave.
 * Unless skipValidation is set, they also validate. They stop before any SQL if the list already
 * reports an error. The UPDATE names only the columns whose property differs from its underscore
 * field, and it is keyed on SeqNum plus LastChangedDateTime. The INSERT writes every column and
 * stores the new identity in SeqNum. A successful write calls Refresh, PostSave follows, and
 * exceptions become a "Save" result in the returned list.
 */
using Zenlavo.Locking;
using System;
using Zenlavo.Database;
using System.Data;
using Zenlavo.Model.Interfaces;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Zenlavo.Model.Validation;
using System.Data.SqlClient;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    #region Common.Model

    public partial class Personnel : AbstractModel, Zenlavo.Model.Interfaces.IPersonnel, Zenlavo.Locking.ILockable
    {
        /// <summary>
        /// Every path assigns the returned OperationResponseList, either at the start of a branch
        /// or in the catch, so callers never get null. skipValidation is passed on to the list, to
        /// PreSave and to PostSave. When it is true, GetDataValidator is not called at all, so only
        /// PreSave can put the list into an error state before SQL is built. Database failures and
        /// exceptions are reported inside the list, not thrown to the caller.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Starts as null on purpose. The catch block tests for null to learn whether the
            // failure came before either branch created the list, for example while getting the
            // command from DbLogon.
            OperationResponseList operationResponseList = null;
            // Assigned only when validation runs. With skipValidation true it stays null and is
            // never read.
            IDataValidator validator = null;
            // The try covers getting the command, PreSave, validation, building and running the
            // SQL, Refresh and PostSave. An exception from any of these is logged and recorded as
            // a "Save" result, so it never reaches the caller.
            try
            {
                // The using block disposes the command that DbLogon.SqlCommand returns when the
                // block ends, including when an exception leaves it early. Both branches write
                // their CommandText and parameters onto this one command object before running it.
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // ExistsInDatabase is read once here to pick the branch. True leads to a
                    // column-by-column UPDATE keyed on SeqNum. False leads to a full INSERT that
                    // gets SeqNum from the database. The catch block reads ExistsInDatabase again
                    // only when no list exists yet.
                    if (ExistsInDatabase)
                    {
                        // The list is created before PreSave so that PreSave, the validator and
                        // the SQL step all add to the same object. ModelOperation.Update marks it
                        // as an update for anything that reads it later.
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation and before the change comparison below.
                        // Any property it adjusts is therefore what gets validated and compared
                        // with the underscore fields.
                        PreSave(operationResponseList, skipValidation);
                        // When skipValidation is true this block is skipped, and the list's
                        // Validation stays as the constructor left it.
                        if (!skipValidation)
                        {
                            // A validator is fetched on every save rather than cached, so it
                            // checks the model's values as they stand after PreSave.
                            validator = GetDataValidator();
                            // The validator is asked for the Update rules. The INSERT branch asks
                            // for the Insert rules instead, so the two operations can accept
                            // different data.
                            operationResponseList.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // IsError reflects whatever PreSave and validation added. When it is true,
                        // no SQL is built or run and PostSave is not called. The list goes back to
                        // the caller carrying only those errors.
                        if (!operationResponseList.IsError)
                        {
                            // first records whether any assignment has been appended yet, so a
                            // comma goes only between assignments. Example: if only City and Zip
                            // differ, the City block appends "[City]=@City" with no comma and
                            // clears first. The Zip block then appends ",[Zip]=@Zip", giving "SET
                            // [City]=@City,[Zip]=@Zip".
                            bool first = true;
                            // anythingChanged records that at least one column joined the SET
                            // list. The statement text is built either way but is run only when
                            // this is true. With no assignments the text would read "SET  WHERE
                            // ...", which SQL Server cannot parse.
                            bool anythingChanged = false;
                            // CommandText is assigned here, not appended, so any text the command
                            // held before is replaced. Every later piece is appended. The trailing
                            // space after SET keeps the keyword apart from the first bracketed
                            // column name.
                            sqlCommand.CommandText = @"UPDATE [dbo].[Personnel] SET ";
                            // Each block compares the current property with its underscore field
                            // and adds the column only when the two differ. An update therefore
                            // writes just the edited columns and leaves the rest of the row as
                            // stored. For string values, C#'s != is an ordinal, case-sensitive
                            // comparison, so changing "smith" to "Smith" counts as a change.
                            if (FirstName != _firstName)
                            {
                                // The prefix is empty for the first assignment and a comma for
                                // each later one. FirstName is the first candidate, so when it
                                // changes it is always appended without a comma.
                                sqlCommand.CommandText += (first ? "" : ",") + "[FirstName]=@FirstName";
                                // Text columns are sent with an explicit SqlDbType.VarChar and a
                                // size constant rather than an inferred type. The value goes
                                // through AbstractBaseModel.EvalSqlString first. The INSERT branch
                                // makes the same call with the same arguments for this column, so
                                // new and existing rows get the value in the same form.
                                SqlHelper.AddWithValue(sqlCommand, "@FirstName", SqlDbType.VarChar, FIRSTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, FirstName));
                                // Setting anythingChanged here is what lets an edit to FirstName
                                // alone reach the database. Without it the SET text would be built
                                // and then never run.
                                anythingChanged = true;
                                // Clearing first makes every later block prefix a comma. Without
                                // this line, editing FirstName and LastName together would produce
                                // "[FirstName]=@FirstName[LastName]=@LastName", which SQL Server
                                // rejects.
                                first = false;
                            }
                            // The blocks run in a fixed order, and that order only decides the
                            // order of assignments in SET. SQL Server applies all of them as one
                            // statement, so the order does not change the stored result.
                            if (LastName != _lastName)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[LastName]=@LastName";
                                SqlHelper.AddWithValue(sqlCommand, "@LastName", SqlDbType.VarChar, LASTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, LastName));
                                anythingChanged = true;
                                first = false;
                            }
                            // The same compare-then-append pattern repeats for every column. A new
                            // column needs its own block here, a matching column name and
                            // placeholder in the INSERT text, and an AddWithValue call in the
                            // INSERT branch; otherwise the two paths would store different sets of
                            // columns.
                            if (Address1 != _address1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Address1]=@Address1";
                                SqlHelper.AddWithValue(sqlCommand, "@Address1", SqlDbType.VarChar, ADDRESS1_SIZE, AbstractBaseModel.EvalSqlString(false, true, Address1));
                                anythingChanged = true;
                                first = false;
                            }
                            // Address1 and Address2 are separate columns with separate size
                            // constants. Editing only the second address line produces a single
                            // "[Address2]=@Address2" assignment, prefixed with a comma only if an
                            // earlier block already appended.
                            if (Address2 != _address2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Address2]=@Address2";
                                SqlHelper.AddWithValue(sqlCommand, "@Address2", SqlDbType.VarChar, ADDRESS2_SIZE, AbstractBaseModel.EvalSqlString(false, true, Address2));
                                anythingChanged = true;
                                first = false;
                            }
                            // City, State and Zip are independent blocks. Changing State alone
                            // adds only "[State]=@State"; it gets a leading comma only when
                            // something earlier, such as FirstName or City, already cleared first.
                            if (City != _city)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[City]=@City";
                                SqlHelper.AddWithValue(sqlCommand, "@City", SqlDbType.VarChar, CITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, City));
                                anythingChanged = true;
                                first = false;
                            }
                            if (State != _state)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[State]=@State";
                                SqlHelper.AddWithValue(sqlCommand, "@State", SqlDbType.VarChar, STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, State));
                                anythingChanged = true;
                                first = false;
                            }
                            // Zip uses its own ZIP_SIZE constant, and the INSERT branch passes the
                            // same constant. Any change to the declared length has to be made in
                            // both calls to keep them consistent.
                            if (Zip != _zip)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Zip]=@Zip";
                                SqlHelper.AddWithValue(sqlCommand, "@Zip", SqlDbType.VarChar, ZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, Zip));
                                anythingChanged = true;
                                first = false;
                            }
                            // SS_Number is handled like the other text columns: VarChar with its
                            // own size constant and EvalSqlString with the arguments false and
                            // true. It is written only when it differs from _sS_Number.
                            if (SS_Number != _sS_Number)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[SS_Number]=@SS_Number";
                                SqlHelper.AddWithValue(sqlCommand, "@SS_Number", SqlDbType.VarChar, SS_NUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, SS_Number));
                                anythingChanged = true;
                                first = false;
                            }
                            // Non-text columns such as Dependents use the shorter AddWithValue
                            // overload with no SqlDbType or size. The parameter type is left to
                            // SqlHelper to work out from the value.
                            if (Dependents != _dependents)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Dependents]=@Dependents";
                                SqlHelper.AddWithValue(sqlCommand, "@Dependents", Dependents);
                                anythingChanged = true;
                                first = false;
                            }
                            // Single-letter code columns such as Marital are sent as
                            // SqlDbType.Char with length 1, a fixed-width type, unlike the VarChar
                            // text columns. The INSERT branch declares them the same way.
                            if (Marital != _marital)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Marital]=@Marital";
                                SqlHelper.AddWithValue(sqlCommand, "@Marital", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Marital));
                                anythingChanged = true;
                                first = false;
                            }
                            // Active uses the short overload. Whether it is included depends only
                            // on whether it differs from _active, the same rule as for every text
                            // column.
                            if (Active != _active)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Active]=@Active";
                                SqlHelper.AddWithValue(sqlCommand, "@Active", Active);
                                anythingChanged = true;
                                first = false;
                            }
                            // Pay_Type, Tax_Type and Pay_Cycle are each Char of length 1 and each
                            // is checked on its own. Changing only Pay_Cycle sends just that
                            // one-character column and leaves the other two codes as stored.
                            if (Pay_Type != _pay_Type)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Pay_Type]=@Pay_Type";
                                SqlHelper.AddWithValue(sqlCommand, "@Pay_Type", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Pay_Type));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Tax_Type != _tax_Type)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Tax_Type]=@Tax_Type";
                                SqlHelper.AddWithValue(sqlCommand, "@Tax_Type", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Tax_Type));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Pay_Cycle != _pay_Cycle)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Pay_Cycle]=@Pay_Cycle";
                                SqlHelper.AddWithValue(sqlCommand, "@Pay_Cycle", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Pay_Cycle));
                                anythingChanged = true;
                                first = false;
                            }
                            // TaxOnPayToDate sits between the code columns and the Earnings
                            // series, in the same position it has in the INSERT column list.
                            // Keeping both lists in this order makes them easy to compare.
                            if (TaxOnPayToDate != _taxOnPayToDate)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[TaxOnPayToDate]=@TaxOnPayToDate";
                                SqlHelper.AddWithValue(sqlCommand, "@TaxOnPayToDate", TaxOnPayToDate);
                                anythingChanged = true;
                                first = false;
                            }
                            // The numbered families (Earnings, Earnings_Sub, EarningsDesc,
                            // EarningsAct, Earnings_Type, Earnings_Exempt, and later the Misc and
                            // Store sets) are one column per number, not an array. Example:
                            // changing Earnings3 from 100 to 120 adds only
                            // "[Earnings3]=@Earnings3", with a comma if something earlier changed.
                            // The other nine Earnings columns keep their stored values.
                            if (Earnings1 != _earnings1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings1]=@Earnings1";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings1", Earnings1);
                                anythingChanged = true;
                                first = false;
                            }
                            // Earnings2 is compared with _earnings2 and not with any other slot,
                            // so copying a value from Earnings1 into Earnings2 counts as a change
                            // only for Earnings2.
                            if (Earnings2 != _earnings2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings2]=@Earnings2";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings2", Earnings2);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings3 != _earnings3)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings3]=@Earnings3";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings3", Earnings3);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings4 != _earnings4)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings4]=@Earnings4";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings4", Earnings4);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings5 != _earnings5)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings5]=@Earnings5";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings5", Earnings5);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings6 != _earnings6)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings6]=@Earnings6";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings6", Earnings6);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings7 != _earnings7)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings7]=@Earnings7";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings7", Earnings7);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings8 != _earnings8)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings8]=@Earnings8";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings8", Earnings8);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings9 != _earnings9)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings9]=@Earnings9";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings9", Earnings9);
                                anythingChanged = true;
                                first = false;
                            }
                            // Earnings10 closes this series. The digits are part of the column and
                            // parameter names, so "[Earnings10]" and "@Earnings10" must match the
                            // spelling used in the INSERT text exactly.
                            if (Earnings10 != _earnings10)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings10]=@Earnings10";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings10", Earnings10);
                                anythingChanged = true;
                                first = false;
                            }
                            // Earnings_Sub1 through Earnings_Sub10 follow the same numbered
                            // pattern through the short overload. Each is compared with its own
                            // underscore field, here _earnings_Sub1.
                            if (Earnings_Sub1 != _earnings_Sub1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Sub1]=@Earnings_Sub1";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Sub1", Earnings_Sub1);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Sub2 != _earnings_Sub2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Sub2]=@Earnings_Sub2";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Sub2", Earnings_Sub2);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Sub3 != _earnings_Sub3)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Sub3]=@Earnings_Sub3";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Sub3", Earnings_Sub3);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Sub4 != _earnings_Sub4)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Sub4]=@Earnings_Sub4";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Sub4", Earnings_Sub4);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Sub5 != _earnings_Sub5)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Sub5]=@Earnings_Sub5";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Sub5", Earnings_Sub5);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Sub6 != _earnings_Sub6)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Sub6]=@Earnings_Sub6";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Sub6", Earnings_Sub6);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Sub7 != _earnings_Sub7)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Sub7]=@Earnings_Sub7";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Sub7", Earnings_Sub7);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Sub8 != _earnings_Sub8)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Sub8]=@Earnings_Sub8";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Sub8", Earnings_Sub8);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Sub9 != _earnings_Sub9)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Sub9]=@Earnings_Sub9";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Sub9", Earnings_Sub9);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Sub10 != _earnings_Sub10)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Sub10]=@Earnings_Sub10";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Sub10", Earnings_Sub10);
                                anythingChanged = true;
                                first = false;
                            }
                            // The EarningsDesc columns each have a numbered size constant,
                            // EARNINGSDESC1_SIZE through EARNINGSDESC10_SIZE. The declared
                            // parameter length can therefore differ per slot even though every
                            // block has the same shape.
                            if (EarningsDesc1 != _earningsDesc1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarningsDesc1]=@EarningsDesc1";
                                SqlHelper.AddWithValue(sqlCommand, "@EarningsDesc1", SqlDbType.VarChar, EARNINGSDESC1_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsDesc1));
                                anythingChanged = true;
                                first = false;
                            }
                            if (EarningsDesc2 != _earningsDesc2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarningsDesc2]=@EarningsDesc2";
                                SqlHelper.AddWithValue(sqlCommand, "@EarningsDesc2", SqlDbType.VarChar, EARNINGSDESC2_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsDesc2));
                                anythingChanged = true;
                                first = false;
                            }
                            if (EarningsDesc3 != _earningsDesc3)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarningsDesc3]=@EarningsDesc3";
                                SqlHelper.AddWithValue(sqlCommand, "@EarningsDesc3", SqlDbType.VarChar, EARNINGSDESC3_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsDesc3));
                                anythingChanged = true;
                                first = false;
                            }
                            if (EarningsDesc4 != _earningsDesc4)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarningsDesc4]=@EarningsDesc4";
                                SqlHelper.AddWithValue(sqlCommand, "@EarningsDesc4", SqlDbType.VarChar, EARNINGSDESC4_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsDesc4));
                                anythingChanged = true;
                                first = false;
                            }
                            if (EarningsDesc5 != _earningsDesc5)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarningsDesc5]=@EarningsDesc5";
                                SqlHelper.AddWithValue(sqlCommand, "@EarningsDesc5", SqlDbType.VarChar, EARNINGSDESC5_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsDesc5));
                                anythingChanged = true;
                                first = false;
                            }
                            if (EarningsDesc6 != _earningsDesc6)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarningsDesc6]=@EarningsDesc6";
                                SqlHelper.AddWithValue(sqlCommand, "@EarningsDesc6", SqlDbType.VarChar, EARNINGSDESC6_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsDesc6));
                                anythingChanged = true;
                                first = false;
                            }
                            if (EarningsDesc7 != _earningsDesc7)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarningsDesc7]=@EarningsDesc7";
                                SqlHelper.AddWithValue(sqlCommand, "@EarningsDesc7", SqlDbType.VarChar, EARNINGSDESC7_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsDesc7));
                                anythingChanged = true;
                                first = false;
                            }
                            if (EarningsDesc8 != _earningsDesc8)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarningsDesc8]=@EarningsDesc8";
                                SqlHelper.AddWithValue(sqlCommand, "@EarningsDesc8", SqlDbType.VarChar, EARNINGSDESC8_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsDesc8));
                                anythingChanged = true;
                                first = false;
                            }
                            if (EarningsDesc9 != _earningsDesc9)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarningsDesc9]=@EarningsDesc9";
                                SqlHelper.AddWithValue(sqlCommand, "@EarningsDesc9", SqlDbType.VarChar, EARNINGSDESC9_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsDesc9));
                                anythingChanged = true;
                                first = false;
                            }
                            if (EarningsDesc10 != _earningsDesc10)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarningsDesc10]=@EarningsDesc10";
                                SqlHelper.AddWithValue(sqlCommand, "@EarningsDesc10", SqlDbType.VarChar, EARNINGSDESC10_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsDesc10));
                                anythingChanged = true;
                                first = false;
                            }
                            // EarningsAct values are text too. They go out as VarChar with their
                            // own numbered size constants and EvalSqlString with the arguments
                            // false and true, matching the calls in the INSERT branch.
                            if (EarningsAct1 != _earningsAct1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarningsAct1]=@EarningsAct1";
                                SqlHelper.AddWithValue(sqlCommand, "@EarningsAct1", SqlDbType.VarChar, EARNINGSACT1_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsAct1));
                                anythingChanged = true;
                                first = false;
                            }
                            if (EarningsAct2 != _earningsAct2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarningsAct2]=@EarningsAct2";
                                SqlHelper.AddWithValue(sqlCommand, "@EarningsAct2", SqlDbType.VarChar, EARNINGSACT2_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsAct2));
                                anythingChanged = true;
                                first = false;
                            }
                            if (EarningsAct3 != _earningsAct3)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarningsAct3]=@EarningsAct3";
                                SqlHelper.AddWithValue(sqlCommand, "@EarningsAct3", SqlDbType.VarChar, EARNINGSACT3_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsAct3));
                                anythingChanged = true;
                                first = false;
                            }
                            if (EarningsAct4 != _earningsAct4)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarningsAct4]=@EarningsAct4";
                                SqlHelper.AddWithValue(sqlCommand, "@EarningsAct4", SqlDbType.VarChar, EARNINGSACT4_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsAct4));
                                anythingChanged = true;
                                first = false;
                            }
                            if (EarningsAct5 != _earningsAct5)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarningsAct5]=@EarningsAct5";
                                SqlHelper.AddWithValue(sqlCommand, "@EarningsAct5", SqlDbType.VarChar, EARNINGSACT5_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsAct5));
                                anythingChanged = true;
                                first = false;
                            }
                            if (EarningsAct6 != _earningsAct6)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarningsAct6]=@EarningsAct6";
                                SqlHelper.AddWithValue(sqlCommand, "@EarningsAct6", SqlDbType.VarChar, EARNINGSACT6_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsAct6));
                                anythingChanged = true;
                                first = false;
                            }
                            if (EarningsAct7 != _earningsAct7)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarningsAct7]=@EarningsAct7";
                                SqlHelper.AddWithValue(sqlCommand, "@EarningsAct7", SqlDbType.VarChar, EARNINGSACT7_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsAct7));
                                anythingChanged = true;
                                first = false;
                            }
                            if (EarningsAct8 != _earningsAct8)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarningsAct8]=@EarningsAct8";
                                SqlHelper.AddWithValue(sqlCommand, "@EarningsAct8", SqlDbType.VarChar, EARNINGSACT8_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsAct8));
                                anythingChanged = true;
                                first = false;
                            }
                            if (EarningsAct9 != _earningsAct9)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarningsAct9]=@EarningsAct9";
                                SqlHelper.AddWithValue(sqlCommand, "@EarningsAct9", SqlDbType.VarChar, EARNINGSACT9_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsAct9));
                                anythingChanged = true;
                                first = false;
                            }
                            if (EarningsAct10 != _earningsAct10)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarningsAct10]=@EarningsAct10";
                                SqlHelper.AddWithValue(sqlCommand, "@EarningsAct10", SqlDbType.VarChar, EARNINGSACT10_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsAct10));
                                anythingChanged = true;
                                first = false;
                            }
                            // Earnings_Type columns are one-character codes. Like Marital, they
                            // are declared SqlDbType.Char with length 1 instead of VarChar.
                            if (Earnings_Type1 != _earnings_Type1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Type1]=@Earnings_Type1";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Type1", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Earnings_Type1));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Type2 != _earnings_Type2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Type2]=@Earnings_Type2";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Type2", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Earnings_Type2));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Type3 != _earnings_Type3)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Type3]=@Earnings_Type3";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Type3", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Earnings_Type3));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Type4 != _earnings_Type4)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Type4]=@Earnings_Type4";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Type4", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Earnings_Type4));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Type5 != _earnings_Type5)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Type5]=@Earnings_Type5";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Type5", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Earnings_Type5));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Type6 != _earnings_Type6)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Type6]=@Earnings_Type6";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Type6", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Earnings_Type6));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Type7 != _earnings_Type7)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Type7]=@Earnings_Type7";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Type7", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Earnings_Type7));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Type8 != _earnings_Type8)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Type8]=@Earnings_Type8";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Type8", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Earnings_Type8));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Type9 != _earnings_Type9)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Type9]=@Earnings_Type9";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Type9", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Earnings_Type9));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Type10 != _earnings_Type10)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Type10]=@Earnings_Type10";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Type10", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Earnings_Type10));
                                anythingChanged = true;
                                first = false;
                            }
                            // Earnings_Exempt values use the short overload. A change to one slot,
                            // for example Earnings_Exempt7, adds only that column to the SET list.
                            if (Earnings_Exempt1 != _earnings_Exempt1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Exempt1]=@Earnings_Exempt1";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Exempt1", Earnings_Exempt1);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Exempt2 != _earnings_Exempt2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Exempt2]=@Earnings_Exempt2";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Exempt2", Earnings_Exempt2);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Exempt3 != _earnings_Exempt3)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Exempt3]=@Earnings_Exempt3";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Exempt3", Earnings_Exempt3);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Exempt4 != _earnings_Exempt4)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Exempt4]=@Earnings_Exempt4";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Exempt4", Earnings_Exempt4);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Exempt5 != _earnings_Exempt5)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Exempt5]=@Earnings_Exempt5";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Exempt5", Earnings_Exempt5);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Exempt6 != _earnings_Exempt6)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Exempt6]=@Earnings_Exempt6";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Exempt6", Earnings_Exempt6);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Exempt7 != _earnings_Exempt7)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Exempt7]=@Earnings_Exempt7";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Exempt7", Earnings_Exempt7);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Exempt8 != _earnings_Exempt8)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Exempt8]=@Earnings_Exempt8";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Exempt8", Earnings_Exempt8);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Exempt9 != _earnings_Exempt9)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Exempt9]=@Earnings_Exempt9";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Exempt9", Earnings_Exempt9);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Exempt10 != _earnings_Exempt10)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Exempt10]=@Earnings_Exempt10";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Exempt10", Earnings_Exempt10);
                                anythingChanged = true;
                                first = false;
                            }
                            // Hour_Rate is a single column outside the numbered families. If it is
                            // the only edit, the result is "UPDATE [dbo].[Personnel] SET
                            // [Hour_Rate]=@Hour_Rate WHERE ...", because no earlier block cleared
                            // first.
                            if (Hour_Rate != _hour_Rate)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Hour_Rate]=@Hour_Rate";
                                SqlHelper.AddWithValue(sqlCommand, "@Hour_Rate", Hour_Rate);
                                anythingChanged = true;
                                first = false;
                            }
                            // EarnInState1 and EarnInState2 are a numbered pair, compared and sent
                            // separately through the short overload.
                            if (EarnInState1 != _earnInState1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarnInState1]=@EarnInState1";
                                SqlHelper.AddWithValue(sqlCommand, "@EarnInState1", EarnInState1);
                                anythingChanged = true;
                                first = false;
                            }
                            if (EarnInState2 != _earnInState2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EarnInState2]=@EarnInState2";
                                SqlHelper.AddWithValue(sqlCommand, "@EarnInState2", EarnInState2);
                                anythingChanged = true;
                                first = false;
                            }
                            // Gross_Amt, Fed_Gross, Fica_Gross and TotalStateGross are written
                            // exactly as the properties hold them. This method does not work out
                            // one from another; it only decides which of them changed.
                            if (Gross_Amt != _gross_Amt)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Gross_Amt]=@Gross_Amt";
                                SqlHelper.AddWithValue(sqlCommand, "@Gross_Amt", Gross_Amt);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Fed_Gross != _fed_Gross)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Fed_Gross]=@Fed_Gross";
                                SqlHelper.AddWithValue(sqlCommand, "@Fed_Gross", Fed_Gross);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Fica_Gross != _fica_Gross)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Fica_Gross]=@Fica_Gross";
                                SqlHelper.AddWithValue(sqlCommand, "@Fica_Gross", Fica_Gross);
                                anythingChanged = true;
                                first = false;
                            }
                            if (TotalStateGross != _totalStateGross)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[TotalStateGross]=@TotalStateGross";
                                SqlHelper.AddWithValue(sqlCommand, "@TotalStateGross", TotalStateGross);
                                anythingChanged = true;
                                first = false;
                            }
                            // Unused1 is sent as SqlDbType.Char with length 8 and
                            // EvalSqlString(false, true, ...). Unused2 later uses the same type
                            // and length but passes true as the first argument, and the INSERT
                            // branch keeps the same difference.
                            if (Unused1 != _unused1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Unused1]=@Unused1";
                                SqlHelper.AddWithValue(sqlCommand, "@Unused1", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, Unused1));
                                anythingChanged = true;
                                first = false;
                            }
                            // Local_Gross and Net_Amt go through the short overload. Each is
                            // written only when it differs from its underscore field, _local_Gross
                            // or _net_Amt.
                            if (Local_Gross != _local_Gross)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Local_Gross]=@Local_Gross";
                                SqlHelper.AddWithValue(sqlCommand, "@Local_Gross", Local_Gross);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Net_Amt != _net_Amt)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Net_Amt]=@Net_Amt";
                                SqlHelper.AddWithValue(sqlCommand, "@Net_Amt", Net_Amt);
                                anythingChanged = true;
                                first = false;
                            }
                            // Misc1 through Misc10 mirror the Earnings amounts: ten independent
                            // columns, each sent through the short overload when its value differs
                            // from the matching underscore field.
                            if (Misc1 != _misc1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc1]=@Misc1";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc1", Misc1);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc2 != _misc2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc2]=@Misc2";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc2", Misc2);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc3 != _misc3)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc3]=@Misc3";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc3", Misc3);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc4 != _misc4)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc4]=@Misc4";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc4", Misc4);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc5 != _misc5)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc5]=@Misc5";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc5", Misc5);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc6 != _misc6)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc6]=@Misc6";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc6", Misc6);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc7 != _misc7)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc7]=@Misc7";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc7", Misc7);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc8 != _misc8)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc8]=@Misc8";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc8", Misc8);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc9 != _misc9)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc9]=@Misc9";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc9", Misc9);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc10 != _misc10)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc10]=@Misc10";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc10", Misc10);
                                anythingChanged = true;
                                first = false;
                            }
                            // The Misc_Desc columns use the numbered size constants
                            // MISC_DESC1_SIZE to MISC_DESC10_SIZE and are handled the same way as
                            // EarningsDesc.
                            if (Misc_Desc1 != _misc_Desc1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Desc1]=@Misc_Desc1";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Desc1", SqlDbType.VarChar, MISC_DESC1_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Desc1));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Desc2 != _misc_Desc2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Desc2]=@Misc_Desc2";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Desc2", SqlDbType.VarChar, MISC_DESC2_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Desc2));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Desc3 != _misc_Desc3)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Desc3]=@Misc_Desc3";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Desc3", SqlDbType.VarChar, MISC_DESC3_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Desc3));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Desc4 != _misc_Desc4)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Desc4]=@Misc_Desc4";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Desc4", SqlDbType.VarChar, MISC_DESC4_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Desc4));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Desc5 != _misc_Desc5)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Desc5]=@Misc_Desc5";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Desc5", SqlDbType.VarChar, MISC_DESC5_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Desc5));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Desc6 != _misc_Desc6)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Desc6]=@Misc_Desc6";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Desc6", SqlDbType.VarChar, MISC_DESC6_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Desc6));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Desc7 != _misc_Desc7)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Desc7]=@Misc_Desc7";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Desc7", SqlDbType.VarChar, MISC_DESC7_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Desc7));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Desc8 != _misc_Desc8)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Desc8]=@Misc_Desc8";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Desc8", SqlDbType.VarChar, MISC_DESC8_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Desc8));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Desc9 != _misc_Desc9)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Desc9]=@Misc_Desc9";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Desc9", SqlDbType.VarChar, MISC_DESC9_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Desc9));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Desc10 != _misc_Desc10)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Desc10]=@Misc_Desc10";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Desc10", SqlDbType.VarChar, MISC_DESC10_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Desc10));
                                anythingChanged = true;
                                first = false;
                            }
                            // Misc_Code values are VarChar with their own size constants. Editing
                            // one slot, for example Misc_Code4, touches only that column.
                            if (Misc_Code1 != _misc_Code1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Code1]=@Misc_Code1";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Code1", SqlDbType.VarChar, MISC_CODE1_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Code1));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Code2 != _misc_Code2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Code2]=@Misc_Code2";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Code2", SqlDbType.VarChar, MISC_CODE2_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Code2));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Code3 != _misc_Code3)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Code3]=@Misc_Code3";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Code3", SqlDbType.VarChar, MISC_CODE3_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Code3));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Code4 != _misc_Code4)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Code4]=@Misc_Code4";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Code4", SqlDbType.VarChar, MISC_CODE4_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Code4));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Code5 != _misc_Code5)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Code5]=@Misc_Code5";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Code5", SqlDbType.VarChar, MISC_CODE5_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Code5));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Code6 != _misc_Code6)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Code6]=@Misc_Code6";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Code6", SqlDbType.VarChar, MISC_CODE6_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Code6));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Code7 != _misc_Code7)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Code7]=@Misc_Code7";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Code7", SqlDbType.VarChar, MISC_CODE7_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Code7));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Code8 != _misc_Code8)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Code8]=@Misc_Code8";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Code8", SqlDbType.VarChar, MISC_CODE8_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Code8));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Code9 != _misc_Code9)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Code9]=@Misc_Code9";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Code9", SqlDbType.VarChar, MISC_CODE9_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Code9));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Code10 != _misc_Code10)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Code10]=@Misc_Code10";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Code10", SqlDbType.VarChar, MISC_CODE10_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Code10));
                                anythingChanged = true;
                                first = false;
                            }
                            // Misc_Sub1 through Misc_Sub10 use the short overload. Their numbering
                            // lines up with the Misc, Misc_Desc and Misc_Code slots of the same
                            // number, but each column is compared and sent on its own.
                            if (Misc_Sub1 != _misc_Sub1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Sub1]=@Misc_Sub1";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Sub1", Misc_Sub1);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Sub2 != _misc_Sub2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Sub2]=@Misc_Sub2";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Sub2", Misc_Sub2);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Sub3 != _misc_Sub3)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Sub3]=@Misc_Sub3";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Sub3", Misc_Sub3);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Sub4 != _misc_Sub4)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Sub4]=@Misc_Sub4";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Sub4", Misc_Sub4);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Sub5 != _misc_Sub5)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Sub5]=@Misc_Sub5";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Sub5", Misc_Sub5);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Sub6 != _misc_Sub6)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Sub6]=@Misc_Sub6";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Sub6", Misc_Sub6);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Sub7 != _misc_Sub7)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Sub7]=@Misc_Sub7";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Sub7", Misc_Sub7);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Sub8 != _misc_Sub8)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Sub8]=@Misc_Sub8";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Sub8", Misc_Sub8);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Sub9 != _misc_Sub9)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Sub9]=@Misc_Sub9";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Sub9", Misc_Sub9);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Sub10 != _misc_Sub10)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Sub10]=@Misc_Sub10";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Sub10", Misc_Sub10);
                                anythingChanged = true;
                                first = false;
                            }
                            // Misc_Type codes are Char with length 1, declared the same way as
                            // Earnings_Type and the other one-letter codes.
                            if (Misc_Type1 != _misc_Type1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Type1]=@Misc_Type1";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Type1", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Misc_Type1));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Type2 != _misc_Type2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Type2]=@Misc_Type2";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Type2", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Misc_Type2));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Type3 != _misc_Type3)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Type3]=@Misc_Type3";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Type3", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Misc_Type3));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Type4 != _misc_Type4)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Type4]=@Misc_Type4";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Type4", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Misc_Type4));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Type5 != _misc_Type5)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Type5]=@Misc_Type5";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Type5", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Misc_Type5));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Type6 != _misc_Type6)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Type6]=@Misc_Type6";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Type6", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Misc_Type6));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Type7 != _misc_Type7)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Type7]=@Misc_Type7";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Type7", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Misc_Type7));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Type8 != _misc_Type8)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Type8]=@Misc_Type8";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Type8", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Misc_Type8));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Type9 != _misc_Type9)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Type9]=@Misc_Type9";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Type9", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Misc_Type9));
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Type10 != _misc_Type10)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Type10]=@Misc_Type10";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Type10", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Misc_Type10));
                                anythingChanged = true;
                                first = false;
                            }
                            // Misc_Exempt values follow the Earnings_Exempt pattern through the
                            // short overload, one column per number.
                            if (Misc_Exempt1 != _misc_Exempt1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Exempt1]=@Misc_Exempt1";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Exempt1", Misc_Exempt1);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Exempt2 != _misc_Exempt2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Exempt2]=@Misc_Exempt2";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Exempt2", Misc_Exempt2);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Exempt3 != _misc_Exempt3)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Exempt3]=@Misc_Exempt3";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Exempt3", Misc_Exempt3);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Exempt4 != _misc_Exempt4)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Exempt4]=@Misc_Exempt4";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Exempt4", Misc_Exempt4);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Exempt5 != _misc_Exempt5)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Exempt5]=@Misc_Exempt5";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Exempt5", Misc_Exempt5);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Exempt6 != _misc_Exempt6)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Exempt6]=@Misc_Exempt6";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Exempt6", Misc_Exempt6);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Exempt7 != _misc_Exempt7)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Exempt7]=@Misc_Exempt7";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Exempt7", Misc_Exempt7);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Exempt8 != _misc_Exempt8)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Exempt8]=@Misc_Exempt8";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Exempt8", Misc_Exempt8);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Exempt9 != _misc_Exempt9)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Exempt9]=@Misc_Exempt9";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Exempt9", Misc_Exempt9);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Exempt10 != _misc_Exempt10)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Exempt10]=@Misc_Exempt10";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Exempt10", Misc_Exempt10);
                                anythingChanged = true;
                                first = false;
                            }
                            // Comp_Code is VarChar sized by COMP_CODE_SIZE and passed through
                            // EvalSqlString with false and true, as in the INSERT branch.
                            if (Comp_Code != _comp_Code)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Comp_Code]=@Comp_Code";
                                SqlHelper.AddWithValue(sqlCommand, "@Comp_Code", SqlDbType.VarChar, COMP_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Comp_Code));
                                anythingChanged = true;
                                first = false;
                            }
                            // Local_Tax and TotalSWH are plain values on the short overload. Each
                            // is compared separately, so a change to TotalSWH alone leaves
                            // Local_Tax as stored.
                            if (Local_Tax != _local_Tax)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Local_Tax]=@Local_Tax";
                                SqlHelper.AddWithValue(sqlCommand, "@Local_Tax", Local_Tax);
                                anythingChanged = true;
                                first = false;
                            }
                            if (TotalSWH != _totalSWH)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[TotalSWH]=@TotalSWH";
                                SqlHelper.AddWithValue(sqlCommand, "@TotalSWH", TotalSWH);
                                anythingChanged = true;
                                first = false;
                            }
                            // Unused2 is one of three values passed to EvalSqlString with true as
                            // the first argument; MobileTele and BusinessName are the other two.
                            // The INSERT branch passes true for the same three, so whatever that
                            // argument controls applies equally to new and existing rows.
                            if (Unused2 != _unused2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Unused2]=@Unused2";
                                SqlHelper.AddWithValue(sqlCommand, "@Unused2", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(true, true, Unused2));
                                anythingChanged = true;
                                first = false;
                            }
                            // YTD_SWH1 and YTD_SWH2 are a numbered pair. This method stores them
                            // as given and does not add to them or total them.
                            if (YTD_SWH1 != _yTD_SWH1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[YTD_SWH1]=@YTD_SWH1";
                                SqlHelper.AddWithValue(sqlCommand, "@YTD_SWH1", YTD_SWH1);
                                anythingChanged = true;
                                first = false;
                            }
                            if (YTD_SWH2 != _yTD_SWH2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[YTD_SWH2]=@YTD_SWH2";
                                SqlHelper.AddWithValue(sqlCommand, "@YTD_SWH2", YTD_SWH2);
                                anythingChanged = true;
                                first = false;
                            }
                            // FWH_Tax and LWH_Tax go through the short overload and are included
                            // only when they differ from _fWH_Tax and _lWH_Tax.
                            if (FWH_Tax != _fWH_Tax)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[FWH_Tax]=@FWH_Tax";
                                SqlHelper.AddWithValue(sqlCommand, "@FWH_Tax", FWH_Tax);
                                anythingChanged = true;
                                first = false;
                            }
                            if (LWH_Tax != _lWH_Tax)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[LWH_Tax]=@LWH_Tax";
                                SqlHelper.AddWithValue(sqlCommand, "@LWH_Tax", LWH_Tax);
                                anythingChanged = true;
                                first = false;
                            }
                            // YTD_FWH, YTD_LWH and YTD_Net are written as the properties hold
                            // them. Any accumulation happens before Save is called, not here.
                            if (YTD_FWH != _yTD_FWH)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[YTD_FWH]=@YTD_FWH";
                                SqlHelper.AddWithValue(sqlCommand, "@YTD_FWH", YTD_FWH);
                                anythingChanged = true;
                                first = false;
                            }
                            if (YTD_LWH != _yTD_LWH)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[YTD_LWH]=@YTD_LWH";
                                SqlHelper.AddWithValue(sqlCommand, "@YTD_LWH", YTD_LWH);
                                anythingChanged = true;
                                first = false;
                            }
                            if (YTD_Net != _yTD_Net)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[YTD_Net]=@YTD_Net";
                                SqlHelper.AddWithValue(sqlCommand, "@YTD_Net", YTD_Net);
                                anythingChanged = true;
                                first = false;
                            }
                            // YTD_Sta_Gross1 and YTD_Sta_Gross2 are a numbered pair, separate from
                            // Sta_Gross1 and Sta_Gross2, which are handled further down.
                            if (YTD_Sta_Gross1 != _yTD_Sta_Gross1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[YTD_Sta_Gross1]=@YTD_Sta_Gross1";
                                SqlHelper.AddWithValue(sqlCommand, "@YTD_Sta_Gross1", YTD_Sta_Gross1);
                                anythingChanged = true;
                                first = false;
                            }
                            if (YTD_Sta_Gross2 != _yTD_Sta_Gross2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[YTD_Sta_Gross2]=@YTD_Sta_Gross2";
                                SqlHelper.AddWithValue(sqlCommand, "@YTD_Sta_Gross2", YTD_Sta_Gross2);
                                anythingChanged = true;
                                first = false;
                            }
                            // YTD_Gross, YTD_Fed_Gross, YTD_Fica_Gross and YTD_Local_Gross each
                            // have their own block, so changing one year-to-date figure does not
                            // rewrite the others.
                            if (YTD_Gross != _yTD_Gross)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[YTD_Gross]=@YTD_Gross";
                                SqlHelper.AddWithValue(sqlCommand, "@YTD_Gross", YTD_Gross);
                                anythingChanged = true;
                                first = false;
                            }
                            if (YTD_Fed_Gross != _yTD_Fed_Gross)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[YTD_Fed_Gross]=@YTD_Fed_Gross";
                                SqlHelper.AddWithValue(sqlCommand, "@YTD_Fed_Gross", YTD_Fed_Gross);
                                anythingChanged = true;
                                first = false;
                            }
                            if (YTD_Fica_Gross != _yTD_Fica_Gross)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[YTD_Fica_Gross]=@YTD_Fica_Gross";
                                SqlHelper.AddWithValue(sqlCommand, "@YTD_Fica_Gross", YTD_Fica_Gross);
                                anythingChanged = true;
                                first = false;
                            }
                            if (YTD_Local_Gross != _yTD_Local_Gross)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[YTD_Local_Gross]=@YTD_Local_Gross";
                                SqlHelper.AddWithValue(sqlCommand, "@YTD_Local_Gross", YTD_Local_Gross);
                                anythingChanged = true;
                                first = false;
                            }
                            // Local_Rate uses the short overload and is separate from Local_Tax
                            // and Local_Gross.
                            if (Local_Rate != _local_Rate)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Local_Rate]=@Local_Rate";
                                SqlHelper.AddWithValue(sqlCommand, "@Local_Rate", Local_Rate);
                                anythingChanged = true;
                                first = false;
                            }
                            // PercAct1 through PercAct10 are VarChar with numbered size constants,
                            // handled like EarningsAct and Misc_Code.
                            if (PercAct1 != _percAct1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PercAct1]=@PercAct1";
                                SqlHelper.AddWithValue(sqlCommand, "@PercAct1", SqlDbType.VarChar, PERCACT1_SIZE, AbstractBaseModel.EvalSqlString(false, true, PercAct1));
                                anythingChanged = true;
                                first = false;
                            }
                            if (PercAct2 != _percAct2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PercAct2]=@PercAct2";
                                SqlHelper.AddWithValue(sqlCommand, "@PercAct2", SqlDbType.VarChar, PERCACT2_SIZE, AbstractBaseModel.EvalSqlString(false, true, PercAct2));
                                anythingChanged = true;
                                first = false;
                            }
                            if (PercAct3 != _percAct3)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PercAct3]=@PercAct3";
                                SqlHelper.AddWithValue(sqlCommand, "@PercAct3", SqlDbType.VarChar, PERCACT3_SIZE, AbstractBaseModel.EvalSqlString(false, true, PercAct3));
                                anythingChanged = true;
                                first = false;
                            }
                            if (PercAct4 != _percAct4)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PercAct4]=@PercAct4";
                                SqlHelper.AddWithValue(sqlCommand, "@PercAct4", SqlDbType.VarChar, PERCACT4_SIZE, AbstractBaseModel.EvalSqlString(false, true, PercAct4));
                                anythingChanged = true;
                                first = false;
                            }
                            if (PercAct5 != _percAct5)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PercAct5]=@PercAct5";
                                SqlHelper.AddWithValue(sqlCommand, "@PercAct5", SqlDbType.VarChar, PERCACT5_SIZE, AbstractBaseModel.EvalSqlString(false, true, PercAct5));
                                anythingChanged = true;
                                first = false;
                            }
                            if (PercAct6 != _percAct6)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PercAct6]=@PercAct6";
                                SqlHelper.AddWithValue(sqlCommand, "@PercAct6", SqlDbType.VarChar, PERCACT6_SIZE, AbstractBaseModel.EvalSqlString(false, true, PercAct6));
                                anythingChanged = true;
                                first = false;
                            }
                            if (PercAct7 != _percAct7)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PercAct7]=@PercAct7";
                                SqlHelper.AddWithValue(sqlCommand, "@PercAct7", SqlDbType.VarChar, PERCACT7_SIZE, AbstractBaseModel.EvalSqlString(false, true, PercAct7));
                                anythingChanged = true;
                                first = false;
                            }
                            if (PercAct8 != _percAct8)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PercAct8]=@PercAct8";
                                SqlHelper.AddWithValue(sqlCommand, "@PercAct8", SqlDbType.VarChar, PERCACT8_SIZE, AbstractBaseModel.EvalSqlString(false, true, PercAct8));
                                anythingChanged = true;
                                first = false;
                            }
                            if (PercAct9 != _percAct9)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PercAct9]=@PercAct9";
                                SqlHelper.AddWithValue(sqlCommand, "@PercAct9", SqlDbType.VarChar, PERCACT9_SIZE, AbstractBaseModel.EvalSqlString(false, true, PercAct9));
                                anythingChanged = true;
                                first = false;
                            }
                            if (PercAct10 != _percAct10)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PercAct10]=@PercAct10";
                                SqlHelper.AddWithValue(sqlCommand, "@PercAct10", SqlDbType.VarChar, PERCACT10_SIZE, AbstractBaseModel.EvalSqlString(false, true, PercAct10));
                                anythingChanged = true;
                                first = false;
                            }
                            // PercTaxes1 through PercTaxes10 use the short overload. Each slot is
                            // independent of the PercAct text with the same number.
                            if (PercTaxes1 != _percTaxes1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PercTaxes1]=@PercTaxes1";
                                SqlHelper.AddWithValue(sqlCommand, "@PercTaxes1", PercTaxes1);
                                anythingChanged = true;
                                first = false;
                            }
                            if (PercTaxes2 != _percTaxes2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PercTaxes2]=@PercTaxes2";
                                SqlHelper.AddWithValue(sqlCommand, "@PercTaxes2", PercTaxes2);
                                anythingChanged = true;
                                first = false;
                            }
                            if (PercTaxes3 != _percTaxes3)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PercTaxes3]=@PercTaxes3";
                                SqlHelper.AddWithValue(sqlCommand, "@PercTaxes3", PercTaxes3);
                                anythingChanged = true;
                                first = false;
                            }
                            if (PercTaxes4 != _percTaxes4)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PercTaxes4]=@PercTaxes4";
                                SqlHelper.AddWithValue(sqlCommand, "@PercTaxes4", PercTaxes4);
                                anythingChanged = true;
                                first = false;
                            }
                            if (PercTaxes5 != _percTaxes5)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PercTaxes5]=@PercTaxes5";
                                SqlHelper.AddWithValue(sqlCommand, "@PercTaxes5", PercTaxes5);
                                anythingChanged = true;
                                first = false;
                            }
                            if (PercTaxes6 != _percTaxes6)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PercTaxes6]=@PercTaxes6";
                                SqlHelper.AddWithValue(sqlCommand, "@PercTaxes6", PercTaxes6);
                                anythingChanged = true;
                                first = false;
                            }
                            if (PercTaxes7 != _percTaxes7)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PercTaxes7]=@PercTaxes7";
                                SqlHelper.AddWithValue(sqlCommand, "@PercTaxes7", PercTaxes7);
                                anythingChanged = true;
                                first = false;
                            }
                            if (PercTaxes8 != _percTaxes8)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PercTaxes8]=@PercTaxes8";
                                SqlHelper.AddWithValue(sqlCommand, "@PercTaxes8", PercTaxes8);
                                anythingChanged = true;
                                first = false;
                            }
                            if (PercTaxes9 != _percTaxes9)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PercTaxes9]=@PercTaxes9";
                                SqlHelper.AddWithValue(sqlCommand, "@PercTaxes9", PercTaxes9);
                                anythingChanged = true;
                                first = false;
                            }
                            if (PercTaxes10 != _percTaxes10)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PercTaxes10]=@PercTaxes10";
                                SqlHelper.AddWithValue(sqlCommand, "@PercTaxes10", PercTaxes10);
                                anythingChanged = true;
                                first = false;
                            }
                            // YTD_PercTaxes values are separate columns from PercTaxes. Updating
                            // PercTaxes5 does not change YTD_PercTaxes5 unless that property was
                            // also changed before Save.
                            if (YTD_PercTaxes1 != _yTD_PercTaxes1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[YTD_PercTaxes1]=@YTD_PercTaxes1";
                                SqlHelper.AddWithValue(sqlCommand, "@YTD_PercTaxes1", YTD_PercTaxes1);
                                anythingChanged = true;
                                first = false;
                            }
                            if (YTD_PercTaxes2 != _yTD_PercTaxes2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[YTD_PercTaxes2]=@YTD_PercTaxes2";
                                SqlHelper.AddWithValue(sqlCommand, "@YTD_PercTaxes2", YTD_PercTaxes2);
                                anythingChanged = true;
                                first = false;
                            }
                            if (YTD_PercTaxes3 != _yTD_PercTaxes3)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[YTD_PercTaxes3]=@YTD_PercTaxes3";
                                SqlHelper.AddWithValue(sqlCommand, "@YTD_PercTaxes3", YTD_PercTaxes3);
                                anythingChanged = true;
                                first = false;
                            }
                            if (YTD_PercTaxes4 != _yTD_PercTaxes4)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[YTD_PercTaxes4]=@YTD_PercTaxes4";
                                SqlHelper.AddWithValue(sqlCommand, "@YTD_PercTaxes4", YTD_PercTaxes4);
                                anythingChanged = true;
                                first = false;
                            }
                            if (YTD_PercTaxes5 != _yTD_PercTaxes5)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[YTD_PercTaxes5]=@YTD_PercTaxes5";
                                SqlHelper.AddWithValue(sqlCommand, "@YTD_PercTaxes5", YTD_PercTaxes5);
                                anythingChanged = true;
                                first = false;
                            }
                            if (YTD_PercTaxes6 != _yTD_PercTaxes6)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[YTD_PercTaxes6]=@YTD_PercTaxes6";
                                SqlHelper.AddWithValue(sqlCommand, "@YTD_PercTaxes6", YTD_PercTaxes6);
                                anythingChanged = true;
                                first = false;
                            }
                            if (YTD_PercTaxes7 != _yTD_PercTaxes7)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[YTD_PercTaxes7]=@YTD_PercTaxes7";
                                SqlHelper.AddWithValue(sqlCommand, "@YTD_PercTaxes7", YTD_PercTaxes7);
                                anythingChanged = true;
                                first = false;
                            }
                            if (YTD_PercTaxes8 != _yTD_PercTaxes8)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[YTD_PercTaxes8]=@YTD_PercTaxes8";
                                SqlHelper.AddWithValue(sqlCommand, "@YTD_PercTaxes8", YTD_PercTaxes8);
                                anythingChanged = true;
                                first = false;
                            }
                            if (YTD_PercTaxes9 != _yTD_PercTaxes9)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[YTD_PercTaxes9]=@YTD_PercTaxes9";
                                SqlHelper.AddWithValue(sqlCommand, "@YTD_PercTaxes9", YTD_PercTaxes9);
                                anythingChanged = true;
                                first = false;
                            }
                            if (YTD_PercTaxes10 != _yTD_PercTaxes10)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[YTD_PercTaxes10]=@YTD_PercTaxes10";
                                SqlHelper.AddWithValue(sqlCommand, "@YTD_PercTaxes10", YTD_PercTaxes10);
                                anythingChanged = true;
                                first = false;
                            }
                            // Date columns use the short overload, so no SqlDbType is forced here.
                            // If these hold DateTime values, != compares the full value including
                            // the time of day, so a difference of a few minutes on the same day
                            // still adds "[PayDate]=@PayDate".
                            if (PayDate != _payDate)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PayDate]=@PayDate";
                                SqlHelper.AddWithValue(sqlCommand, "@PayDate", PayDate);
                                anythingChanged = true;
                                first = false;
                            }
                            // LastPayDate is compared with _lastPayDate on its own, so setting
                            // PayDate does not make this column change.
                            if (LastPayDate != _lastPayDate)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[LastPayDate]=@LastPayDate";
                                SqlHelper.AddWithValue(sqlCommand, "@LastPayDate", LastPayDate);
                                anythingChanged = true;
                                first = false;
                            }
                            // LastPayRaise and HireDate follow the same date pattern, each written
                            // only when its own value differs.
                            if (LastPayRaise != _lastPayRaise)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[LastPayRaise]=@LastPayRaise";
                                SqlHelper.AddWithValue(sqlCommand, "@LastPayRaise", LastPayRaise);
                                anythingChanged = true;
                                first = false;
                            }
                            if (HireDate != _hireDate)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[HireDate]=@HireDate";
                                SqlHelper.AddWithValue(sqlCommand, "@HireDate", HireDate);
                                anythingChanged = true;
                                first = false;
                            }
                            // StateHire1 and StateHire2 are VarChar with their own size constants,
                            // sent through EvalSqlString with false and true.
                            if (StateHire1 != _stateHire1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[StateHire1]=@StateHire1";
                                SqlHelper.AddWithValue(sqlCommand, "@StateHire1", SqlDbType.VarChar, STATEHIRE1_SIZE, AbstractBaseModel.EvalSqlString(false, true, StateHire1));
                                anythingChanged = true;
                                first = false;
                            }
                            if (StateHire2 != _stateHire2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[StateHire2]=@StateHire2";
                                SqlHelper.AddWithValue(sqlCommand, "@StateHire2", SqlDbType.VarChar, STATEHIRE2_SIZE, AbstractBaseModel.EvalSqlString(false, true, StateHire2));
                                anythingChanged = true;
                                first = false;
                            }
                            // Chk_Num is text here, VarChar with CHK_NUM_SIZE, not a numeric
                            // parameter. Whatever it holds goes out as a string.
                            if (Chk_Num != _chk_Num)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Chk_Num]=@Chk_Num";
                                SqlHelper.AddWithValue(sqlCommand, "@Chk_Num", SqlDbType.VarChar, CHK_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Chk_Num));
                                anythingChanged = true;
                                first = false;
                            }
                            // Telephone passes false as the first EvalSqlString argument, while
                            // MobileTele further down passes true. The two phone columns are
                            // therefore not prepared the same way, and the INSERT branch keeps
                            // that difference.
                            if (Telephone != _telephone)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Telephone]=@Telephone";
                                SqlHelper.AddWithValue(sqlCommand, "@Telephone", SqlDbType.VarChar, TELEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Telephone));
                                anythingChanged = true;
                                first = false;
                            }
                            // Sick_Time, Vacation_Time, Holiday_Time and Other_Leave are four
                            // separate columns on the short overload.
                            if (Sick_Time != _sick_Time)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Sick_Time]=@Sick_Time";
                                SqlHelper.AddWithValue(sqlCommand, "@Sick_Time", Sick_Time);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Vacation_Time != _vacation_Time)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Vacation_Time]=@Vacation_Time";
                                SqlHelper.AddWithValue(sqlCommand, "@Vacation_Time", Vacation_Time);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Holiday_Time != _holiday_Time)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Holiday_Time]=@Holiday_Time";
                                SqlHelper.AddWithValue(sqlCommand, "@Holiday_Time", Holiday_Time);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Other_Leave != _other_Leave)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Other_Leave]=@Other_Leave";
                                SqlHelper.AddWithValue(sqlCommand, "@Other_Leave", Other_Leave);
                                anythingChanged = true;
                                first = false;
                            }
                            // The Rem_ columns are separate from the leave totals above. Changing
                            // Sick_Time does not touch Rem_Sick_Time unless that property was
                            // changed as well.
                            if (Rem_Sick_Time != _rem_Sick_Time)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Rem_Sick_Time]=@Rem_Sick_Time";
                                SqlHelper.AddWithValue(sqlCommand, "@Rem_Sick_Time", Rem_Sick_Time);
                                anythingChanged = true;
                                first = false;
                            }
                            // The name Rem_Vacation_Tim is spelled this way in the column, in the
                            // parameter and in the INSERT text. All of them must stay identical
                            // for the statement to bind.
                            if (Rem_Vacation_Tim != _rem_Vacation_Tim)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Rem_Vacation_Tim]=@Rem_Vacation_Tim";
                                SqlHelper.AddWithValue(sqlCommand, "@Rem_Vacation_Tim", Rem_Vacation_Tim);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Rem_Holiday_Time != _rem_Holiday_Time)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Rem_Holiday_Time]=@Rem_Holiday_Time";
                                SqlHelper.AddWithValue(sqlCommand, "@Rem_Holiday_Time", Rem_Holiday_Time);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Rem_Other_Leave != _rem_Other_Leave)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Rem_Other_Leave]=@Rem_Other_Leave";
                                SqlHelper.AddWithValue(sqlCommand, "@Rem_Other_Leave", Rem_Other_Leave);
                                anythingChanged = true;
                                first = false;
                            }
                            // State_Subst1 and State_Subst2 are VarChar with numbered size
                            // constants.
                            if (State_Subst1 != _state_Subst1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[State_Subst1]=@State_Subst1";
                                SqlHelper.AddWithValue(sqlCommand, "@State_Subst1", SqlDbType.VarChar, STATE_SUBST1_SIZE, AbstractBaseModel.EvalSqlString(false, true, State_Subst1));
                                anythingChanged = true;
                                first = false;
                            }
                            if (State_Subst2 != _state_Subst2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[State_Subst2]=@State_Subst2";
                                SqlHelper.AddWithValue(sqlCommand, "@State_Subst2", SqlDbType.VarChar, STATE_SUBST2_SIZE, AbstractBaseModel.EvalSqlString(false, true, State_Subst2));
                                anythingChanged = true;
                                first = false;
                            }
                            // State_Rate1 and State_Rate2 go through the short overload, one block
                            // per number.
                            if (State_Rate1 != _state_Rate1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[State_Rate1]=@State_Rate1";
                                SqlHelper.AddWithValue(sqlCommand, "@State_Rate1", State_Rate1);
                                anythingChanged = true;
                                first = false;
                            }
                            if (State_Rate2 != _state_Rate2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[State_Rate2]=@State_Rate2";
                                SqlHelper.AddWithValue(sqlCommand, "@State_Rate2", State_Rate2);
                                anythingChanged = true;
                                first = false;
                            }
                            // State_Method1 and State_Method2 also use the short overload and are
                            // compared separately.
                            if (State_Method1 != _state_Method1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[State_Method1]=@State_Method1";
                                SqlHelper.AddWithValue(sqlCommand, "@State_Method1", State_Method1);
                                anythingChanged = true;
                                first = false;
                            }
                            if (State_Method2 != _state_Method2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[State_Method2]=@State_Method2";
                                SqlHelper.AddWithValue(sqlCommand, "@State_Method2", State_Method2);
                                anythingChanged = true;
                                first = false;
                            }
                            // The order here interleaves pairs, State_Dependents1 then
                            // Sta_Exempt1, then State_Dependents2 then Sta_Exempt2. This matches
                            // the INSERT column list exactly.
                            if (State_Dependents1 != _state_Dependents1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[State_Dependents1]=@State_Dependents1";
                                SqlHelper.AddWithValue(sqlCommand, "@State_Dependents1", State_Dependents1);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Sta_Exempt1 != _sta_Exempt1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Sta_Exempt1]=@Sta_Exempt1";
                                SqlHelper.AddWithValue(sqlCommand, "@Sta_Exempt1", Sta_Exempt1);
                                anythingChanged = true;
                                first = false;
                            }
                            if (State_Dependents2 != _state_Dependents2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[State_Dependents2]=@State_Dependents2";
                                SqlHelper.AddWithValue(sqlCommand, "@State_Dependents2", State_Dependents2);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Sta_Exempt2 != _sta_Exempt2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Sta_Exempt2]=@Sta_Exempt2";
                                SqlHelper.AddWithValue(sqlCommand, "@Sta_Exempt2", Sta_Exempt2);
                                anythingChanged = true;
                                first = false;
                            }
                            // PD_Desc1 and PD_Desc2 are VarChar with their own size constants.
                            if (PD_Desc1 != _pD_Desc1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PD_Desc1]=@PD_Desc1";
                                SqlHelper.AddWithValue(sqlCommand, "@PD_Desc1", SqlDbType.VarChar, PD_DESC1_SIZE, AbstractBaseModel.EvalSqlString(false, true, PD_Desc1));
                                anythingChanged = true;
                                first = false;
                            }
                            if (PD_Desc2 != _pD_Desc2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PD_Desc2]=@PD_Desc2";
                                SqlHelper.AddWithValue(sqlCommand, "@PD_Desc2", SqlDbType.VarChar, PD_DESC2_SIZE, AbstractBaseModel.EvalSqlString(false, true, PD_Desc2));
                                anythingChanged = true;
                                first = false;
                            }
                            // PD_Rate and PD_Limit pairs use the short overload. Each of the four
                            // columns is decided on its own.
                            if (PD_Rate1 != _pD_Rate1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PD_Rate1]=@PD_Rate1";
                                SqlHelper.AddWithValue(sqlCommand, "@PD_Rate1", PD_Rate1);
                                anythingChanged = true;
                                first = false;
                            }
                            if (PD_Rate2 != _pD_Rate2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PD_Rate2]=@PD_Rate2";
                                SqlHelper.AddWithValue(sqlCommand, "@PD_Rate2", PD_Rate2);
                                anythingChanged = true;
                                first = false;
                            }
                            if (PD_Limit1 != _pD_Limit1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PD_Limit1]=@PD_Limit1";
                                SqlHelper.AddWithValue(sqlCommand, "@PD_Limit1", PD_Limit1);
                                anythingChanged = true;
                                first = false;
                            }
                            if (PD_Limit2 != _pD_Limit2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PD_Limit2]=@PD_Limit2";
                                SqlHelper.AddWithValue(sqlCommand, "@PD_Limit2", PD_Limit2);
                                anythingChanged = true;
                                first = false;
                            }
                            // PD_Cycle1 and PD_Cycle2 are Char with length 1, like Pay_Cycle.
                            if (PD_Cycle1 != _pD_Cycle1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PD_Cycle1]=@PD_Cycle1";
                                SqlHelper.AddWithValue(sqlCommand, "@PD_Cycle1", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, PD_Cycle1));
                                anythingChanged = true;
                                first = false;
                            }
                            if (PD_Cycle2 != _pD_Cycle2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PD_Cycle2]=@PD_Cycle2";
                                SqlHelper.AddWithValue(sqlCommand, "@PD_Cycle2", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, PD_Cycle2));
                                anythingChanged = true;
                                first = false;
                            }
                            // PD_Act1 and PD_Act2 are VarChar sized by PD_ACT1_SIZE and
                            // PD_ACT2_SIZE.
                            if (PD_Act1 != _pD_Act1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PD_Act1]=@PD_Act1";
                                SqlHelper.AddWithValue(sqlCommand, "@PD_Act1", SqlDbType.VarChar, PD_ACT1_SIZE, AbstractBaseModel.EvalSqlString(false, true, PD_Act1));
                                anythingChanged = true;
                                first = false;
                            }
                            if (PD_Act2 != _pD_Act2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PD_Act2]=@PD_Act2";
                                SqlHelper.AddWithValue(sqlCommand, "@PD_Act2", SqlDbType.VarChar, PD_ACT2_SIZE, AbstractBaseModel.EvalSqlString(false, true, PD_Act2));
                                anythingChanged = true;
                                first = false;
                            }
                            // PD_GrossToUse1 and PD_GrossToUse2 are Char with length 1.
                            if (PD_GrossToUse1 != _pD_GrossToUse1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PD_GrossToUse1]=@PD_GrossToUse1";
                                SqlHelper.AddWithValue(sqlCommand, "@PD_GrossToUse1", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, PD_GrossToUse1));
                                anythingChanged = true;
                                first = false;
                            }
                            if (PD_GrossToUse2 != _pD_GrossToUse2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PD_GrossToUse2]=@PD_GrossToUse2";
                                SqlHelper.AddWithValue(sqlCommand, "@PD_GrossToUse2", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, PD_GrossToUse2));
                                anythingChanged = true;
                                first = false;
                            }
                            // PD_Exempt1 and PD_Exempt2 use the short overload.
                            if (PD_Exempt1 != _pD_Exempt1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PD_Exempt1]=@PD_Exempt1";
                                SqlHelper.AddWithValue(sqlCommand, "@PD_Exempt1", PD_Exempt1);
                                anythingChanged = true;
                                first = false;
                            }
                            if (PD_Exempt2 != _pD_Exempt2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PD_Exempt2]=@PD_Exempt2";
                                SqlHelper.AddWithValue(sqlCommand, "@PD_Exempt2", PD_Exempt2);
                                anythingChanged = true;
                                first = false;
                            }
                            // Union_ keeps its trailing underscore in both the bracketed column
                            // name and the parameter name. The brackets are required for every
                            // column name the statement uses.
                            if (Union_ != _union_)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Union_]=@Union_";
                                SqlHelper.AddWithValue(sqlCommand, "@Union_", Union_);
                                anythingChanged = true;
                                first = false;
                            }
                            // ShowInstaller, ShowScheduler, Cleaning and Apprentice are each a
                            // separate block on the short overload.
                            if (ShowInstaller != _showInstaller)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[ShowInstaller]=@ShowInstaller";
                                SqlHelper.AddWithValue(sqlCommand, "@ShowInstaller", ShowInstaller);
                                anythingChanged = true;
                                first = false;
                            }
                            if (ShowScheduler != _showScheduler)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[ShowScheduler]=@ShowScheduler";
                                SqlHelper.AddWithValue(sqlCommand, "@ShowScheduler", ShowScheduler);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Cleaning != _cleaning)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Cleaning]=@Cleaning";
                                SqlHelper.AddWithValue(sqlCommand, "@Cleaning", Cleaning);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Apprentice != _apprentice)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Apprentice]=@Apprentice";
                                SqlHelper.AddWithValue(sqlCommand, "@Apprentice", Apprentice);
                                anythingChanged = true;
                                first = false;
                            }
                            // CommissionPerc and EquipRentalPerc are stored as given; no range
                            // check happens in this method, so any limits must come from PreSave
                            // or the validator.
                            if (CommissionPerc != _commissionPerc)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[CommissionPerc]=@CommissionPerc";
                                SqlHelper.AddWithValue(sqlCommand, "@CommissionPerc", CommissionPerc);
                                anythingChanged = true;
                                first = false;
                            }
                            if (EquipRentalPerc != _equipRentalPerc)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EquipRentalPerc]=@EquipRentalPerc";
                                SqlHelper.AddWithValue(sqlCommand, "@EquipRentalPerc", EquipRentalPerc);
                                anythingChanged = true;
                                first = false;
                            }
                            // Provider2HR goes through the short overload like the other flags.
                            if (Provider2HR != _provider2HR)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Provider2HR]=@Provider2HR";
                                SqlHelper.AddWithValue(sqlCommand, "@Provider2HR", Provider2HR);
                                anythingChanged = true;
                                first = false;
                            }
                            // Mp2_UserName is VarChar sized by MP2_USERNAME_SIZE, with false and
                            // true passed to EvalSqlString.
                            if (Mp2_UserName != _mp2_UserName)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Mp2_UserName]=@Mp2_UserName";
                                SqlHelper.AddWithValue(sqlCommand, "@Mp2_UserName", SqlDbType.VarChar, MP2_USERNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Mp2_UserName));
                                anythingChanged = true;
                                first = false;
                            }
                            // Like the other text columns it is compared with its underscore
                            // field, so it is sent only when it differs from _mp2_Password.
                            if (Mp2_Password != _mp2_Password)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Mp2_Password]=@Mp2_Password";
                                // Stored as given, the same as in the INSERT.
                                SqlHelper.AddWithValue(sqlCommand, "@Mp2_Password", SqlDbType.VarChar, MP2_PASSWORD_SIZE, AbstractBaseModel.EvalSqlString(false, true, Mp2_Password));
                                anythingChanged = true;
                                first = false;
                            }
                            // AutoPay uses the short overload.
                            if (AutoPay != _autoPay)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[AutoPay]=@AutoPay";
                                SqlHelper.AddWithValue(sqlCommand, "@AutoPay", AutoPay);
                                anythingChanged = true;
                                first = false;
                            }
                            // Sex is Char with length 1, like the other one-letter codes.
                            if (Sex != _sex)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Sex]=@Sex";
                                SqlHelper.AddWithValue(sqlCommand, "@Sex", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Sex));
                                anythingChanged = true;
                                first = false;
                            }
                            // EthnicitySeqNum and JobCatSeqNum go through the short overload. This
                            // method writes them as given and does not check them against any
                            // other table.
                            if (EthnicitySeqNum != _ethnicitySeqNum)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EthnicitySeqNum]=@EthnicitySeqNum";
                                SqlHelper.AddWithValue(sqlCommand, "@EthnicitySeqNum", EthnicitySeqNum);
                                anythingChanged = true;
                                first = false;
                            }
                            if (JobCatSeqNum != _jobCatSeqNum)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[JobCatSeqNum]=@JobCatSeqNum";
                                SqlHelper.AddWithValue(sqlCommand, "@JobCatSeqNum", JobCatSeqNum);
                                anythingChanged = true;
                                first = false;
                            }
                            // Earnings_Store1 through Earnings_Store10 form another numbered
                            // family, one column per number on the short overload.
                            if (Earnings_Store1 != _earnings_Store1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Store1]=@Earnings_Store1";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Store1", Earnings_Store1);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Store2 != _earnings_Store2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Store2]=@Earnings_Store2";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Store2", Earnings_Store2);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Store3 != _earnings_Store3)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Store3]=@Earnings_Store3";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Store3", Earnings_Store3);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Store4 != _earnings_Store4)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Store4]=@Earnings_Store4";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Store4", Earnings_Store4);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Store5 != _earnings_Store5)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Store5]=@Earnings_Store5";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Store5", Earnings_Store5);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Store6 != _earnings_Store6)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Store6]=@Earnings_Store6";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Store6", Earnings_Store6);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Store7 != _earnings_Store7)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Store7]=@Earnings_Store7";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Store7", Earnings_Store7);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Store8 != _earnings_Store8)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Store8]=@Earnings_Store8";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Store8", Earnings_Store8);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Store9 != _earnings_Store9)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Store9]=@Earnings_Store9";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Store9", Earnings_Store9);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Earnings_Store10 != _earnings_Store10)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Earnings_Store10]=@Earnings_Store10";
                                SqlHelper.AddWithValue(sqlCommand, "@Earnings_Store10", Earnings_Store10);
                                anythingChanged = true;
                                first = false;
                            }
                            // Misc_Store1 through Misc_Store10 mirror Earnings_Store for the Misc
                            // slots.
                            if (Misc_Store1 != _misc_Store1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Store1]=@Misc_Store1";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Store1", Misc_Store1);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Store2 != _misc_Store2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Store2]=@Misc_Store2";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Store2", Misc_Store2);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Store3 != _misc_Store3)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Store3]=@Misc_Store3";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Store3", Misc_Store3);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Store4 != _misc_Store4)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Store4]=@Misc_Store4";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Store4", Misc_Store4);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Store5 != _misc_Store5)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Store5]=@Misc_Store5";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Store5", Misc_Store5);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Store6 != _misc_Store6)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Store6]=@Misc_Store6";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Store6", Misc_Store6);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Store7 != _misc_Store7)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Store7]=@Misc_Store7";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Store7", Misc_Store7);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Store8 != _misc_Store8)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Store8]=@Misc_Store8";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Store8", Misc_Store8);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Store9 != _misc_Store9)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Store9]=@Misc_Store9";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Store9", Misc_Store9);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Misc_Store10 != _misc_Store10)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Misc_Store10]=@Misc_Store10";
                                SqlHelper.AddWithValue(sqlCommand, "@Misc_Store10", Misc_Store10);
                                anythingChanged = true;
                                first = false;
                            }
                            // WorkerID is an ordinary column here. It is written when it differs
                            // from _workerID and is not part of the WHERE clause, which uses only
                            // SeqNum and LastChangedDateTime.
                            if (WorkerID != _workerID)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[WorkerID]=@WorkerID";
                                SqlHelper.AddWithValue(sqlCommand, "@WorkerID", WorkerID);
                                anythingChanged = true;
                                first = false;
                            }
                            // Sta_Gross1 and Sta_Gross2 are separate from the YTD_Sta_Gross pair
                            // written earlier.
                            if (Sta_Gross1 != _sta_Gross1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Sta_Gross1]=@Sta_Gross1";
                                SqlHelper.AddWithValue(sqlCommand, "@Sta_Gross1", Sta_Gross1);
                                anythingChanged = true;
                                first = false;
                            }
                            if (Sta_Gross2 != _sta_Gross2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Sta_Gross2]=@Sta_Gross2";
                                SqlHelper.AddWithValue(sqlCommand, "@Sta_Gross2", Sta_Gross2);
                                anythingChanged = true;
                                first = false;
                            }
                            // SWH_Tax1 and SWH_Tax2 are a numbered pair on the short overload.
                            if (SWH_Tax1 != _sWH_Tax1)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[SWH_Tax1]=@SWH_Tax1";
                                SqlHelper.AddWithValue(sqlCommand, "@SWH_Tax1", SWH_Tax1);
                                anythingChanged = true;
                                first = false;
                            }
                            if (SWH_Tax2 != _sWH_Tax2)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[SWH_Tax2]=@SWH_Tax2";
                                SqlHelper.AddWithValue(sqlCommand, "@SWH_Tax2", SWH_Tax2);
                                anythingChanged = true;
                                first = false;
                            }
                            // DoNotPay and DoNotAccrue are written when they differ from their
                            // underscore fields. This method does not act on them in any other
                            // way.
                            if (DoNotPay != _doNotPay)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[DoNotPay]=@DoNotPay";
                                SqlHelper.AddWithValue(sqlCommand, "@DoNotPay", DoNotPay);
                                anythingChanged = true;
                                first = false;
                            }
                            if (DoNotAccrue != _doNotAccrue)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[DoNotAccrue]=@DoNotAccrue";
                                SqlHelper.AddWithValue(sqlCommand, "@DoNotAccrue", DoNotAccrue);
                                anythingChanged = true;
                                first = false;
                            }
                            // ContributionPercent, EmployerContribution and EmployerVoluntary each
                            // have their own block on the short overload.
                            if (ContributionPercent != _contributionPercent)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[ContributionPercent]=@ContributionPercent";
                                SqlHelper.AddWithValue(sqlCommand, "@ContributionPercent", ContributionPercent);
                                anythingChanged = true;
                                first = false;
                            }
                            if (EmployerContribution != _employerContribution)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EmployerContribution]=@EmployerContribution";
                                SqlHelper.AddWithValue(sqlCommand, "@EmployerContribution", EmployerContribution);
                                anythingChanged = true;
                                first = false;
                            }
                            if (EmployerVoluntary != _employerVoluntary)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EmployerVoluntary]=@EmployerVoluntary";
                                SqlHelper.AddWithValue(sqlCommand, "@EmployerVoluntary", EmployerVoluntary);
                                anythingChanged = true;
                                first = false;
                            }
                            // ESCTRate and ESCTTax are a pair, compared and sent separately.
                            if (ESCTRate != _eSCTRate)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[ESCTRate]=@ESCTRate";
                                SqlHelper.AddWithValue(sqlCommand, "@ESCTRate", ESCTRate);
                                anythingChanged = true;
                                first = false;
                            }
                            if (ESCTTax != _eSCTTax)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[ESCTTax]=@ESCTTax";
                                SqlHelper.AddWithValue(sqlCommand, "@ESCTTax", ESCTTax);
                                anythingChanged = true;
                                first = false;
                            }
                            // SavingsAmount uses the short overload.
                            if (SavingsAmount != _savingsAmount)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[SavingsAmount]=@SavingsAmount";
                                SqlHelper.AddWithValue(sqlCommand, "@SavingsAmount", SavingsAmount);
                                anythingChanged = true;
                                first = false;
                            }
                            // SupplSeqNum is stored as given, with no lookup in this method.
                            if (SupplSeqNum != _supplSeqNum)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[SupplSeqNum]=@SupplSeqNum";
                                SqlHelper.AddWithValue(sqlCommand, "@SupplSeqNum", SupplSeqNum);
                                anythingChanged = true;
                                first = false;
                            }
                            // EMail is VarChar sized by EMAIL_SIZE, with false and true passed to
                            // EvalSqlString.
                            if (EMail != _eMail)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EMail]=@EMail";
                                SqlHelper.AddWithValue(sqlCommand, "@EMail", SqlDbType.VarChar, EMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, true, EMail));
                                anythingChanged = true;
                                first = false;
                            }
                            // EmailStub uses the short overload, not the VarChar form, so its
                            // parameter type comes from the property's own type rather than from a
                            // declared string type.
                            if (EmailStub != _emailStub)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EmailStub]=@EmailStub";
                                SqlHelper.AddWithValue(sqlCommand, "@EmailStub", EmailStub);
                                anythingChanged = true;
                                first = false;
                            }
                            // EmployeeType is Char with length 1.
                            if (EmployeeType != _employeeType)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[EmployeeType]=@EmployeeType";
                                SqlHelper.AddWithValue(sqlCommand, "@EmployeeType", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, EmployeeType));
                                anythingChanged = true;
                                first = false;
                            }
                            // BatchPTOUpdate and PTO_Year go through the short overload.
                            if (BatchPTOUpdate != _batchPTOUpdate)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[BatchPTOUpdate]=@BatchPTOUpdate";
                                SqlHelper.AddWithValue(sqlCommand, "@BatchPTOUpdate", BatchPTOUpdate);
                                anythingChanged = true;
                                first = false;
                            }
                            if (PTO_Year != _pTO_Year)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[PTO_Year]=@PTO_Year";
                                SqlHelper.AddWithValue(sqlCommand, "@PTO_Year", PTO_Year);
                                anythingChanged = true;
                                first = false;
                            }
                            // SickUpdated, VacationUpdated, HolidayUpdated and OtherUpdated are
                            // four independent blocks in that order, the same order as in the
                            // INSERT.
                            if (SickUpdated != _sickUpdated)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[SickUpdated]=@SickUpdated";
                                SqlHelper.AddWithValue(sqlCommand, "@SickUpdated", SickUpdated);
                                anythingChanged = true;
                                first = false;
                            }
                            if (VacationUpdated != _vacationUpdated)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[VacationUpdated]=@VacationUpdated";
                                SqlHelper.AddWithValue(sqlCommand, "@VacationUpdated", VacationUpdated);
                                anythingChanged = true;
                                first = false;
                            }
                            if (HolidayUpdated != _holidayUpdated)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[HolidayUpdated]=@HolidayUpdated";
                                SqlHelper.AddWithValue(sqlCommand, "@HolidayUpdated", HolidayUpdated);
                                anythingChanged = true;
                                first = false;
                            }
                            if (OtherUpdated != _otherUpdated)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[OtherUpdated]=@OtherUpdated";
                                SqlHelper.AddWithValue(sqlCommand, "@OtherUpdated", OtherUpdated);
                                anythingChanged = true;
                                first = false;
                            }
                            // ACA_All is its own column. Changing it does not change any of the
                            // monthly ACA columns below, and each month is compared on its own.
                            if (ACA_All != _aCA_All)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[ACA_All]=@ACA_All";
                                SqlHelper.AddWithValue(sqlCommand, "@ACA_All", ACA_All);
                                anythingChanged = true;
                                first = false;
                            }
                            // The month columns run ACA_Jan through ACA_Dec in calendar order, one
                            // block each.
                            if (ACA_Jan != _aCA_Jan)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[ACA_Jan]=@ACA_Jan";
                                SqlHelper.AddWithValue(sqlCommand, "@ACA_Jan", ACA_Jan);
                                anythingChanged = true;
                                first = false;
                            }
                            if (ACA_Feb != _aCA_Feb)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[ACA_Feb]=@ACA_Feb";
                                SqlHelper.AddWithValue(sqlCommand, "@ACA_Feb", ACA_Feb);
                                anythingChanged = true;
                                first = false;
                            }
                            if (ACA_Mar != _aCA_Mar)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[ACA_Mar]=@ACA_Mar";
                                SqlHelper.AddWithValue(sqlCommand, "@ACA_Mar", ACA_Mar);
                                anythingChanged = true;
                                first = false;
                            }
                            if (ACA_Apr != _aCA_Apr)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[ACA_Apr]=@ACA_Apr";
                                SqlHelper.AddWithValue(sqlCommand, "@ACA_Apr", ACA_Apr);
                                anythingChanged = true;
                                first = false;
                            }
                            if (ACA_May != _aCA_May)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[ACA_May]=@ACA_May";
                                SqlHelper.AddWithValue(sqlCommand, "@ACA_May", ACA_May);
                                anythingChanged = true;
                                first = false;
                            }
                            if (ACA_Jun != _aCA_Jun)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[ACA_Jun]=@ACA_Jun";
                                SqlHelper.AddWithValue(sqlCommand, "@ACA_Jun", ACA_Jun);
                                anythingChanged = true;
                                first = false;
                            }
                            if (ACA_Jul != _aCA_Jul)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[ACA_Jul]=@ACA_Jul";
                                SqlHelper.AddWithValue(sqlCommand, "@ACA_Jul", ACA_Jul);
                                anythingChanged = true;
                                first = false;
                            }
                            if (ACA_Aug != _aCA_Aug)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[ACA_Aug]=@ACA_Aug";
                                SqlHelper.AddWithValue(sqlCommand, "@ACA_Aug", ACA_Aug);
                                anythingChanged = true;
                                first = false;
                            }
                            // This month's column is spelled ACA_Sept, with four letters, in the
                            // column, the parameter and the INSERT text, unlike the three-letter
                            // names of the other months.
                            if (ACA_Sept != _aCA_Sept)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[ACA_Sept]=@ACA_Sept";
                                SqlHelper.AddWithValue(sqlCommand, "@ACA_Sept", ACA_Sept);
                                anythingChanged = true;
                                first = false;
                            }
                            if (ACA_Oct != _aCA_Oct)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[ACA_Oct]=@ACA_Oct";
                                SqlHelper.AddWithValue(sqlCommand, "@ACA_Oct", ACA_Oct);
                                anythingChanged = true;
                                first = false;
                            }
                            if (ACA_Nov != _aCA_Nov)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[ACA_Nov]=@ACA_Nov";
                                SqlHelper.AddWithValue(sqlCommand, "@ACA_Nov", ACA_Nov);
                                anythingChanged = true;
                                first = false;
                            }
                            if (ACA_Dec != _aCA_Dec)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[ACA_Dec]=@ACA_Dec";
                                SqlHelper.AddWithValue(sqlCommand, "@ACA_Dec", ACA_Dec);
                                anythingChanged = true;
                                first = false;
                            }
                            // SickAccrual, VacationAccrual, HolidayAccrual and OtherAccrual are
                            // four separate blocks on the short overload.
                            if (SickAccrual != _sickAccrual)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[SickAccrual]=@SickAccrual";
                                SqlHelper.AddWithValue(sqlCommand, "@SickAccrual", SickAccrual);
                                anythingChanged = true;
                                first = false;
                            }
                            if (VacationAccrual != _vacationAccrual)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[VacationAccrual]=@VacationAccrual";
                                SqlHelper.AddWithValue(sqlCommand, "@VacationAccrual", VacationAccrual);
                                anythingChanged = true;
                                first = false;
                            }
                            if (HolidayAccrual != _holidayAccrual)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[HolidayAccrual]=@HolidayAccrual";
                                SqlHelper.AddWithValue(sqlCommand, "@HolidayAccrual", HolidayAccrual);
                                anythingChanged = true;
                                first = false;
                            }
                            if (OtherAccrual != _otherAccrual)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[OtherAccrual]=@OtherAccrual";
                                SqlHelper.AddWithValue(sqlCommand, "@OtherAccrual", OtherAccrual);
                                anythingChanged = true;
                                first = false;
                            }
                            // The post counts run Other, Sick, Vacation, Holiday, an order
                            // different from the accrual blocks above but the same as in the
                            // INSERT column list.
                            if (OtherPostCount != _otherPostCount)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[OtherPostCount]=@OtherPostCount";
                                SqlHelper.AddWithValue(sqlCommand, "@OtherPostCount", OtherPostCount);
                                anythingChanged = true;
                                first = false;
                            }
                            if (SickPostCount != _sickPostCount)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[SickPostCount]=@SickPostCount";
                                SqlHelper.AddWithValue(sqlCommand, "@SickPostCount", SickPostCount);
                                anythingChanged = true;
                                first = false;
                            }
                            if (VacationPostCount != _vacationPostCount)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[VacationPostCount]=@VacationPostCount";
                                SqlHelper.AddWithValue(sqlCommand, "@VacationPostCount", VacationPostCount);
                                anythingChanged = true;
                                first = false;
                            }
                            if (HolidayPostCount != _holidayPostCount)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[HolidayPostCount]=@HolidayPostCount";
                                SqlHelper.AddWithValue(sqlCommand, "@HolidayPostCount", HolidayPostCount);
                                anythingChanged = true;
                                first = false;
                            }
                            // GSTCalc uses the short overload.
                            if (GSTCalc != _gSTCalc)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[GSTCalc]=@GSTCalc";
                                SqlHelper.AddWithValue(sqlCommand, "@GSTCalc", GSTCalc);
                                anythingChanged = true;
                                first = false;
                            }
                            // MobileTele passes true as the first EvalSqlString argument, unlike
                            // Telephone, and the INSERT branch does the same.
                            if (MobileTele != _mobileTele)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[MobileTele]=@MobileTele";
                                SqlHelper.AddWithValue(sqlCommand, "@MobileTele", SqlDbType.VarChar, MOBILETELE_SIZE, AbstractBaseModel.EvalSqlString(true, true, MobileTele));
                                anythingChanged = true;
                                first = false;
                            }
                            // SalaryHours uses the short overload.
                            if (SalaryHours != _salaryHours)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[SalaryHours]=@SalaryHours";
                                SqlHelper.AddWithValue(sqlCommand, "@SalaryHours", SalaryHours);
                                anythingChanged = true;
                                first = false;
                            }

                            // BusinessName comes after SalaryHours both here and in the INSERT
                            // column list, so a new column placed between them needs an edit in
                            // both places.
                            if (BusinessName != _businessName)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[BusinessName]=@BusinessName";
                                // BusinessName is sent with the true first flag. The INSERT must
                                // use the same flag.
                                SqlHelper.AddWithValue(sqlCommand, "@BusinessName", SqlDbType.VarChar, BUSINESSNAME_SIZE, AbstractBaseModel.EvalSqlString(true, true, BusinessName));
                                anythingChanged = true;
                                first = false;
                            }


                            // Allowances uses the short overload.
                            if (Allowances != _allowances)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[Allowances]=@Allowances";
                                SqlHelper.AddWithValue(sqlCommand, "@Allowances", Allowances);
                                anythingChanged = true;
                                first = false;
                            }
                            // W4Step2C, W4OtherIncome and W4Deductions are independent columns,
                            // each written only when it differs from its underscore field.
                            if (W4Step2C != _w4Step2C)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[W4Step2C]=@W4Step2C";
                                SqlHelper.AddWithValue(sqlCommand, "@W4Step2C", W4Step2C);
                                anythingChanged = true;
                                first = false;
                            }
                            if (W4OtherIncome != _w4OtherIncome)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[W4OtherIncome]=@W4OtherIncome";
                                SqlHelper.AddWithValue(sqlCommand, "@W4OtherIncome", W4OtherIncome);
                                anythingChanged = true;
                                first = false;
                            }
                            if (W4Deductions != _w4Deductions)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[W4Deductions]=@W4Deductions";
                                SqlHelper.AddWithValue(sqlCommand, "@W4Deductions", W4Deductions);
                                anythingChanged = true;
                                first = false;
                            }
                            // W4Year is compared and sent like the other numeric values.
                            if (W4Year != _w4Year)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[W4Year]=@W4Year";
                                SqlHelper.AddWithValue(sqlCommand, "@W4Year", W4Year);
                                anythingChanged = true;
                                first = false;
                            }
                            // W4ClaimDependents is the last candidate. Once its block runs, the
                            // SET list is complete and the WHERE clause is appended.
                            if (W4ClaimDependents != _w4ClaimDependents)
                            {
                                sqlCommand.CommandText += (first ? "" : ",") + "[W4ClaimDependents]=@W4ClaimDependents";
                                SqlHelper.AddWithValue(sqlCommand, "@W4ClaimDependents", W4ClaimDependents);
                                anythingChanged = true;
                                first = false;
                            }
                            // The leading space separates WHERE from the last assignment, which
                            // ends without one. The trailing space separates the SeqNum condition
                            // from the AND appended next. Example result: "... SET [City]=@City
                            // WHERE [SeqNum]=@SeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime".
                            sqlCommand.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            // SeqNum is bound even when nothing changed. That is harmless, because
                            // the statement is then never run.
                            SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
                            // A null LastChangedDateTime needs IS NULL, because an equality test
                            // against NULL never matches under SQL Server's default null handling,
                            // and the UPDATE would then match no row.
                            if (!LastChangedDateTime.HasValue)
                            {
                                sqlCommand.CommandText += @"AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                // Matching the stored LastChangedDateTime makes the UPDATE
                                // conditional. If the row's value moved on since this model read
                                // it, for example from T1 to T2 after another save, the WHERE
                                // matches no row and nothing is written.
                                sqlCommand.CommandText += @"AND [LastChangedDateTime]=@LastChangedDateTime";
                                // .Value is read only in this branch, where HasValue was just
                                // checked. This method never writes LastChangedDateTime; it only
                                // uses it as a condition.
                                SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // When nothing changed, the text built above reads "SET  WHERE ..."
                            // and is not sent. In that case no "Save" result is added and Refresh
                            // is not called, but PostSave still runs.
                            if (anythingChanged)
                            {
                                // The 1 passed with the command matches the single row that SeqNum
                                // and LastChangedDateTime should select. A stale timestamp leaves
                                // zero rows affected, and SqlHelper reports that in the returned
                                // SqlResponse.
                                SqlResponse rtn = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
                                // The SqlResponse is added under the name "Save", whether it
                                // reports success or an error, so callers find the database
                                // outcome in the same list as the validation results.
                                operationResponseList.AddResult("Save", rtn);
                                // Refresh runs only after a successful update. After an error the
                                // model keeps the values it tried to save.
                                if (!rtn.IsError)
                                {
                                    // Refresh is called last in this path, after the result is
                                    // already recorded in the list.
                                    Refresh();
                                }
                            }
                            // PostSave runs whether or not the UPDATE succeeded and even when
                            // nothing was sent. It sees the same list, so it can check the "Save"
                            // result for itself.
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else
                    {
                        // The INSERT path mirrors the UPDATE setup: the list is created first,
                        // marked ModelOperation.Insert, and shared with PreSave, validation and
                        // the SQL step.
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // PreSave runs before the Insert validation, so any values it fills in are
                        // the ones validated and written.
                        PreSave(operationResponseList, skipValidation);
                        // Validation is skipped with skipValidation, just as in the update path.
                        if (!skipValidation)
                        {
                            // A fresh validator is fetched for this save, as in the update path.
                            validator = GetDataValidator();
                            // The Insert rules are applied here, and the result replaces the
                            // list's Validation.
                            operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        // An error from PreSave or validation stops the insert before any SQL is
                        // built, and PostSave is not called.
                        if (!operationResponseList.IsError)
                        {
                            // SeqNum is not among the INSERT columns; the row's identity comes
                            // back from the database below. LastChangedDateTime is absent too, so
                            // this method never writes it. The column list and the VALUES list are
                            // positional, so each placeholder must sit at the same index as its
                            // column.
                            sqlCommand.CommandText = @"INSERT INTO [dbo].[Personnel] ([FirstName],[LastName],[Address1],[Address2],[City],[State],[Zip],[SS_Number],[Dependents],[Marital],[Active],[Pay_Type],[Tax_Type],[Pay_Cycle],[TaxOnPayToDate],[Earnings1],[Earnings2],[Earnings3],[Earnings4],[Earnings5],[Earnings6],[Earnings7],[Earnings8],[Earnings9],[Earnings10],[Earnings_Sub1],[Earnings_Sub2],[Earnings_Sub3],[Earnings_Sub4],[Earnings_Sub5],[Earnings_Sub6],[Earnings_Sub7],[Earnings_Sub8],[Earnings_Sub9],[Earnings_Sub10],[EarningsDesc1],[EarningsDesc2],[EarningsDesc3],[EarningsDesc4],[EarningsDesc5],[EarningsDesc6],[EarningsDesc7],[EarningsDesc8],[EarningsDesc9],[EarningsDesc10],[EarningsAct1],[EarningsAct2],[EarningsAct3],[EarningsAct4],[EarningsAct5],[EarningsAct6],[EarningsAct7],[EarningsAct8],[EarningsAct9],[EarningsAct10],[Earnings_Type1],[Earnings_Type2],[Earnings_Type3],[Earnings_Type4],[Earnings_Type5],[Earnings_Type6],[Earnings_Type7],[Earnings_Type8],[Earnings_Type9],[Earnings_Type10],[Earnings_Exempt1],[Earnings_Exempt2],[Earnings_Exempt3],[Earnings_Exempt4],[Earnings_Exempt5],[Earnings_Exempt6],[Earnings_Exempt7],[Earnings_Exempt8],[Earnings_Exempt9],[Earnings_Exempt10],[Hour_Rate],[EarnInState1],[EarnInState2],[Gross_Amt],[Fed_Gross],[Fica_Gross],[TotalStateGross],[Unused1],[Local_Gross],[Net_Amt],[Misc1],[Misc2],[Misc3],[Misc4],[Misc5],[Misc6],[Misc7],[Misc8],[Misc9],[Misc10],[Misc_Desc1],[Misc_Desc2],[Misc_Desc3],[Misc_Desc4],[Misc_Desc5],[Misc_Desc6],[Misc_Desc7],[Misc_Desc8],[Misc_Desc9],[Misc_Desc10],[Misc_Code1],[Misc_Code2],[Misc_Code3],[Misc_Code4],[Misc_Code5],[Misc_Code6],[Misc_Code7],[Misc_Code8],[Misc_Code9],[Misc_Code10],[Misc_Sub1],[Misc_Sub2],[Misc_Sub3],[Misc_Sub4],[Misc_Sub5],[Misc_Sub6],[Misc_Sub7],[Misc_Sub8],[Misc_Sub9],[Misc_Sub10],[Misc_Type1],[Misc_Type2],[Misc_Type3],[Misc_Type4],[Misc_Type5],[Misc_Type6],[Misc_Type7],[Misc_Type8],[Misc_Type9],[Misc_Type10],[Misc_Exempt1],[Misc_Exempt2],[Misc_Exempt3],[Misc_Exempt4],[Misc_Exempt5],[Misc_Exempt6],[Misc_Exempt7],[Misc_Exempt8],[Misc_Exempt9],[Misc_Exempt10],[Comp_Code],[Local_Tax],[TotalSWH],[Unused2],[YTD_SWH1],[YTD_SWH2],[FWH_Tax],[LWH_Tax],[YTD_FWH],[YTD_LWH],[YTD_Net],[YTD_Sta_Gross1],[YTD_Sta_Gross2],[YTD_Gross],[YTD_Fed_Gross],[YTD_Fica_Gross],[YTD_Local_Gross],[Local_Rate],[PercAct1],[PercAct2],[PercAct3],[PercAct4],[PercAct5],[PercAct6],[PercAct7],[PercAct8],[PercAct9],[PercAct10],[PercTaxes1],[PercTaxes2],[PercTaxes3],[PercTaxes4],[PercTaxes5],[PercTaxes6],[PercTaxes7],[PercTaxes8],[PercTaxes9],[PercTaxes10],[YTD_PercTaxes1],[YTD_PercTaxes2],[YTD_PercTaxes3],[YTD_PercTaxes4],[YTD_PercTaxes5],[YTD_PercTaxes6],[YTD_PercTaxes7],[YTD_PercTaxes8],[YTD_PercTaxes9],[YTD_PercTaxes10],[PayDate],[LastPayDate],[LastPayRaise],[HireDate],[StateHire1],[StateHire2],[Chk_Num],[Telephone],[Sick_Time],[Vacation_Time],[Holiday_Time],[Other_Leave],[Rem_Sick_Time],[Rem_Vacation_Tim],[Rem_Holiday_Time],[Rem_Other_Leave],[State_Subst1],[State_Subst2],[State_Rate1],[State_Rate2],[State_Method1],[State_Method2],[State_Dependents1],[Sta_Exempt1],[State_Dependents2],[Sta_Exempt2],[PD_Desc1],[PD_Desc2],[PD_Rate1],[PD_Rate2],[PD_Limit1],[PD_Limit2],[PD_Cycle1],[PD_Cycle2],[PD_Act1],[PD_Act2],[PD_GrossToUse1],[PD_GrossToUse2],[PD_Exempt1],[PD_Exempt2],[Union_],[ShowInstaller],[ShowScheduler],[Cleaning],[Apprentice],[CommissionPerc],[EquipRentalPerc],[Provider2HR],[Mp2_UserName],[Mp2_Password],[AutoPay],[Sex],[EthnicitySeqNum],[JobCatSeqNum],[Earnings_Store1],[Earnings_Store2],[Earnings_Store3],[Earnings_Store4],[Earnings_Store5],[Earnings_Store6],[Earnings_Store7],[Earnings_Store8],[Earnings_Store9],[Earnings_Store10],[Misc_Store1],[Misc_Store2],[Misc_Store3],[Misc_Store4],[Misc_Store5],[Misc_Store6],[Misc_Store7],[Misc_Store8],[Misc_Store9],[Misc_Store10],[WorkerID],[Sta_Gross1],[Sta_Gross2],[SWH_Tax1],[SWH_Tax2],[DoNotPay],[DoNotAccrue],[ContributionPercent],[EmployerContribution],[EmployerVoluntary],[ESCTRate],[ESCTTax],[SavingsAmount],[SupplSeqNum],[EMail],[EmailStub],[EmployeeType],[BatchPTOUpdate],[PTO_Year],[SickUpdated],[VacationUpdated],[HolidayUpdated],[OtherUpdated],[ACA_All],[ACA_Jan],[ACA_Feb],[ACA_Mar],[ACA_Apr],[ACA_May],[ACA_Jun],[ACA_Jul],[ACA_Aug],[ACA_Sept],[ACA_Oct],[ACA_Nov],[ACA_Dec],[SickAccrual],[VacationAccrual],[HolidayAccrual],[OtherAccrual],[OtherPostCount],[SickPostCount],[VacationPostCount],[HolidayPostCount],[GSTCalc],[MobileTele],[SalaryHours],[BusinessName],[Allowances],[W4Step2C],[W4OtherIncome],[W4Deductions],[W4Year],[W4ClaimDependents]) VALUES (@FirstName,@LastName,@Address1,@Address2,@City,@State,@Zip,@SS_Number,@Dependents,@Marital,@Active,@Pay_Type,@Tax_Type,@Pay_Cycle,@TaxOnPayToDate,@Earnings1,@Earnings2,@Earnings3,@Earnings4,@Earnings5,@Earnings6,@Earnings7,@Earnings8,@Earnings9,@Earnings10,@Earnings_Sub1,@Earnings_Sub2,@Earnings_Sub3,@Earnings_Sub4,@Earnings_Sub5,@Earnings_Sub6,@Earnings_Sub7,@Earnings_Sub8,@Earnings_Sub9,@Earnings_Sub10,@EarningsDesc1,@EarningsDesc2,@EarningsDesc3,@EarningsDesc4,@EarningsDesc5,@EarningsDesc6,@EarningsDesc7,@EarningsDesc8,@EarningsDesc9,@EarningsDesc10,@EarningsAct1,@EarningsAct2,@EarningsAct3,@EarningsAct4,@EarningsAct5,@EarningsAct6,@EarningsAct7,@EarningsAct8,@EarningsAct9,@EarningsAct10,@Earnings_Type1,@Earnings_Type2,@Earnings_Type3,@Earnings_Type4,@Earnings_Type5,@Earnings_Type6,@Earnings_Type7,@Earnings_Type8,@Earnings_Type9,@Earnings_Type10,@Earnings_Exempt1,@Earnings_Exempt2,@Earnings_Exempt3,@Earnings_Exempt4,@Earnings_Exempt5,@Earnings_Exempt6,@Earnings_Exempt7,@Earnings_Exempt8,@Earnings_Exempt9,@Earnings_Exempt10,@Hour_Rate,@EarnInState1,@EarnInState2,@Gross_Amt,@Fed_Gross,@Fica_Gross,@TotalStateGross,@Unused1,@Local_Gross,@Net_Amt,@Misc1,@Misc2,@Misc3,@Misc4,@Misc5,@Misc6,@Misc7,@Misc8,@Misc9,@Misc10,@Misc_Desc1,@Misc_Desc2,@Misc_Desc3,@Misc_Desc4,@Misc_Desc5,@Misc_Desc6,@Misc_Desc7,@Misc_Desc8,@Misc_Desc9,@Misc_Desc10,@Misc_Code1,@Misc_Code2,@Misc_Code3,@Misc_Code4,@Misc_Code5,@Misc_Code6,@Misc_Code7,@Misc_Code8,@Misc_Code9,@Misc_Code10,@Misc_Sub1,@Misc_Sub2,@Misc_Sub3,@Misc_Sub4,@Misc_Sub5,@Misc_Sub6,@Misc_Sub7,@Misc_Sub8,@Misc_Sub9,@Misc_Sub10,@Misc_Type1,@Misc_Type2,@Misc_Type3,@Misc_Type4,@Misc_Type5,@Misc_Type6,@Misc_Type7,@Misc_Type8,@Misc_Type9,@Misc_Type10,@Misc_Exempt1,@Misc_Exempt2,@Misc_Exempt3,@Misc_Exempt4,@Misc_Exempt5,@Misc_Exempt6,@Misc_Exempt7,@Misc_Exempt8,@Misc_Exempt9,@Misc_Exempt10,@Comp_Code,@Local_Tax,@TotalSWH,@Unused2,@YTD_SWH1,@YTD_SWH2,@FWH_Tax,@LWH_Tax,@YTD_FWH,@YTD_LWH,@YTD_Net,@YTD_Sta_Gross1,@YTD_Sta_Gross2,@YTD_Gross,@YTD_Fed_Gross,@YTD_Fica_Gross,@YTD_Local_Gross,@Local_Rate,@PercAct1,@PercAct2,@PercAct3,@PercAct4,@PercAct5,@PercAct6,@PercAct7,@PercAct8,@PercAct9,@PercAct10,@PercTaxes1,@PercTaxes2,@PercTaxes3,@PercTaxes4,@PercTaxes5,@PercTaxes6,@PercTaxes7,@PercTaxes8,@PercTaxes9,@PercTaxes10,@YTD_PercTaxes1,@YTD_PercTaxes2,@YTD_PercTaxes3,@YTD_PercTaxes4,@YTD_PercTaxes5,@YTD_PercTaxes6,@YTD_PercTaxes7,@YTD_PercTaxes8,@YTD_PercTaxes9,@YTD_PercTaxes10,@PayDate,@LastPayDate,@LastPayRaise,@HireDate,@StateHire1,@StateHire2,@Chk_Num,@Telephone,@Sick_Time,@Vacation_Time,@Holiday_Time,@Other_Leave,@Rem_Sick_Time,@Rem_Vacation_Tim,@Rem_Holiday_Time,@Rem_Other_Leave,@State_Subst1,@State_Subst2,@State_Rate1,@State_Rate2,@State_Method1,@State_Method2,@State_Dependents1,@Sta_Exempt1,@State_Dependents2,@Sta_Exempt2,@PD_Desc1,@PD_Desc2,@PD_Rate1,@PD_Rate2,@PD_Limit1,@PD_Limit2,@PD_Cycle1,@PD_Cycle2,@PD_Act1,@PD_Act2,@PD_GrossToUse1,@PD_GrossToUse2,@PD_Exempt1,@PD_Exempt2,@Union_,@ShowInstaller,@ShowScheduler,@Cleaning,@Apprentice,@CommissionPerc,@EquipRentalPerc,@Provider2HR,@Mp2_UserName,@Mp2_Password,@AutoPay,@Sex,@EthnicitySeqNum,@JobCatSeqNum,@Earnings_Store1,@Earnings_Store2,@Earnings_Store3,@Earnings_Store4,@Earnings_Store5,@Earnings_Store6,@Earnings_Store7,@Earnings_Store8,@Earnings_Store9,@Earnings_Store10,@Misc_Store1,@Misc_Store2,@Misc_Store3,@Misc_Store4,@Misc_Store5,@Misc_Store6,@Misc_Store7,@Misc_Store8,@Misc_Store9,@Misc_Store10,@WorkerID,@Sta_Gross1,@Sta_Gross2,@SWH_Tax1,@SWH_Tax2,@DoNotPay,@DoNotAccrue,@ContributionPercent,@EmployerContribution,@EmployerVoluntary,@ESCTRate,@ESCTTax,@SavingsAmount,@SupplSeqNum,@EMail,@EmailStub,@EmployeeType,@BatchPTOUpdate,@PTO_Year,@SickUpdated,@VacationUpdated,@HolidayUpdated,@OtherUpdated,@ACA_All,@ACA_Jan,@ACA_Feb,@ACA_Mar,@ACA_Apr,@ACA_May,@ACA_Jun,@ACA_Jul,@ACA_Aug,@ACA_Sept,@ACA_Oct,@ACA_Nov,@ACA_Dec,@SickAccrual,@VacationAccrual,@HolidayAccrual,@OtherAccrual,@OtherPostCount,@SickPostCount,@VacationPostCount,@HolidayPostCount,@GSTCalc,@MobileTele,@SalaryHours,@BusinessName,@Allowances,@W4Step2C,@W4OtherIncome,@W4Deductions,@W4Year,@W4ClaimDependents)";
                            // Every column is bound here regardless of earlier values; the
                            // underscore fields are not consulted on insert. SqlClient binds
                            // parameters by name, so the order of these calls does not matter, but
                            // each placeholder in the text needs one, or SQL Server reports an
                            // undeclared variable.
                            SqlHelper.AddWithValue(sqlCommand, "@FirstName", SqlDbType.VarChar, FIRSTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, FirstName));
                            SqlHelper.AddWithValue(sqlCommand, "@LastName", SqlDbType.VarChar, LASTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, LastName));
                            SqlHelper.AddWithValue(sqlCommand, "@Address1", SqlDbType.VarChar, ADDRESS1_SIZE, AbstractBaseModel.EvalSqlString(false, true, Address1));
                            SqlHelper.AddWithValue(sqlCommand, "@Address2", SqlDbType.VarChar, ADDRESS2_SIZE, AbstractBaseModel.EvalSqlString(false, true, Address2));
                            SqlHelper.AddWithValue(sqlCommand, "@City", SqlDbType.VarChar, CITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, City));
                            SqlHelper.AddWithValue(sqlCommand, "@State", SqlDbType.VarChar, STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, State));
                            SqlHelper.AddWithValue(sqlCommand, "@Zip", SqlDbType.VarChar, ZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, Zip));
                            SqlHelper.AddWithValue(sqlCommand, "@SS_Number", SqlDbType.VarChar, SS_NUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, SS_Number));
                            // Dependents uses the short overload, exactly as in the update path.
                            SqlHelper.AddWithValue(sqlCommand, "@Dependents", Dependents);
                            // One-letter codes are declared Char with length 1, as in the update
                            // path, so a value written by either statement is declared the same
                            // way.
                            SqlHelper.AddWithValue(sqlCommand, "@Marital", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Marital));
                            SqlHelper.AddWithValue(sqlCommand, "@Active", Active);
                            SqlHelper.AddWithValue(sqlCommand, "@Pay_Type", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Pay_Type));
                            SqlHelper.AddWithValue(sqlCommand, "@Tax_Type", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Tax_Type));
                            SqlHelper.AddWithValue(sqlCommand, "@Pay_Cycle", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Pay_Cycle));
                            // TaxOnPayToDate uses the same overload as in the update block, so its
                            // parameter type is inferred the same way in both paths.
                            SqlHelper.AddWithValue(sqlCommand, "@TaxOnPayToDate", TaxOnPayToDate);
                            // The Earnings amounts are all bound on insert, even when zero or
                            // unset, because every column in the INSERT list needs a matching
                            // parameter.
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings1", Earnings1);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings2", Earnings2);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings3", Earnings3);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings4", Earnings4);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings5", Earnings5);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings6", Earnings6);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings7", Earnings7);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings8", Earnings8);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings9", Earnings9);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings10", Earnings10);
                            // Earnings_Sub values are bound in order from 1 to 10, following the
                            // column order in the INSERT text.
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Sub1", Earnings_Sub1);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Sub2", Earnings_Sub2);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Sub3", Earnings_Sub3);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Sub4", Earnings_Sub4);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Sub5", Earnings_Sub5);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Sub6", Earnings_Sub6);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Sub7", Earnings_Sub7);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Sub8", Earnings_Sub8);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Sub9", Earnings_Sub9);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Sub10", Earnings_Sub10);
                            // The EarningsDesc values use the same numbered size constants as the
                            // update blocks.
                            SqlHelper.AddWithValue(sqlCommand, "@EarningsDesc1", SqlDbType.VarChar, EARNINGSDESC1_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsDesc1));
                            SqlHelper.AddWithValue(sqlCommand, "@EarningsDesc2", SqlDbType.VarChar, EARNINGSDESC2_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsDesc2));
                            SqlHelper.AddWithValue(sqlCommand, "@EarningsDesc3", SqlDbType.VarChar, EARNINGSDESC3_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsDesc3));
                            SqlHelper.AddWithValue(sqlCommand, "@EarningsDesc4", SqlDbType.VarChar, EARNINGSDESC4_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsDesc4));
                            SqlHelper.AddWithValue(sqlCommand, "@EarningsDesc5", SqlDbType.VarChar, EARNINGSDESC5_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsDesc5));
                            SqlHelper.AddWithValue(sqlCommand, "@EarningsDesc6", SqlDbType.VarChar, EARNINGSDESC6_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsDesc6));
                            SqlHelper.AddWithValue(sqlCommand, "@EarningsDesc7", SqlDbType.VarChar, EARNINGSDESC7_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsDesc7));
                            SqlHelper.AddWithValue(sqlCommand, "@EarningsDesc8", SqlDbType.VarChar, EARNINGSDESC8_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsDesc8));
                            SqlHelper.AddWithValue(sqlCommand, "@EarningsDesc9", SqlDbType.VarChar, EARNINGSDESC9_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsDesc9));
                            SqlHelper.AddWithValue(sqlCommand, "@EarningsDesc10", SqlDbType.VarChar, EARNINGSDESC10_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsDesc10));
                            // The EarningsAct values are bound with the same VarChar sizes and
                            // EvalSqlString arguments as in the update path.
                            SqlHelper.AddWithValue(sqlCommand, "@EarningsAct1", SqlDbType.VarChar, EARNINGSACT1_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsAct1));
                            SqlHelper.AddWithValue(sqlCommand, "@EarningsAct2", SqlDbType.VarChar, EARNINGSACT2_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsAct2));
                            SqlHelper.AddWithValue(sqlCommand, "@EarningsAct3", SqlDbType.VarChar, EARNINGSACT3_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsAct3));
                            SqlHelper.AddWithValue(sqlCommand, "@EarningsAct4", SqlDbType.VarChar, EARNINGSACT4_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsAct4));
                            SqlHelper.AddWithValue(sqlCommand, "@EarningsAct5", SqlDbType.VarChar, EARNINGSACT5_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsAct5));
                            SqlHelper.AddWithValue(sqlCommand, "@EarningsAct6", SqlDbType.VarChar, EARNINGSACT6_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsAct6));
                            SqlHelper.AddWithValue(sqlCommand, "@EarningsAct7", SqlDbType.VarChar, EARNINGSACT7_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsAct7));
                            SqlHelper.AddWithValue(sqlCommand, "@EarningsAct8", SqlDbType.VarChar, EARNINGSACT8_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsAct8));
                            SqlHelper.AddWithValue(sqlCommand, "@EarningsAct9", SqlDbType.VarChar, EARNINGSACT9_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsAct9));
                            SqlHelper.AddWithValue(sqlCommand, "@EarningsAct10", SqlDbType.VarChar, EARNINGSACT10_SIZE, AbstractBaseModel.EvalSqlString(false, true, EarningsAct10));
                            // The Earnings_Type codes are Char with length 1 here too.
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Type1", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Earnings_Type1));
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Type2", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Earnings_Type2));
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Type3", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Earnings_Type3));
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Type4", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Earnings_Type4));
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Type5", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Earnings_Type5));
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Type6", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Earnings_Type6));
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Type7", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Earnings_Type7));
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Type8", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Earnings_Type8));
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Type9", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Earnings_Type9));
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Type10", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Earnings_Type10));
                            // The Earnings_Exempt values use the short overload.
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Exempt1", Earnings_Exempt1);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Exempt2", Earnings_Exempt2);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Exempt3", Earnings_Exempt3);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Exempt4", Earnings_Exempt4);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Exempt5", Earnings_Exempt5);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Exempt6", Earnings_Exempt6);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Exempt7", Earnings_Exempt7);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Exempt8", Earnings_Exempt8);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Exempt9", Earnings_Exempt9);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Exempt10", Earnings_Exempt10);
                            // Hour_Rate and the gross figures that follow are written as the
                            // properties hold them; nothing is worked out here.
                            SqlHelper.AddWithValue(sqlCommand, "@Hour_Rate", Hour_Rate);
                            SqlHelper.AddWithValue(sqlCommand, "@EarnInState1", EarnInState1);
                            SqlHelper.AddWithValue(sqlCommand, "@EarnInState2", EarnInState2);
                            SqlHelper.AddWithValue(sqlCommand, "@Gross_Amt", Gross_Amt);
                            SqlHelper.AddWithValue(sqlCommand, "@Fed_Gross", Fed_Gross);
                            SqlHelper.AddWithValue(sqlCommand, "@Fica_Gross", Fica_Gross);
                            SqlHelper.AddWithValue(sqlCommand, "@TotalStateGross", TotalStateGross);
                            // Unused1 keeps false as the first EvalSqlString argument here, as in
                            // the update path.
                            SqlHelper.AddWithValue(sqlCommand, "@Unused1", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(false, true, Unused1));
                            SqlHelper.AddWithValue(sqlCommand, "@Local_Gross", Local_Gross);
                            SqlHelper.AddWithValue(sqlCommand, "@Net_Amt", Net_Amt);
                            // The Misc amounts are bound one per slot.
                            SqlHelper.AddWithValue(sqlCommand, "@Misc1", Misc1);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc2", Misc2);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc3", Misc3);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc4", Misc4);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc5", Misc5);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc6", Misc6);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc7", Misc7);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc8", Misc8);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc9", Misc9);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc10", Misc10);
                            // The Misc_Desc values use the numbered size constants, as in the
                            // update path.
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Desc1", SqlDbType.VarChar, MISC_DESC1_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Desc1));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Desc2", SqlDbType.VarChar, MISC_DESC2_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Desc2));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Desc3", SqlDbType.VarChar, MISC_DESC3_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Desc3));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Desc4", SqlDbType.VarChar, MISC_DESC4_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Desc4));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Desc5", SqlDbType.VarChar, MISC_DESC5_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Desc5));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Desc6", SqlDbType.VarChar, MISC_DESC6_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Desc6));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Desc7", SqlDbType.VarChar, MISC_DESC7_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Desc7));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Desc8", SqlDbType.VarChar, MISC_DESC8_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Desc8));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Desc9", SqlDbType.VarChar, MISC_DESC9_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Desc9));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Desc10", SqlDbType.VarChar, MISC_DESC10_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Desc10));
                            // The Misc_Code values are VarChar with their own size constants.
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Code1", SqlDbType.VarChar, MISC_CODE1_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Code1));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Code2", SqlDbType.VarChar, MISC_CODE2_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Code2));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Code3", SqlDbType.VarChar, MISC_CODE3_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Code3));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Code4", SqlDbType.VarChar, MISC_CODE4_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Code4));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Code5", SqlDbType.VarChar, MISC_CODE5_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Code5));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Code6", SqlDbType.VarChar, MISC_CODE6_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Code6));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Code7", SqlDbType.VarChar, MISC_CODE7_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Code7));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Code8", SqlDbType.VarChar, MISC_CODE8_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Code8));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Code9", SqlDbType.VarChar, MISC_CODE9_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Code9));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Code10", SqlDbType.VarChar, MISC_CODE10_SIZE, AbstractBaseModel.EvalSqlString(false, true, Misc_Code10));
                            // The Misc_Sub values use the short overload.
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Sub1", Misc_Sub1);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Sub2", Misc_Sub2);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Sub3", Misc_Sub3);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Sub4", Misc_Sub4);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Sub5", Misc_Sub5);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Sub6", Misc_Sub6);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Sub7", Misc_Sub7);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Sub8", Misc_Sub8);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Sub9", Misc_Sub9);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Sub10", Misc_Sub10);
                            // The Misc_Type codes are Char with length 1.
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Type1", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Misc_Type1));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Type2", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Misc_Type2));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Type3", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Misc_Type3));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Type4", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Misc_Type4));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Type5", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Misc_Type5));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Type6", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Misc_Type6));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Type7", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Misc_Type7));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Type8", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Misc_Type8));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Type9", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Misc_Type9));
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Type10", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Misc_Type10));
                            // The Misc_Exempt values use the short overload.
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Exempt1", Misc_Exempt1);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Exempt2", Misc_Exempt2);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Exempt3", Misc_Exempt3);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Exempt4", Misc_Exempt4);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Exempt5", Misc_Exempt5);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Exempt6", Misc_Exempt6);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Exempt7", Misc_Exempt7);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Exempt8", Misc_Exempt8);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Exempt9", Misc_Exempt9);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Exempt10", Misc_Exempt10);
                            // Comp_Code uses COMP_CODE_SIZE, as in the update path.
                            SqlHelper.AddWithValue(sqlCommand, "@Comp_Code", SqlDbType.VarChar, COMP_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Comp_Code));
                            SqlHelper.AddWithValue(sqlCommand, "@Local_Tax", Local_Tax);
                            SqlHelper.AddWithValue(sqlCommand, "@TotalSWH", TotalSWH);
                            // Unused2 passes true as the first EvalSqlString argument, matching
                            // the update path.
                            SqlHelper.AddWithValue(sqlCommand, "@Unused2", SqlDbType.Char, 8, AbstractBaseModel.EvalSqlString(true, true, Unused2));
                            // The year-to-date and tax values are bound as given, with no totals
                            // worked out here.
                            SqlHelper.AddWithValue(sqlCommand, "@YTD_SWH1", YTD_SWH1);
                            SqlHelper.AddWithValue(sqlCommand, "@YTD_SWH2", YTD_SWH2);
                            SqlHelper.AddWithValue(sqlCommand, "@FWH_Tax", FWH_Tax);
                            SqlHelper.AddWithValue(sqlCommand, "@LWH_Tax", LWH_Tax);
                            SqlHelper.AddWithValue(sqlCommand, "@YTD_FWH", YTD_FWH);
                            SqlHelper.AddWithValue(sqlCommand, "@YTD_LWH", YTD_LWH);
                            SqlHelper.AddWithValue(sqlCommand, "@YTD_Net", YTD_Net);
                            SqlHelper.AddWithValue(sqlCommand, "@YTD_Sta_Gross1", YTD_Sta_Gross1);
                            SqlHelper.AddWithValue(sqlCommand, "@YTD_Sta_Gross2", YTD_Sta_Gross2);
                            SqlHelper.AddWithValue(sqlCommand, "@YTD_Gross", YTD_Gross);
                            SqlHelper.AddWithValue(sqlCommand, "@YTD_Fed_Gross", YTD_Fed_Gross);
                            SqlHelper.AddWithValue(sqlCommand, "@YTD_Fica_Gross", YTD_Fica_Gross);
                            SqlHelper.AddWithValue(sqlCommand, "@YTD_Local_Gross", YTD_Local_Gross);
                            SqlHelper.AddWithValue(sqlCommand, "@Local_Rate", Local_Rate);
                            // The PercAct values are VarChar with numbered size constants.
                            SqlHelper.AddWithValue(sqlCommand, "@PercAct1", SqlDbType.VarChar, PERCACT1_SIZE, AbstractBaseModel.EvalSqlString(false, true, PercAct1));
                            SqlHelper.AddWithValue(sqlCommand, "@PercAct2", SqlDbType.VarChar, PERCACT2_SIZE, AbstractBaseModel.EvalSqlString(false, true, PercAct2));
                            SqlHelper.AddWithValue(sqlCommand, "@PercAct3", SqlDbType.VarChar, PERCACT3_SIZE, AbstractBaseModel.EvalSqlString(false, true, PercAct3));
                            SqlHelper.AddWithValue(sqlCommand, "@PercAct4", SqlDbType.VarChar, PERCACT4_SIZE, AbstractBaseModel.EvalSqlString(false, true, PercAct4));
                            SqlHelper.AddWithValue(sqlCommand, "@PercAct5", SqlDbType.VarChar, PERCACT5_SIZE, AbstractBaseModel.EvalSqlString(false, true, PercAct5));
                            SqlHelper.AddWithValue(sqlCommand, "@PercAct6", SqlDbType.VarChar, PERCACT6_SIZE, AbstractBaseModel.EvalSqlString(false, true, PercAct6));
                            SqlHelper.AddWithValue(sqlCommand, "@PercAct7", SqlDbType.VarChar, PERCACT7_SIZE, AbstractBaseModel.EvalSqlString(false, true, PercAct7));
                            SqlHelper.AddWithValue(sqlCommand, "@PercAct8", SqlDbType.VarChar, PERCACT8_SIZE, AbstractBaseModel.EvalSqlString(false, true, PercAct8));
                            SqlHelper.AddWithValue(sqlCommand, "@PercAct9", SqlDbType.VarChar, PERCACT9_SIZE, AbstractBaseModel.EvalSqlString(false, true, PercAct9));
                            SqlHelper.AddWithValue(sqlCommand, "@PercAct10", SqlDbType.VarChar, PERCACT10_SIZE, AbstractBaseModel.EvalSqlString(false, true, PercAct10));
                            // The PercTaxes and YTD_PercTaxes values follow, one parameter per
                            // column.
                            SqlHelper.AddWithValue(sqlCommand, "@PercTaxes1", PercTaxes1);
                            SqlHelper.AddWithValue(sqlCommand, "@PercTaxes2", PercTaxes2);
                            SqlHelper.AddWithValue(sqlCommand, "@PercTaxes3", PercTaxes3);
                            SqlHelper.AddWithValue(sqlCommand, "@PercTaxes4", PercTaxes4);
                            SqlHelper.AddWithValue(sqlCommand, "@PercTaxes5", PercTaxes5);
                            SqlHelper.AddWithValue(sqlCommand, "@PercTaxes6", PercTaxes6);
                            SqlHelper.AddWithValue(sqlCommand, "@PercTaxes7", PercTaxes7);
                            SqlHelper.AddWithValue(sqlCommand, "@PercTaxes8", PercTaxes8);
                            SqlHelper.AddWithValue(sqlCommand, "@PercTaxes9", PercTaxes9);
                            SqlHelper.AddWithValue(sqlCommand, "@PercTaxes10", PercTaxes10);
                            SqlHelper.AddWithValue(sqlCommand, "@YTD_PercTaxes1", YTD_PercTaxes1);
                            SqlHelper.AddWithValue(sqlCommand, "@YTD_PercTaxes2", YTD_PercTaxes2);
                            SqlHelper.AddWithValue(sqlCommand, "@YTD_PercTaxes3", YTD_PercTaxes3);
                            SqlHelper.AddWithValue(sqlCommand, "@YTD_PercTaxes4", YTD_PercTaxes4);
                            SqlHelper.AddWithValue(sqlCommand, "@YTD_PercTaxes5", YTD_PercTaxes5);
                            SqlHelper.AddWithValue(sqlCommand, "@YTD_PercTaxes6", YTD_PercTaxes6);
                            SqlHelper.AddWithValue(sqlCommand, "@YTD_PercTaxes7", YTD_PercTaxes7);
                            SqlHelper.AddWithValue(sqlCommand, "@YTD_PercTaxes8", YTD_PercTaxes8);
                            SqlHelper.AddWithValue(sqlCommand, "@YTD_PercTaxes9", YTD_PercTaxes9);
                            SqlHelper.AddWithValue(sqlCommand, "@YTD_PercTaxes10", YTD_PercTaxes10);
                            // The date values use the short overload, as in the update path.
                            SqlHelper.AddWithValue(sqlCommand, "@PayDate", PayDate);
                            SqlHelper.AddWithValue(sqlCommand, "@LastPayDate", LastPayDate);
                            SqlHelper.AddWithValue(sqlCommand, "@LastPayRaise", LastPayRaise);
                            SqlHelper.AddWithValue(sqlCommand, "@HireDate", HireDate);
                            // StateHire1 and StateHire2 are VarChar with their own size constants.
                            SqlHelper.AddWithValue(sqlCommand, "@StateHire1", SqlDbType.VarChar, STATEHIRE1_SIZE, AbstractBaseModel.EvalSqlString(false, true, StateHire1));
                            SqlHelper.AddWithValue(sqlCommand, "@StateHire2", SqlDbType.VarChar, STATEHIRE2_SIZE, AbstractBaseModel.EvalSqlString(false, true, StateHire2));
                            SqlHelper.AddWithValue(sqlCommand, "@Chk_Num", SqlDbType.VarChar, CHK_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Chk_Num));
                            SqlHelper.AddWithValue(sqlCommand, "@Telephone", SqlDbType.VarChar, TELEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Telephone));
                            // The leave and remaining-leave values are bound here.
                            // @Rem_Vacation_Tim keeps the exact spelling used in the INSERT text.
                            SqlHelper.AddWithValue(sqlCommand, "@Sick_Time", Sick_Time);
                            SqlHelper.AddWithValue(sqlCommand, "@Vacation_Time", Vacation_Time);
                            SqlHelper.AddWithValue(sqlCommand, "@Holiday_Time", Holiday_Time);
                            SqlHelper.AddWithValue(sqlCommand, "@Other_Leave", Other_Leave);
                            SqlHelper.AddWithValue(sqlCommand, "@Rem_Sick_Time", Rem_Sick_Time);
                            SqlHelper.AddWithValue(sqlCommand, "@Rem_Vacation_Tim", Rem_Vacation_Tim);
                            SqlHelper.AddWithValue(sqlCommand, "@Rem_Holiday_Time", Rem_Holiday_Time);
                            SqlHelper.AddWithValue(sqlCommand, "@Rem_Other_Leave", Rem_Other_Leave);
                            // The State_Subst values are VarChar; the state rates, methods,
                            // dependents and exemptions that follow use the short overload.
                            SqlHelper.AddWithValue(sqlCommand, "@State_Subst1", SqlDbType.VarChar, STATE_SUBST1_SIZE, AbstractBaseModel.EvalSqlString(false, true, State_Subst1));
                            SqlHelper.AddWithValue(sqlCommand, "@State_Subst2", SqlDbType.VarChar, STATE_SUBST2_SIZE, AbstractBaseModel.EvalSqlString(false, true, State_Subst2));
                            SqlHelper.AddWithValue(sqlCommand, "@State_Rate1", State_Rate1);
                            SqlHelper.AddWithValue(sqlCommand, "@State_Rate2", State_Rate2);
                            SqlHelper.AddWithValue(sqlCommand, "@State_Method1", State_Method1);
                            SqlHelper.AddWithValue(sqlCommand, "@State_Method2", State_Method2);
                            // The parameters are added in the same interleaved order as the update
                            // blocks. Binding is by name, so this order is only for readability.
                            SqlHelper.AddWithValue(sqlCommand, "@State_Dependents1", State_Dependents1);
                            SqlHelper.AddWithValue(sqlCommand, "@Sta_Exempt1", Sta_Exempt1);
                            SqlHelper.AddWithValue(sqlCommand, "@State_Dependents2", State_Dependents2);
                            SqlHelper.AddWithValue(sqlCommand, "@Sta_Exempt2", Sta_Exempt2);
                            // The PD values mix VarChar descriptions and acts, Char codes for
                            // cycle and gross-to-use, and short-overload numbers, as in the update
                            // path.
                            SqlHelper.AddWithValue(sqlCommand, "@PD_Desc1", SqlDbType.VarChar, PD_DESC1_SIZE, AbstractBaseModel.EvalSqlString(false, true, PD_Desc1));
                            SqlHelper.AddWithValue(sqlCommand, "@PD_Desc2", SqlDbType.VarChar, PD_DESC2_SIZE, AbstractBaseModel.EvalSqlString(false, true, PD_Desc2));
                            SqlHelper.AddWithValue(sqlCommand, "@PD_Rate1", PD_Rate1);
                            SqlHelper.AddWithValue(sqlCommand, "@PD_Rate2", PD_Rate2);
                            SqlHelper.AddWithValue(sqlCommand, "@PD_Limit1", PD_Limit1);
                            SqlHelper.AddWithValue(sqlCommand, "@PD_Limit2", PD_Limit2);
                            SqlHelper.AddWithValue(sqlCommand, "@PD_Cycle1", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, PD_Cycle1));
                            SqlHelper.AddWithValue(sqlCommand, "@PD_Cycle2", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, PD_Cycle2));
                            SqlHelper.AddWithValue(sqlCommand, "@PD_Act1", SqlDbType.VarChar, PD_ACT1_SIZE, AbstractBaseModel.EvalSqlString(false, true, PD_Act1));
                            SqlHelper.AddWithValue(sqlCommand, "@PD_Act2", SqlDbType.VarChar, PD_ACT2_SIZE, AbstractBaseModel.EvalSqlString(false, true, PD_Act2));
                            SqlHelper.AddWithValue(sqlCommand, "@PD_GrossToUse1", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, PD_GrossToUse1));
                            SqlHelper.AddWithValue(sqlCommand, "@PD_GrossToUse2", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, PD_GrossToUse2));
                            SqlHelper.AddWithValue(sqlCommand, "@PD_Exempt1", PD_Exempt1);
                            SqlHelper.AddWithValue(sqlCommand, "@PD_Exempt2", PD_Exempt2);
                            // Union_ binds under its underscored name, matching "@Union_" in the
                            // VALUES list.
                            SqlHelper.AddWithValue(sqlCommand, "@Union_", Union_);
                            SqlHelper.AddWithValue(sqlCommand, "@ShowInstaller", ShowInstaller);
                            SqlHelper.AddWithValue(sqlCommand, "@ShowScheduler", ShowScheduler);
                            SqlHelper.AddWithValue(sqlCommand, "@Cleaning", Cleaning);
                            SqlHelper.AddWithValue(sqlCommand, "@Apprentice", Apprentice);
                            SqlHelper.AddWithValue(sqlCommand, "@CommissionPerc", CommissionPerc);
                            SqlHelper.AddWithValue(sqlCommand, "@EquipRentalPerc", EquipRentalPerc);
                            SqlHelper.AddWithValue(sqlCommand, "@Provider2HR", Provider2HR);
                            // Mp2_UserName uses MP2_USERNAME_SIZE.
                            SqlHelper.AddWithValue(sqlCommand, "@Mp2_UserName", SqlDbType.VarChar, MP2_USERNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Mp2_UserName));
                            // Same call as in the update path, so a new row and an updated row
                            // hold the value in the same form.
                            SqlHelper.AddWithValue(sqlCommand, "@Mp2_Password", SqlDbType.VarChar, MP2_PASSWORD_SIZE, AbstractBaseModel.EvalSqlString(false, true, Mp2_Password));
                            SqlHelper.AddWithValue(sqlCommand, "@AutoPay", AutoPay);
                            SqlHelper.AddWithValue(sqlCommand, "@Sex", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Sex));
                            SqlHelper.AddWithValue(sqlCommand, "@EthnicitySeqNum", EthnicitySeqNum);
                            SqlHelper.AddWithValue(sqlCommand, "@JobCatSeqNum", JobCatSeqNum);
                            // The Earnings_Store and Misc_Store families are bound in order from 1
                            // to 10.
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Store1", Earnings_Store1);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Store2", Earnings_Store2);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Store3", Earnings_Store3);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Store4", Earnings_Store4);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Store5", Earnings_Store5);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Store6", Earnings_Store6);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Store7", Earnings_Store7);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Store8", Earnings_Store8);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Store9", Earnings_Store9);
                            SqlHelper.AddWithValue(sqlCommand, "@Earnings_Store10", Earnings_Store10);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Store1", Misc_Store1);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Store2", Misc_Store2);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Store3", Misc_Store3);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Store4", Misc_Store4);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Store5", Misc_Store5);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Store6", Misc_Store6);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Store7", Misc_Store7);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Store8", Misc_Store8);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Store9", Misc_Store9);
                            SqlHelper.AddWithValue(sqlCommand, "@Misc_Store10", Misc_Store10);
                            // WorkerID is bound as an ordinary value and has no part in choosing
                            // the row's identity.
                            SqlHelper.AddWithValue(sqlCommand, "@WorkerID", WorkerID);
                            SqlHelper.AddWithValue(sqlCommand, "@Sta_Gross1", Sta_Gross1);
                            SqlHelper.AddWithValue(sqlCommand, "@Sta_Gross2", Sta_Gross2);
                            SqlHelper.AddWithValue(sqlCommand, "@SWH_Tax1", SWH_Tax1);
                            SqlHelper.AddWithValue(sqlCommand, "@SWH_Tax2", SWH_Tax2);
                            SqlHelper.AddWithValue(sqlCommand, "@DoNotPay", DoNotPay);
                            SqlHelper.AddWithValue(sqlCommand, "@DoNotAccrue", DoNotAccrue);
                            SqlHelper.AddWithValue(sqlCommand, "@ContributionPercent", ContributionPercent);
                            SqlHelper.AddWithValue(sqlCommand, "@EmployerContribution", EmployerContribution);
                            SqlHelper.AddWithValue(sqlCommand, "@EmployerVoluntary", EmployerVoluntary);
                            SqlHelper.AddWithValue(sqlCommand, "@ESCTRate", ESCTRate);
                            SqlHelper.AddWithValue(sqlCommand, "@ESCTTax", ESCTTax);
                            SqlHelper.AddWithValue(sqlCommand, "@SavingsAmount", SavingsAmount);
                            SqlHelper.AddWithValue(sqlCommand, "@SupplSeqNum", SupplSeqNum);
                            // EMail uses EMAIL_SIZE. EmailStub, next, uses the short overload.
                            SqlHelper.AddWithValue(sqlCommand, "@EMail", SqlDbType.VarChar, EMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, true, EMail));
                            SqlHelper.AddWithValue(sqlCommand, "@EmailStub", EmailStub);
                            // EmployeeType is Char with length 1.
                            SqlHelper.AddWithValue(sqlCommand, "@EmployeeType", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, EmployeeType));
                            SqlHelper.AddWithValue(sqlCommand, "@BatchPTOUpdate", BatchPTOUpdate);
                            SqlHelper.AddWithValue(sqlCommand, "@PTO_Year", PTO_Year);
                            SqlHelper.AddWithValue(sqlCommand, "@SickUpdated", SickUpdated);
                            SqlHelper.AddWithValue(sqlCommand, "@VacationUpdated", VacationUpdated);
                            SqlHelper.AddWithValue(sqlCommand, "@HolidayUpdated", HolidayUpdated);
                            SqlHelper.AddWithValue(sqlCommand, "@OtherUpdated", OtherUpdated);
                            // ACA_All and the twelve month columns are bound one to one, including
                            // "@ACA_Sept".
                            SqlHelper.AddWithValue(sqlCommand, "@ACA_All", ACA_All);
                            SqlHelper.AddWithValue(sqlCommand, "@ACA_Jan", ACA_Jan);
                            SqlHelper.AddWithValue(sqlCommand, "@ACA_Feb", ACA_Feb);
                            SqlHelper.AddWithValue(sqlCommand, "@ACA_Mar", ACA_Mar);
                            SqlHelper.AddWithValue(sqlCommand, "@ACA_Apr", ACA_Apr);
                            SqlHelper.AddWithValue(sqlCommand, "@ACA_May", ACA_May);
                            SqlHelper.AddWithValue(sqlCommand, "@ACA_Jun", ACA_Jun);
                            SqlHelper.AddWithValue(sqlCommand, "@ACA_Jul", ACA_Jul);
                            SqlHelper.AddWithValue(sqlCommand, "@ACA_Aug", ACA_Aug);
                            SqlHelper.AddWithValue(sqlCommand, "@ACA_Sept", ACA_Sept);
                            SqlHelper.AddWithValue(sqlCommand, "@ACA_Oct", ACA_Oct);
                            SqlHelper.AddWithValue(sqlCommand, "@ACA_Nov", ACA_Nov);
                            SqlHelper.AddWithValue(sqlCommand, "@ACA_Dec", ACA_Dec);
                            // The accrual and post-count values follow the INSERT column order.
                            SqlHelper.AddWithValue(sqlCommand, "@SickAccrual", SickAccrual);
                            SqlHelper.AddWithValue(sqlCommand, "@VacationAccrual", VacationAccrual);
                            SqlHelper.AddWithValue(sqlCommand, "@HolidayAccrual", HolidayAccrual);
                            SqlHelper.AddWithValue(sqlCommand, "@OtherAccrual", OtherAccrual);
                            SqlHelper.AddWithValue(sqlCommand, "@OtherPostCount", OtherPostCount);
                            SqlHelper.AddWithValue(sqlCommand, "@SickPostCount", SickPostCount);
                            SqlHelper.AddWithValue(sqlCommand, "@VacationPostCount", VacationPostCount);
                            SqlHelper.AddWithValue(sqlCommand, "@HolidayPostCount", HolidayPostCount);
                            SqlHelper.AddWithValue(sqlCommand, "@GSTCalc", GSTCalc);
                            // MobileTele passes true as the first EvalSqlString argument, matching
                            // the update path.
                            SqlHelper.AddWithValue(sqlCommand, "@MobileTele", SqlDbType.VarChar, MOBILETELE_SIZE, AbstractBaseModel.EvalSqlString(true, true, MobileTele));
                            SqlHelper.AddWithValue(sqlCommand, "@SalaryHours", SalaryHours);
                            // This call matches the update path's BusinessName call exactly, as
                            // its comment there requires.
                            SqlHelper.AddWithValue(sqlCommand, "@BusinessName", SqlDbType.VarChar, BUSINESSNAME_SIZE, AbstractBaseModel.EvalSqlString(true, true, BusinessName));
                            // Allowances and the W4 values close the parameter list, ending with
                            // @W4ClaimDependents, the last placeholder in VALUES.
                            SqlHelper.AddWithValue(sqlCommand, "@Allowances", Allowances);
                            SqlHelper.AddWithValue(sqlCommand, "@W4Step2C", W4Step2C);
                            SqlHelper.AddWithValue(sqlCommand, "@W4OtherIncome", W4OtherIncome);
                            SqlHelper.AddWithValue(sqlCommand, "@W4Deductions", W4Deductions);
                            SqlHelper.AddWithValue(sqlCommand, "@W4Year", W4Year);
                            // After this call every placeholder in the INSERT text has a
                            // parameter, so the statement can run.
                            SqlHelper.AddWithValue(sqlCommand, "@W4ClaimDependents", W4ClaimDependents);
                            // This helper runs the INSERT and returns the new row's identity in
                            // rtn.Identity along with any error. No concurrency check applies,
                            // because the row did not exist before.
                            SqlResponse rtn = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
                            // The result is recorded under "Save" whether it succeeded or failed,
                            // as in the update path.
                            operationResponseList.AddResult("Save", rtn);
                            // The identity is read only when the insert succeeded. After a failure
                            // SeqNum keeps its earlier value.
                            if (!rtn.IsError)
                            {
                                // SeqNum is set before Refresh is called. In the other order,
                                // Refresh would run while SeqNum still held its value from before
                                // the insert.
                                this.SeqNum = rtn.Identity;
                                // Refresh runs only after a successful insert, with the new SeqNum
                                // already in place.
                                Refresh();
                            }
                            // PostSave follows the insert attempt whether it succeeded or not, but
                            // only when the list had no errors before the SQL step.
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // The exception is logged before it is recorded, so the log holds it even if the
                // caller ignores the returned list.
                LOG.Error(err);
                // The list is null only when the exception came before either branch created it.
                // ExistsInDatabase is read again here to choose the operation label for this
                // fallback list.
                if (operationResponseList == null) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // The exception itself becomes the "Save" result, so callers see a failed save in
                // the list instead of a thrown exception.
                operationResponseList.AddResult("Save", err);
            }

            // The list returned here holds the outcome of PreSave, validation, the SQL step and
            // PostSave, or the recorded exception.
            return operationResponseList;
        }
    }
    #endregion
}
