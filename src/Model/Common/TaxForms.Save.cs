/*
 * Writes one TaxForms object to the [dbo].[TaxForms] table, choosing an UPDATE when
 * ExistsInDatabase is true and an INSERT otherwise. Both paths run PreSave, then validation unless
 * skipValidation is set, and touch the database only when the response holds no error; PostSave
 * follows inside that same gate. The update builds its SET list from just the properties that
 * differ from their underscore-named fields, and it guards the row with SeqNum plus
 * LastChangedDateTime. The insert writes every column and takes the new SeqNum from the identity
 * the helper reports. Any exception is logged and folded into the returned OperationResponseList.
 */
using System;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    public partial class TaxForms : AbstractModel, ILockable
    {
        /// <summary>
        /// Returns an OperationResponseList describing the validation and SQL outcome of this save.
        /// skipValidation stops GetDataValidator from being called, and the same flag is passed
        /// into the response, PreSave and PostSave so they see the same choice. On a normal return
        /// the list is never null: each branch constructs it first, and the catch block builds one
        /// when an exception came before that.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until a branch constructs it; the catch block relies on that null to tell
            // whether the failure happened before any response existed.
            OperationResponseList response = null;
            // Declared outside the branches but assigned only when validation actually runs, so it
            // remains null for a skipValidation save.
            IDataValidator validator = null;

            // The try covers getting the command, PreSave, validation, execution and PostSave, so
            // a throw from any of them ends in the catch below instead of escaping Save.
            try
            {
                // The command is disposed when this block exits, on success and on the exception
                // path alike. It carries exactly one statement, either the UPDATE or the INSERT,
                // so text and parameters never mix between the two paths.
                using (var cmd = DbLogon.SqlCommand)
                {
                    // ExistsInDatabase picks the path here and is read again in the catch block to
                    // label a response created there.
                    if (ExistsInDatabase) // Update
                    {
                        // The response is created with ModelOperation.Update before PreSave, so
                        // PreSave receives a non-null list, and anything it adds counts toward
                        // IsError below.
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before the validator and before the change checks, so any
                        // property it changes is both validated and compared against its original
                        // field.
                        PreSave(response, skipValidation);
                        // With skipValidation true no validator is created, and
                        // response.Validation stays as the constructor left it.
                        if (!skipValidation)
                        {
                            // The validator is fetched for this save and asked about
                            // ModelOperation.Update; the insert path makes the same call with
                            // ModelOperation.Insert.
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // When PreSave or validation left an error, no SQL is built or run and
                        // PostSave is skipped; the caller gets the response with those errors and
                        // the database is untouched.
                        if (!response.IsError)
                        {
                            // comma is true while the SET list is still empty, meaning no
                            // separator is needed yet. The first changed column clears it, and
                            // every later one is prefixed with ','. Example: if only Firstname and
                            // Zip differ, the text becomes 'SET
                            // [Firstname]=@Firstname,[Zip]=@Zip'.
                            bool comma = true;
                            // Records whether at least one column was appended. If it stays false
                            // the statement is never executed, so a SET clause with nothing in it
                            // is never sent.
                            bool changedFld = false;
                            // The trailing space after SET separates the keyword from the first
                            // column; every fragment below attaches either directly after it or
                            // after a comma.
                            cmd.CommandText = "UPDATE [dbo].[TaxForms] SET ";
                            // Each block compares the current property with its
                            // underscore-prefixed field, and only a differing pair adds a column
                            // and a parameter. Unchanged columns therefore neither appear in the
                            // text nor get a parameter, so the statement writes only what changed.
                            if (PersonnelSeqNum != _personnelSeqNum)
                            {
                                // When PersonnelSeqNum is the first change, comma is still true
                                // and the fragment is appended with no separator, giving 'UPDATE
                                // [dbo].[TaxForms] SET [PersonnelSeqNum]=@PersonnelSeqNum'.
                                cmd.CommandText += ((!comma) ? "," : "") + "[PersonnelSeqNum]=@PersonnelSeqNum";
                                // PersonnelSeqNum uses the overload that takes only the value,
                                // with no SqlDbType or size given, unlike the string columns
                                // below.
                                SqlHelper.AddWithValue(cmd, "@PersonnelSeqNum", PersonnelSeqNum);
                                changedFld = true;
                                comma = false;
                            }
                            // FormType is the first column bound as VarChar with a size constant.
                            // The insert path binds it with the same FORMTYPE_SIZE, so both
                            // statements declare the parameter at the same width.
                            if (FormType != _formType)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[FormType]=@FormType";
                                // Every VarChar column in this method passes its value through
                                // EvalSqlString with the same false, true arguments before
                                // binding, on both the update and insert paths. Keep those
                                // arguments identical when adding a string column so the two paths
                                // store a value the same way.
                                SqlHelper.AddWithValue(cmd, "@FormType", System.Data.SqlDbType.VarChar, FORMTYPE_SIZE, EvalSqlString(false, true, FormType));
                                changedFld = true;
                                comma = false;
                            }
                            // Firstname and Lastname are tested separately, so changing only the
                            // last name sends '[Lastname]=@Lastname' alone and leaves Firstname
                            // out of the statement.
                            if (Firstname != _firstname)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Firstname]=@Firstname";
                                SqlHelper.AddWithValue(cmd, "@Firstname", System.Data.SqlDbType.VarChar, FIRSTNAME_SIZE, EvalSqlString(false, true, Firstname));
                                changedFld = true;
                                comma = false;
                            }
                            if (Lastname != _lastname)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Lastname]=@Lastname";
                                SqlHelper.AddWithValue(cmd, "@Lastname", System.Data.SqlDbType.VarChar, LASTNAME_SIZE, EvalSqlString(false, true, Lastname));
                                changedFld = true;
                                comma = false;
                            }
                            // SS_Number is bound with SS_NUMBER_SIZE, so the parameter width comes
                            // from that constant rather than from the string's length; the insert
                            // binding uses the same constant.
                            if (SS_Number != _sS_Number)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[SS_Number]=@SS_Number";
                                SqlHelper.AddWithValue(cmd, "@SS_Number", System.Data.SqlDbType.VarChar, SS_NUMBER_SIZE, EvalSqlString(false, true, SS_Number));
                                changedFld = true;
                                comma = false;
                            }
                            // The order of these blocks decides only the order of columns in the
                            // SET list, which has no effect on what the UPDATE writes.
                            if (Tax_Type != _tax_Type)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Tax_Type]=@Tax_Type";
                                SqlHelper.AddWithValue(cmd, "@Tax_Type", System.Data.SqlDbType.VarChar, TAX_TYPE_SIZE, EvalSqlString(false, true, Tax_Type));
                                changedFld = true;
                                comma = false;
                            }
                            // Address1 and Address2 are independent checks. Example: if both
                            // change and nothing before them did, Address1 arrives while comma is
                            // true and Address2 while it is false, producing
                            // '[Address1]=@Address1,[Address2]=@Address2'.
                            if (Address1 != _address1)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Address1]=@Address1";
                                SqlHelper.AddWithValue(cmd, "@Address1", System.Data.SqlDbType.VarChar, ADDRESS1_SIZE, EvalSqlString(false, true, Address1));
                                changedFld = true;
                                comma = false;
                            }
                            // Address2 compares against _address2 alone, so a new Address2 with an
                            // unchanged Address1 writes just '[Address2]=@Address2'.
                            if (Address2 != _address2)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Address2]=@Address2";
                                SqlHelper.AddWithValue(cmd, "@Address2", System.Data.SqlDbType.VarChar, ADDRESS2_SIZE, EvalSqlString(false, true, Address2));
                                changedFld = true;
                                comma = false;
                            }
                            // City, State and Zip each bind their own size constant, and each is
                            // compared and written on its own.
                            if (City != _city)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[City]=@City";
                                SqlHelper.AddWithValue(cmd, "@City", System.Data.SqlDbType.VarChar, CITY_SIZE, EvalSqlString(false, true, City));
                                changedFld = true;
                                comma = false;
                            }
                            // Column names are wrapped in square brackets throughout, so SQL
                            // Server reads a name such as State as an identifier rather than as a
                            // keyword.
                            if (State != _state)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[State]=@State";
                                SqlHelper.AddWithValue(cmd, "@State", System.Data.SqlDbType.VarChar, STATE_SIZE, EvalSqlString(false, true, State));
                                changedFld = true;
                                comma = false;
                            }
                            // An unchanged Zip adds neither a fragment nor the @Zip parameter, so
                            // the command carries only parameters its text uses.
                            if (Zip != _zip)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Zip]=@Zip";
                                SqlHelper.AddWithValue(cmd, "@Zip", System.Data.SqlDbType.VarChar, ZIP_SIZE, EvalSqlString(false, true, Zip));
                                changedFld = true;
                                comma = false;
                            }
                            // The numbered pairs, such as Sta_Name1/Sta_Name2, StateID1/StateID2
                            // and the gross and tax pairs after them, are compared one by one.
                            // Changing only the second of a pair writes only that column and binds
                            // only its parameter.
                            if (Sta_Name1 != _sta_Name1)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Sta_Name1]=@Sta_Name1";
                                SqlHelper.AddWithValue(cmd, "@Sta_Name1", System.Data.SqlDbType.VarChar, STA_NAME1_SIZE, EvalSqlString(false, true, Sta_Name1));
                                changedFld = true;
                                comma = false;
                            }
                            if (Sta_Name2 != _sta_Name2)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Sta_Name2]=@Sta_Name2";
                                SqlHelper.AddWithValue(cmd, "@Sta_Name2", System.Data.SqlDbType.VarChar, STA_NAME2_SIZE, EvalSqlString(false, true, Sta_Name2));
                                changedFld = true;
                                comma = false;
                            }
                            if (StateID1 != _stateID1)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[StateID1]=@StateID1";
                                SqlHelper.AddWithValue(cmd, "@StateID1", System.Data.SqlDbType.VarChar, STATEID1_SIZE, EvalSqlString(false, true, StateID1));
                                changedFld = true;
                                comma = false;
                            }
                            if (StateID2 != _stateID2)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[StateID2]=@StateID2";
                                SqlHelper.AddWithValue(cmd, "@StateID2", System.Data.SqlDbType.VarChar, STATEID2_SIZE, EvalSqlString(false, true, StateID2));
                                changedFld = true;
                                comma = false;
                            }
                            // From Sta_Gross1 on, most columns bind through the value-only
                            // overload. Here the parameter type is left to the helper rather than
                            // being fixed, which is the difference from the VarChar blocks above.
                            if (Sta_Gross1 != _sta_Gross1)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Sta_Gross1]=@Sta_Gross1";
                                SqlHelper.AddWithValue(cmd, "@Sta_Gross1", Sta_Gross1);
                                changedFld = true;
                                comma = false;
                            }
                            if (Sta_Gross2 != _sta_Gross2)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Sta_Gross2]=@Sta_Gross2";
                                SqlHelper.AddWithValue(cmd, "@Sta_Gross2", Sta_Gross2);
                                changedFld = true;
                                comma = false;
                            }
                            // SWH_Tax1 is compared against _sWH_Tax1. Each field name lowercases
                            // only the first letter of its property, as _fICA_Gross does for
                            // FICA_Gross, and new blocks must follow that pattern to find the
                            // right field.
                            if (SWH_Tax1 != _sWH_Tax1)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[SWH_Tax1]=@SWH_Tax1";
                                SqlHelper.AddWithValue(cmd, "@SWH_Tax1", SWH_Tax1);
                                changedFld = true;
                                comma = false;
                            }
                            if (SWH_Tax2 != _sWH_Tax2)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[SWH_Tax2]=@SWH_Tax2";
                                SqlHelper.AddWithValue(cmd, "@SWH_Tax2", SWH_Tax2);
                                changedFld = true;
                                comma = false;
                            }
                            // Gross_Amt writes only itself. Nothing here recomputes related
                            // amounts such as FWH_Tax, so each stored value is exactly the
                            // property as it stood when Save was called, after PreSave.
                            if (Gross_Amt != _gross_Amt)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Gross_Amt]=@Gross_Amt";
                                SqlHelper.AddWithValue(cmd, "@Gross_Amt", Gross_Amt);
                                changedFld = true;
                                comma = false;
                            }
                            if (FWH_Tax != _fWH_Tax)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[FWH_Tax]=@FWH_Tax";
                                SqlHelper.AddWithValue(cmd, "@FWH_Tax", FWH_Tax);
                                changedFld = true;
                                comma = false;
                            }
                            // FICA_Gross, FICA_Tax, Medicare_Gross and Medicare_Tax each produce
                            // one fragment. With all four changed and nothing earlier, the SET
                            // list reads
                            // '[FICA_Gross]=@FICA_Gross,[FICA_Tax]=@FICA_Tax,[Medicare_Gross]=@Medicare_Gross,[Medicare_Tax]=@Medicare_Tax'.
                            if (FICA_Gross != _fICA_Gross)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[FICA_Gross]=@FICA_Gross";
                                SqlHelper.AddWithValue(cmd, "@FICA_Gross", FICA_Gross);
                                changedFld = true;
                                comma = false;
                            }
                            if (FICA_Tax != _fICA_Tax)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[FICA_Tax]=@FICA_Tax";
                                SqlHelper.AddWithValue(cmd, "@FICA_Tax", FICA_Tax);
                                changedFld = true;
                                comma = false;
                            }
                            if (Medicare_Gross != _medicare_Gross)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Medicare_Gross]=@Medicare_Gross";
                                SqlHelper.AddWithValue(cmd, "@Medicare_Gross", Medicare_Gross);
                                changedFld = true;
                                comma = false;
                            }
                            if (Medicare_Tax != _medicare_Tax)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Medicare_Tax]=@Medicare_Tax";
                                SqlHelper.AddWithValue(cmd, "@Medicare_Tax", Medicare_Tax);
                                changedFld = true;
                                comma = false;
                            }
                            // A block's AddWithValue name must match the @name inside its own
                            // fragment; if the text uses a name with no bound parameter, SQL
                            // Server reports an undeclared variable when the statement runs.
                            if (FICA_Tips != _fICA_Tips)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[FICA_Tips]=@FICA_Tips";
                                SqlHelper.AddWithValue(cmd, "@FICA_Tips", FICA_Tips);
                                changedFld = true;
                                comma = false;
                            }
                            if (Allocated_Tips != _allocated_Tips)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Allocated_Tips]=@Allocated_Tips";
                                SqlHelper.AddWithValue(cmd, "@Allocated_Tips", Allocated_Tips);
                                changedFld = true;
                                comma = false;
                            }
                            // Adv_EIC, Dep_Care_Bene and NonQual_Plans are single value-only
                            // checks; each adds exactly one fragment and one parameter when it
                            // differs.
                            if (Adv_EIC != _adv_EIC)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Adv_EIC]=@Adv_EIC";
                                SqlHelper.AddWithValue(cmd, "@Adv_EIC", Adv_EIC);
                                changedFld = true;
                                comma = false;
                            }
                            if (Dep_Care_Bene != _dep_Care_Bene)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Dep_Care_Bene]=@Dep_Care_Bene";
                                SqlHelper.AddWithValue(cmd, "@Dep_Care_Bene", Dep_Care_Bene);
                                changedFld = true;
                                comma = false;
                            }
                            if (NonQual_Plans != _nonQual_Plans)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[NonQual_Plans]=@NonQual_Plans";
                                SqlHelper.AddWithValue(cmd, "@NonQual_Plans", NonQual_Plans);
                                changedFld = true;
                                comma = false;
                            }
                            // The Box12 series runs A to N, P to W, then Y and Z, and continues
                            // with doubled letters AA to HH. There is no Box12O or Box12X here or
                            // in the insert lists, so a new letter needs a block here, plus an
                            // entry in the INSERT column list, the VALUES list and the parameter
                            // bindings.
                            if (Box12A != _box12A)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12A]=@Box12A";
                                SqlHelper.AddWithValue(cmd, "@Box12A", Box12A);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12B != _box12B)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12B]=@Box12B";
                                SqlHelper.AddWithValue(cmd, "@Box12B", Box12B);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12C != _box12C)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12C]=@Box12C";
                                SqlHelper.AddWithValue(cmd, "@Box12C", Box12C);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12D != _box12D)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12D]=@Box12D";
                                SqlHelper.AddWithValue(cmd, "@Box12D", Box12D);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12E != _box12E)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12E]=@Box12E";
                                SqlHelper.AddWithValue(cmd, "@Box12E", Box12E);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12F != _box12F)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12F]=@Box12F";
                                SqlHelper.AddWithValue(cmd, "@Box12F", Box12F);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12G != _box12G)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12G]=@Box12G";
                                SqlHelper.AddWithValue(cmd, "@Box12G", Box12G);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12H != _box12H)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12H]=@Box12H";
                                SqlHelper.AddWithValue(cmd, "@Box12H", Box12H);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12I != _box12I)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12I]=@Box12I";
                                SqlHelper.AddWithValue(cmd, "@Box12I", Box12I);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12J != _box12J)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12J]=@Box12J";
                                SqlHelper.AddWithValue(cmd, "@Box12J", Box12J);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12K != _box12K)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12K]=@Box12K";
                                SqlHelper.AddWithValue(cmd, "@Box12K", Box12K);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12L != _box12L)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12L]=@Box12L";
                                SqlHelper.AddWithValue(cmd, "@Box12L", Box12L);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12M != _box12M)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12M]=@Box12M";
                                SqlHelper.AddWithValue(cmd, "@Box12M", Box12M);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12N != _box12N)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12N]=@Box12N";
                                SqlHelper.AddWithValue(cmd, "@Box12N", Box12N);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12P != _box12P)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12P]=@Box12P";
                                SqlHelper.AddWithValue(cmd, "@Box12P", Box12P);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12Q != _box12Q)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12Q]=@Box12Q";
                                SqlHelper.AddWithValue(cmd, "@Box12Q", Box12Q);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12R != _box12R)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12R]=@Box12R";
                                SqlHelper.AddWithValue(cmd, "@Box12R", Box12R);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12S != _box12S)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12S]=@Box12S";
                                SqlHelper.AddWithValue(cmd, "@Box12S", Box12S);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12T != _box12T)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12T]=@Box12T";
                                SqlHelper.AddWithValue(cmd, "@Box12T", Box12T);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12U != _box12U)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12U]=@Box12U";
                                SqlHelper.AddWithValue(cmd, "@Box12U", Box12U);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12V != _box12V)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12V]=@Box12V";
                                SqlHelper.AddWithValue(cmd, "@Box12V", Box12V);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12W != _box12W)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12W]=@Box12W";
                                SqlHelper.AddWithValue(cmd, "@Box12W", Box12W);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12Y != _box12Y)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12Y]=@Box12Y";
                                SqlHelper.AddWithValue(cmd, "@Box12Y", Box12Y);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12Z != _box12Z)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12Z]=@Box12Z";
                                SqlHelper.AddWithValue(cmd, "@Box12Z", Box12Z);
                                changedFld = true;
                                comma = false;
                            }
                            // Box12AA begins the doubled-letter part of the series. Its field
                            // lowercases only the first character, giving _box12AA rather than
                            // _box12aa.
                            if (Box12AA != _box12AA)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12AA]=@Box12AA";
                                SqlHelper.AddWithValue(cmd, "@Box12AA", Box12AA);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12BB != _box12BB)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12BB]=@Box12BB";
                                SqlHelper.AddWithValue(cmd, "@Box12BB", Box12BB);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12CC != _box12CC)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12CC]=@Box12CC";
                                SqlHelper.AddWithValue(cmd, "@Box12CC", Box12CC);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12DD != _box12DD)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12DD]=@Box12DD";
                                SqlHelper.AddWithValue(cmd, "@Box12DD", Box12DD);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12EE != _box12EE)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12EE]=@Box12EE";
                                SqlHelper.AddWithValue(cmd, "@Box12EE", Box12EE);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12FF != _box12FF)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12FF]=@Box12FF";
                                SqlHelper.AddWithValue(cmd, "@Box12FF", Box12FF);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12GG != _box12GG)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12GG]=@Box12GG";
                                SqlHelper.AddWithValue(cmd, "@Box12GG", Box12GG);
                                changedFld = true;
                                comma = false;
                            }
                            if (Box12HH != _box12HH)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Box12HH]=@Box12HH";
                                SqlHelper.AddWithValue(cmd, "@Box12HH", Box12HH);
                                changedFld = true;
                                comma = false;
                            }
                            // StatutoryEmployee, RetirementPlan and ThirdPartySickPay are written
                            // through the value-only overload like the amounts. A change in any
                            // one of them alone is enough to set changedFld and run the update.
                            if (StatutoryEmployee != _statutoryEmployee)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[StatutoryEmployee]=@StatutoryEmployee";
                                SqlHelper.AddWithValue(cmd, "@StatutoryEmployee", StatutoryEmployee);
                                changedFld = true;
                                comma = false;
                            }
                            if (RetirementPlan != _retirementPlan)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[RetirementPlan]=@RetirementPlan";
                                SqlHelper.AddWithValue(cmd, "@RetirementPlan", RetirementPlan);
                                changedFld = true;
                                comma = false;
                            }
                            if (ThirdPartySickPay != _thirdPartySickPay)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[ThirdPartySickPay]=@ThirdPartySickPay";
                                SqlHelper.AddWithValue(cmd, "@ThirdPartySickPay", ThirdPartySickPay);
                                changedFld = true;
                                comma = false;
                            }
                            // Other returns to the VarChar pattern with OTHER_SIZE and
                            // EvalSqlString among value-only neighbours. The overload a block uses
                            // matches the insert binding for the same column further down.
                            if (Other != _other)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Other]=@Other";
                                SqlHelper.AddWithValue(cmd, "@Other", System.Data.SqlDbType.VarChar, OTHER_SIZE, EvalSqlString(false, true, Other));
                                changedFld = true;
                                comma = false;
                            }
                            // LWH_Tax1/2 and Local_Gross1/2 follow the pair rule. Locality1 and
                            // Locality2 after them go back to VarChar with their own size
                            // constants.
                            if (LWH_Tax1 != _lWH_Tax1)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[LWH_Tax1]=@LWH_Tax1";
                                SqlHelper.AddWithValue(cmd, "@LWH_Tax1", LWH_Tax1);
                                changedFld = true;
                                comma = false;
                            }
                            if (LWH_Tax2 != _lWH_Tax2)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[LWH_Tax2]=@LWH_Tax2";
                                SqlHelper.AddWithValue(cmd, "@LWH_Tax2", LWH_Tax2);
                                changedFld = true;
                                comma = false;
                            }
                            if (Local_Gross1 != _local_Gross1)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Local_Gross1]=@Local_Gross1";
                                SqlHelper.AddWithValue(cmd, "@Local_Gross1", Local_Gross1);
                                changedFld = true;
                                comma = false;
                            }
                            if (Local_Gross2 != _local_Gross2)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Local_Gross2]=@Local_Gross2";
                                SqlHelper.AddWithValue(cmd, "@Local_Gross2", Local_Gross2);
                                changedFld = true;
                                comma = false;
                            }
                            if (Locality1 != _locality1)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Locality1]=@Locality1";
                                SqlHelper.AddWithValue(cmd, "@Locality1", System.Data.SqlDbType.VarChar, LOCALITY1_SIZE, EvalSqlString(false, true, Locality1));
                                changedFld = true;
                                comma = false;
                            }
                            if (Locality2 != _locality2)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Locality2]=@Locality2";
                                SqlHelper.AddWithValue(cmd, "@Locality2", System.Data.SqlDbType.VarChar, LOCALITY2_SIZE, EvalSqlString(false, true, Locality2));
                                changedFld = true;
                                comma = false;
                            }
                            // C# names cannot begin with a digit, so these properties start with
                            // an underscore and their fields with two, such as __1099ActNumber.
                            // The column, the @ parameter and the AddWithValue name all keep the
                            // single leading underscore and must stay spelled alike.
                            if (_1099ActNumber != __1099ActNumber)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[_1099ActNumber]=@_1099ActNumber";
                                SqlHelper.AddWithValue(cmd, "@_1099ActNumber", System.Data.SqlDbType.VarChar, _1099ACTNUMBER_SIZE, EvalSqlString(false, true, _1099ActNumber));
                                changedFld = true;
                                comma = false;
                            }
                            if (_1099TypeTIN != __1099TypeTIN)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[_1099TypeTIN]=@_1099TypeTIN";
                                SqlHelper.AddWithValue(cmd, "@_1099TypeTIN", System.Data.SqlDbType.VarChar, _1099TYPETIN_SIZE, EvalSqlString(false, true, _1099TypeTIN));
                                changedFld = true;
                                comma = false;
                            }
                            if (_10992ndTIN != __10992ndTIN)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[_10992ndTIN]=@_10992ndTIN";
                                SqlHelper.AddWithValue(cmd, "@_10992ndTIN", System.Data.SqlDbType.VarChar, _10992NDTIN_SIZE, EvalSqlString(false, true, _10992ndTIN));
                                changedFld = true;
                                comma = false;
                            }
                            // _1099Rents through _1099SubstPayments use the value-only overload.
                            // _1099DirectSales below is bound as VarChar even though its
                            // neighbours are not, and the insert path repeats that choice.
                            if (_1099Rents != __1099Rents)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[_1099Rents]=@_1099Rents";
                                SqlHelper.AddWithValue(cmd, "@_1099Rents", _1099Rents);
                                changedFld = true;
                                comma = false;
                            }
                            if (_1099Royalties != __1099Royalties)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[_1099Royalties]=@_1099Royalties";
                                SqlHelper.AddWithValue(cmd, "@_1099Royalties", _1099Royalties);
                                changedFld = true;
                                comma = false;
                            }
                            if (_1099OtherIncome != __1099OtherIncome)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[_1099OtherIncome]=@_1099OtherIncome";
                                SqlHelper.AddWithValue(cmd, "@_1099OtherIncome", _1099OtherIncome);
                                changedFld = true;
                                comma = false;
                            }
                            // _1099FWH_Tax compares with __1099FWH_Tax. For these names the field
                            // is the property with one more leading underscore, rather than the
                            // lowercased-first-letter form used elsewhere.
                            if (_1099FWH_Tax != __1099FWH_Tax)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[_1099FWH_Tax]=@_1099FWH_Tax";
                                SqlHelper.AddWithValue(cmd, "@_1099FWH_Tax", _1099FWH_Tax);
                                changedFld = true;
                                comma = false;
                            }
                            if (_1099FishingBoat != __1099FishingBoat)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[_1099FishingBoat]=@_1099FishingBoat";
                                SqlHelper.AddWithValue(cmd, "@_1099FishingBoat", _1099FishingBoat);
                                changedFld = true;
                                comma = false;
                            }
                            if (_1099MedicalPayments != __1099MedicalPayments)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[_1099MedicalPayments]=@_1099MedicalPayments";
                                SqlHelper.AddWithValue(cmd, "@_1099MedicalPayments", _1099MedicalPayments);
                                changedFld = true;
                                comma = false;
                            }
                            // With both _1099NonemployeeComp and _1099SubstPayments changed and no
                            // earlier change, the SET list reads
                            // '[_1099NonemployeeComp]=@_1099NonemployeeComp,[_1099SubstPayments]=@_1099SubstPayments'.
                            if (_1099NonemployeeComp != __1099NonemployeeComp)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[_1099NonemployeeComp]=@_1099NonemployeeComp";
                                SqlHelper.AddWithValue(cmd, "@_1099NonemployeeComp", _1099NonemployeeComp);
                                changedFld = true;
                                comma = false;
                            }
                            if (_1099SubstPayments != __1099SubstPayments)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[_1099SubstPayments]=@_1099SubstPayments";
                                SqlHelper.AddWithValue(cmd, "@_1099SubstPayments", _1099SubstPayments);
                                changedFld = true;
                                comma = false;
                            }
                            if (_1099DirectSales != __1099DirectSales)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[_1099DirectSales]=@_1099DirectSales";
                                SqlHelper.AddWithValue(cmd, "@_1099DirectSales", System.Data.SqlDbType.VarChar, _1099DIRECTSALES_SIZE, EvalSqlString(false, true, _1099DirectSales));
                                changedFld = true;
                                comma = false;
                            }
                            if (_1099CropInsurance != __1099CropInsurance)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[_1099CropInsurance]=@_1099CropInsurance";
                                SqlHelper.AddWithValue(cmd, "@_1099CropInsurance", _1099CropInsurance);
                                changedFld = true;
                                comma = false;
                            }
                            if (_1099ForeignTaxPaid != __1099ForeignTaxPaid)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[_1099ForeignTaxPaid]=@_1099ForeignTaxPaid";
                                SqlHelper.AddWithValue(cmd, "@_1099ForeignTaxPaid", _1099ForeignTaxPaid);
                                changedFld = true;
                                comma = false;
                            }
                            // _1099ForeignCountry is VarChar with its size constant, while
                            // _1099ForeignTaxPaid just above is value-only; each block's binding
                            // matches the same column's binding in the insert list.
                            if (_1099ForeignCountry != __1099ForeignCountry)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[_1099ForeignCountry]=@_1099ForeignCountry";
                                SqlHelper.AddWithValue(cmd, "@_1099ForeignCountry", System.Data.SqlDbType.VarChar, _1099FOREIGNCOUNTRY_SIZE, EvalSqlString(false, true, _1099ForeignCountry));
                                changedFld = true;
                                comma = false;
                            }
                            if (_1099GoldenParachute != __1099GoldenParachute)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[_1099GoldenParachute]=@_1099GoldenParachute";
                                SqlHelper.AddWithValue(cmd, "@_1099GoldenParachute", _1099GoldenParachute);
                                changedFld = true;
                                comma = false;
                            }
                            // _1099AttorneyProceeds, _1099409ADeferrals and
                            // _1099NonQualDeferIncome are value-only checks, and each can join the
                            // SET list independently of the others.
                            if (_1099AttorneyProceeds != __1099AttorneyProceeds)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[_1099AttorneyProceeds]=@_1099AttorneyProceeds";
                                SqlHelper.AddWithValue(cmd, "@_1099AttorneyProceeds", _1099AttorneyProceeds);
                                changedFld = true;
                                comma = false;
                            }
                            if (_1099409ADeferrals != __1099409ADeferrals)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[_1099409ADeferrals]=@_1099409ADeferrals";
                                SqlHelper.AddWithValue(cmd, "@_1099409ADeferrals", _1099409ADeferrals);
                                changedFld = true;
                                comma = false;
                            }
                            if (_1099NonQualDeferIncome != __1099NonQualDeferIncome)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[_1099NonQualDeferIncome]=@_1099NonQualDeferIncome";
                                SqlHelper.AddWithValue(cmd, "@_1099NonQualDeferIncome", _1099NonQualDeferIncome);
                                changedFld = true;
                                comma = false;
                            }
                            // _1099FATCA is a VarChar column with _1099FATCA_SIZE. After it the
                            // 1099 group pauses, and it resumes with _1099FishResale near the end
                            // of this list.
                            if (_1099FATCA != __1099FATCA)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[_1099FATCA]=@_1099FATCA";
                                SqlHelper.AddWithValue(cmd, "@_1099FATCA", System.Data.SqlDbType.VarChar, _1099FATCA_SIZE, EvalSqlString(false, true, _1099FATCA));
                                changedFld = true;
                                comma = false;
                            }
                            // Province is a VarChar column with PROVINCE_SIZE, compared and
                            // written on its own like every other column here.
                            if (Province != _province)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Province]=@Province";
                                SqlHelper.AddWithValue(cmd, "@Province", System.Data.SqlDbType.VarChar, PROVINCE_SIZE, EvalSqlString(false, true, Province));
                                changedFld = true;
                                comma = false;
                            }
                            // CPP_Exempt, EI_Exempt and PPIP_Exempt bind through the value-only
                            // overload; each one that changed adds its own fragment after whatever
                            // came before.
                            if (CPP_Exempt != _cPP_Exempt)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[CPP_Exempt]=@CPP_Exempt";
                                SqlHelper.AddWithValue(cmd, "@CPP_Exempt", CPP_Exempt);
                                changedFld = true;
                                comma = false;
                            }
                            if (EI_Exempt != _eI_Exempt)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[EI_Exempt]=@EI_Exempt";
                                SqlHelper.AddWithValue(cmd, "@EI_Exempt", EI_Exempt);
                                changedFld = true;
                                comma = false;
                            }
                            if (PPIP_Exempt != _pPIP_Exempt)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[PPIP_Exempt]=@PPIP_Exempt";
                                SqlHelper.AddWithValue(cmd, "@PPIP_Exempt", PPIP_Exempt);
                                changedFld = true;
                                comma = false;
                            }
                            if (EmploymentCode != _employmentCode)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[EmploymentCode]=@EmploymentCode";
                                SqlHelper.AddWithValue(cmd, "@EmploymentCode", System.Data.SqlDbType.VarChar, EMPLOYMENTCODE_SIZE, EvalSqlString(false, true, EmploymentCode));
                                changedFld = true;
                                comma = false;
                            }
                            // EmployementIncome keeps that spelling in the property, the field
                            // _employementIncome, the column and the parameter. Correcting only
                            // one of them would break the match between text and parameter, or
                            // between property and column.
                            if (EmployementIncome != _employementIncome)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[EmployementIncome]=@EmployementIncome";
                                SqlHelper.AddWithValue(cmd, "@EmployementIncome", EmployementIncome);
                                changedFld = true;
                                comma = false;
                            }
                            // IncomeTax adds '[IncomeTax]=@IncomeTax' only when it differs from
                            // _incomeTax; an unchanged value keeps both the text and the parameter
                            // collection free of it.
                            if (IncomeTax != _incomeTax)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[IncomeTax]=@IncomeTax";
                                SqlHelper.AddWithValue(cmd, "@IncomeTax", IncomeTax);
                                changedFld = true;
                                comma = false;
                            }
                            // CPP and EI are short names, but their fields follow the same
                            // pattern, giving _cPP and _eI.
                            if (CPP != _cPP)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[CPP]=@CPP";
                                SqlHelper.AddWithValue(cmd, "@CPP", CPP);
                                changedFld = true;
                                comma = false;
                            }
                            if (EI_Gross != _eI_Gross)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[EI_Gross]=@EI_Gross";
                                SqlHelper.AddWithValue(cmd, "@EI_Gross", EI_Gross);
                                changedFld = true;
                                comma = false;
                            }
                            if (QPP != _qPP)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[QPP]=@QPP";
                                SqlHelper.AddWithValue(cmd, "@QPP", QPP);
                                changedFld = true;
                                comma = false;
                            }
                            if (CPP_Gross != _cPP_Gross)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[CPP_Gross]=@CPP_Gross";
                                SqlHelper.AddWithValue(cmd, "@CPP_Gross", CPP_Gross);
                                changedFld = true;
                                comma = false;
                            }
                            if (EI != _eI)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[EI]=@EI";
                                SqlHelper.AddWithValue(cmd, "@EI", EI);
                                changedFld = true;
                                comma = false;
                            }
                            if (UnionDues != _unionDues)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[UnionDues]=@UnionDues";
                                SqlHelper.AddWithValue(cmd, "@UnionDues", UnionDues);
                                changedFld = true;
                                comma = false;
                            }
                            if (RPP_Contributions != _rPP_Contributions)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[RPP_Contributions]=@RPP_Contributions";
                                SqlHelper.AddWithValue(cmd, "@RPP_Contributions", RPP_Contributions);
                                changedFld = true;
                                comma = false;
                            }
                            if (CharitableDonations != _charitableDonations)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[CharitableDonations]=@CharitableDonations";
                                SqlHelper.AddWithValue(cmd, "@CharitableDonations", CharitableDonations);
                                changedFld = true;
                                comma = false;
                            }
                            if (PensionAdjustment != _pensionAdjustment)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[PensionAdjustment]=@PensionAdjustment";
                                SqlHelper.AddWithValue(cmd, "@PensionAdjustment", PensionAdjustment);
                                changedFld = true;
                                comma = false;
                            }
                            // RPP_No is VarChar with RPP_NO_SIZE, placed among value-only RPP and
                            // PPIP columns.
                            if (RPP_No != _rPP_No)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[RPP_No]=@RPP_No";
                                SqlHelper.AddWithValue(cmd, "@RPP_No", System.Data.SqlDbType.VarChar, RPP_NO_SIZE, EvalSqlString(false, true, RPP_No));
                                changedFld = true;
                                comma = false;
                            }
                            if (PPIP_Premiums != _pPIP_Premiums)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[PPIP_Premiums]=@PPIP_Premiums";
                                SqlHelper.AddWithValue(cmd, "@PPIP_Premiums", PPIP_Premiums);
                                changedFld = true;
                                comma = false;
                            }
                            // PPIP_Premiums and PPIP_Gross sit apart from PPIP_Exempt above. Block
                            // order here carries no meaning beyond the order of the SET list.
                            if (PPIP_Gross != _pPIP_Gross)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[PPIP_Gross]=@PPIP_Gross";
                                SqlHelper.AddWithValue(cmd, "@PPIP_Gross", PPIP_Gross);
                                changedFld = true;
                                comma = false;
                            }
                            // BoxNo1 to BoxNo6 and MiscAmount1 to MiscAmount6 are six-member
                            // numbered sets compared member by member. There is no loop, so a
                            // seventh member would need a new block here and new insert entries.
                            if (BoxNo1 != _boxNo1)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[BoxNo1]=@BoxNo1";
                                SqlHelper.AddWithValue(cmd, "@BoxNo1", BoxNo1);
                                changedFld = true;
                                comma = false;
                            }
                            if (BoxNo2 != _boxNo2)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[BoxNo2]=@BoxNo2";
                                SqlHelper.AddWithValue(cmd, "@BoxNo2", BoxNo2);
                                changedFld = true;
                                comma = false;
                            }
                            if (BoxNo3 != _boxNo3)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[BoxNo3]=@BoxNo3";
                                SqlHelper.AddWithValue(cmd, "@BoxNo3", BoxNo3);
                                changedFld = true;
                                comma = false;
                            }
                            if (BoxNo4 != _boxNo4)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[BoxNo4]=@BoxNo4";
                                SqlHelper.AddWithValue(cmd, "@BoxNo4", BoxNo4);
                                changedFld = true;
                                comma = false;
                            }
                            if (BoxNo5 != _boxNo5)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[BoxNo5]=@BoxNo5";
                                SqlHelper.AddWithValue(cmd, "@BoxNo5", BoxNo5);
                                changedFld = true;
                                comma = false;
                            }
                            if (BoxNo6 != _boxNo6)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[BoxNo6]=@BoxNo6";
                                SqlHelper.AddWithValue(cmd, "@BoxNo6", BoxNo6);
                                changedFld = true;
                                comma = false;
                            }
                            if (MiscAmount1 != _miscAmount1)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[MiscAmount1]=@MiscAmount1";
                                SqlHelper.AddWithValue(cmd, "@MiscAmount1", MiscAmount1);
                                changedFld = true;
                                comma = false;
                            }
                            if (MiscAmount2 != _miscAmount2)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[MiscAmount2]=@MiscAmount2";
                                SqlHelper.AddWithValue(cmd, "@MiscAmount2", MiscAmount2);
                                changedFld = true;
                                comma = false;
                            }
                            if (MiscAmount3 != _miscAmount3)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[MiscAmount3]=@MiscAmount3";
                                SqlHelper.AddWithValue(cmd, "@MiscAmount3", MiscAmount3);
                                changedFld = true;
                                comma = false;
                            }
                            if (MiscAmount4 != _miscAmount4)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[MiscAmount4]=@MiscAmount4";
                                SqlHelper.AddWithValue(cmd, "@MiscAmount4", MiscAmount4);
                                changedFld = true;
                                comma = false;
                            }
                            if (MiscAmount5 != _miscAmount5)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[MiscAmount5]=@MiscAmount5";
                                SqlHelper.AddWithValue(cmd, "@MiscAmount5", MiscAmount5);
                                changedFld = true;
                                comma = false;
                            }
                            if (MiscAmount6 != _miscAmount6)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[MiscAmount6]=@MiscAmount6";
                                SqlHelper.AddWithValue(cmd, "@MiscAmount6", MiscAmount6);
                                changedFld = true;
                                comma = false;
                            }
                            // PeriodEnding is bound as VarChar with PERIODENDING_SIZE, so it is
                            // written as a string of that width rather than as a date-typed
                            // parameter.
                            if (PeriodEnding != _periodEnding)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[PeriodEnding]=@PeriodEnding";
                                SqlHelper.AddWithValue(cmd, "@PeriodEnding", System.Data.SqlDbType.VarChar, PERIODENDING_SIZE, EvalSqlString(false, true, PeriodEnding));
                                changedFld = true;
                                comma = false;
                            }
                            if (PaymentsT1015 != _paymentsT1015)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[PaymentsT1015]=@PaymentsT1015";
                                SqlHelper.AddWithValue(cmd, "@PaymentsT1015", PaymentsT1015);
                                changedFld = true;
                                comma = false;
                            }
                            // ActNoT5018 is VarChar with ACTNOT5018_SIZE, while PaymentsT1015
                            // above and TotalWithheld below use the value-only overload.
                            if (ActNoT5018 != _actNoT5018)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[ActNoT5018]=@ActNoT5018";
                                SqlHelper.AddWithValue(cmd, "@ActNoT5018", System.Data.SqlDbType.VarChar, ACTNOT5018_SIZE, EvalSqlString(false, true, ActNoT5018));
                                changedFld = true;
                                comma = false;
                            }
                            // TotalWithheld and GrossPayments are separate columns. Neither is
                            // derived from the other here, so changing one writes only that one.
                            if (TotalWithheld != _totalWithheld)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[TotalWithheld]=@TotalWithheld";
                                SqlHelper.AddWithValue(cmd, "@TotalWithheld", TotalWithheld);
                                changedFld = true;
                                comma = false;
                            }
                            if (GrossPayments != _grossPayments)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[GrossPayments]=@GrossPayments";
                                SqlHelper.AddWithValue(cmd, "@GrossPayments", GrossPayments);
                                changedFld = true;
                                comma = false;
                            }
                            if (CDEP_Payments != _cDEP_Payments)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[CDEP_Payments]=@CDEP_Payments";
                                SqlHelper.AddWithValue(cmd, "@CDEP_Payments", CDEP_Payments);
                                changedFld = true;
                                comma = false;
                            }
                            if (FringeBenefits != _fringeBenefits)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[FringeBenefits]=@FringeBenefits";
                                SqlHelper.AddWithValue(cmd, "@FringeBenefits", FringeBenefits);
                                changedFld = true;
                                comma = false;
                            }
                            if (EmployerSuper != _employerSuper)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[EmployerSuper]=@EmployerSuper";
                                SqlHelper.AddWithValue(cmd, "@EmployerSuper", EmployerSuper);
                                changedFld = true;
                                comma = false;
                            }
                            if (TotalAllowances != _totalAllowances)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[TotalAllowances]=@TotalAllowances";
                                SqlHelper.AddWithValue(cmd, "@TotalAllowances", TotalAllowances);
                                changedFld = true;
                                comma = false;
                            }
                            // The LumpSum columns here are A, B, D and E, with no C. Type_A is the
                            // only VarChar among them and is bound with TYPE_A_SIZE.
                            if (LumpSum_A != _lumpSum_A)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[LumpSum_A]=@LumpSum_A";
                                SqlHelper.AddWithValue(cmd, "@LumpSum_A", LumpSum_A);
                                changedFld = true;
                                comma = false;
                            }
                            if (Type_A != _type_A)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[Type_A]=@Type_A";
                                SqlHelper.AddWithValue(cmd, "@Type_A", System.Data.SqlDbType.VarChar, TYPE_A_SIZE, EvalSqlString(false, true, Type_A));
                                changedFld = true;
                                comma = false;
                            }
                            if (LumpSum_B != _lumpSum_B)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[LumpSum_B]=@LumpSum_B";
                                SqlHelper.AddWithValue(cmd, "@LumpSum_B", LumpSum_B);
                                changedFld = true;
                                comma = false;
                            }
                            if (LumpSum_D != _lumpSum_D)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[LumpSum_D]=@LumpSum_D";
                                SqlHelper.AddWithValue(cmd, "@LumpSum_D", LumpSum_D);
                                changedFld = true;
                                comma = false;
                            }
                            if (LumpSum_E != _lumpSum_E)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[LumpSum_E]=@LumpSum_E";
                                SqlHelper.AddWithValue(cmd, "@LumpSum_E", LumpSum_E);
                                changedFld = true;
                                comma = false;
                            }
                            // _1099FishResale is checked here near the end rather than with the
                            // other 1099 blocks. Its position only changes where it lands in the
                            // SET list, and the insert lists also place it late.
                            if (_1099FishResale != __1099FishResale)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[_1099FishResale]=@_1099FishResale";
                                SqlHelper.AddWithValue(cmd, "@_1099FishResale", _1099FishResale);
                                changedFld = true;
                                comma = false;
                            }
                            // EmployerOfferedDentalBenefits is the last column check. After it
                            // comma is no longer read, and changedFld tells whether any check
                            // above appended a column.
                            if (EmployerOfferedDentalBenefits != _employerOfferedDentalBenefits)
                            {
                                cmd.CommandText += ((!comma) ? "," : "") + "[EmployerOfferedDentalBenefits]=@EmployerOfferedDentalBenefits";
                                SqlHelper.AddWithValue(cmd, "@EmployerOfferedDentalBenefits", EmployerOfferedDentalBenefits);
                                changedFld = true;
                                comma = false;
                            }
                            // The leading space keeps WHERE from running into the last column
                            // fragment, and the trailing space separates it from the AND added
                            // next. The clause is appended even when nothing changed, but that
                            // text is then never executed.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            // SeqNum identifies the target row; on the insert path this same
                            // property is set from the identity the helper reports.
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // A null LastChangedDateTime needs IS NULL, because in SQL a
                            // comparison with '= NULL' is never true and would match no row. A row
                            // whose LastChangedDateTime column is NULL can only be found by the IS
                            // NULL form.
                            if (LastChangedDateTime == null)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                // Matching on LastChangedDateTime as well as SeqNum means the
                                // UPDATE hits the row only if its stored value still equals this
                                // object's. If another save changed it in between, the WHERE
                                // matches zero rows and nothing is overwritten.
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                // Value unwraps the nullable. This branch runs only when
                                // LastChangedDateTime is not null, so the unwrap cannot throw
                                // here.
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // Runs only when at least one column was appended. Otherwise no SQL
                            // runs, no Save result is added and Refresh is not called, but
                            // PostSave below still runs.
                            if (changedFld)
                            {
                                // The helper runs the command and receives 1 alongside it. Its
                                // SqlResponse carries IsError, which decides whether Refresh
                                // follows.
                                SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                // Results go under the key 'Save', the same key the catch block
                                // uses for an exception, so callers find either outcome under one
                                // name.
                                response.AddResult("Save", result);
                                if (!result.IsError)
                                {
                                    // Refresh is reached only after an error-free update. A failed
                                    // update, or one with no changed columns, leaves the object's
                                    // values as they were.
                                    Refresh();
                                }
                            }
                            // PostSave runs whenever the gate above passed, whether the update
                            // succeeded, failed or was skipped because nothing changed, so it must
                            // read the response to learn which happened.
                            PostSave(response, skipValidation);
                        }
                    }
                    else // Insert
                    {
                        // The insert response is built with ModelOperation.Insert before PreSave,
                        // as on the update path, so PreSave always receives a non-null list.
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(response, skipValidation);
                        // Validation here asks about an Insert. With skipValidation true it is
                        // skipped, and the gate below then depends on PreSave alone.
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        // Errors from PreSave or validation stop the insert before any SQL is
                        // built, and PostSave is skipped too.
                        if (!response.IsError)
                        {
                            // The column list and the VALUES list are positional and must keep the
                            // same order and count. SeqNum and LastChangedDateTime are not listed,
                            // so this statement does not set them. Adding a column means editing
                            // both lists, adding a binding below and adding a change check on the
                            // update path.
                            cmd.CommandText = @"INSERT INTO [dbo].[TaxForms] ([PersonnelSeqNum],[FormType],[Firstname],[Lastname],[SS_Number],[Tax_Type],[Address1],[Address2],[City],[State],[Zip],[Sta_Name1],[Sta_Name2],[StateID1],[StateID2],[Sta_Gross1],[Sta_Gross2],[SWH_Tax1],[SWH_Tax2],[Gross_Amt],[FWH_Tax],[FICA_Gross],[FICA_Tax],[Medicare_Gross],[Medicare_Tax],[FICA_Tips],[Allocated_Tips],[Adv_EIC],[Dep_Care_Bene],[NonQual_Plans],[Box12A],[Box12B],[Box12C],[Box12D],[Box12E],[Box12F],[Box12G],[Box12H],[Box12I],[Box12J],[Box12K],[Box12L],[Box12M],[Box12N],[Box12P],[Box12Q],[Box12R],[Box12S],[Box12T],[Box12U],[Box12V],[Box12W],[Box12Y],[Box12Z],[Box12AA],[Box12BB],[Box12CC],[Box12DD],[Box12EE],[Box12FF],[Box12GG],[Box12HH],[StatutoryEmployee],[RetirementPlan],[ThirdPartySickPay],[Other],[LWH_Tax1],[LWH_Tax2],[Local_Gross1],[Local_Gross2],[Locality1],[Locality2],[_1099ActNumber],[_1099TypeTIN],[_10992ndTIN],[_1099Rents],[_1099Royalties],[_1099OtherIncome],[_1099FWH_Tax],[_1099FishingBoat],[_1099MedicalPayments],[_1099NonemployeeComp],[_1099SubstPayments],[_1099DirectSales],[_1099CropInsurance],[_1099ForeignTaxPaid],[_1099ForeignCountry],[_1099GoldenParachute],[_1099AttorneyProceeds],[_1099409ADeferrals],[_1099NonQualDeferIncome],[_1099FATCA],[Province],[CPP_Exempt],[EI_Exempt],[PPIP_Exempt],[EmploymentCode],[EmployementIncome],[IncomeTax],[CPP],[EI_Gross],[QPP],[CPP_Gross],[EI],[UnionDues],[RPP_Contributions],[CharitableDonations],[PensionAdjustment],[RPP_No],[PPIP_Premiums],[PPIP_Gross],[BoxNo1],[BoxNo2],[BoxNo3],[BoxNo4],[BoxNo5],[BoxNo6],[MiscAmount1],[MiscAmount2],[MiscAmount3],[MiscAmount4],[MiscAmount5],[MiscAmount6],[PeriodEnding],[PaymentsT1015],[ActNoT5018],[TotalWithheld],[GrossPayments],[CDEP_Payments],[FringeBenefits],[EmployerSuper],[TotalAllowances],[LumpSum_A],[Type_A],[LumpSum_B],[LumpSum_D],[LumpSum_E],[_1099FishResale],[EmployerOfferedDentalBenefits]) VALUES (@PersonnelSeqNum,@FormType,@Firstname,@Lastname,@SS_Number,@Tax_Type,@Address1,@Address2,@City,@State,@Zip,@Sta_Name1,@Sta_Name2,@StateID1,@StateID2,@Sta_Gross1,@Sta_Gross2,@SWH_Tax1,@SWH_Tax2,@Gross_Amt,@FWH_Tax,@FICA_Gross,@FICA_Tax,@Medicare_Gross,@Medicare_Tax,@FICA_Tips,@Allocated_Tips,@Adv_EIC,@Dep_Care_Bene,@NonQual_Plans,@Box12A,@Box12B,@Box12C,@Box12D,@Box12E,@Box12F,@Box12G,@Box12H,@Box12I,@Box12J,@Box12K,@Box12L,@Box12M,@Box12N,@Box12P,@Box12Q,@Box12R,@Box12S,@Box12T,@Box12U,@Box12V,@Box12W,@Box12Y,@Box12Z,@Box12AA,@Box12BB,@Box12CC,@Box12DD,@Box12EE,@Box12FF,@Box12GG,@Box12HH,@StatutoryEmployee,@RetirementPlan,@ThirdPartySickPay,@Other,@LWH_Tax1,@LWH_Tax2,@Local_Gross1,@Local_Gross2,@Locality1,@Locality2,@_1099ActNumber,@_1099TypeTIN,@_10992ndTIN,@_1099Rents,@_1099Royalties,@_1099OtherIncome,@_1099FWH_Tax,@_1099FishingBoat,@_1099MedicalPayments,@_1099NonemployeeComp,@_1099SubstPayments,@_1099DirectSales,@_1099CropInsurance,@_1099ForeignTaxPaid,@_1099ForeignCountry,@_1099GoldenParachute,@_1099AttorneyProceeds,@_1099409ADeferrals,@_1099NonQualDeferIncome,@_1099FATCA,@Province,@CPP_Exempt,@EI_Exempt,@PPIP_Exempt,@EmploymentCode,@EmployementIncome,@IncomeTax,@CPP,@EI_Gross,@QPP,@CPP_Gross,@EI,@UnionDues,@RPP_Contributions,@CharitableDonations,@PensionAdjustment,@RPP_No,@PPIP_Premiums,@PPIP_Gross,@BoxNo1,@BoxNo2,@BoxNo3,@BoxNo4,@BoxNo5,@BoxNo6,@MiscAmount1,@MiscAmount2,@MiscAmount3,@MiscAmount4,@MiscAmount5,@MiscAmount6,@PeriodEnding,@PaymentsT1015,@ActNoT5018,@TotalWithheld,@GrossPayments,@CDEP_Payments,@FringeBenefits,@EmployerSuper,@TotalAllowances,@LumpSum_A,@Type_A,@LumpSum_B,@LumpSum_D,@LumpSum_E,@_1099FishResale,@EmployerOfferedDentalBenefits)";
                            // Every column gets a parameter, changed or not, because a new row has
                            // no prior values to compare against. SqlCommand binds parameters by
                            // name, so the binding order below need not follow the VALUES list,
                            // although it does.
                            SqlHelper.AddWithValue(cmd, "@PersonnelSeqNum", PersonnelSeqNum);
                            // String columns use the same VarChar, size constant and
                            // EvalSqlString(false, true, …) binding as the matching update block,
                            // so a value is stored the same way whichever path writes it.
                            SqlHelper.AddWithValue(cmd, "@FormType", System.Data.SqlDbType.VarChar, FORMTYPE_SIZE, EvalSqlString(false, true, FormType));
                            SqlHelper.AddWithValue(cmd, "@Firstname", System.Data.SqlDbType.VarChar, FIRSTNAME_SIZE, EvalSqlString(false, true, Firstname));
                            SqlHelper.AddWithValue(cmd, "@Lastname", System.Data.SqlDbType.VarChar, LASTNAME_SIZE, EvalSqlString(false, true, Lastname));
                            SqlHelper.AddWithValue(cmd, "@SS_Number", System.Data.SqlDbType.VarChar, SS_NUMBER_SIZE, EvalSqlString(false, true, SS_Number));
                            SqlHelper.AddWithValue(cmd, "@Tax_Type", System.Data.SqlDbType.VarChar, TAX_TYPE_SIZE, EvalSqlString(false, true, Tax_Type));
                            SqlHelper.AddWithValue(cmd, "@Address1", System.Data.SqlDbType.VarChar, ADDRESS1_SIZE, EvalSqlString(false, true, Address1));
                            SqlHelper.AddWithValue(cmd, "@Address2", System.Data.SqlDbType.VarChar, ADDRESS2_SIZE, EvalSqlString(false, true, Address2));
                            SqlHelper.AddWithValue(cmd, "@City", System.Data.SqlDbType.VarChar, CITY_SIZE, EvalSqlString(false, true, City));
                            SqlHelper.AddWithValue(cmd, "@State", System.Data.SqlDbType.VarChar, STATE_SIZE, EvalSqlString(false, true, State));
                            SqlHelper.AddWithValue(cmd, "@Zip", System.Data.SqlDbType.VarChar, ZIP_SIZE, EvalSqlString(false, true, Zip));
                            SqlHelper.AddWithValue(cmd, "@Sta_Name1", System.Data.SqlDbType.VarChar, STA_NAME1_SIZE, EvalSqlString(false, true, Sta_Name1));
                            SqlHelper.AddWithValue(cmd, "@Sta_Name2", System.Data.SqlDbType.VarChar, STA_NAME2_SIZE, EvalSqlString(false, true, Sta_Name2));
                            SqlHelper.AddWithValue(cmd, "@StateID1", System.Data.SqlDbType.VarChar, STATEID1_SIZE, EvalSqlString(false, true, StateID1));
                            SqlHelper.AddWithValue(cmd, "@StateID2", System.Data.SqlDbType.VarChar, STATEID2_SIZE, EvalSqlString(false, true, StateID2));
                            // From here the amount-style columns use the value-only overload,
                            // again matching the update blocks for the same columns.
                            SqlHelper.AddWithValue(cmd, "@Sta_Gross1", Sta_Gross1);
                            SqlHelper.AddWithValue(cmd, "@Sta_Gross2", Sta_Gross2);
                            SqlHelper.AddWithValue(cmd, "@SWH_Tax1", SWH_Tax1);
                            SqlHelper.AddWithValue(cmd, "@SWH_Tax2", SWH_Tax2);
                            SqlHelper.AddWithValue(cmd, "@Gross_Amt", Gross_Amt);
                            SqlHelper.AddWithValue(cmd, "@FWH_Tax", FWH_Tax);
                            SqlHelper.AddWithValue(cmd, "@FICA_Gross", FICA_Gross);
                            SqlHelper.AddWithValue(cmd, "@FICA_Tax", FICA_Tax);
                            SqlHelper.AddWithValue(cmd, "@Medicare_Gross", Medicare_Gross);
                            SqlHelper.AddWithValue(cmd, "@Medicare_Tax", Medicare_Tax);
                            SqlHelper.AddWithValue(cmd, "@FICA_Tips", FICA_Tips);
                            SqlHelper.AddWithValue(cmd, "@Allocated_Tips", Allocated_Tips);
                            SqlHelper.AddWithValue(cmd, "@Adv_EIC", Adv_EIC);
                            SqlHelper.AddWithValue(cmd, "@Dep_Care_Bene", Dep_Care_Bene);
                            SqlHelper.AddWithValue(cmd, "@NonQual_Plans", NonQual_Plans);
                            // The Box12 bindings run from @Box12A to @Box12HH. A name bound here
                            // but missing from VALUES goes unused, while a name in VALUES with no
                            // binding makes the statement fail.
                            SqlHelper.AddWithValue(cmd, "@Box12A", Box12A);
                            SqlHelper.AddWithValue(cmd, "@Box12B", Box12B);
                            SqlHelper.AddWithValue(cmd, "@Box12C", Box12C);
                            SqlHelper.AddWithValue(cmd, "@Box12D", Box12D);
                            SqlHelper.AddWithValue(cmd, "@Box12E", Box12E);
                            SqlHelper.AddWithValue(cmd, "@Box12F", Box12F);
                            SqlHelper.AddWithValue(cmd, "@Box12G", Box12G);
                            SqlHelper.AddWithValue(cmd, "@Box12H", Box12H);
                            SqlHelper.AddWithValue(cmd, "@Box12I", Box12I);
                            SqlHelper.AddWithValue(cmd, "@Box12J", Box12J);
                            SqlHelper.AddWithValue(cmd, "@Box12K", Box12K);
                            SqlHelper.AddWithValue(cmd, "@Box12L", Box12L);
                            SqlHelper.AddWithValue(cmd, "@Box12M", Box12M);
                            SqlHelper.AddWithValue(cmd, "@Box12N", Box12N);
                            SqlHelper.AddWithValue(cmd, "@Box12P", Box12P);
                            SqlHelper.AddWithValue(cmd, "@Box12Q", Box12Q);
                            SqlHelper.AddWithValue(cmd, "@Box12R", Box12R);
                            SqlHelper.AddWithValue(cmd, "@Box12S", Box12S);
                            SqlHelper.AddWithValue(cmd, "@Box12T", Box12T);
                            SqlHelper.AddWithValue(cmd, "@Box12U", Box12U);
                            SqlHelper.AddWithValue(cmd, "@Box12V", Box12V);
                            SqlHelper.AddWithValue(cmd, "@Box12W", Box12W);
                            SqlHelper.AddWithValue(cmd, "@Box12Y", Box12Y);
                            SqlHelper.AddWithValue(cmd, "@Box12Z", Box12Z);
                            SqlHelper.AddWithValue(cmd, "@Box12AA", Box12AA);
                            SqlHelper.AddWithValue(cmd, "@Box12BB", Box12BB);
                            SqlHelper.AddWithValue(cmd, "@Box12CC", Box12CC);
                            SqlHelper.AddWithValue(cmd, "@Box12DD", Box12DD);
                            SqlHelper.AddWithValue(cmd, "@Box12EE", Box12EE);
                            SqlHelper.AddWithValue(cmd, "@Box12FF", Box12FF);
                            SqlHelper.AddWithValue(cmd, "@Box12GG", Box12GG);
                            SqlHelper.AddWithValue(cmd, "@Box12HH", Box12HH);
                            SqlHelper.AddWithValue(cmd, "@StatutoryEmployee", StatutoryEmployee);
                            SqlHelper.AddWithValue(cmd, "@RetirementPlan", RetirementPlan);
                            SqlHelper.AddWithValue(cmd, "@ThirdPartySickPay", ThirdPartySickPay);
                            SqlHelper.AddWithValue(cmd, "@Other", System.Data.SqlDbType.VarChar, OTHER_SIZE, EvalSqlString(false, true, Other));
                            SqlHelper.AddWithValue(cmd, "@LWH_Tax1", LWH_Tax1);
                            SqlHelper.AddWithValue(cmd, "@LWH_Tax2", LWH_Tax2);
                            SqlHelper.AddWithValue(cmd, "@Local_Gross1", Local_Gross1);
                            SqlHelper.AddWithValue(cmd, "@Local_Gross2", Local_Gross2);
                            SqlHelper.AddWithValue(cmd, "@Locality1", System.Data.SqlDbType.VarChar, LOCALITY1_SIZE, EvalSqlString(false, true, Locality1));
                            SqlHelper.AddWithValue(cmd, "@Locality2", System.Data.SqlDbType.VarChar, LOCALITY2_SIZE, EvalSqlString(false, true, Locality2));
                            // The 1099 string columns bind as VarChar with their own size
                            // constants, and the underscore-leading names here must match the @
                            // names in VALUES exactly.
                            SqlHelper.AddWithValue(cmd, "@_1099ActNumber", System.Data.SqlDbType.VarChar, _1099ACTNUMBER_SIZE, EvalSqlString(false, true, _1099ActNumber));
                            SqlHelper.AddWithValue(cmd, "@_1099TypeTIN", System.Data.SqlDbType.VarChar, _1099TYPETIN_SIZE, EvalSqlString(false, true, _1099TypeTIN));
                            SqlHelper.AddWithValue(cmd, "@_10992ndTIN", System.Data.SqlDbType.VarChar, _10992NDTIN_SIZE, EvalSqlString(false, true, _10992ndTIN));
                            SqlHelper.AddWithValue(cmd, "@_1099Rents", _1099Rents);
                            SqlHelper.AddWithValue(cmd, "@_1099Royalties", _1099Royalties);
                            SqlHelper.AddWithValue(cmd, "@_1099OtherIncome", _1099OtherIncome);
                            SqlHelper.AddWithValue(cmd, "@_1099FWH_Tax", _1099FWH_Tax);
                            SqlHelper.AddWithValue(cmd, "@_1099FishingBoat", _1099FishingBoat);
                            SqlHelper.AddWithValue(cmd, "@_1099MedicalPayments", _1099MedicalPayments);
                            SqlHelper.AddWithValue(cmd, "@_1099NonemployeeComp", _1099NonemployeeComp);
                            SqlHelper.AddWithValue(cmd, "@_1099SubstPayments", _1099SubstPayments);
                            SqlHelper.AddWithValue(cmd, "@_1099DirectSales", System.Data.SqlDbType.VarChar, _1099DIRECTSALES_SIZE, EvalSqlString(false, true, _1099DirectSales));
                            SqlHelper.AddWithValue(cmd, "@_1099CropInsurance", _1099CropInsurance);
                            SqlHelper.AddWithValue(cmd, "@_1099ForeignTaxPaid", _1099ForeignTaxPaid);
                            SqlHelper.AddWithValue(cmd, "@_1099ForeignCountry", System.Data.SqlDbType.VarChar, _1099FOREIGNCOUNTRY_SIZE, EvalSqlString(false, true, _1099ForeignCountry));
                            SqlHelper.AddWithValue(cmd, "@_1099GoldenParachute", _1099GoldenParachute);
                            SqlHelper.AddWithValue(cmd, "@_1099AttorneyProceeds", _1099AttorneyProceeds);
                            SqlHelper.AddWithValue(cmd, "@_1099409ADeferrals", _1099409ADeferrals);
                            SqlHelper.AddWithValue(cmd, "@_1099NonQualDeferIncome", _1099NonQualDeferIncome);
                            SqlHelper.AddWithValue(cmd, "@_1099FATCA", System.Data.SqlDbType.VarChar, _1099FATCA_SIZE, EvalSqlString(false, true, _1099FATCA));
                            SqlHelper.AddWithValue(cmd, "@Province", System.Data.SqlDbType.VarChar, PROVINCE_SIZE, EvalSqlString(false, true, Province));
                            SqlHelper.AddWithValue(cmd, "@CPP_Exempt", CPP_Exempt);
                            SqlHelper.AddWithValue(cmd, "@EI_Exempt", EI_Exempt);
                            SqlHelper.AddWithValue(cmd, "@PPIP_Exempt", PPIP_Exempt);
                            SqlHelper.AddWithValue(cmd, "@EmploymentCode", System.Data.SqlDbType.VarChar, EMPLOYMENTCODE_SIZE, EvalSqlString(false, true, EmploymentCode));
                            // EmployementIncome is bound under its existing spelling, matching
                            // both the column list and the VALUES list above.
                            SqlHelper.AddWithValue(cmd, "@EmployementIncome", EmployementIncome);
                            SqlHelper.AddWithValue(cmd, "@IncomeTax", IncomeTax);
                            SqlHelper.AddWithValue(cmd, "@CPP", CPP);
                            SqlHelper.AddWithValue(cmd, "@EI_Gross", EI_Gross);
                            SqlHelper.AddWithValue(cmd, "@QPP", QPP);
                            SqlHelper.AddWithValue(cmd, "@CPP_Gross", CPP_Gross);
                            SqlHelper.AddWithValue(cmd, "@EI", EI);
                            SqlHelper.AddWithValue(cmd, "@UnionDues", UnionDues);
                            SqlHelper.AddWithValue(cmd, "@RPP_Contributions", RPP_Contributions);
                            SqlHelper.AddWithValue(cmd, "@CharitableDonations", CharitableDonations);
                            SqlHelper.AddWithValue(cmd, "@PensionAdjustment", PensionAdjustment);
                            SqlHelper.AddWithValue(cmd, "@RPP_No", System.Data.SqlDbType.VarChar, RPP_NO_SIZE, EvalSqlString(false, true, RPP_No));
                            SqlHelper.AddWithValue(cmd, "@PPIP_Premiums", PPIP_Premiums);
                            SqlHelper.AddWithValue(cmd, "@PPIP_Gross", PPIP_Gross);
                            SqlHelper.AddWithValue(cmd, "@BoxNo1", BoxNo1);
                            SqlHelper.AddWithValue(cmd, "@BoxNo2", BoxNo2);
                            SqlHelper.AddWithValue(cmd, "@BoxNo3", BoxNo3);
                            SqlHelper.AddWithValue(cmd, "@BoxNo4", BoxNo4);
                            SqlHelper.AddWithValue(cmd, "@BoxNo5", BoxNo5);
                            SqlHelper.AddWithValue(cmd, "@BoxNo6", BoxNo6);
                            SqlHelper.AddWithValue(cmd, "@MiscAmount1", MiscAmount1);
                            SqlHelper.AddWithValue(cmd, "@MiscAmount2", MiscAmount2);
                            SqlHelper.AddWithValue(cmd, "@MiscAmount3", MiscAmount3);
                            SqlHelper.AddWithValue(cmd, "@MiscAmount4", MiscAmount4);
                            SqlHelper.AddWithValue(cmd, "@MiscAmount5", MiscAmount5);
                            SqlHelper.AddWithValue(cmd, "@MiscAmount6", MiscAmount6);
                            SqlHelper.AddWithValue(cmd, "@PeriodEnding", System.Data.SqlDbType.VarChar, PERIODENDING_SIZE, EvalSqlString(false, true, PeriodEnding));
                            SqlHelper.AddWithValue(cmd, "@PaymentsT1015", PaymentsT1015);
                            SqlHelper.AddWithValue(cmd, "@ActNoT5018", System.Data.SqlDbType.VarChar, ACTNOT5018_SIZE, EvalSqlString(false, true, ActNoT5018));
                            SqlHelper.AddWithValue(cmd, "@TotalWithheld", TotalWithheld);
                            SqlHelper.AddWithValue(cmd, "@GrossPayments", GrossPayments);
                            SqlHelper.AddWithValue(cmd, "@CDEP_Payments", CDEP_Payments);
                            SqlHelper.AddWithValue(cmd, "@FringeBenefits", FringeBenefits);
                            SqlHelper.AddWithValue(cmd, "@EmployerSuper", EmployerSuper);
                            SqlHelper.AddWithValue(cmd, "@TotalAllowances", TotalAllowances);
                            SqlHelper.AddWithValue(cmd, "@LumpSum_A", LumpSum_A);
                            SqlHelper.AddWithValue(cmd, "@Type_A", System.Data.SqlDbType.VarChar, TYPE_A_SIZE, EvalSqlString(false, true, Type_A));
                            SqlHelper.AddWithValue(cmd, "@LumpSum_B", LumpSum_B);
                            SqlHelper.AddWithValue(cmd, "@LumpSum_D", LumpSum_D);
                            SqlHelper.AddWithValue(cmd, "@LumpSum_E", LumpSum_E);
                            // _1099FishResale and EmployerOfferedDentalBenefits are the last two
                            // bindings, matching the last two entries of both lists in the INSERT
                            // text.
                            SqlHelper.AddWithValue(cmd, "@_1099FishResale", _1099FishResale);
                            SqlHelper.AddWithValue(cmd, "@EmployerOfferedDentalBenefits", EmployerOfferedDentalBenefits);
                            // This helper runs the insert and reports the generated identity in
                            // result.Identity, which is used below only when IsError is false.
                            SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            // Recorded under 'Save' like the update result, whether the insert
                            // succeeded or not.
                            response.AddResult("Save", result);
                            if (!result.IsError)
                            {
                                // SeqNum is set before Refresh so the object carries the new row's
                                // key by the time Refresh runs. On an error result SeqNum is left
                                // unchanged.
                                SeqNum = result.Identity;
                                Refresh();
                            }
                            // As on the update path, PostSave runs after the insert attempt
                            // regardless of its result.
                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged before it is added to the response, so it is recorded
                // even though Save itself does not rethrow.
                LOG.Error(ex);
                // A response exists already unless the throw came before a branch built one, for
                // example from DbLogon.SqlCommand. The operation is then chosen by reading
                // ExistsInDatabase again: Update when true, Insert when false.
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // The exception itself is attached, so callers see the failure through the
                // returned list rather than as a throw.
                response.AddResult("Save", ex);
            }
            // Reached on every path: after a normal save, after a gate stopped the SQL, or after
            // the catch. In each case response has been constructed by this point.
            return response;
        }
    }
}
