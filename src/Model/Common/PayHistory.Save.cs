/*
 * Writes one PayHistory object to the [dbo].[PayHistory] table, using an UPDATE when
 * ExistsInDatabase is true and an INSERT otherwise. Both paths run in the same order: create an
 * OperationResponseList, call PreSave, validate unless skipValidation is set, and, if the list
 * shows no error, run the SQL, record its result under "Save" and call PostSave. The UPDATE names
 * only the columns whose property differs from its backing field, and it matches the row by SysID
 * and LastChangedDateTime. The INSERT names its full column list and takes SysID from the returned
 * identity. A successful write is followed by Refresh, and exceptions are logged and added to the
 * returned list.
 */
using Zenlavo.Utility;
using System;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    public partial class PayHistory : AbstractModel
    {
        /// <summary>
        /// Reports the outcome through the returned OperationResponseList instead of throwing,
        /// because exceptions raised inside are caught at the end and added to that list. When
        /// skipValidation is left at false, the object's validator runs before the write. Passing
        /// true skips only that check: PreSave still runs, and the list's IsError is still read
        /// before any SQL is sent. This method assigns no backing field, and it calls Refresh only
        /// after a successful write. So after a failure the object keeps the values the caller set,
        /// and the same changes are still pending for a later Save.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until one of the two branches creates it. The catch block tests for null
            // to tell whether the failure came before any list existed, and builds one itself in
            // that case so that the caller still receives the exception.
            OperationResponseList operationResponseList = null;

            // Declared outside the branches but assigned only when validation runs. On the
            // skipValidation path it stays null and nothing reads it.
            Zenlavo.Model.Validation.IDataValidator dataValidator = null;

            try
            {
                // The command comes from DbLogon.SqlCommand, and this using block disposes it when
                // control leaves, whether by the normal path or by an exception caught below. Both
                // branches write their statement text and parameters into this one command. Only
                // one branch runs per call, so the command carries exactly one statement, and its
                // parameter collection holds only the names that statement uses.
                using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // Picks the statement for this call. A row the object already has is changed
                    // in place by an UPDATE keyed on SysID. A new object is written with an
                    // INSERT, and the database assigns its SysID, which is read back afterwards.
                    // Apart from the SQL, both branches repeat the same sequence: PreSave,
                    // validation, write, result recording and PostSave. A change to that sequence
                    // has to be made in both branches to keep updates and inserts alike.
                    if (this.ExistsInDatabase)
                    {
                        // The list is created before PreSave and validation because PreSave
                        // receives it as an argument and the validation result is stored on it. It
                        // is tagged with ModelOperation.Update and with the skipValidation flag so
                        // that anyone reading the outcome knows which path ran.
                        operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation and before any property is compared with
                        // its backing field. Any value it changes on this object is therefore
                        // validated. If the changed value differs from its backing field, it is
                        // also included in the SET list built below.
                        PreSave(operationResponseList, skipValidation);
                        // When skipValidation is true this block is skipped, so the list's
                        // Validation keeps whatever the constructor gave it, and only IsError
                        // decides whether the write goes ahead.
                        if (!skipValidation)
                        {
                            dataValidator = this.GetDataValidator();
                            // Passes ModelOperation.Update so the validator checks the object as a
                            // change to an existing row; the insert branch passes Insert instead.
                            // The result is stored on the list, and the IsError check that follows
                            // decides whether any SQL is built at all.
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        // When the list reports an error, no SQL is built or sent and PostSave is
                        // not called. The list is returned holding what PreSave and validation
                        // recorded, so callers see why nothing was written.
                        if (!operationResponseList.IsError)
                        {
                            // The first flag controls the comma between SET assignments. The first
                            // changed column is appended without a leading comma and each later
                            // one with a comma, because every block sets first to false after
                            // appending. The text therefore never reads "SET ," and never ends
                            // with a trailing comma.
                            Boolean first = true;
                            // Becomes true as soon as any column is found changed. If it is still
                            // false after the last check, the statement built here is never
                            // executed, so saving an unchanged object costs no database round trip
                            // and adds no "Save" result.
                            Boolean saveNeeded = false;

                            // Column assignments are appended to this text one at a time, and the
                            // WHERE clause is added after the last check. The order of the checks
                            // only decides the order of the assignments, which does not affect
                            // what the UPDATE stores, since each column is named at most once.
                            cmd.CommandText = "UPDATE [dbo].[PayHistory] SET ";
                            // Each check compares the current property with its backing field, and
                            // only a difference puts the column into the SET list. Columns that
                            // are equal are left out entirely, so they keep whatever value the row
                            // holds in the table, even if some other process changed that value
                            // after this object was loaded.
                            if (this.SeqNum != _seqNum)
                            {
                                // Worked example: suppose SeqNum and LastName are the only
                                // changes. This block runs while first is true and appends
                                // "[SeqNum]=@SeqNum". The LastName block then appends
                                // ",[LastName]=@LastName". Before the WHERE part, the text reads
                                // "UPDATE [dbo].[PayHistory] SET
                                // [SeqNum]=@SeqNum,[LastName]=@LastName".
                                cmd.CommandText += (first ? "" : ",") + "[SeqNum]=@SeqNum";
                                  // Columns bound this way use the helper overload that takes the
                                  // value alone, with no SqlDbType or size stated. The text
                                  // columns further on use the overload that names both a type and
                                  // a size, so the two kinds of column are bound differently in
                                  // both branches.
                                  SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                                saveNeeded = true;
                                first = false;
                            }
                            // Text properties pass through EvalSqlString with the same two flags
                            // here and in the insert branch, so a value stored by an update and
                            // the same value stored by an insert are converted the same way.
                            // Changing the flags in only one branch would make the two paths store
                            // the same input differently.
                            if (this.FirstName != _firstName)
                            {
                                // If FirstName is the first changed column, first is still true
                                // and the text gains "[FirstName]=@FirstName" with no comma. If
                                // SeqNum also changed, the earlier block has already cleared
                                // first, and this append becomes ",[FirstName]=@FirstName".
                                cmd.CommandText += (first ? "" : ",") + "[FirstName]=@FirstName";
                                  // String columns are sent with an explicit type and size that
                                  // must match the table definition: VarChar 25 for names, 11, 6
                                  // and 12 for other text, and Char 1 or 4 for single codes.
                                  // Changing a column's size in the table needs the same change in
                                  // its *_SIZE constant, or, for the Char codes, here and in the
                                  // insert branch.
                                  SqlHelper.AddWithValue(cmd, "@FirstName", SqlDbType.VarChar, FIRSTNAME_SIZE, EvalSqlString(false, true, this.FirstName));
                                saveNeeded = true;
                                first = false;
                            }
                            // Parameter names must stay distinct within one command, and that
                            // includes @SysID and @LastChangedDateTime, which are added after the
                            // SET list. Each column here uses its own name as the parameter name,
                            // which keeps the names apart and makes the SET text easy to check
                            // against the parameter list.
                            if (this.LastName != _lastName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[LastName]=@LastName";
                                  SqlHelper.AddWithValue(cmd, "@LastName", SqlDbType.VarChar, LASTNAME_SIZE, EvalSqlString(false, true, this.LastName));
                                saveNeeded = true;
                                first = false;
                            }
                            // For text values, C# compares null and an empty string as different.
                            // A property set to "" while its backing field holds null is therefore
                            // sent as a change. A property that is null while its backing field is
                            // also null sends nothing.
                            if (this.SS_Number != _sS_Number)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SS_Number]=@SS_Number";
                                  SqlHelper.AddWithValue(cmd, "@SS_Number", SqlDbType.VarChar, SS_NUMBER_SIZE, EvalSqlString(false, true, this.SS_Number));
                                saveNeeded = true;
                                first = false;
                            }
                            // C# string inequality is ordinal and case-sensitive. Changing this
                            // code from "a" to "A" therefore counts as a change, and the column is
                            // sent, even if the table's collation would treat the two as equal.
                            if (this.Tax_Type != _tax_Type)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Tax_Type]=@Tax_Type";
                                  SqlHelper.AddWithValue(cmd, "@Tax_Type", SqlDbType.Char, 1, EvalSqlString(false, true, this.Tax_Type));
                                saveNeeded = true;
                                first = false;
                            }
                            // A column name written here must exist in the table. If a column were
                            // dropped from the table while its check stayed here, the UPDATE would
                            // fail only on saves where that property changed. The insert branch,
                            // which names every column, would fail on each insert.
                            if (this.PayDate != _payDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PayDate]=@PayDate";
                                  SqlHelper.AddWithValue(cmd, "@PayDate", this.PayDate);
                                saveNeeded = true;
                                first = false;
                            }
                            // One parameter is added per changed column, so the parameter count
                            // follows the SET list. Worked example: with three changed columns and
                            // a non-null LastChangedDateTime, the command ends up with five
                            // parameters: three for the assignments, plus @SysID and
                            // @LastChangedDateTime.
                            if (this.Chk_Num != _chk_Num)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Chk_Num]=@Chk_Num";
                                  SqlHelper.AddWithValue(cmd, "@Chk_Num", SqlDbType.VarChar, CHK_NUM_SIZE, EvalSqlString(false, true, this.Chk_Num));
                                saveNeeded = true;
                                first = false;
                            }
                            // None of these checks covers SysID or LastChangedDateTime. The UPDATE
                            // therefore never writes the key or the timestamp in its SET list, and
                            // both appear only in the WHERE clause built after the last check.
                            if (this.Pay_Type != _pay_Type)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Pay_Type]=@Pay_Type";
                                  SqlHelper.AddWithValue(cmd, "@Pay_Type", SqlDbType.Char, 1, EvalSqlString(false, true, this.Pay_Type));
                                saveNeeded = true;
                                first = false;
                            }
                            // The ten numbered Earnings columns are checked one by one. Worked
                            // example: if only Earnings3 and Earnings7 change and no earlier
                            // column did, the text gains
                            // "[Earnings3]=@Earnings3,[Earnings7]=@Earnings7", and the other eight
                            // numbered columns keep the values already stored in the row.
                            if (this.Earnings1 != _earnings1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings1]=@Earnings1";
                                  // Bound by value alone, like the other numbered amounts in this
                                  // group, so no size constant applies to these columns in either
                                  // branch.
                                  SqlHelper.AddWithValue(cmd, "@Earnings1", this.Earnings1);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings2 != _earnings2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings2]=@Earnings2";
                                  SqlHelper.AddWithValue(cmd, "@Earnings2", this.Earnings2);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings3 != _earnings3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings3]=@Earnings3";
                                  SqlHelper.AddWithValue(cmd, "@Earnings3", this.Earnings3);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings4 != _earnings4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings4]=@Earnings4";
                                  SqlHelper.AddWithValue(cmd, "@Earnings4", this.Earnings4);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings5 != _earnings5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings5]=@Earnings5";
                                  SqlHelper.AddWithValue(cmd, "@Earnings5", this.Earnings5);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings6 != _earnings6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings6]=@Earnings6";
                                  SqlHelper.AddWithValue(cmd, "@Earnings6", this.Earnings6);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings7 != _earnings7)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings7]=@Earnings7";
                                  SqlHelper.AddWithValue(cmd, "@Earnings7", this.Earnings7);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings8 != _earnings8)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings8]=@Earnings8";
                                  SqlHelper.AddWithValue(cmd, "@Earnings8", this.Earnings8);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings9 != _earnings9)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings9]=@Earnings9";
                                  SqlHelper.AddWithValue(cmd, "@Earnings9", this.Earnings9);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings10 != _earnings10)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings10]=@Earnings10";
                                  SqlHelper.AddWithValue(cmd, "@Earnings10", this.Earnings10);
                                saveNeeded = true;
                                first = false;
                            }
                            // The Sub columns are checked separately from the Earnings columns
                            // that share their number. Changing Earnings_Sub2 alone sends only
                            // [Earnings_Sub2] and leaves [Earnings2] as stored, and the reverse
                            // holds as well.
                            if (this.Earnings_Sub1 != _earnings_Sub1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Sub1]=@Earnings_Sub1";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Sub1", this.Earnings_Sub1);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Sub2 != _earnings_Sub2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Sub2]=@Earnings_Sub2";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Sub2", this.Earnings_Sub2);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Sub3 != _earnings_Sub3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Sub3]=@Earnings_Sub3";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Sub3", this.Earnings_Sub3);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Sub4 != _earnings_Sub4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Sub4]=@Earnings_Sub4";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Sub4", this.Earnings_Sub4);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Sub5 != _earnings_Sub5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Sub5]=@Earnings_Sub5";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Sub5", this.Earnings_Sub5);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Sub6 != _earnings_Sub6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Sub6]=@Earnings_Sub6";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Sub6", this.Earnings_Sub6);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Sub7 != _earnings_Sub7)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Sub7]=@Earnings_Sub7";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Sub7", this.Earnings_Sub7);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Sub8 != _earnings_Sub8)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Sub8]=@Earnings_Sub8";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Sub8", this.Earnings_Sub8);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Sub9 != _earnings_Sub9)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Sub9]=@Earnings_Sub9";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Sub9", this.Earnings_Sub9);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Sub10 != _earnings_Sub10)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Sub10]=@Earnings_Sub10";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Sub10", this.Earnings_Sub10);
                                saveNeeded = true;
                                first = false;
                            }
                            // Each description slot has its own size constant, EARNINGSDESC1_SIZE
                            // through EARNINGSDESC10_SIZE. The slots can therefore be declared
                            // with different widths, and widening one slot means changing only its
                            // own constant, which both branches read.
                            if (this.EarningsDesc1 != _earningsDesc1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EarningsDesc1]=@EarningsDesc1";
                                  SqlHelper.AddWithValue(cmd, "@EarningsDesc1", SqlDbType.VarChar, EARNINGSDESC1_SIZE, EvalSqlString(false, true, this.EarningsDesc1));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.EarningsDesc2 != _earningsDesc2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EarningsDesc2]=@EarningsDesc2";
                                  SqlHelper.AddWithValue(cmd, "@EarningsDesc2", SqlDbType.VarChar, EARNINGSDESC2_SIZE, EvalSqlString(false, true, this.EarningsDesc2));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.EarningsDesc3 != _earningsDesc3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EarningsDesc3]=@EarningsDesc3";
                                  SqlHelper.AddWithValue(cmd, "@EarningsDesc3", SqlDbType.VarChar, EARNINGSDESC3_SIZE, EvalSqlString(false, true, this.EarningsDesc3));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.EarningsDesc4 != _earningsDesc4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EarningsDesc4]=@EarningsDesc4";
                                  SqlHelper.AddWithValue(cmd, "@EarningsDesc4", SqlDbType.VarChar, EARNINGSDESC4_SIZE, EvalSqlString(false, true, this.EarningsDesc4));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.EarningsDesc5 != _earningsDesc5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EarningsDesc5]=@EarningsDesc5";
                                  SqlHelper.AddWithValue(cmd, "@EarningsDesc5", SqlDbType.VarChar, EARNINGSDESC5_SIZE, EvalSqlString(false, true, this.EarningsDesc5));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.EarningsDesc6 != _earningsDesc6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EarningsDesc6]=@EarningsDesc6";
                                  SqlHelper.AddWithValue(cmd, "@EarningsDesc6", SqlDbType.VarChar, EARNINGSDESC6_SIZE, EvalSqlString(false, true, this.EarningsDesc6));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.EarningsDesc7 != _earningsDesc7)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EarningsDesc7]=@EarningsDesc7";
                                  SqlHelper.AddWithValue(cmd, "@EarningsDesc7", SqlDbType.VarChar, EARNINGSDESC7_SIZE, EvalSqlString(false, true, this.EarningsDesc7));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.EarningsDesc8 != _earningsDesc8)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EarningsDesc8]=@EarningsDesc8";
                                  SqlHelper.AddWithValue(cmd, "@EarningsDesc8", SqlDbType.VarChar, EARNINGSDESC8_SIZE, EvalSqlString(false, true, this.EarningsDesc8));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.EarningsDesc9 != _earningsDesc9)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EarningsDesc9]=@EarningsDesc9";
                                  SqlHelper.AddWithValue(cmd, "@EarningsDesc9", SqlDbType.VarChar, EARNINGSDESC9_SIZE, EvalSqlString(false, true, this.EarningsDesc9));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.EarningsDesc10 != _earningsDesc10)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EarningsDesc10]=@EarningsDesc10";
                                  SqlHelper.AddWithValue(cmd, "@EarningsDesc10", SqlDbType.VarChar, EARNINGSDESC10_SIZE, EvalSqlString(false, true, this.EarningsDesc10));
                                saveNeeded = true;
                                first = false;
                            }
                            // The first flag works wherever the first change falls in the list.
                            // Worked example: if EarningsAct10 is the only changed property, every
                            // earlier block is skipped, first is still true when this group
                            // reaches slot 10, and the text becomes "UPDATE [dbo].[PayHistory] SET
                            // [EarningsAct10]=@EarningsAct10" before the WHERE part.
                            if (this.EarningsAct1 != _earningsAct1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EarningsAct1]=@EarningsAct1";
                                  SqlHelper.AddWithValue(cmd, "@EarningsAct1", SqlDbType.VarChar, EARNINGSACT1_SIZE, EvalSqlString(false, true, this.EarningsAct1));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.EarningsAct2 != _earningsAct2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EarningsAct2]=@EarningsAct2";
                                  SqlHelper.AddWithValue(cmd, "@EarningsAct2", SqlDbType.VarChar, EARNINGSACT2_SIZE, EvalSqlString(false, true, this.EarningsAct2));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.EarningsAct3 != _earningsAct3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EarningsAct3]=@EarningsAct3";
                                  SqlHelper.AddWithValue(cmd, "@EarningsAct3", SqlDbType.VarChar, EARNINGSACT3_SIZE, EvalSqlString(false, true, this.EarningsAct3));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.EarningsAct4 != _earningsAct4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EarningsAct4]=@EarningsAct4";
                                  SqlHelper.AddWithValue(cmd, "@EarningsAct4", SqlDbType.VarChar, EARNINGSACT4_SIZE, EvalSqlString(false, true, this.EarningsAct4));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.EarningsAct5 != _earningsAct5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EarningsAct5]=@EarningsAct5";
                                  SqlHelper.AddWithValue(cmd, "@EarningsAct5", SqlDbType.VarChar, EARNINGSACT5_SIZE, EvalSqlString(false, true, this.EarningsAct5));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.EarningsAct6 != _earningsAct6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EarningsAct6]=@EarningsAct6";
                                  SqlHelper.AddWithValue(cmd, "@EarningsAct6", SqlDbType.VarChar, EARNINGSACT6_SIZE, EvalSqlString(false, true, this.EarningsAct6));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.EarningsAct7 != _earningsAct7)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EarningsAct7]=@EarningsAct7";
                                  SqlHelper.AddWithValue(cmd, "@EarningsAct7", SqlDbType.VarChar, EARNINGSACT7_SIZE, EvalSqlString(false, true, this.EarningsAct7));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.EarningsAct8 != _earningsAct8)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EarningsAct8]=@EarningsAct8";
                                  SqlHelper.AddWithValue(cmd, "@EarningsAct8", SqlDbType.VarChar, EARNINGSACT8_SIZE, EvalSqlString(false, true, this.EarningsAct8));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.EarningsAct9 != _earningsAct9)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EarningsAct9]=@EarningsAct9";
                                  SqlHelper.AddWithValue(cmd, "@EarningsAct9", SqlDbType.VarChar, EARNINGSACT9_SIZE, EvalSqlString(false, true, this.EarningsAct9));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.EarningsAct10 != _earningsAct10)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EarningsAct10]=@EarningsAct10";
                                  SqlHelper.AddWithValue(cmd, "@EarningsAct10", SqlDbType.VarChar, EARNINGSACT10_SIZE, EvalSqlString(false, true, this.EarningsAct10));
                                saveNeeded = true;
                                first = false;
                            }
                            // Ten single-character type codes, one per numbered slot, each
                            // compared on its own. Assigning a code the same string it already
                            // holds leaves it equal to its backing field, so nothing is sent for
                            // that slot.
                            if (this.Earnings_Type1 != _earnings_Type1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Type1]=@Earnings_Type1";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Type1", SqlDbType.Char, 1, EvalSqlString(false, true, this.Earnings_Type1));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Type2 != _earnings_Type2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Type2]=@Earnings_Type2";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Type2", SqlDbType.Char, 1, EvalSqlString(false, true, this.Earnings_Type2));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Type3 != _earnings_Type3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Type3]=@Earnings_Type3";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Type3", SqlDbType.Char, 1, EvalSqlString(false, true, this.Earnings_Type3));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Type4 != _earnings_Type4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Type4]=@Earnings_Type4";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Type4", SqlDbType.Char, 1, EvalSqlString(false, true, this.Earnings_Type4));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Type5 != _earnings_Type5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Type5]=@Earnings_Type5";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Type5", SqlDbType.Char, 1, EvalSqlString(false, true, this.Earnings_Type5));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Type6 != _earnings_Type6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Type6]=@Earnings_Type6";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Type6", SqlDbType.Char, 1, EvalSqlString(false, true, this.Earnings_Type6));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Type7 != _earnings_Type7)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Type7]=@Earnings_Type7";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Type7", SqlDbType.Char, 1, EvalSqlString(false, true, this.Earnings_Type7));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Type8 != _earnings_Type8)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Type8]=@Earnings_Type8";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Type8", SqlDbType.Char, 1, EvalSqlString(false, true, this.Earnings_Type8));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Type9 != _earnings_Type9)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Type9]=@Earnings_Type9";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Type9", SqlDbType.Char, 1, EvalSqlString(false, true, this.Earnings_Type9));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Type10 != _earnings_Type10)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Type10]=@Earnings_Type10";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Type10", SqlDbType.Char, 1, EvalSqlString(false, true, this.Earnings_Type10));
                                saveNeeded = true;
                                first = false;
                            }
                            // Only changed columns are written. If two users change different
                            // columns of the same loaded row, the second save would not overwrite
                            // the first user's columns with stale values. In that case the
                            // LastChangedDateTime condition in the WHERE clause decides whether
                            // the second save matches the row at all.
                            if (this.Hour_Rate != _hour_Rate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Hour_Rate]=@Hour_Rate";
                                  SqlHelper.AddWithValue(cmd, "@Hour_Rate", this.Hour_Rate);
                                saveNeeded = true;
                                first = false;
                            }
                            // Amounts are written exactly as the properties hold them, and this
                            // method does no arithmetic on them. Any total that has to agree with
                            // other columns must be set on the object before Save, or in PreSave,
                            // which runs before these comparisons.
                            if (this.Gross_Amt != _gross_Amt)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Gross_Amt]=@Gross_Amt";
                                  SqlHelper.AddWithValue(cmd, "@Gross_Amt", this.Gross_Amt);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Fed_Gross != _fed_Gross)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Fed_Gross]=@Fed_Gross";
                                  SqlHelper.AddWithValue(cmd, "@Fed_Gross", this.Fed_Gross);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.TotalStateGross != _totalStateGross)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TotalStateGross]=@TotalStateGross";
                                  SqlHelper.AddWithValue(cmd, "@TotalStateGross", this.TotalStateGross);
                                saveNeeded = true;
                                first = false;
                            }
                            // Values of this kind are bound by value like the amounts, so the
                            // helper decides their SQL type from the value it receives, in this
                            // branch and in the insert branch alike.
                            if (this.PayHistMultSeqNum != _payHistMultSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PayHistMultSeqNum]=@PayHistMultSeqNum";
                                  SqlHelper.AddWithValue(cmd, "@PayHistMultSeqNum", this.PayHistMultSeqNum);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.UnUsed1 != _unUsed1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[UnUsed1]=@UnUsed1";
                                  SqlHelper.AddWithValue(cmd, "@UnUsed1", SqlDbType.Char, 4, EvalSqlString(false, true, this.UnUsed1));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Fica_Gross != _fica_Gross)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Fica_Gross]=@Fica_Gross";
                                  SqlHelper.AddWithValue(cmd, "@Fica_Gross", this.Fica_Gross);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Local_Gross != _local_Gross)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Local_Gross]=@Local_Gross";
                                  SqlHelper.AddWithValue(cmd, "@Local_Gross", this.Local_Gross);
                                saveNeeded = true;
                                first = false;
                            }
                            // Worked example: if Net_Act and Net_Amt are the only changes, Net_Act
                            // is appended first with no comma, because first is still true. The
                            // text then reads "SET [Net_Act]=@Net_Act,[Net_Amt]=@Net_Amt", with
                            // @Net_Act bound as VarChar of NET_ACT_SIZE and @Net_Amt bound by
                            // value.
                            if (this.Net_Act != _net_Act)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Net_Act]=@Net_Act";
                                  SqlHelper.AddWithValue(cmd, "@Net_Act", SqlDbType.VarChar, NET_ACT_SIZE, EvalSqlString(false, true, this.Net_Act));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Net_Amt != _net_Amt)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Net_Amt]=@Net_Amt";
                                  SqlHelper.AddWithValue(cmd, "@Net_Amt", this.Net_Amt);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Comp_Amt != _comp_Amt)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Comp_Amt]=@Comp_Amt";
                                  SqlHelper.AddWithValue(cmd, "@Comp_Amt", this.Comp_Amt);
                                saveNeeded = true;
                                first = false;
                            }
                            // Follows the text-column pattern with COMP_CODE_SIZE. The comparison
                            // is on the property value before EvalSqlString runs, so the
                            // conversion applied to the bound value has no effect on whether the
                            // column counts as changed.
                            if (this.Comp_Code != _comp_Code)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Comp_Code]=@Comp_Code";
                                  SqlHelper.AddWithValue(cmd, "@Comp_Code", SqlDbType.VarChar, COMP_CODE_SIZE, EvalSqlString(false, true, this.Comp_Code));
                                saveNeeded = true;
                                first = false;
                            }
                            // Adding a column to this table takes four matching edits. The column
                            // needs a check in this list, a bracketed name in the INSERT column
                            // list, a placeholder in VALUES, and a parameter in the insert branch.
                            // Leaving out the check means updates silently skip the column.
                            // Leaving out the insert parameter makes every insert fail.
                            if (this.Misc1 != _misc1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc1]=@Misc1";
                                  SqlHelper.AddWithValue(cmd, "@Misc1", this.Misc1);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc2 != _misc2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc2]=@Misc2";
                                  SqlHelper.AddWithValue(cmd, "@Misc2", this.Misc2);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc3 != _misc3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc3]=@Misc3";
                                  SqlHelper.AddWithValue(cmd, "@Misc3", this.Misc3);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc4 != _misc4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc4]=@Misc4";
                                  SqlHelper.AddWithValue(cmd, "@Misc4", this.Misc4);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc5 != _misc5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc5]=@Misc5";
                                  SqlHelper.AddWithValue(cmd, "@Misc5", this.Misc5);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc6 != _misc6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc6]=@Misc6";
                                  SqlHelper.AddWithValue(cmd, "@Misc6", this.Misc6);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc7 != _misc7)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc7]=@Misc7";
                                  SqlHelper.AddWithValue(cmd, "@Misc7", this.Misc7);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc8 != _misc8)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc8]=@Misc8";
                                  SqlHelper.AddWithValue(cmd, "@Misc8", this.Misc8);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc9 != _misc9)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc9]=@Misc9";
                                  SqlHelper.AddWithValue(cmd, "@Misc9", this.Misc9);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc10 != _misc10)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc10]=@Misc10";
                                  SqlHelper.AddWithValue(cmd, "@Misc10", this.Misc10);
                                saveNeeded = true;
                                first = false;
                            }
                            // Text columns are bound with an explicit VarChar type, so the values
                            // travel to the server as non-Unicode text. Characters outside the
                            // code page of the column's collation are converted by the server when
                            // stored.
                            if (this.Misc_Desc1 != _misc_Desc1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Desc1]=@Misc_Desc1";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Desc1", SqlDbType.VarChar, MISC_DESC1_SIZE, EvalSqlString(false, true, this.Misc_Desc1));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Desc2 != _misc_Desc2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Desc2]=@Misc_Desc2";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Desc2", SqlDbType.VarChar, MISC_DESC2_SIZE, EvalSqlString(false, true, this.Misc_Desc2));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Desc3 != _misc_Desc3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Desc3]=@Misc_Desc3";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Desc3", SqlDbType.VarChar, MISC_DESC3_SIZE, EvalSqlString(false, true, this.Misc_Desc3));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Desc4 != _misc_Desc4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Desc4]=@Misc_Desc4";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Desc4", SqlDbType.VarChar, MISC_DESC4_SIZE, EvalSqlString(false, true, this.Misc_Desc4));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Desc5 != _misc_Desc5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Desc5]=@Misc_Desc5";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Desc5", SqlDbType.VarChar, MISC_DESC5_SIZE, EvalSqlString(false, true, this.Misc_Desc5));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Desc6 != _misc_Desc6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Desc6]=@Misc_Desc6";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Desc6", SqlDbType.VarChar, MISC_DESC6_SIZE, EvalSqlString(false, true, this.Misc_Desc6));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Desc7 != _misc_Desc7)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Desc7]=@Misc_Desc7";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Desc7", SqlDbType.VarChar, MISC_DESC7_SIZE, EvalSqlString(false, true, this.Misc_Desc7));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Desc8 != _misc_Desc8)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Desc8]=@Misc_Desc8";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Desc8", SqlDbType.VarChar, MISC_DESC8_SIZE, EvalSqlString(false, true, this.Misc_Desc8));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Desc9 != _misc_Desc9)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Desc9]=@Misc_Desc9";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Desc9", SqlDbType.VarChar, MISC_DESC9_SIZE, EvalSqlString(false, true, this.Misc_Desc9));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Desc10 != _misc_Desc10)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Desc10]=@Misc_Desc10";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Desc10", SqlDbType.VarChar, MISC_DESC10_SIZE, EvalSqlString(false, true, this.Misc_Desc10));
                                saveNeeded = true;
                                first = false;
                            }
                            // The ten Misc_Code slots are checked and bound like the Misc_Desc
                            // slots. Each one uses its own size constant, MISC_CODE1_SIZE through
                            // MISC_CODE10_SIZE.
                            if (this.Misc_Code1 != _misc_Code1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Code1]=@Misc_Code1";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Code1", SqlDbType.VarChar, MISC_CODE1_SIZE, EvalSqlString(false, true, this.Misc_Code1));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Code2 != _misc_Code2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Code2]=@Misc_Code2";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Code2", SqlDbType.VarChar, MISC_CODE2_SIZE, EvalSqlString(false, true, this.Misc_Code2));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Code3 != _misc_Code3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Code3]=@Misc_Code3";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Code3", SqlDbType.VarChar, MISC_CODE3_SIZE, EvalSqlString(false, true, this.Misc_Code3));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Code4 != _misc_Code4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Code4]=@Misc_Code4";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Code4", SqlDbType.VarChar, MISC_CODE4_SIZE, EvalSqlString(false, true, this.Misc_Code4));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Code5 != _misc_Code5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Code5]=@Misc_Code5";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Code5", SqlDbType.VarChar, MISC_CODE5_SIZE, EvalSqlString(false, true, this.Misc_Code5));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Code6 != _misc_Code6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Code6]=@Misc_Code6";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Code6", SqlDbType.VarChar, MISC_CODE6_SIZE, EvalSqlString(false, true, this.Misc_Code6));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Code7 != _misc_Code7)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Code7]=@Misc_Code7";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Code7", SqlDbType.VarChar, MISC_CODE7_SIZE, EvalSqlString(false, true, this.Misc_Code7));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Code8 != _misc_Code8)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Code8]=@Misc_Code8";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Code8", SqlDbType.VarChar, MISC_CODE8_SIZE, EvalSqlString(false, true, this.Misc_Code8));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Code9 != _misc_Code9)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Code9]=@Misc_Code9";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Code9", SqlDbType.VarChar, MISC_CODE9_SIZE, EvalSqlString(false, true, this.Misc_Code9));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Code10 != _misc_Code10)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Code10]=@Misc_Code10";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Code10", SqlDbType.VarChar, MISC_CODE10_SIZE, EvalSqlString(false, true, this.Misc_Code10));
                                saveNeeded = true;
                                first = false;
                            }
                            // The Misc_Sub slots are bound by value and checked independently of
                            // the Misc and Misc_Desc slots that share their number. Changing
                            // Misc_Sub4 alone therefore sends only [Misc_Sub4].
                            if (this.Misc_Sub1 != _misc_Sub1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Sub1]=@Misc_Sub1";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Sub1", this.Misc_Sub1);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Sub2 != _misc_Sub2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Sub2]=@Misc_Sub2";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Sub2", this.Misc_Sub2);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Sub3 != _misc_Sub3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Sub3]=@Misc_Sub3";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Sub3", this.Misc_Sub3);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Sub4 != _misc_Sub4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Sub4]=@Misc_Sub4";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Sub4", this.Misc_Sub4);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Sub5 != _misc_Sub5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Sub5]=@Misc_Sub5";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Sub5", this.Misc_Sub5);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Sub6 != _misc_Sub6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Sub6]=@Misc_Sub6";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Sub6", this.Misc_Sub6);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Sub7 != _misc_Sub7)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Sub7]=@Misc_Sub7";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Sub7", this.Misc_Sub7);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Sub8 != _misc_Sub8)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Sub8]=@Misc_Sub8";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Sub8", this.Misc_Sub8);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Sub9 != _misc_Sub9)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Sub9]=@Misc_Sub9";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Sub9", this.Misc_Sub9);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Sub10 != _misc_Sub10)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Sub10]=@Misc_Sub10";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Sub10", this.Misc_Sub10);
                                saveNeeded = true;
                                first = false;
                            }
                            // Checks from here to the leave columns are single columns rather than
                            // numbered groups, but each follows the same compare, append, bind and
                            // flag steps as the groups above.
                            if (this.FWH_Tax != _fWH_Tax)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[FWH_Tax]=@FWH_Tax";
                                  SqlHelper.AddWithValue(cmd, "@FWH_Tax", this.FWH_Tax);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.TotalSWH != _totalSWH)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[TotalSWH]=@TotalSWH";
                                  SqlHelper.AddWithValue(cmd, "@TotalSWH", this.TotalSWH);
                                saveNeeded = true;
                                first = false;
                            }
                            // Columns bound by value pass the property's value straight to the
                            // helper. The value compared here is the same value that is sent, with
                            // no conversion between the two.
                            if (this.EthnicitySeqNum != _ethnicitySeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EthnicitySeqNum]=@EthnicitySeqNum";
                                  SqlHelper.AddWithValue(cmd, "@EthnicitySeqNum", this.EthnicitySeqNum);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.JobCatSeqNum != _jobCatSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[JobCatSeqNum]=@JobCatSeqNum";
                                  SqlHelper.AddWithValue(cmd, "@JobCatSeqNum", this.JobCatSeqNum);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.LWH_Tax != _lWH_Tax)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[LWH_Tax]=@LWH_Tax";
                                  SqlHelper.AddWithValue(cmd, "@LWH_Tax", this.LWH_Tax);
                                saveNeeded = true;
                                first = false;
                            }
                            // The PercAct slots are text columns with one size constant per slot,
                            // PERCACT1_SIZE through PERCACT10_SIZE. Like the other text columns,
                            // they pass through EvalSqlString with the same flags used in the
                            // insert branch.
                            if (this.PercAct1 != _percAct1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PercAct1]=@PercAct1";
                                  SqlHelper.AddWithValue(cmd, "@PercAct1", SqlDbType.VarChar, PERCACT1_SIZE, EvalSqlString(false, true, this.PercAct1));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.PercAct2 != _percAct2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PercAct2]=@PercAct2";
                                  SqlHelper.AddWithValue(cmd, "@PercAct2", SqlDbType.VarChar, PERCACT2_SIZE, EvalSqlString(false, true, this.PercAct2));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.PercAct3 != _percAct3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PercAct3]=@PercAct3";
                                  SqlHelper.AddWithValue(cmd, "@PercAct3", SqlDbType.VarChar, PERCACT3_SIZE, EvalSqlString(false, true, this.PercAct3));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.PercAct4 != _percAct4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PercAct4]=@PercAct4";
                                  SqlHelper.AddWithValue(cmd, "@PercAct4", SqlDbType.VarChar, PERCACT4_SIZE, EvalSqlString(false, true, this.PercAct4));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.PercAct5 != _percAct5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PercAct5]=@PercAct5";
                                  SqlHelper.AddWithValue(cmd, "@PercAct5", SqlDbType.VarChar, PERCACT5_SIZE, EvalSqlString(false, true, this.PercAct5));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.PercAct6 != _percAct6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PercAct6]=@PercAct6";
                                  SqlHelper.AddWithValue(cmd, "@PercAct6", SqlDbType.VarChar, PERCACT6_SIZE, EvalSqlString(false, true, this.PercAct6));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.PercAct7 != _percAct7)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PercAct7]=@PercAct7";
                                  SqlHelper.AddWithValue(cmd, "@PercAct7", SqlDbType.VarChar, PERCACT7_SIZE, EvalSqlString(false, true, this.PercAct7));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.PercAct8 != _percAct8)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PercAct8]=@PercAct8";
                                  SqlHelper.AddWithValue(cmd, "@PercAct8", SqlDbType.VarChar, PERCACT8_SIZE, EvalSqlString(false, true, this.PercAct8));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.PercAct9 != _percAct9)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PercAct9]=@PercAct9";
                                  SqlHelper.AddWithValue(cmd, "@PercAct9", SqlDbType.VarChar, PERCACT9_SIZE, EvalSqlString(false, true, this.PercAct9));
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.PercAct10 != _percAct10)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PercAct10]=@PercAct10";
                                  SqlHelper.AddWithValue(cmd, "@PercAct10", SqlDbType.VarChar, PERCACT10_SIZE, EvalSqlString(false, true, this.PercAct10));
                                saveNeeded = true;
                                first = false;
                            }
                            // The PercTaxes slots are bound by value and sit beside the PercAct
                            // slots with the same numbers. Each slot is compared on its own, so a
                            // change in one group does not send the other.
                            if (this.PercTaxes1 != _percTaxes1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PercTaxes1]=@PercTaxes1";
                                  SqlHelper.AddWithValue(cmd, "@PercTaxes1", this.PercTaxes1);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.PercTaxes2 != _percTaxes2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PercTaxes2]=@PercTaxes2";
                                  SqlHelper.AddWithValue(cmd, "@PercTaxes2", this.PercTaxes2);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.PercTaxes3 != _percTaxes3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PercTaxes3]=@PercTaxes3";
                                  SqlHelper.AddWithValue(cmd, "@PercTaxes3", this.PercTaxes3);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.PercTaxes4 != _percTaxes4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PercTaxes4]=@PercTaxes4";
                                  SqlHelper.AddWithValue(cmd, "@PercTaxes4", this.PercTaxes4);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.PercTaxes5 != _percTaxes5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PercTaxes5]=@PercTaxes5";
                                  SqlHelper.AddWithValue(cmd, "@PercTaxes5", this.PercTaxes5);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.PercTaxes6 != _percTaxes6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PercTaxes6]=@PercTaxes6";
                                  SqlHelper.AddWithValue(cmd, "@PercTaxes6", this.PercTaxes6);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.PercTaxes7 != _percTaxes7)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PercTaxes7]=@PercTaxes7";
                                  SqlHelper.AddWithValue(cmd, "@PercTaxes7", this.PercTaxes7);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.PercTaxes8 != _percTaxes8)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PercTaxes8]=@PercTaxes8";
                                  SqlHelper.AddWithValue(cmd, "@PercTaxes8", this.PercTaxes8);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.PercTaxes9 != _percTaxes9)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PercTaxes9]=@PercTaxes9";
                                  SqlHelper.AddWithValue(cmd, "@PercTaxes9", this.PercTaxes9);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.PercTaxes10 != _percTaxes10)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PercTaxes10]=@PercTaxes10";
                                  SqlHelper.AddWithValue(cmd, "@PercTaxes10", this.PercTaxes10);
                                saveNeeded = true;
                                first = false;
                            }
                            // Bound with the same Char type and literal size of 1 as the
                            // single-character code columns, rather than through a size constant.
                            // The insert branch binds @Description the same way.
                            if (this.Description != _description)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Description]=@Description";
                                  SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.Char, 1, EvalSqlString(false, true, this.Description));
                                saveNeeded = true;
                                first = false;
                            }
                            // The four leave columns, SickTime through Other_Leave, are bound by
                            // value. They are checked separately from the Rem_ columns near the
                            // end, so a change to one of these does not send its Rem_ counterpart.
                            if (this.SickTime != _sickTime)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SickTime]=@SickTime";
                                  SqlHelper.AddWithValue(cmd, "@SickTime", this.SickTime);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Vacation_Time != _vacation_Time)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Vacation_Time]=@Vacation_Time";
                                  SqlHelper.AddWithValue(cmd, "@Vacation_Time", this.Vacation_Time);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Holiday_Time != _holiday_Time)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Holiday_Time]=@Holiday_Time";
                                  SqlHelper.AddWithValue(cmd, "@Holiday_Time", this.Holiday_Time);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Other_Leave != _other_Leave)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Other_Leave]=@Other_Leave";
                                  SqlHelper.AddWithValue(cmd, "@Other_Leave", this.Other_Leave);
                                saveNeeded = true;
                                first = false;
                            }
                            // The bracketed names are the table's column names. Here the column
                            // really is named [Union_], underscore included, in both the SET text
                            // and the INSERT column list. Renaming the property would not rename
                            // the column, so these strings would have to stay as they are.
                            if (this.Union_ != _union_)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Union_]=@Union_";
                                  SqlHelper.AddWithValue(cmd, "@Union_", this.Union_);
                                saveNeeded = true;
                                first = false;
                            }
                            // The Earnings_Store slots are checked independently of the Earnings
                            // and Earnings_Sub slots with the same numbers. Worked example: if
                            // only Earnings_Store1 changed, the text is "SET
                            // [Earnings_Store1]=@Earnings_Store1".
                            if (this.Earnings_Store1 != _earnings_Store1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Store1]=@Earnings_Store1";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Store1", this.Earnings_Store1);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Store2 != _earnings_Store2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Store2]=@Earnings_Store2";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Store2", this.Earnings_Store2);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Store3 != _earnings_Store3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Store3]=@Earnings_Store3";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Store3", this.Earnings_Store3);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Store4 != _earnings_Store4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Store4]=@Earnings_Store4";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Store4", this.Earnings_Store4);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Store5 != _earnings_Store5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Store5]=@Earnings_Store5";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Store5", this.Earnings_Store5);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Store6 != _earnings_Store6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Store6]=@Earnings_Store6";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Store6", this.Earnings_Store6);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Store7 != _earnings_Store7)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Store7]=@Earnings_Store7";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Store7", this.Earnings_Store7);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Store8 != _earnings_Store8)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Store8]=@Earnings_Store8";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Store8", this.Earnings_Store8);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Store9 != _earnings_Store9)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Store9]=@Earnings_Store9";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Store9", this.Earnings_Store9);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Earnings_Store10 != _earnings_Store10)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Earnings_Store10]=@Earnings_Store10";
                                  SqlHelper.AddWithValue(cmd, "@Earnings_Store10", this.Earnings_Store10);
                                saveNeeded = true;
                                first = false;
                            }
                            // The Misc_Store slots follow the same per-slot pattern, independent
                            // of the Misc, Misc_Sub, Misc_Desc and Misc_Code slots that share
                            // their numbers.
                            if (this.Misc_Store1 != _misc_Store1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Store1]=@Misc_Store1";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Store1", this.Misc_Store1);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Store2 != _misc_Store2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Store2]=@Misc_Store2";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Store2", this.Misc_Store2);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Store3 != _misc_Store3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Store3]=@Misc_Store3";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Store3", this.Misc_Store3);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Store4 != _misc_Store4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Store4]=@Misc_Store4";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Store4", this.Misc_Store4);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Store5 != _misc_Store5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Store5]=@Misc_Store5";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Store5", this.Misc_Store5);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Store6 != _misc_Store6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Store6]=@Misc_Store6";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Store6", this.Misc_Store6);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Store7 != _misc_Store7)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Store7]=@Misc_Store7";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Store7", this.Misc_Store7);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Store8 != _misc_Store8)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Store8]=@Misc_Store8";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Store8", this.Misc_Store8);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Store9 != _misc_Store9)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Store9]=@Misc_Store9";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Store9", this.Misc_Store9);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Misc_Store10 != _misc_Store10)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Misc_Store10]=@Misc_Store10";
                                  SqlHelper.AddWithValue(cmd, "@Misc_Store10", this.Misc_Store10);
                                saveNeeded = true;
                                first = false;
                            }
                            // Unlike the ten-slot groups, Sta_Gross and SWH_Tax have only two
                            // numbered slots each. An added third slot would need its own check
                            // here and its own column, placeholder and parameter in the insert
                            // branch.
                            if (this.Sta_Gross1 != _sta_Gross1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Sta_Gross1]=@Sta_Gross1";
                                  SqlHelper.AddWithValue(cmd, "@Sta_Gross1", this.Sta_Gross1);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Sta_Gross2 != _sta_Gross2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Sta_Gross2]=@Sta_Gross2";
                                  SqlHelper.AddWithValue(cmd, "@Sta_Gross2", this.Sta_Gross2);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.SWH_Tax1 != _sWH_Tax1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SWH_Tax1]=@SWH_Tax1";
                                  SqlHelper.AddWithValue(cmd, "@SWH_Tax1", this.SWH_Tax1);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.SWH_Tax2 != _sWH_Tax2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SWH_Tax2]=@SWH_Tax2";
                                  SqlHelper.AddWithValue(cmd, "@SWH_Tax2", this.SWH_Tax2);
                                saveNeeded = true;
                                first = false;
                            }
                            // LWH_Act is the last text column in the list and is bound as VarChar
                            // with LWH_ACT_SIZE. Everything after it, except PayCycle, is bound by
                            // value.
                            if (this.LWH_Act != _lWH_Act)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[LWH_Act]=@LWH_Act";
                                  SqlHelper.AddWithValue(cmd, "@LWH_Act", SqlDbType.VarChar, LWH_ACT_SIZE, EvalSqlString(false, true, this.LWH_Act));
                                saveNeeded = true;
                                first = false;
                            }
                            // BatchNo is written only when it differs from its backing field.
                            // Reassigning the same batch number to an unchanged row therefore
                            // produces no UPDATE at all, provided nothing else changed.
                            if (this.BatchNo != _batchNo)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BatchNo]=@BatchNo";
                                  SqlHelper.AddWithValue(cmd, "@BatchNo", this.BatchNo);
                                saveNeeded = true;
                                first = false;
                            }
                            // The contribution and savings columns from here to SavingsAmount are
                            // stored as given. No relation between rate and amount is computed or
                            // checked in this method, so keeping them consistent is up to PreSave,
                            // the validator or the caller.
                            if (this.ContributionPercent != _contributionPercent)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ContributionPercent]=@ContributionPercent";
                                  SqlHelper.AddWithValue(cmd, "@ContributionPercent", this.ContributionPercent);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.EmployerContribution != _employerContribution)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EmployerContribution]=@EmployerContribution";
                                  SqlHelper.AddWithValue(cmd, "@EmployerContribution", this.EmployerContribution);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.EmployerVoluntary != _employerVoluntary)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EmployerVoluntary]=@EmployerVoluntary";
                                  SqlHelper.AddWithValue(cmd, "@EmployerVoluntary", this.EmployerVoluntary);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.ESCTRate != _eSCTRate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ESCTRate]=@ESCTRate";
                                  SqlHelper.AddWithValue(cmd, "@ESCTRate", this.ESCTRate);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.ESCTTax != _eSCTTax)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ESCTTax]=@ESCTTax";
                                  SqlHelper.AddWithValue(cmd, "@ESCTTax", this.ESCTTax);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.SavingsAmount != _savingsAmount)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SavingsAmount]=@SavingsAmount";
                                  SqlHelper.AddWithValue(cmd, "@SavingsAmount", this.SavingsAmount);
                                saveNeeded = true;
                                first = false;
                            }
                            // Bound by value like the other sequence-number columns. Nothing here
                            // checks that the value refers to an existing row elsewhere; that is
                            // left to the database or the validator.
                            if (this.SupplSeqNum != _supplSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SupplSeqNum]=@SupplSeqNum";
                                  SqlHelper.AddWithValue(cmd, "@SupplSeqNum", this.SupplSeqNum);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.SalaryHours != _salaryHours)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SalaryHours]=@SalaryHours";
                                  SqlHelper.AddWithValue(cmd, "@SalaryHours", this.SalaryHours);
                                saveNeeded = true;
                                first = false;
                            }
                            // PayCycle is the last Char(1) code in the list. It is bound with the
                            // same literal size and EvalSqlString flags as in the insert branch.
                            if (this.PayCycle != _payCycle)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PayCycle]=@PayCycle";
                                  SqlHelper.AddWithValue(cmd, "@PayCycle", SqlDbType.Char, 1, EvalSqlString(false, true, this.PayCycle));
                                saveNeeded = true;
                                first = false;
                            }
                            // The four Rem_ leave columns are compared independently of SickTime,
                            // Vacation_Time, Holiday_Time and Other_Leave. A change to a remaining
                            // balance alone sends only that column.
                            if (this.Rem_Sick_Time != _rem_Sick_Time)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Rem_Sick_Time]=@Rem_Sick_Time";
                                  SqlHelper.AddWithValue(cmd, "@Rem_Sick_Time", this.Rem_Sick_Time);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Rem_Vacation_Time != _rem_Vacation_Time)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Rem_Vacation_Time]=@Rem_Vacation_Time";
                                  SqlHelper.AddWithValue(cmd, "@Rem_Vacation_Time", this.Rem_Vacation_Time);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Rem_Holiday_Time != _rem_Holiday_Time)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Rem_Holiday_Time]=@Rem_Holiday_Time";
                                  SqlHelper.AddWithValue(cmd, "@Rem_Holiday_Time", this.Rem_Holiday_Time);
                                saveNeeded = true;
                                first = false;
                            }
                            if (this.Rem_Other_Leave != _rem_Other_Leave)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Rem_Other_Leave]=@Rem_Other_Leave";
                                  SqlHelper.AddWithValue(cmd, "@Rem_Other_Leave", this.Rem_Other_Leave);
                                saveNeeded = true;
                                first = false;
                            }
                            // The two period dates are written as given. This method does not
                            // check that PeriodBeginDate falls on or before PeriodEndDate, so any
                            // such rule has to be enforced in PreSave or the validator.
                            if (this.PeriodBeginDate != _periodBeginDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PeriodBeginDate]=@PeriodBeginDate";
                                  SqlHelper.AddWithValue(cmd, "@PeriodBeginDate", this.PeriodBeginDate);
                                saveNeeded = true;
                                first = false;
                            }
                            // This is the last column check. If saveNeeded is still false at this
                            // point, the text is just "UPDATE [dbo].[PayHistory] SET ". The WHERE
                            // clause is still appended below, but the statement is never run, so
                            // the incomplete SET list does no harm.
                            if (this.PeriodEndDate != _periodEndDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PeriodEndDate]=@PeriodEndDate";
                                  SqlHelper.AddWithValue(cmd, "@PeriodEndDate", this.PeriodEndDate);
                                saveNeeded = true;
                                first = false;
                            }

                            // The leading space separates WHERE from the last assignment, and the
                            // trailing space lets the AND condition below be appended directly.
                            // Worked example: "...[PayDate]=@PayDate WHERE [SysID]=@SysID AND
                            // [LastChangedDateTime]=@LastChangedDateTime".
                            cmd.CommandText += " WHERE [SysID]=@SysID ";
                              // SysID selects the row. Since SysID never appears in the SET list,
                              // @SysID can be added here without clashing with any assignment
                              // parameter.
                              SqlHelper.AddWithValue(cmd, "@SysID", this.SysID);

                            // A null timestamp cannot be matched with "=", because in SQL a
                            // comparison with NULL is never true. The clause therefore uses IS
                            // NULL and adds no parameter, which leaves the command with one
                            // parameter fewer than in the non-null case.
                            if (this.LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                // Worked example of the concurrency check: an object loaded with
                                // timestamp T is saved after another writer has moved the row's
                                // timestamp to T2. The WHERE clause then matches no row, so the
                                // UPDATE changes nothing, and the call below reports on a
                                // statement that affected no row.
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                  SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // Both the execution and the Refresh depend on this flag. An object
                            // with no changed columns keeps its in-memory state and gets no "Save"
                            // entry in the list.
                            if (saveNeeded)
                            {
                                // Runs the UPDATE through the error-reporting helper with 1 as its
                                // second argument. It returns a SqlResponse rather than throwing
                                // on SQL errors, and that response is what the next lines record
                                // and test.
                                Zenlavo.Utility.SqlResponse r = Zenlavo.Utility.SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);

                                // Recorded under the key "Save", the same key the insert branch
                                // and the catch block use, so callers can find the write outcome
                                // in one place whichever path ran.
                                operationResponseList.AddResult("Save", r);

                                if (!r.IsError)
                                {
                                    // Refresh is reached only when the response has no error. A
                                    // failed or conflicting update leaves the object as the caller
                                    // set it, with the backing fields still marking the same
                                    // columns as changed.
                                    this.Refresh();
                                }
                            }
                            // PostSave runs after both a successful and a failed UPDATE, and also
                            // when nothing needed saving. It receives the list holding the "Save"
                            // result when there was one. It is skipped only when validation or
                            // PreSave left an error, or when an exception jumps to the catch
                            // block.
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                    else
                    {
                        // The insert path creates its list with ModelOperation.Insert and then
                        // repeats the same PreSave, validation and IsError sequence as the update
                        // path, so hooks and validators see the same order for both operations.
                        operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // As in the update branch, PreSave runs before validation, so values it
                        // sets on the object are checked and then written by the INSERT.
                        PreSave(operationResponseList, skipValidation);
                        if (!skipValidation)
                        {
                            dataValidator = this.GetDataValidator();
                            // Passes ModelOperation.Insert so the validator checks the object as a
                            // new row. The result goes onto the same Validation property that the
                            // IsError test reads next.
                            operationResponseList.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }
                        // On error, no INSERT is sent and PostSave is skipped. SysID keeps its
                        // previous value, because it is assigned only after a successful insert.
                        if (!operationResponseList.IsError)
                        {
                            // The INSERT names neither SysID nor LastChangedDateTime, so both come
                            // from the table itself. SysID is read back from the identity after
                            // the insert. The @SeqNum parameter is added at the end of this same
                            // line, after the statement text. Each placeholder in VALUES needs a
                            // parameter of the same name, or the command fails when it runs.
                            cmd.CommandText = "INSERT INTO [dbo].[PayHistory] ([SeqNum],[FirstName],[LastName],[SS_Number],[Tax_Type],[PayDate],[Chk_Num],[Pay_Type],[Earnings1],[Earnings2],[Earnings3],[Earnings4],[Earnings5],[Earnings6],[Earnings7],[Earnings8],[Earnings9],[Earnings10],[Earnings_Sub1],[Earnings_Sub2],[Earnings_Sub3],[Earnings_Sub4],[Earnings_Sub5],[Earnings_Sub6],[Earnings_Sub7],[Earnings_Sub8],[Earnings_Sub9],[Earnings_Sub10],[EarningsDesc1],[EarningsDesc2],[EarningsDesc3],[EarningsDesc4],[EarningsDesc5],[EarningsDesc6],[EarningsDesc7],[EarningsDesc8],[EarningsDesc9],[EarningsDesc10],[EarningsAct1],[EarningsAct2],[EarningsAct3],[EarningsAct4],[EarningsAct5],[EarningsAct6],[EarningsAct7],[EarningsAct8],[EarningsAct9],[EarningsAct10],[Earnings_Type1],[Earnings_Type2],[Earnings_Type3],[Earnings_Type4],[Earnings_Type5],[Earnings_Type6],[Earnings_Type7],[Earnings_Type8],[Earnings_Type9],[Earnings_Type10],[Hour_Rate],[Gross_Amt],[Fed_Gross],[TotalStateGross],[PayHistMultSeqNum],[UnUsed1],[Fica_Gross],[Local_Gross],[Net_Act],[Net_Amt],[Comp_Amt],[Comp_Code],[Misc1],[Misc2],[Misc3],[Misc4],[Misc5],[Misc6],[Misc7],[Misc8],[Misc9],[Misc10],[Misc_Desc1],[Misc_Desc2],[Misc_Desc3],[Misc_Desc4],[Misc_Desc5],[Misc_Desc6],[Misc_Desc7],[Misc_Desc8],[Misc_Desc9],[Misc_Desc10],[Misc_Code1],[Misc_Code2],[Misc_Code3],[Misc_Code4],[Misc_Code5],[Misc_Code6],[Misc_Code7],[Misc_Code8],[Misc_Code9],[Misc_Code10],[Misc_Sub1],[Misc_Sub2],[Misc_Sub3],[Misc_Sub4],[Misc_Sub5],[Misc_Sub6],[Misc_Sub7],[Misc_Sub8],[Misc_Sub9],[Misc_Sub10],[FWH_Tax],[TotalSWH],[EthnicitySeqNum],[JobCatSeqNum],[LWH_Tax],[PercAct1],[PercAct2],[PercAct3],[PercAct4],[PercAct5],[PercAct6],[PercAct7],[PercAct8],[PercAct9],[PercAct10],[PercTaxes1],[PercTaxes2],[PercTaxes3],[PercTaxes4],[PercTaxes5],[PercTaxes6],[PercTaxes7],[PercTaxes8],[PercTaxes9],[PercTaxes10],[Description],[SickTime],[Vacation_Time],[Holiday_Time],[Other_Leave],[Union_],[Earnings_Store1],[Earnings_Store2],[Earnings_Store3],[Earnings_Store4],[Earnings_Store5],[Earnings_Store6],[Earnings_Store7],[Earnings_Store8],[Earnings_Store9],[Earnings_Store10],[Misc_Store1],[Misc_Store2],[Misc_Store3],[Misc_Store4],[Misc_Store5],[Misc_Store6],[Misc_Store7],[Misc_Store8],[Misc_Store9],[Misc_Store10],[Sta_Gross1],[Sta_Gross2],[SWH_Tax1],[SWH_Tax2],[LWH_Act],[BatchNo],[ContributionPercent],[EmployerContribution],[EmployerVoluntary],[ESCTRate],[ESCTTax],[SavingsAmount],[SupplSeqNum],[SalaryHours],[PayCycle],[Rem_Sick_Time],[Rem_Vacation_Time],[Rem_Holiday_Time],[Rem_Other_Leave],[PeriodBeginDate],[PeriodEndDate]) VALUES (@SeqNum,@FirstName,@LastName,@SS_Number,@Tax_Type,@PayDate,@Chk_Num,@Pay_Type,@Earnings1,@Earnings2,@Earnings3,@Earnings4,@Earnings5,@Earnings6,@Earnings7,@Earnings8,@Earnings9,@Earnings10,@Earnings_Sub1,@Earnings_Sub2,@Earnings_Sub3,@Earnings_Sub4,@Earnings_Sub5,@Earnings_Sub6,@Earnings_Sub7,@Earnings_Sub8,@Earnings_Sub9,@Earnings_Sub10,@EarningsDesc1,@EarningsDesc2,@EarningsDesc3,@EarningsDesc4,@EarningsDesc5,@EarningsDesc6,@EarningsDesc7,@EarningsDesc8,@EarningsDesc9,@EarningsDesc10,@EarningsAct1,@EarningsAct2,@EarningsAct3,@EarningsAct4,@EarningsAct5,@EarningsAct6,@EarningsAct7,@EarningsAct8,@EarningsAct9,@EarningsAct10,@Earnings_Type1,@Earnings_Type2,@Earnings_Type3,@Earnings_Type4,@Earnings_Type5,@Earnings_Type6,@Earnings_Type7,@Earnings_Type8,@Earnings_Type9,@Earnings_Type10,@Hour_Rate,@Gross_Amt,@Fed_Gross,@TotalStateGross,@PayHistMultSeqNum,@UnUsed1,@Fica_Gross,@Local_Gross,@Net_Act,@Net_Amt,@Comp_Amt,@Comp_Code,@Misc1,@Misc2,@Misc3,@Misc4,@Misc5,@Misc6,@Misc7,@Misc8,@Misc9,@Misc10,@Misc_Desc1,@Misc_Desc2,@Misc_Desc3,@Misc_Desc4,@Misc_Desc5,@Misc_Desc6,@Misc_Desc7,@Misc_Desc8,@Misc_Desc9,@Misc_Desc10,@Misc_Code1,@Misc_Code2,@Misc_Code3,@Misc_Code4,@Misc_Code5,@Misc_Code6,@Misc_Code7,@Misc_Code8,@Misc_Code9,@Misc_Code10,@Misc_Sub1,@Misc_Sub2,@Misc_Sub3,@Misc_Sub4,@Misc_Sub5,@Misc_Sub6,@Misc_Sub7,@Misc_Sub8,@Misc_Sub9,@Misc_Sub10,@FWH_Tax,@TotalSWH,@EthnicitySeqNum,@JobCatSeqNum,@LWH_Tax,@PercAct1,@PercAct2,@PercAct3,@PercAct4,@PercAct5,@PercAct6,@PercAct7,@PercAct8,@PercAct9,@PercAct10,@PercTaxes1,@PercTaxes2,@PercTaxes3,@PercTaxes4,@PercTaxes5,@PercTaxes6,@PercTaxes7,@PercTaxes8,@PercTaxes9,@PercTaxes10,@Description,@SickTime,@Vacation_Time,@Holiday_Time,@Other_Leave,@Union_,@Earnings_Store1,@Earnings_Store2,@Earnings_Store3,@Earnings_Store4,@Earnings_Store5,@Earnings_Store6,@Earnings_Store7,@Earnings_Store8,@Earnings_Store9,@Earnings_Store10,@Misc_Store1,@Misc_Store2,@Misc_Store3,@Misc_Store4,@Misc_Store5,@Misc_Store6,@Misc_Store7,@Misc_Store8,@Misc_Store9,@Misc_Store10,@Sta_Gross1,@Sta_Gross2,@SWH_Tax1,@SWH_Tax2,@LWH_Act,@BatchNo,@ContributionPercent,@EmployerContribution,@EmployerVoluntary,@ESCTRate,@ESCTTax,@SavingsAmount,@SupplSeqNum,@SalaryHours,@PayCycle,@Rem_Sick_Time,@Rem_Vacation_Time,@Rem_Holiday_Time,@Rem_Other_Leave,@PeriodBeginDate,@PeriodEndDate)";  SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                              // Unlike the update branch, the insert binds each column
                              // unconditionally, so a property the caller never set is written
                              // with whatever value it holds by default. Text values go through
                              // EvalSqlString with the same flags as in the update branch.
                              SqlHelper.AddWithValue(cmd, "@FirstName", SqlDbType.VarChar, FIRSTNAME_SIZE, EvalSqlString(false, true, this.FirstName));
                              SqlHelper.AddWithValue(cmd, "@LastName", SqlDbType.VarChar, LASTNAME_SIZE, EvalSqlString(false, true, this.LastName));
                              SqlHelper.AddWithValue(cmd, "@SS_Number", SqlDbType.VarChar, SS_NUMBER_SIZE, EvalSqlString(false, true, this.SS_Number));
                              // The Char codes are bound with the same literal size of 1 as in the
                              // update branch, so an update and an insert hand a given code to the
                              // helper in the same form.
                              SqlHelper.AddWithValue(cmd, "@Tax_Type", SqlDbType.Char, 1, EvalSqlString(false, true, this.Tax_Type));
                              SqlHelper.AddWithValue(cmd, "@PayDate", this.PayDate);
                              SqlHelper.AddWithValue(cmd, "@Chk_Num", SqlDbType.VarChar, CHK_NUM_SIZE, EvalSqlString(false, true, this.Chk_Num));
                              SqlHelper.AddWithValue(cmd, "@Pay_Type", SqlDbType.Char, 1, EvalSqlString(false, true, this.Pay_Type));
                              // Parameters are matched to placeholders by name, not by position.
                              // The order of these calls does not have to follow the VALUES list,
                              // but each name must be added exactly once.
                              SqlHelper.AddWithValue(cmd, "@Earnings1", this.Earnings1);
                              SqlHelper.AddWithValue(cmd, "@Earnings2", this.Earnings2);
                              SqlHelper.AddWithValue(cmd, "@Earnings3", this.Earnings3);
                              SqlHelper.AddWithValue(cmd, "@Earnings4", this.Earnings4);
                              SqlHelper.AddWithValue(cmd, "@Earnings5", this.Earnings5);
                              SqlHelper.AddWithValue(cmd, "@Earnings6", this.Earnings6);
                              SqlHelper.AddWithValue(cmd, "@Earnings7", this.Earnings7);
                              SqlHelper.AddWithValue(cmd, "@Earnings8", this.Earnings8);
                              SqlHelper.AddWithValue(cmd, "@Earnings9", this.Earnings9);
                              SqlHelper.AddWithValue(cmd, "@Earnings10", this.Earnings10);
                              SqlHelper.AddWithValue(cmd, "@Earnings_Sub1", this.Earnings_Sub1);
                              SqlHelper.AddWithValue(cmd, "@Earnings_Sub2", this.Earnings_Sub2);
                              SqlHelper.AddWithValue(cmd, "@Earnings_Sub3", this.Earnings_Sub3);
                              SqlHelper.AddWithValue(cmd, "@Earnings_Sub4", this.Earnings_Sub4);
                              SqlHelper.AddWithValue(cmd, "@Earnings_Sub5", this.Earnings_Sub5);
                              SqlHelper.AddWithValue(cmd, "@Earnings_Sub6", this.Earnings_Sub6);
                              SqlHelper.AddWithValue(cmd, "@Earnings_Sub7", this.Earnings_Sub7);
                              SqlHelper.AddWithValue(cmd, "@Earnings_Sub8", this.Earnings_Sub8);
                              SqlHelper.AddWithValue(cmd, "@Earnings_Sub9", this.Earnings_Sub9);
                              SqlHelper.AddWithValue(cmd, "@Earnings_Sub10", this.Earnings_Sub10);
                              // The description and account slots use the same size constants as
                              // the update branch. A width change in one of those constants
                              // therefore applies to both statements at once.
                              SqlHelper.AddWithValue(cmd, "@EarningsDesc1", SqlDbType.VarChar, EARNINGSDESC1_SIZE, EvalSqlString(false, true, this.EarningsDesc1));
                              SqlHelper.AddWithValue(cmd, "@EarningsDesc2", SqlDbType.VarChar, EARNINGSDESC2_SIZE, EvalSqlString(false, true, this.EarningsDesc2));
                              SqlHelper.AddWithValue(cmd, "@EarningsDesc3", SqlDbType.VarChar, EARNINGSDESC3_SIZE, EvalSqlString(false, true, this.EarningsDesc3));
                              SqlHelper.AddWithValue(cmd, "@EarningsDesc4", SqlDbType.VarChar, EARNINGSDESC4_SIZE, EvalSqlString(false, true, this.EarningsDesc4));
                              SqlHelper.AddWithValue(cmd, "@EarningsDesc5", SqlDbType.VarChar, EARNINGSDESC5_SIZE, EvalSqlString(false, true, this.EarningsDesc5));
                              SqlHelper.AddWithValue(cmd, "@EarningsDesc6", SqlDbType.VarChar, EARNINGSDESC6_SIZE, EvalSqlString(false, true, this.EarningsDesc6));
                              SqlHelper.AddWithValue(cmd, "@EarningsDesc7", SqlDbType.VarChar, EARNINGSDESC7_SIZE, EvalSqlString(false, true, this.EarningsDesc7));
                              SqlHelper.AddWithValue(cmd, "@EarningsDesc8", SqlDbType.VarChar, EARNINGSDESC8_SIZE, EvalSqlString(false, true, this.EarningsDesc8));
                              SqlHelper.AddWithValue(cmd, "@EarningsDesc9", SqlDbType.VarChar, EARNINGSDESC9_SIZE, EvalSqlString(false, true, this.EarningsDesc9));
                              SqlHelper.AddWithValue(cmd, "@EarningsDesc10", SqlDbType.VarChar, EARNINGSDESC10_SIZE, EvalSqlString(false, true, this.EarningsDesc10));
                              SqlHelper.AddWithValue(cmd, "@EarningsAct1", SqlDbType.VarChar, EARNINGSACT1_SIZE, EvalSqlString(false, true, this.EarningsAct1));
                              SqlHelper.AddWithValue(cmd, "@EarningsAct2", SqlDbType.VarChar, EARNINGSACT2_SIZE, EvalSqlString(false, true, this.EarningsAct2));
                              SqlHelper.AddWithValue(cmd, "@EarningsAct3", SqlDbType.VarChar, EARNINGSACT3_SIZE, EvalSqlString(false, true, this.EarningsAct3));
                              SqlHelper.AddWithValue(cmd, "@EarningsAct4", SqlDbType.VarChar, EARNINGSACT4_SIZE, EvalSqlString(false, true, this.EarningsAct4));
                              SqlHelper.AddWithValue(cmd, "@EarningsAct5", SqlDbType.VarChar, EARNINGSACT5_SIZE, EvalSqlString(false, true, this.EarningsAct5));
                              SqlHelper.AddWithValue(cmd, "@EarningsAct6", SqlDbType.VarChar, EARNINGSACT6_SIZE, EvalSqlString(false, true, this.EarningsAct6));
                              SqlHelper.AddWithValue(cmd, "@EarningsAct7", SqlDbType.VarChar, EARNINGSACT7_SIZE, EvalSqlString(false, true, this.EarningsAct7));
                              SqlHelper.AddWithValue(cmd, "@EarningsAct8", SqlDbType.VarChar, EARNINGSACT8_SIZE, EvalSqlString(false, true, this.EarningsAct8));
                              SqlHelper.AddWithValue(cmd, "@EarningsAct9", SqlDbType.VarChar, EARNINGSACT9_SIZE, EvalSqlString(false, true, this.EarningsAct9));
                              SqlHelper.AddWithValue(cmd, "@EarningsAct10", SqlDbType.VarChar, EARNINGSACT10_SIZE, EvalSqlString(false, true, this.EarningsAct10));
                              SqlHelper.AddWithValue(cmd, "@Earnings_Type1", SqlDbType.Char, 1, EvalSqlString(false, true, this.Earnings_Type1));
                              SqlHelper.AddWithValue(cmd, "@Earnings_Type2", SqlDbType.Char, 1, EvalSqlString(false, true, this.Earnings_Type2));
                              SqlHelper.AddWithValue(cmd, "@Earnings_Type3", SqlDbType.Char, 1, EvalSqlString(false, true, this.Earnings_Type3));
                              SqlHelper.AddWithValue(cmd, "@Earnings_Type4", SqlDbType.Char, 1, EvalSqlString(false, true, this.Earnings_Type4));
                              SqlHelper.AddWithValue(cmd, "@Earnings_Type5", SqlDbType.Char, 1, EvalSqlString(false, true, this.Earnings_Type5));
                              SqlHelper.AddWithValue(cmd, "@Earnings_Type6", SqlDbType.Char, 1, EvalSqlString(false, true, this.Earnings_Type6));
                              SqlHelper.AddWithValue(cmd, "@Earnings_Type7", SqlDbType.Char, 1, EvalSqlString(false, true, this.Earnings_Type7));
                              SqlHelper.AddWithValue(cmd, "@Earnings_Type8", SqlDbType.Char, 1, EvalSqlString(false, true, this.Earnings_Type8));
                              SqlHelper.AddWithValue(cmd, "@Earnings_Type9", SqlDbType.Char, 1, EvalSqlString(false, true, this.Earnings_Type9));
                              SqlHelper.AddWithValue(cmd, "@Earnings_Type10", SqlDbType.Char, 1, EvalSqlString(false, true, this.Earnings_Type10));
                              SqlHelper.AddWithValue(cmd, "@Hour_Rate", this.Hour_Rate);
                              SqlHelper.AddWithValue(cmd, "@Gross_Amt", this.Gross_Amt);
                              SqlHelper.AddWithValue(cmd, "@Fed_Gross", this.Fed_Gross);
                              SqlHelper.AddWithValue(cmd, "@TotalStateGross", this.TotalStateGross);
                              SqlHelper.AddWithValue(cmd, "@PayHistMultSeqNum", this.PayHistMultSeqNum);
                              // UnUsed1 is bound here with the literal size 4, as in its update
                              // check. Changing one of the two literals without the other would
                              // bind the column differently on insert than on update.
                              SqlHelper.AddWithValue(cmd, "@UnUsed1", SqlDbType.Char, 4, EvalSqlString(false, true, this.UnUsed1));
                              SqlHelper.AddWithValue(cmd, "@Fica_Gross", this.Fica_Gross);
                              SqlHelper.AddWithValue(cmd, "@Local_Gross", this.Local_Gross);
                              SqlHelper.AddWithValue(cmd, "@Net_Act", SqlDbType.VarChar, NET_ACT_SIZE, EvalSqlString(false, true, this.Net_Act));
                              SqlHelper.AddWithValue(cmd, "@Net_Amt", this.Net_Amt);
                              SqlHelper.AddWithValue(cmd, "@Comp_Amt", this.Comp_Amt);
                              SqlHelper.AddWithValue(cmd, "@Comp_Code", SqlDbType.VarChar, COMP_CODE_SIZE, EvalSqlString(false, true, this.Comp_Code));
                              SqlHelper.AddWithValue(cmd, "@Misc1", this.Misc1);
                              SqlHelper.AddWithValue(cmd, "@Misc2", this.Misc2);
                              SqlHelper.AddWithValue(cmd, "@Misc3", this.Misc3);
                              SqlHelper.AddWithValue(cmd, "@Misc4", this.Misc4);
                              SqlHelper.AddWithValue(cmd, "@Misc5", this.Misc5);
                              SqlHelper.AddWithValue(cmd, "@Misc6", this.Misc6);
                              SqlHelper.AddWithValue(cmd, "@Misc7", this.Misc7);
                              SqlHelper.AddWithValue(cmd, "@Misc8", this.Misc8);
                              SqlHelper.AddWithValue(cmd, "@Misc9", this.Misc9);
                              SqlHelper.AddWithValue(cmd, "@Misc10", this.Misc10);
                              SqlHelper.AddWithValue(cmd, "@Misc_Desc1", SqlDbType.VarChar, MISC_DESC1_SIZE, EvalSqlString(false, true, this.Misc_Desc1));
                              SqlHelper.AddWithValue(cmd, "@Misc_Desc2", SqlDbType.VarChar, MISC_DESC2_SIZE, EvalSqlString(false, true, this.Misc_Desc2));
                              SqlHelper.AddWithValue(cmd, "@Misc_Desc3", SqlDbType.VarChar, MISC_DESC3_SIZE, EvalSqlString(false, true, this.Misc_Desc3));
                              SqlHelper.AddWithValue(cmd, "@Misc_Desc4", SqlDbType.VarChar, MISC_DESC4_SIZE, EvalSqlString(false, true, this.Misc_Desc4));
                              SqlHelper.AddWithValue(cmd, "@Misc_Desc5", SqlDbType.VarChar, MISC_DESC5_SIZE, EvalSqlString(false, true, this.Misc_Desc5));
                              SqlHelper.AddWithValue(cmd, "@Misc_Desc6", SqlDbType.VarChar, MISC_DESC6_SIZE, EvalSqlString(false, true, this.Misc_Desc6));
                              SqlHelper.AddWithValue(cmd, "@Misc_Desc7", SqlDbType.VarChar, MISC_DESC7_SIZE, EvalSqlString(false, true, this.Misc_Desc7));
                              SqlHelper.AddWithValue(cmd, "@Misc_Desc8", SqlDbType.VarChar, MISC_DESC8_SIZE, EvalSqlString(false, true, this.Misc_Desc8));
                              SqlHelper.AddWithValue(cmd, "@Misc_Desc9", SqlDbType.VarChar, MISC_DESC9_SIZE, EvalSqlString(false, true, this.Misc_Desc9));
                              SqlHelper.AddWithValue(cmd, "@Misc_Desc10", SqlDbType.VarChar, MISC_DESC10_SIZE, EvalSqlString(false, true, this.Misc_Desc10));
                              SqlHelper.AddWithValue(cmd, "@Misc_Code1", SqlDbType.VarChar, MISC_CODE1_SIZE, EvalSqlString(false, true, this.Misc_Code1));
                              SqlHelper.AddWithValue(cmd, "@Misc_Code2", SqlDbType.VarChar, MISC_CODE2_SIZE, EvalSqlString(false, true, this.Misc_Code2));
                              SqlHelper.AddWithValue(cmd, "@Misc_Code3", SqlDbType.VarChar, MISC_CODE3_SIZE, EvalSqlString(false, true, this.Misc_Code3));
                              SqlHelper.AddWithValue(cmd, "@Misc_Code4", SqlDbType.VarChar, MISC_CODE4_SIZE, EvalSqlString(false, true, this.Misc_Code4));
                              SqlHelper.AddWithValue(cmd, "@Misc_Code5", SqlDbType.VarChar, MISC_CODE5_SIZE, EvalSqlString(false, true, this.Misc_Code5));
                              SqlHelper.AddWithValue(cmd, "@Misc_Code6", SqlDbType.VarChar, MISC_CODE6_SIZE, EvalSqlString(false, true, this.Misc_Code6));
                              SqlHelper.AddWithValue(cmd, "@Misc_Code7", SqlDbType.VarChar, MISC_CODE7_SIZE, EvalSqlString(false, true, this.Misc_Code7));
                              SqlHelper.AddWithValue(cmd, "@Misc_Code8", SqlDbType.VarChar, MISC_CODE8_SIZE, EvalSqlString(false, true, this.Misc_Code8));
                              SqlHelper.AddWithValue(cmd, "@Misc_Code9", SqlDbType.VarChar, MISC_CODE9_SIZE, EvalSqlString(false, true, this.Misc_Code9));
                              SqlHelper.AddWithValue(cmd, "@Misc_Code10", SqlDbType.VarChar, MISC_CODE10_SIZE, EvalSqlString(false, true, this.Misc_Code10));
                              SqlHelper.AddWithValue(cmd, "@Misc_Sub1", this.Misc_Sub1);
                              SqlHelper.AddWithValue(cmd, "@Misc_Sub2", this.Misc_Sub2);
                              SqlHelper.AddWithValue(cmd, "@Misc_Sub3", this.Misc_Sub3);
                              SqlHelper.AddWithValue(cmd, "@Misc_Sub4", this.Misc_Sub4);
                              SqlHelper.AddWithValue(cmd, "@Misc_Sub5", this.Misc_Sub5);
                              SqlHelper.AddWithValue(cmd, "@Misc_Sub6", this.Misc_Sub6);
                              SqlHelper.AddWithValue(cmd, "@Misc_Sub7", this.Misc_Sub7);
                              SqlHelper.AddWithValue(cmd, "@Misc_Sub8", this.Misc_Sub8);
                              SqlHelper.AddWithValue(cmd, "@Misc_Sub9", this.Misc_Sub9);
                              SqlHelper.AddWithValue(cmd, "@Misc_Sub10", this.Misc_Sub10);
                              SqlHelper.AddWithValue(cmd, "@FWH_Tax", this.FWH_Tax);
                              SqlHelper.AddWithValue(cmd, "@TotalSWH", this.TotalSWH);
                              SqlHelper.AddWithValue(cmd, "@EthnicitySeqNum", this.EthnicitySeqNum);
                              SqlHelper.AddWithValue(cmd, "@JobCatSeqNum", this.JobCatSeqNum);
                              SqlHelper.AddWithValue(cmd, "@LWH_Tax", this.LWH_Tax);
                              // The PercAct parameters mirror their update checks, one size
                              // constant per slot. Together with the other text slots, they are
                              // the bulk of the VarChar parameters in this statement.
                              SqlHelper.AddWithValue(cmd, "@PercAct1", SqlDbType.VarChar, PERCACT1_SIZE, EvalSqlString(false, true, this.PercAct1));
                              SqlHelper.AddWithValue(cmd, "@PercAct2", SqlDbType.VarChar, PERCACT2_SIZE, EvalSqlString(false, true, this.PercAct2));
                              SqlHelper.AddWithValue(cmd, "@PercAct3", SqlDbType.VarChar, PERCACT3_SIZE, EvalSqlString(false, true, this.PercAct3));
                              SqlHelper.AddWithValue(cmd, "@PercAct4", SqlDbType.VarChar, PERCACT4_SIZE, EvalSqlString(false, true, this.PercAct4));
                              SqlHelper.AddWithValue(cmd, "@PercAct5", SqlDbType.VarChar, PERCACT5_SIZE, EvalSqlString(false, true, this.PercAct5));
                              SqlHelper.AddWithValue(cmd, "@PercAct6", SqlDbType.VarChar, PERCACT6_SIZE, EvalSqlString(false, true, this.PercAct6));
                              SqlHelper.AddWithValue(cmd, "@PercAct7", SqlDbType.VarChar, PERCACT7_SIZE, EvalSqlString(false, true, this.PercAct7));
                              SqlHelper.AddWithValue(cmd, "@PercAct8", SqlDbType.VarChar, PERCACT8_SIZE, EvalSqlString(false, true, this.PercAct8));
                              SqlHelper.AddWithValue(cmd, "@PercAct9", SqlDbType.VarChar, PERCACT9_SIZE, EvalSqlString(false, true, this.PercAct9));
                              SqlHelper.AddWithValue(cmd, "@PercAct10", SqlDbType.VarChar, PERCACT10_SIZE, EvalSqlString(false, true, this.PercAct10));
                              SqlHelper.AddWithValue(cmd, "@PercTaxes1", this.PercTaxes1);
                              SqlHelper.AddWithValue(cmd, "@PercTaxes2", this.PercTaxes2);
                              SqlHelper.AddWithValue(cmd, "@PercTaxes3", this.PercTaxes3);
                              SqlHelper.AddWithValue(cmd, "@PercTaxes4", this.PercTaxes4);
                              SqlHelper.AddWithValue(cmd, "@PercTaxes5", this.PercTaxes5);
                              SqlHelper.AddWithValue(cmd, "@PercTaxes6", this.PercTaxes6);
                              SqlHelper.AddWithValue(cmd, "@PercTaxes7", this.PercTaxes7);
                              SqlHelper.AddWithValue(cmd, "@PercTaxes8", this.PercTaxes8);
                              SqlHelper.AddWithValue(cmd, "@PercTaxes9", this.PercTaxes9);
                              SqlHelper.AddWithValue(cmd, "@PercTaxes10", this.PercTaxes10);
                              // Description is bound with Char and size 1 here too, matching its
                              // update check.
                              SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.Char, 1, EvalSqlString(false, true, this.Description));
                              SqlHelper.AddWithValue(cmd, "@SickTime", this.SickTime);
                              SqlHelper.AddWithValue(cmd, "@Vacation_Time", this.Vacation_Time);
                              SqlHelper.AddWithValue(cmd, "@Holiday_Time", this.Holiday_Time);
                              SqlHelper.AddWithValue(cmd, "@Other_Leave", this.Other_Leave);
                              SqlHelper.AddWithValue(cmd, "@Union_", this.Union_);
                              SqlHelper.AddWithValue(cmd, "@Earnings_Store1", this.Earnings_Store1);
                              SqlHelper.AddWithValue(cmd, "@Earnings_Store2", this.Earnings_Store2);
                              SqlHelper.AddWithValue(cmd, "@Earnings_Store3", this.Earnings_Store3);
                              SqlHelper.AddWithValue(cmd, "@Earnings_Store4", this.Earnings_Store4);
                              SqlHelper.AddWithValue(cmd, "@Earnings_Store5", this.Earnings_Store5);
                              SqlHelper.AddWithValue(cmd, "@Earnings_Store6", this.Earnings_Store6);
                              SqlHelper.AddWithValue(cmd, "@Earnings_Store7", this.Earnings_Store7);
                              SqlHelper.AddWithValue(cmd, "@Earnings_Store8", this.Earnings_Store8);
                              SqlHelper.AddWithValue(cmd, "@Earnings_Store9", this.Earnings_Store9);
                              SqlHelper.AddWithValue(cmd, "@Earnings_Store10", this.Earnings_Store10);
                              SqlHelper.AddWithValue(cmd, "@Misc_Store1", this.Misc_Store1);
                              SqlHelper.AddWithValue(cmd, "@Misc_Store2", this.Misc_Store2);
                              SqlHelper.AddWithValue(cmd, "@Misc_Store3", this.Misc_Store3);
                              SqlHelper.AddWithValue(cmd, "@Misc_Store4", this.Misc_Store4);
                              SqlHelper.AddWithValue(cmd, "@Misc_Store5", this.Misc_Store5);
                              SqlHelper.AddWithValue(cmd, "@Misc_Store6", this.Misc_Store6);
                              SqlHelper.AddWithValue(cmd, "@Misc_Store7", this.Misc_Store7);
                              SqlHelper.AddWithValue(cmd, "@Misc_Store8", this.Misc_Store8);
                              SqlHelper.AddWithValue(cmd, "@Misc_Store9", this.Misc_Store9);
                              SqlHelper.AddWithValue(cmd, "@Misc_Store10", this.Misc_Store10);
                              SqlHelper.AddWithValue(cmd, "@Sta_Gross1", this.Sta_Gross1);
                              SqlHelper.AddWithValue(cmd, "@Sta_Gross2", this.Sta_Gross2);
                              SqlHelper.AddWithValue(cmd, "@SWH_Tax1", this.SWH_Tax1);
                              SqlHelper.AddWithValue(cmd, "@SWH_Tax2", this.SWH_Tax2);
                              SqlHelper.AddWithValue(cmd, "@LWH_Act", SqlDbType.VarChar, LWH_ACT_SIZE, EvalSqlString(false, true, this.LWH_Act));
                              SqlHelper.AddWithValue(cmd, "@BatchNo", this.BatchNo);
                              SqlHelper.AddWithValue(cmd, "@ContributionPercent", this.ContributionPercent);
                              SqlHelper.AddWithValue(cmd, "@EmployerContribution", this.EmployerContribution);
                              SqlHelper.AddWithValue(cmd, "@EmployerVoluntary", this.EmployerVoluntary);
                              SqlHelper.AddWithValue(cmd, "@ESCTRate", this.ESCTRate);
                              SqlHelper.AddWithValue(cmd, "@ESCTTax", this.ESCTTax);
                              SqlHelper.AddWithValue(cmd, "@SavingsAmount", this.SavingsAmount);
                              SqlHelper.AddWithValue(cmd, "@SupplSeqNum", this.SupplSeqNum);
                              SqlHelper.AddWithValue(cmd, "@SalaryHours", this.SalaryHours);
                              // PayCycle is the last Char(1) code bound in the insert. The
                              // remaining parameters after it are all bound by value.
                              SqlHelper.AddWithValue(cmd, "@PayCycle", SqlDbType.Char, 1, EvalSqlString(false, true, this.PayCycle));
                              SqlHelper.AddWithValue(cmd, "@Rem_Sick_Time", this.Rem_Sick_Time);
                              SqlHelper.AddWithValue(cmd, "@Rem_Vacation_Time", this.Rem_Vacation_Time);
                              SqlHelper.AddWithValue(cmd, "@Rem_Holiday_Time", this.Rem_Holiday_Time);
                              SqlHelper.AddWithValue(cmd, "@Rem_Other_Leave", this.Rem_Other_Leave);
                              SqlHelper.AddWithValue(cmd, "@PeriodBeginDate", this.PeriodBeginDate);
                              // This is the last parameter of the INSERT. The column list and the
                              // VALUES list have to stay in the same order, because the server
                              // pairs them by position. The parameters themselves are matched to
                              // VALUES by name.
                              SqlHelper.AddWithValue(cmd, "@PeriodEndDate", this.PeriodEndDate);

                            
                            // Runs the INSERT through the helper that reports errors in its
                            // SqlResponse and also returns the new identity value, which the
                            // success branch below reads.
                            Zenlavo.Utility.SqlResponse r = Zenlavo.Utility.SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);

                            // Stored under "Save", like the update result, so callers look in one
                            // place for the write outcome whichever statement ran.
                            operationResponseList.AddResult("Save", r);

                            if (!r.IsError)
                            {
                                // SysID is assigned before Refresh, so Refresh runs with the key
                                // the database just issued rather than the value the object held
                                // before the insert.
                                this.SysID = r.Identity;
                                // Called only after a successful insert. After a failed insert the
                                // object keeps its values and its old SysID.
                                this.Refresh();
                            }
                            // As in the update branch, PostSave runs whether the INSERT succeeded
                            // or failed, as long as validation passed and no exception was thrown.
                            PostSave(operationResponseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged before anything is added to the list, so the exception reaches the log
                // even if building the list below fails in turn.
                LOG.Error(ex);
                // The list can only be null here if the failure came before either branch created
                // it, for example while obtaining the command or reading ExistsInDatabase. The
                // operation is then chosen again from ExistsInDatabase so the list is still
                // labelled Update or Insert.
                if (operationResponseList == null) operationResponseList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // The exception is added under the same "Save" key as a SQL result. A list that
                // already holds PreSave, validation or SQL results keeps them, with the exception
                // after them. PostSave is not called on this path.
                operationResponseList.AddResult("Save", ex);
            }

            // The list is returned on both the normal path and after a caught exception. Callers
            // should read it to tell success from failure, since this method reports failures
            // there instead of throwing them.
            return operationResponseList;

        }
    }
}
