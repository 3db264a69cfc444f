/*
 * Writes one PriceList object to the [dbo].[PriceList] table, choosing an UPDATE or an INSERT from
 * ExistsInDatabase. Both paths follow the same sequence: create an OperationResponseList, call
 * PreSave, validate unless told to skip, run SQL only if the list is not in error, record the
 * SqlResponse under "Save", call Refresh on success, then call PostSave. The UPDATE sends only
 * columns whose property differs from its paired underscore field, and it matches the row on
 * SeqNum and LastChangedDateTime. The INSERT sends every column and takes the new SeqNum from the
 * returned identity. Exceptions are logged and recorded in the list rather than thrown.
 */
namespace Zenlavo.Model.Common
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using Zenlavo.Database;
	using Zenlavo.Model.Validation;
	using Zenlavo.Utility;

	public partial class PriceList : AbstractModel, ICommentRecSeqnumProvider, Zenlavo.Model.Common.Attachments.IAttachmentParameterProvider
	{
		/// <summary>
		/// Persists this object and reports the outcome in the returned list. When skipValidation
		/// is true, GetDataValidator and Validate are never called, and the flag is still passed to
		/// the list constructor, PreSave and PostSave. Save never returns null: each branch assigns
		/// resultList before touching the database, and the catch block creates one if an exception
		/// came first. Callers therefore learn about success, validation failure and exceptions
		/// from the list, never from a thrown exception.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// Declared outside the try so the catch block can see whether a list was already
			// built. If it is still null there, the failure happened before either branch created
			// it, for example while the command was being obtained from DbLogon.
			OperationResponseList resultList = null;
			// Assigned only when validation is wanted. On the skipValidation path it stays null
			// and is never dereferenced, because the only call on it sits behind the same flag
			// test.
			IDataValidator validator = null;

			// One try covers command creation, PreSave, validation, statement building, execution,
			// Refresh and PostSave. An exception from any of these ends in the catch block, which
			// receives whatever the list already held.
			try
			{
				// The command is disposed when this block ends: after the update path, after the
				// insert path, and when an exception leaves early. The SQL text and its parameters
				// are both built on this one command, so every placeholder appended to CommandText
				// needs exactly one parameter of the same name added to cmd.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// ExistsInDatabase picks the statement. True leads to an UPDATE that lists
					// only changed columns and is keyed on SeqNum; false leads to a full INSERT.
					// The same property is read again in the catch block to choose the operation
					// for a list created there.
					if (ExistsInDatabase)
					{
						// The list is created with ModelOperation.Update before PreSave runs, so
						// PreSave, validation and the later SQL result all report into the same
						// object, which is the one returned.
						resultList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation and before the changed-field comparisons
						// below. Any property it assigns is therefore validated, and it is written
						// if it then differs from its underscore field.
						this.PreSave(resultList, skipValidation);
						if (!skipValidation)
						{
							// A validator is requested only when validation will run; with
							// skipValidation true, no validator object is created at all.
							validator = this.GetDataValidator();
						}

						// This repeats the previous condition, so Validate is reached only on a
						// path where validator was just assigned.
						if (!skipValidation)
						{
							// Validate is told the operation is Update, matching the operation the
							// list was created with. Its result is stored on
							// resultList.Validation, which is where the IsError check below can
							// see it.
							resultList.Validation = validator.Validate(ModelOperation.Update);
						}

						// IsError is read after PreSave and validation. When it is true, no SQL is
						// built, Refresh is not called, and PostSave is also skipped because it
						// sits inside this block. The list is then returned holding only what
						// PreSave and validation gave it.
						if (!resultList.IsError)
						{
							// Controls the comma before each assignment. It starts true and turns
							// false after the first changed column and never turns back, so
							// exactly one comma separates each pair of assignments and none leads
							// the list.
							bool first = true;
							// Records whether any assignment was appended. It gates execution
							// later: with no changes the text would read "UPDATE [dbo].[PriceList]
							// SET  WHERE ...", an empty SET list that SQL Server will not parse.
							bool fieldChanged = false;
							// The statement is built by appending to CommandText. Example: if only
							// Supplier and Cut_Price differ from _supplier and _cut_Price, the
							// finished text is UPDATE [dbo].[PriceList] SET
							// [Supplier]=@Supplier,[Cut_Price]=@Cut_Price WHERE [SeqNum]=@SeqNum
							// AND [LastChangedDateTime]=@LastChangedDateTime. The command then
							// carries four parameters, or three when LastChangedDateTime is null.
							cmd.CommandText = "UPDATE [dbo].[PriceList] SET ";

							// Each block below follows one pattern. It compares the property with
							// its paired underscore field, and only on a difference does it append
							// the assignment, add the matching parameter and set both flags. A
							// column whose property equals its underscore field is left out of the
							// statement, so the database keeps whatever value it already holds for
							// that column.
							if (this.Supplier != this._supplier)
							{
								// The bracketed column name and the @ placeholder must match the
								// names used in the INSERT branch and the name passed to
								// AddWithValue. If the placeholder and the parameter name differ,
								// the placeholder is left unbound and the statement fails when
								// executed.
								cmd.CommandText += (first ? "" : ",") + "[Supplier]=@Supplier";
								// Columns sent as VarChar go through EvalSqlString(false, true,
								// ...) and get an explicit SqlDbType with a per-column size
								// constant, here SUPPLIER_SIZE. The INSERT branch uses the same
								// call and the same constant for this column, so a size change
								// needs only the constant.
								SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, this.Supplier));
								fieldChanged = true;
								// Once first is false, every later block that fires prefixes its
								// assignment with a comma. If Supplier is the only change, no
								// later block runs, so no trailing comma is left before WHERE.
								first = false;
							}

							if (this.Supplier_Style != this._supplier_Style)
							{
								// The comma prefix is what joins this assignment to an earlier
								// one. If Supplier and Supplier_Style both changed, the SET list
								// reads [Supplier]=@Supplier,[Supplier_Style]=@Supplier_Style. If
								// only Supplier_Style changed, it reads
								// [Supplier_Style]=@Supplier_Style with no leading comma.
								cmd.CommandText += (first ? "" : ",") + "[Supplier_Style]=@Supplier_Style";
								SqlHelper.AddWithValue(cmd, "@Supplier_Style", SqlDbType.VarChar, SUPPLIER_STYLE_SIZE, EvalSqlString(false, true, this.Supplier_Style));
								fieldChanged = true;
								first = false;
							}

							if (this.Private_Style != this._private_Style)
							{
								cmd.CommandText += (first ? "" : ",") + "[Private_Style]=@Private_Style";
								SqlHelper.AddWithValue(cmd, "@Private_Style", SqlDbType.VarChar, PRIVATE_STYLE_SIZE, EvalSqlString(false, true, this.Private_Style));
								fieldChanged = true;
								first = false;
							}

							// Unlike the VarChar columns above, this one uses the two-argument
							// AddWithValue overload with no SqlDbType or size. The parameter's
							// type is left to what that overload does with the property value, and
							// the INSERT branch adds this column the same way.
							if (this.FiberManf != this._fiberManf)
							{
								cmd.CommandText += (first ? "" : ",") + "[FiberManf]=@FiberManf";
								SqlHelper.AddWithValue(cmd, "@FiberManf", this.FiberManf);
								fieldChanged = true;
								first = false;
							}

							// The != test uses the C# equality of the property's type. For a
							// nullable value type, a change between null and a value counts as a
							// difference, while two nulls compare equal and add nothing to the
							// statement.
							if (this.Roll_Price != this._roll_Price)
							{
								cmd.CommandText += (first ? "" : ",") + "[Roll_Price]=@Roll_Price";
								SqlHelper.AddWithValue(cmd, "@Roll_Price", this.Roll_Price);
								fieldChanged = true;
								first = false;
							}

							if (this.Cut_Price != this._cut_Price)
							{
								cmd.CommandText += (first ? "" : ",") + "[Cut_Price]=@Cut_Price";
								SqlHelper.AddWithValue(cmd, "@Cut_Price", this.Cut_Price);
								fieldChanged = true;
								first = false;
							}

							if (this.Contract_Labor != this._contract_Labor)
							{
								cmd.CommandText += (first ? "" : ",") + "[Contract_Labor]=@Contract_Labor";
								SqlHelper.AddWithValue(cmd, "@Contract_Labor", this.Contract_Labor);
								fieldChanged = true;
								first = false;
							}

							if (this.Retail_Labor != this._retail_Labor)
							{
								cmd.CommandText += (first ? "" : ",") + "[Retail_Labor]=@Retail_Labor";
								SqlHelper.AddWithValue(cmd, "@Retail_Labor", this.Retail_Labor);
								fieldChanged = true;
								first = false;
							}

							// Pr_Code and PriceCode, checked much further down, are separate
							// columns. Each has its own block, its own parameter and its own size
							// constant, PR_CODE_SIZE and PRICECODE_SIZE.
							if (this.Pr_Code != this._pr_Code)
							{
								cmd.CommandText += (first ? "" : ",") + "[Pr_Code]=@Pr_Code";
								SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, this.Pr_Code));
								fieldChanged = true;
								first = false;
							}

							if (this.StyleType != this._styleType)
							{
								cmd.CommandText += (first ? "" : ",") + "[StyleType]=@StyleType";
								SqlHelper.AddWithValue(cmd, "@StyleType", this.StyleType);
								fieldChanged = true;
								first = false;
							}

							if (this.SampleType != this._sampleType)
							{
								cmd.CommandText += (first ? "" : ",") + "[SampleType]=@SampleType";
								SqlHelper.AddWithValue(cmd, "@SampleType", this.SampleType);
								fieldChanged = true;
								first = false;
							}

							if (this.FiberType != this._fiberType)
							{
								cmd.CommandText += (first ? "" : ",") + "[FiberType]=@FiberType";
								SqlHelper.AddWithValue(cmd, "@FiberType", this.FiberType);
								fieldChanged = true;
								first = false;
							}

							if (this.AdhesiveType != this._adhesiveType)
							{
								cmd.CommandText += (first ? "" : ",") + "[AdhesiveType]=@AdhesiveType";
								SqlHelper.AddWithValue(cmd, "@AdhesiveType", this.AdhesiveType);
								fieldChanged = true;
								first = false;
							}

							if (this.SeamSealer != this._seamSealer)
							{
								cmd.CommandText += (first ? "" : ",") + "[SeamSealer]=@SeamSealer";
								SqlHelper.AddWithValue(cmd, "@SeamSealer", this.SeamSealer);
								fieldChanged = true;
								first = false;
							}

							if (this.Load != this._load)
							{
								cmd.CommandText += (first ? "" : ",") + "[Load]=@Load";
								SqlHelper.AddWithValue(cmd, "@Load", this.Load);
								fieldChanged = true;
								first = false;
							}

							if (this.FreeNumeric != this._freeNumeric)
							{
								cmd.CommandText += (first ? "" : ",") + "[FreeNumeric]=@FreeNumeric";
								SqlHelper.AddWithValue(cmd, "@FreeNumeric", this.FreeNumeric);
								fieldChanged = true;
								first = false;
							}

							// The trailing underscore is part of the column name, the parameter
							// name and the size constant FREETEXT__SIZE, which has two
							// underscores. All three, and the INSERT lists, must keep it for the
							// names to line up.
							if (this.FreeText_ != this._freeText_)
							{
								cmd.CommandText += (first ? "" : ",") + "[FreeText_]=@FreeText_";
								SqlHelper.AddWithValue(cmd, "@FreeText_", SqlDbType.VarChar, FREETEXT__SIZE, EvalSqlString(false, true, this.FreeText_));
								fieldChanged = true;
								first = false;
							}

							if (this.Quality != this._quality)
							{
								cmd.CommandText += (first ? "" : ",") + "[Quality]=@Quality";
								SqlHelper.AddWithValue(cmd, "@Quality", this.Quality);
								fieldChanged = true;
								first = false;
							}

							if (this.Warranty != this._warranty)
							{
								cmd.CommandText += (first ? "" : ",") + "[Warranty]=@Warranty";
								SqlHelper.AddWithValue(cmd, "@Warranty", this.Warranty);
								fieldChanged = true;
								first = false;
							}

							if (this.Freight_Factor != this._freight_Factor)
							{
								cmd.CommandText += (first ? "" : ",") + "[Freight_Factor]=@Freight_Factor";
								SqlHelper.AddWithValue(cmd, "@Freight_Factor", this.Freight_Factor);
								fieldChanged = true;
								first = false;
							}

							// Round is sent as SqlDbType.Char with a fixed size of 1 rather than a
							// size constant. YarnType, ProdType and WasteFactorType use the same
							// fixed 1, while FreeSpace, ActLengthUnits and ActWidthUnits use Char
							// with a size of 2. The INSERT branch repeats these literal sizes, so
							// changing one means editing both branches.
							if (this.Round != this._round)
							{
								cmd.CommandText += (first ? "" : ",") + "[Round]=@Round";
								SqlHelper.AddWithValue(cmd, "@Round", SqlDbType.Char, 1, EvalSqlString(false, true, this.Round));
								fieldChanged = true;
								first = false;
							}

							// Formula1 to Formula6 are checked here and Formula7 to Formula12 much
							// further down, each with its own FORMULAn_SIZE constant. SRPFormula
							// is a separate column with SRPFORMULA_SIZE.
							if (this.Formula1 != this._formula1)
							{
								cmd.CommandText += (first ? "" : ",") + "[Formula1]=@Formula1";
								SqlHelper.AddWithValue(cmd, "@Formula1", SqlDbType.VarChar, FORMULA1_SIZE, EvalSqlString(false, true, this.Formula1));
								fieldChanged = true;
								first = false;
							}

							if (this.Formula2 != this._formula2)
							{
								cmd.CommandText += (first ? "" : ",") + "[Formula2]=@Formula2";
								SqlHelper.AddWithValue(cmd, "@Formula2", SqlDbType.VarChar, FORMULA2_SIZE, EvalSqlString(false, true, this.Formula2));
								fieldChanged = true;
								first = false;
							}

							if (this.Formula3 != this._formula3)
							{
								cmd.CommandText += (first ? "" : ",") + "[Formula3]=@Formula3";
								SqlHelper.AddWithValue(cmd, "@Formula3", SqlDbType.VarChar, FORMULA3_SIZE, EvalSqlString(false, true, this.Formula3));
								fieldChanged = true;
								first = false;
							}

							if (this.Formula4 != this._formula4)
							{
								cmd.CommandText += (first ? "" : ",") + "[Formula4]=@Formula4";
								SqlHelper.AddWithValue(cmd, "@Formula4", SqlDbType.VarChar, FORMULA4_SIZE, EvalSqlString(false, true, this.Formula4));
								fieldChanged = true;
								first = false;
							}

							if (this.Formula5 != this._formula5)
							{
								cmd.CommandText += (first ? "" : ",") + "[Formula5]=@Formula5";
								SqlHelper.AddWithValue(cmd, "@Formula5", SqlDbType.VarChar, FORMULA5_SIZE, EvalSqlString(false, true, this.Formula5));
								fieldChanged = true;
								first = false;
							}

							if (this.Formula6 != this._formula6)
							{
								cmd.CommandText += (first ? "" : ",") + "[Formula6]=@Formula6";
								SqlHelper.AddWithValue(cmd, "@Formula6", SqlDbType.VarChar, FORMULA6_SIZE, EvalSqlString(false, true, this.Formula6));
								fieldChanged = true;
								first = false;
							}

							// Price1 to Price6 are checked here and Price7 to Price12 only after
							// ActWidthUnits. A block's position sets only the order of assignments
							// in the SET list, which does not change what the UPDATE writes.
							if (this.Price1 != this._price1)
							{
								cmd.CommandText += (first ? "" : ",") + "[Price1]=@Price1";
								SqlHelper.AddWithValue(cmd, "@Price1", this.Price1);
								fieldChanged = true;
								first = false;
							}

							if (this.Price2 != this._price2)
							{
								cmd.CommandText += (first ? "" : ",") + "[Price2]=@Price2";
								SqlHelper.AddWithValue(cmd, "@Price2", this.Price2);
								fieldChanged = true;
								first = false;
							}

							if (this.Price3 != this._price3)
							{
								cmd.CommandText += (first ? "" : ",") + "[Price3]=@Price3";
								SqlHelper.AddWithValue(cmd, "@Price3", this.Price3);
								fieldChanged = true;
								first = false;
							}

							if (this.Price4 != this._price4)
							{
								cmd.CommandText += (first ? "" : ",") + "[Price4]=@Price4";
								SqlHelper.AddWithValue(cmd, "@Price4", this.Price4);
								fieldChanged = true;
								first = false;
							}

							if (this.Price5 != this._price5)
							{
								cmd.CommandText += (first ? "" : ",") + "[Price5]=@Price5";
								SqlHelper.AddWithValue(cmd, "@Price5", this.Price5);
								fieldChanged = true;
								first = false;
							}

							if (this.Price6 != this._price6)
							{
								cmd.CommandText += (first ? "" : ",") + "[Price6]=@Price6";
								SqlHelper.AddWithValue(cmd, "@Price6", this.Price6);
								fieldChanged = true;
								first = false;
							}

							// Commission1 to Commission6 appear here and Commission7 to
							// Commission12 after Formula12. Comm7 to Comm12, checked after
							// Store_Code, are different columns with their own blocks, so changing
							// Commission7 does not touch Comm7.
							if (this.Commission1 != this._commission1)
							{
								cmd.CommandText += (first ? "" : ",") + "[Commission1]=@Commission1";
								SqlHelper.AddWithValue(cmd, "@Commission1", this.Commission1);
								fieldChanged = true;
								first = false;
							}

							if (this.Commission2 != this._commission2)
							{
								cmd.CommandText += (first ? "" : ",") + "[Commission2]=@Commission2";
								SqlHelper.AddWithValue(cmd, "@Commission2", this.Commission2);
								fieldChanged = true;
								first = false;
							}

							if (this.Commission3 != this._commission3)
							{
								cmd.CommandText += (first ? "" : ",") + "[Commission3]=@Commission3";
								SqlHelper.AddWithValue(cmd, "@Commission3", this.Commission3);
								fieldChanged = true;
								first = false;
							}

							if (this.Commission4 != this._commission4)
							{
								cmd.CommandText += (first ? "" : ",") + "[Commission4]=@Commission4";
								SqlHelper.AddWithValue(cmd, "@Commission4", this.Commission4);
								fieldChanged = true;
								first = false;
							}

							if (this.Commission5 != this._commission5)
							{
								cmd.CommandText += (first ? "" : ",") + "[Commission5]=@Commission5";
								SqlHelper.AddWithValue(cmd, "@Commission5", this.Commission5);
								fieldChanged = true;
								first = false;
							}

							if (this.Commission6 != this._commission6)
							{
								cmd.CommandText += (first ? "" : ",") + "[Commission6]=@Commission6";
								SqlHelper.AddWithValue(cmd, "@Commission6", this.Commission6);
								fieldChanged = true;
								first = false;
							}

							if (this.PadCost != this._padCost)
							{
								cmd.CommandText += (first ? "" : ",") + "[PadCost]=@PadCost";
								SqlHelper.AddWithValue(cmd, "@PadCost", this.PadCost);
								fieldChanged = true;
								first = false;
							}

							if (this.SpecialRoll != this._specialRoll)
							{
								cmd.CommandText += (first ? "" : ",") + "[SpecialRoll]=@SpecialRoll";
								SqlHelper.AddWithValue(cmd, "@SpecialRoll", this.SpecialRoll);
								fieldChanged = true;
								first = false;
							}

							if (this.SpecialCut != this._specialCut)
							{
								cmd.CommandText += (first ? "" : ",") + "[SpecialCut]=@SpecialCut";
								SqlHelper.AddWithValue(cmd, "@SpecialCut", this.SpecialCut);
								fieldChanged = true;
								first = false;
							}

							if (this.PurRebate != this._purRebate)
							{
								cmd.CommandText += (first ? "" : ",") + "[PurRebate]=@PurRebate";
								SqlHelper.AddWithValue(cmd, "@PurRebate", this.PurRebate);
								fieldChanged = true;
								first = false;
							}

							if (this.AdvRebate != this._advRebate)
							{
								cmd.CommandText += (first ? "" : ",") + "[AdvRebate]=@AdvRebate";
								SqlHelper.AddWithValue(cmd, "@AdvRebate", this.AdvRebate);
								fieldChanged = true;
								first = false;
							}

							if (this.YarnType != this._yarnType)
							{
								cmd.CommandText += (first ? "" : ",") + "[YarnType]=@YarnType";
								SqlHelper.AddWithValue(cmd, "@YarnType", SqlDbType.Char, 1, EvalSqlString(false, true, this.YarnType));
								fieldChanged = true;
								first = false;
							}

							if (this.StyleNum != this._styleNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[StyleNum]=@StyleNum";
								SqlHelper.AddWithValue(cmd, "@StyleNum", SqlDbType.VarChar, STYLENUM_SIZE, EvalSqlString(false, true, this.StyleNum));
								fieldChanged = true;
								first = false;
							}

							if (this.Manufacturer != this._manufacturer)
							{
								cmd.CommandText += (first ? "" : ",") + "[Manufacturer]=@Manufacturer";
								SqlHelper.AddWithValue(cmd, "@Manufacturer", SqlDbType.VarChar, MANUFACTURER_SIZE, EvalSqlString(false, true, this.Manufacturer));
								fieldChanged = true;
								first = false;
							}

							if (this.PrivLabelCo != this._privLabelCo)
							{
								cmd.CommandText += (first ? "" : ",") + "[PrivLabelCo]=@PrivLabelCo";
								SqlHelper.AddWithValue(cmd, "@PrivLabelCo", SqlDbType.VarChar, PRIVLABELCO_SIZE, EvalSqlString(false, true, this.PrivLabelCo));
								fieldChanged = true;
								first = false;
							}

							if (this.Units != this._units)
							{
								cmd.CommandText += (first ? "" : ",") + "[Units]=@Units";
								SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, this.Units));
								fieldChanged = true;
								first = false;
							}

							if (this.TransDate != this._transDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[TransDate]=@TransDate";
								SqlHelper.AddWithValue(cmd, "@TransDate", this.TransDate);
								fieldChanged = true;
								first = false;
							}

							if (this.SerialNo != this._serialNo)
							{
								cmd.CommandText += (first ? "" : ",") + "[SerialNo]=@SerialNo";
								SqlHelper.AddWithValue(cmd, "@SerialNo", SqlDbType.VarChar, SERIALNO_SIZE, EvalSqlString(false, true, this.SerialNo));
								fieldChanged = true;
								first = false;
							}

							if (this.PrivStyleNum != this._privStyleNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[PrivStyleNum]=@PrivStyleNum";
								SqlHelper.AddWithValue(cmd, "@PrivStyleNum", SqlDbType.VarChar, PRIVSTYLENUM_SIZE, EvalSqlString(false, true, this.PrivStyleNum));
								fieldChanged = true;
								first = false;
							}

							if (this.ProdType != this._prodType)
							{
								cmd.CommandText += (first ? "" : ",") + "[ProdType]=@ProdType";
								SqlHelper.AddWithValue(cmd, "@ProdType", SqlDbType.Char, 1, EvalSqlString(false, true, this.ProdType));
								fieldChanged = true;
								first = false;
							}

							// ItemLength and ItemWidth are sent as VarChar with size constants,
							// whereas ActLength and ActWidth further down use the two-argument
							// overload and are paired with the Char(2) columns ActLengthUnits and
							// ActWidthUnits.
							if (this.ItemLength != this._itemLength)
							{
								cmd.CommandText += (first ? "" : ",") + "[ItemLength]=@ItemLength";
								SqlHelper.AddWithValue(cmd, "@ItemLength", SqlDbType.VarChar, ITEMLENGTH_SIZE, EvalSqlString(false, true, this.ItemLength));
								fieldChanged = true;
								first = false;
							}

							if (this.ItemWidth != this._itemWidth)
							{
								cmd.CommandText += (first ? "" : ",") + "[ItemWidth]=@ItemWidth";
								SqlHelper.AddWithValue(cmd, "@ItemWidth", SqlDbType.VarChar, ITEMWIDTH_SIZE, EvalSqlString(false, true, this.ItemWidth));
								fieldChanged = true;
								first = false;
							}

							if (this.BAProd != this._bAProd)
							{
								cmd.CommandText += (first ? "" : ",") + "[BAProd]=@BAProd";
								SqlHelper.AddWithValue(cmd, "@BAProd", this.BAProd);
								fieldChanged = true;
								first = false;
							}

							if (this.ProdSpec1 != this._prodSpec1)
							{
								cmd.CommandText += (first ? "" : ",") + "[ProdSpec1]=@ProdSpec1";
								SqlHelper.AddWithValue(cmd, "@ProdSpec1", this.ProdSpec1);
								fieldChanged = true;
								first = false;
							}

							if (this.ProdSpec2 != this._prodSpec2)
							{
								cmd.CommandText += (first ? "" : ",") + "[ProdSpec2]=@ProdSpec2";
								SqlHelper.AddWithValue(cmd, "@ProdSpec2", this.ProdSpec2);
								fieldChanged = true;
								first = false;
							}

							if (this.ProdSpec3 != this._prodSpec3)
							{
								cmd.CommandText += (first ? "" : ",") + "[ProdSpec3]=@ProdSpec3";
								SqlHelper.AddWithValue(cmd, "@ProdSpec3", this.ProdSpec3);
								fieldChanged = true;
								first = false;
							}

							// RoundDollarsLow is checked here, apart from the rest of its group:
							// RoundCent, RoundDollar, RoundDollarsHigh, RoundCentsHigh,
							// RoundCentsLow, RoundToDollarReg and RoundToCentReg come after
							// Commission12. Each is compared and written on its own, so changing
							// one adds only that column.
							if (this.RoundDollarsLow != this._roundDollarsLow)
							{
								cmd.CommandText += (first ? "" : ",") + "[RoundDollarsLow]=@RoundDollarsLow";
								SqlHelper.AddWithValue(cmd, "@RoundDollarsLow", this.RoundDollarsLow);
								fieldChanged = true;
								first = false;
							}

							if (this.FreeSpace != this._freeSpace)
							{
								cmd.CommandText += (first ? "" : ",") + "[FreeSpace]=@FreeSpace";
								SqlHelper.AddWithValue(cmd, "@FreeSpace", SqlDbType.Char, 2, EvalSqlString(false, true, this.FreeSpace));
								fieldChanged = true;
								first = false;
							}

							if (this.FHANum != this._fHANum)
							{
								cmd.CommandText += (first ? "" : ",") + "[FHANum]=@FHANum";
								SqlHelper.AddWithValue(cmd, "@FHANum", SqlDbType.VarChar, FHANUM_SIZE, EvalSqlString(false, true, this.FHANum));
								fieldChanged = true;
								first = false;
							}

							if (this.MSRP != this._mSRP)
							{
								cmd.CommandText += (first ? "" : ",") + "[MSRP]=@MSRP";
								SqlHelper.AddWithValue(cmd, "@MSRP", this.MSRP);
								fieldChanged = true;
								first = false;
							}

							if (this.EquipmentRental != this._equipmentRental)
							{
								cmd.CommandText += (first ? "" : ",") + "[EquipmentRental]=@EquipmentRental";
								SqlHelper.AddWithValue(cmd, "@EquipmentRental", this.EquipmentRental);
								fieldChanged = true;
								first = false;
							}

							if (this.NonCommission != this._nonCommission)
							{
								cmd.CommandText += (first ? "" : ",") + "[NonCommission]=@NonCommission";
								SqlHelper.AddWithValue(cmd, "@NonCommission", this.NonCommission);
								fieldChanged = true;
								first = false;
							}

							if (this.MP2 != this._mP2)
							{
								cmd.CommandText += (first ? "" : ",") + "[MP2]=@MP2";
								SqlHelper.AddWithValue(cmd, "@MP2", this.MP2);
								fieldChanged = true;
								first = false;
							}

							// ActLength and ActWidth use the two-argument overload, so their SQL
							// type follows the property value, while their unit columns below are
							// fixed at Char(2).
							if (this.ActLength != this._actLength)
							{
								cmd.CommandText += (first ? "" : ",") + "[ActLength]=@ActLength";
								SqlHelper.AddWithValue(cmd, "@ActLength", this.ActLength);
								fieldChanged = true;
								first = false;
							}

							if (this.ActWidth != this._actWidth)
							{
								cmd.CommandText += (first ? "" : ",") + "[ActWidth]=@ActWidth";
								SqlHelper.AddWithValue(cmd, "@ActWidth", this.ActWidth);
								fieldChanged = true;
								first = false;
							}

							if (this.ActLengthUnits != this._actLengthUnits)
							{
								cmd.CommandText += (first ? "" : ",") + "[ActLengthUnits]=@ActLengthUnits";
								SqlHelper.AddWithValue(cmd, "@ActLengthUnits", SqlDbType.Char, 2, EvalSqlString(false, true, this.ActLengthUnits));
								fieldChanged = true;
								first = false;
							}

							if (this.ActWidthUnits != this._actWidthUnits)
							{
								cmd.CommandText += (first ? "" : ",") + "[ActWidthUnits]=@ActWidthUnits";
								SqlHelper.AddWithValue(cmd, "@ActWidthUnits", SqlDbType.Char, 2, EvalSqlString(false, true, this.ActWidthUnits));
								fieldChanged = true;
								first = false;
							}

							if (this.Price7 != this._price7)
							{
								cmd.CommandText += (first ? "" : ",") + "[Price7]=@Price7";
								SqlHelper.AddWithValue(cmd, "@Price7", this.Price7);
								fieldChanged = true;
								first = false;
							}

							if (this.Price8 != this._price8)
							{
								cmd.CommandText += (first ? "" : ",") + "[Price8]=@Price8";
								SqlHelper.AddWithValue(cmd, "@Price8", this.Price8);
								fieldChanged = true;
								first = false;
							}

							if (this.Price9 != this._price9)
							{
								cmd.CommandText += (first ? "" : ",") + "[Price9]=@Price9";
								SqlHelper.AddWithValue(cmd, "@Price9", this.Price9);
								fieldChanged = true;
								first = false;
							}

							if (this.Price10 != this._price10)
							{
								cmd.CommandText += (first ? "" : ",") + "[Price10]=@Price10";
								SqlHelper.AddWithValue(cmd, "@Price10", this.Price10);
								fieldChanged = true;
								first = false;
							}

							if (this.Price11 != this._price11)
							{
								cmd.CommandText += (first ? "" : ",") + "[Price11]=@Price11";
								SqlHelper.AddWithValue(cmd, "@Price11", this.Price11);
								fieldChanged = true;
								first = false;
							}

							if (this.Price12 != this._price12)
							{
								cmd.CommandText += (first ? "" : ",") + "[Price12]=@Price12";
								SqlHelper.AddWithValue(cmd, "@Price12", this.Price12);
								fieldChanged = true;
								first = false;
							}

							if (this.Formula7 != this._formula7)
							{
								cmd.CommandText += (first ? "" : ",") + "[Formula7]=@Formula7";
								SqlHelper.AddWithValue(cmd, "@Formula7", SqlDbType.VarChar, FORMULA7_SIZE, EvalSqlString(false, true, this.Formula7));
								fieldChanged = true;
								first = false;
							}

							if (this.Formula8 != this._formula8)
							{
								cmd.CommandText += (first ? "" : ",") + "[Formula8]=@Formula8";
								SqlHelper.AddWithValue(cmd, "@Formula8", SqlDbType.VarChar, FORMULA8_SIZE, EvalSqlString(false, true, this.Formula8));
								fieldChanged = true;
								first = false;
							}

							if (this.Formula9 != this._formula9)
							{
								cmd.CommandText += (first ? "" : ",") + "[Formula9]=@Formula9";
								SqlHelper.AddWithValue(cmd, "@Formula9", SqlDbType.VarChar, FORMULA9_SIZE, EvalSqlString(false, true, this.Formula9));
								fieldChanged = true;
								first = false;
							}

							if (this.Formula10 != this._formula10)
							{
								cmd.CommandText += (first ? "" : ",") + "[Formula10]=@Formula10";
								SqlHelper.AddWithValue(cmd, "@Formula10", SqlDbType.VarChar, FORMULA10_SIZE, EvalSqlString(false, true, this.Formula10));
								fieldChanged = true;
								first = false;
							}

							if (this.Formula11 != this._formula11)
							{
								cmd.CommandText += (first ? "" : ",") + "[Formula11]=@Formula11";
								SqlHelper.AddWithValue(cmd, "@Formula11", SqlDbType.VarChar, FORMULA11_SIZE, EvalSqlString(false, true, this.Formula11));
								fieldChanged = true;
								first = false;
							}

							if (this.Formula12 != this._formula12)
							{
								cmd.CommandText += (first ? "" : ",") + "[Formula12]=@Formula12";
								SqlHelper.AddWithValue(cmd, "@Formula12", SqlDbType.VarChar, FORMULA12_SIZE, EvalSqlString(false, true, this.Formula12));
								fieldChanged = true;
								first = false;
							}

							if (this.Commission7 != this._commission7)
							{
								cmd.CommandText += (first ? "" : ",") + "[Commission7]=@Commission7";
								SqlHelper.AddWithValue(cmd, "@Commission7", this.Commission7);
								fieldChanged = true;
								first = false;
							}

							if (this.Commission8 != this._commission8)
							{
								cmd.CommandText += (first ? "" : ",") + "[Commission8]=@Commission8";
								SqlHelper.AddWithValue(cmd, "@Commission8", this.Commission8);
								fieldChanged = true;
								first = false;
							}

							if (this.Commission9 != this._commission9)
							{
								cmd.CommandText += (first ? "" : ",") + "[Commission9]=@Commission9";
								SqlHelper.AddWithValue(cmd, "@Commission9", this.Commission9);
								fieldChanged = true;
								first = false;
							}

							if (this.Commission10 != this._commission10)
							{
								cmd.CommandText += (first ? "" : ",") + "[Commission10]=@Commission10";
								SqlHelper.AddWithValue(cmd, "@Commission10", this.Commission10);
								fieldChanged = true;
								first = false;
							}

							if (this.Commission11 != this._commission11)
							{
								cmd.CommandText += (first ? "" : ",") + "[Commission11]=@Commission11";
								SqlHelper.AddWithValue(cmd, "@Commission11", this.Commission11);
								fieldChanged = true;
								first = false;
							}

							if (this.Commission12 != this._commission12)
							{
								cmd.CommandText += (first ? "" : ",") + "[Commission12]=@Commission12";
								SqlHelper.AddWithValue(cmd, "@Commission12", this.Commission12);
								fieldChanged = true;
								first = false;
							}

							// This column and the next six round-related columns are independent
							// checks. Any subset of them can appear in one SET list, and each one
							// that fires adds one assignment and one parameter.
							if (this.RoundCent != this._roundCent)
							{
								cmd.CommandText += (first ? "" : ",") + "[RoundCent]=@RoundCent";
								SqlHelper.AddWithValue(cmd, "@RoundCent", this.RoundCent);
								fieldChanged = true;
								first = false;
							}

							if (this.RoundDollar != this._roundDollar)
							{
								cmd.CommandText += (first ? "" : ",") + "[RoundDollar]=@RoundDollar";
								SqlHelper.AddWithValue(cmd, "@RoundDollar", this.RoundDollar);
								fieldChanged = true;
								first = false;
							}

							if (this.RoundDollarsHigh != this._roundDollarsHigh)
							{
								cmd.CommandText += (first ? "" : ",") + "[RoundDollarsHigh]=@RoundDollarsHigh";
								SqlHelper.AddWithValue(cmd, "@RoundDollarsHigh", this.RoundDollarsHigh);
								fieldChanged = true;
								first = false;
							}

							if (this.RoundCentsHigh != this._roundCentsHigh)
							{
								cmd.CommandText += (first ? "" : ",") + "[RoundCentsHigh]=@RoundCentsHigh";
								SqlHelper.AddWithValue(cmd, "@RoundCentsHigh", this.RoundCentsHigh);
								fieldChanged = true;
								first = false;
							}

							if (this.RoundCentsLow != this._roundCentsLow)
							{
								cmd.CommandText += (first ? "" : ",") + "[RoundCentsLow]=@RoundCentsLow";
								SqlHelper.AddWithValue(cmd, "@RoundCentsLow", this.RoundCentsLow);
								fieldChanged = true;
								first = false;
							}

							if (this.RoundToDollarReg != this._roundToDollarReg)
							{
								cmd.CommandText += (first ? "" : ",") + "[RoundToDollarReg]=@RoundToDollarReg";
								SqlHelper.AddWithValue(cmd, "@RoundToDollarReg", this.RoundToDollarReg);
								fieldChanged = true;
								first = false;
							}

							if (this.RoundToCentReg != this._roundToCentReg)
							{
								cmd.CommandText += (first ? "" : ",") + "[RoundToCentReg]=@RoundToCentReg";
								SqlHelper.AddWithValue(cmd, "@RoundToCentReg", this.RoundToCentReg);
								fieldChanged = true;
								first = false;
							}

							if (this.Store_Code != this._store_Code)
							{
								cmd.CommandText += (first ? "" : ",") + "[Store_Code]=@Store_Code";
								SqlHelper.AddWithValue(cmd, "@Store_Code", this.Store_Code);
								fieldChanged = true;
								first = false;
							}

							// Comm7 to Comm12 sit between Store_Code and ECDownLoadFileName here
							// and in the INSERT lists. Keeping the same relative order in both
							// branches makes a column easy to find, though the order has no effect
							// on the values written.
							if (this.Comm7 != this._comm7)
							{
								cmd.CommandText += (first ? "" : ",") + "[Comm7]=@Comm7";
								SqlHelper.AddWithValue(cmd, "@Comm7", this.Comm7);
								fieldChanged = true;
								first = false;
							}

							if (this.Comm8 != this._comm8)
							{
								cmd.CommandText += (first ? "" : ",") + "[Comm8]=@Comm8";
								SqlHelper.AddWithValue(cmd, "@Comm8", this.Comm8);
								fieldChanged = true;
								first = false;
							}

							if (this.Comm9 != this._comm9)
							{
								cmd.CommandText += (first ? "" : ",") + "[Comm9]=@Comm9";
								SqlHelper.AddWithValue(cmd, "@Comm9", this.Comm9);
								fieldChanged = true;
								first = false;
							}

							if (this.Comm10 != this._comm10)
							{
								cmd.CommandText += (first ? "" : ",") + "[Comm10]=@Comm10";
								SqlHelper.AddWithValue(cmd, "@Comm10", this.Comm10);
								fieldChanged = true;
								first = false;
							}

							if (this.Comm11 != this._comm11)
							{
								cmd.CommandText += (first ? "" : ",") + "[Comm11]=@Comm11";
								SqlHelper.AddWithValue(cmd, "@Comm11", this.Comm11);
								fieldChanged = true;
								first = false;
							}

							if (this.Comm12 != this._comm12)
							{
								cmd.CommandText += (first ? "" : ",") + "[Comm12]=@Comm12";
								SqlHelper.AddWithValue(cmd, "@Comm12", this.Comm12);
								fieldChanged = true;
								first = false;
							}

							if (this.ECDownLoadFileName != this._eCDownLoadFileName)
							{
								cmd.CommandText += (first ? "" : ",") + "[ECDownLoadFileName]=@ECDownLoadFileName";
								SqlHelper.AddWithValue(cmd, "@ECDownLoadFileName", SqlDbType.VarChar, ECDOWNLOADFILENAME_SIZE, EvalSqlString(false, true, this.ECDownLoadFileName));
								fieldChanged = true;
								first = false;
							}

							if (this.ECProductID != this._eCProductID)
							{
								cmd.CommandText += (first ? "" : ",") + "[ECProductID]=@ECProductID";
								SqlHelper.AddWithValue(cmd, "@ECProductID", SqlDbType.VarChar, ECPRODUCTID_SIZE, EvalSqlString(false, true, this.ECProductID));
								fieldChanged = true;
								first = false;
							}

							if (this.SRPFormula != this._sRPFormula)
							{
								cmd.CommandText += (first ? "" : ",") + "[SRPFormula]=@SRPFormula";
								SqlHelper.AddWithValue(cmd, "@SRPFormula", SqlDbType.VarChar, SRPFORMULA_SIZE, EvalSqlString(false, true, this.SRPFormula));
								fieldChanged = true;
								first = false;
							}

							if (this.PatternLength != this._patternLength)
							{
								cmd.CommandText += (first ? "" : ",") + "[PatternLength]=@PatternLength";
								SqlHelper.AddWithValue(cmd, "@PatternLength", this.PatternLength);
								fieldChanged = true;
								first = false;
							}

							if (this.PatternWidth != this._patternWidth)
							{
								cmd.CommandText += (first ? "" : ",") + "[PatternWidth]=@PatternWidth";
								SqlHelper.AddWithValue(cmd, "@PatternWidth", this.PatternWidth);
								fieldChanged = true;
								first = false;
							}

							if (this.PatternDrop != this._patternDrop)
							{
								cmd.CommandText += (first ? "" : ",") + "[PatternDrop]=@PatternDrop";
								SqlHelper.AddWithValue(cmd, "@PatternDrop", this.PatternDrop);
								fieldChanged = true;
								first = false;
							}

							if (this.BerberType != this._berberType)
							{
								cmd.CommandText += (first ? "" : ",") + "[BerberType]=@BerberType";
								SqlHelper.AddWithValue(cmd, "@BerberType", this.BerberType);
								fieldChanged = true;
								first = false;
							}

							// OldSeqNum is an ordinary data column written like any other. The row
							// key used in WHERE is SeqNum, which never appears in the SET list, so
							// this branch never changes a row's key.
							if (this.OldSeqNum != this._oldSeqNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[OldSeqNum]=@OldSeqNum";
								SqlHelper.AddWithValue(cmd, "@OldSeqNum", this.OldSeqNum);
								fieldChanged = true;
								first = false;
							}

							if (this.EcSizeID != this._ecSizeID)
							{
								cmd.CommandText += (first ? "" : ",") + "[EcSizeID]=@EcSizeID";
								SqlHelper.AddWithValue(cmd, "@EcSizeID", SqlDbType.VarChar, ECSIZEID_SIZE, EvalSqlString(false, true, this.EcSizeID));
								fieldChanged = true;
								first = false;
							}

							if (this.XWarranty != this._xWarranty)
							{
								cmd.CommandText += (first ? "" : ",") + "[XWarranty]=@XWarranty";
								SqlHelper.AddWithValue(cmd, "@XWarranty", this.XWarranty);
								fieldChanged = true;
								first = false;
							}

							if (this.XRank != this._xRank)
							{
								cmd.CommandText += (first ? "" : ",") + "[XRank]=@XRank";
								SqlHelper.AddWithValue(cmd, "@XRank", this.XRank);
								fieldChanged = true;
								first = false;
							}

							if (this.XRanking != this._xRanking)
							{
								cmd.CommandText += (first ? "" : ",") + "[XRanking]=@XRanking";
								SqlHelper.AddWithValue(cmd, "@XRanking", SqlDbType.VarChar, XRANKING_SIZE, EvalSqlString(false, true, this.XRanking));
								fieldChanged = true;
								first = false;
							}

							// The SRP entry comes first in the LastPriceChange and LastTagPrinted
							// groups, followed by Price1 to Price12. In the OldPrice group
							// OldPriceSRP comes last, and PTLockPrice_SRP follows
							// GWFusionBaseStyle. The INSERT lists use the same placement.
							if (this.LastPriceChangeSRP != this._lastPriceChangeSRP)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastPriceChangeSRP]=@LastPriceChangeSRP";
								SqlHelper.AddWithValue(cmd, "@LastPriceChangeSRP", this.LastPriceChangeSRP);
								fieldChanged = true;
								first = false;
							}

							if (this.LastPriceChangePrice1 != this._lastPriceChangePrice1)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastPriceChangePrice1]=@LastPriceChangePrice1";
								SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice1", this.LastPriceChangePrice1);
								fieldChanged = true;
								first = false;
							}

							if (this.LastPriceChangePrice2 != this._lastPriceChangePrice2)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastPriceChangePrice2]=@LastPriceChangePrice2";
								SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice2", this.LastPriceChangePrice2);
								fieldChanged = true;
								first = false;
							}

							if (this.LastPriceChangePrice3 != this._lastPriceChangePrice3)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastPriceChangePrice3]=@LastPriceChangePrice3";
								SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice3", this.LastPriceChangePrice3);
								fieldChanged = true;
								first = false;
							}

							if (this.LastPriceChangePrice4 != this._lastPriceChangePrice4)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastPriceChangePrice4]=@LastPriceChangePrice4";
								SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice4", this.LastPriceChangePrice4);
								fieldChanged = true;
								first = false;
							}

							if (this.LastPriceChangePrice5 != this._lastPriceChangePrice5)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastPriceChangePrice5]=@LastPriceChangePrice5";
								SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice5", this.LastPriceChangePrice5);
								fieldChanged = true;
								first = false;
							}

							if (this.LastPriceChangePrice6 != this._lastPriceChangePrice6)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastPriceChangePrice6]=@LastPriceChangePrice6";
								SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice6", this.LastPriceChangePrice6);
								fieldChanged = true;
								first = false;
							}

							if (this.LastPriceChangePrice7 != this._lastPriceChangePrice7)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastPriceChangePrice7]=@LastPriceChangePrice7";
								SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice7", this.LastPriceChangePrice7);
								fieldChanged = true;
								first = false;
							}

							if (this.LastPriceChangePrice8 != this._lastPriceChangePrice8)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastPriceChangePrice8]=@LastPriceChangePrice8";
								SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice8", this.LastPriceChangePrice8);
								fieldChanged = true;
								first = false;
							}

							if (this.LastPriceChangePrice9 != this._lastPriceChangePrice9)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastPriceChangePrice9]=@LastPriceChangePrice9";
								SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice9", this.LastPriceChangePrice9);
								fieldChanged = true;
								first = false;
							}

							if (this.LastPriceChangePrice10 != this._lastPriceChangePrice10)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastPriceChangePrice10]=@LastPriceChangePrice10";
								SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice10", this.LastPriceChangePrice10);
								fieldChanged = true;
								first = false;
							}

							if (this.LastPriceChangePrice11 != this._lastPriceChangePrice11)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastPriceChangePrice11]=@LastPriceChangePrice11";
								SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice11", this.LastPriceChangePrice11);
								fieldChanged = true;
								first = false;
							}

							if (this.LastPriceChangePrice12 != this._lastPriceChangePrice12)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastPriceChangePrice12]=@LastPriceChangePrice12";
								SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice12", this.LastPriceChangePrice12);
								fieldChanged = true;
								first = false;
							}

							if (this.LastTagPrintedSRP != this._lastTagPrintedSRP)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastTagPrintedSRP]=@LastTagPrintedSRP";
								SqlHelper.AddWithValue(cmd, "@LastTagPrintedSRP", this.LastTagPrintedSRP);
								fieldChanged = true;
								first = false;
							}

							if (this.LastTagPrintedPrice1 != this._lastTagPrintedPrice1)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastTagPrintedPrice1]=@LastTagPrintedPrice1";
								SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice1", this.LastTagPrintedPrice1);
								fieldChanged = true;
								first = false;
							}

							if (this.LastTagPrintedPrice2 != this._lastTagPrintedPrice2)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastTagPrintedPrice2]=@LastTagPrintedPrice2";
								SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice2", this.LastTagPrintedPrice2);
								fieldChanged = true;
								first = false;
							}

							if (this.LastTagPrintedPrice3 != this._lastTagPrintedPrice3)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastTagPrintedPrice3]=@LastTagPrintedPrice3";
								SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice3", this.LastTagPrintedPrice3);
								fieldChanged = true;
								first = false;
							}

							if (this.LastTagPrintedPrice4 != this._lastTagPrintedPrice4)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastTagPrintedPrice4]=@LastTagPrintedPrice4";
								SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice4", this.LastTagPrintedPrice4);
								fieldChanged = true;
								first = false;
							}

							if (this.LastTagPrintedPrice5 != this._lastTagPrintedPrice5)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastTagPrintedPrice5]=@LastTagPrintedPrice5";
								SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice5", this.LastTagPrintedPrice5);
								fieldChanged = true;
								first = false;
							}

							if (this.LastTagPrintedPrice6 != this._lastTagPrintedPrice6)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastTagPrintedPrice6]=@LastTagPrintedPrice6";
								SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice6", this.LastTagPrintedPrice6);
								fieldChanged = true;
								first = false;
							}

							if (this.LastTagPrintedPrice7 != this._lastTagPrintedPrice7)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastTagPrintedPrice7]=@LastTagPrintedPrice7";
								SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice7", this.LastTagPrintedPrice7);
								fieldChanged = true;
								first = false;
							}

							if (this.LastTagPrintedPrice8 != this._lastTagPrintedPrice8)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastTagPrintedPrice8]=@LastTagPrintedPrice8";
								SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice8", this.LastTagPrintedPrice8);
								fieldChanged = true;
								first = false;
							}

							if (this.LastTagPrintedPrice9 != this._lastTagPrintedPrice9)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastTagPrintedPrice9]=@LastTagPrintedPrice9";
								SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice9", this.LastTagPrintedPrice9);
								fieldChanged = true;
								first = false;
							}

							if (this.LastTagPrintedPrice10 != this._lastTagPrintedPrice10)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastTagPrintedPrice10]=@LastTagPrintedPrice10";
								SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice10", this.LastTagPrintedPrice10);
								fieldChanged = true;
								first = false;
							}

							if (this.LastTagPrintedPrice11 != this._lastTagPrintedPrice11)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastTagPrintedPrice11]=@LastTagPrintedPrice11";
								SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice11", this.LastTagPrintedPrice11);
								fieldChanged = true;
								first = false;
							}

							if (this.LastTagPrintedPrice12 != this._lastTagPrintedPrice12)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastTagPrintedPrice12]=@LastTagPrintedPrice12";
								SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice12", this.LastTagPrintedPrice12);
								fieldChanged = true;
								first = false;
							}

							if (this.User1 != this._user1)
							{
								cmd.CommandText += (first ? "" : ",") + "[User1]=@User1";
								SqlHelper.AddWithValue(cmd, "@User1", this.User1);
								fieldChanged = true;
								first = false;
							}

							if (this.User2 != this._user2)
							{
								cmd.CommandText += (first ? "" : ",") + "[User2]=@User2";
								SqlHelper.AddWithValue(cmd, "@User2", this.User2);
								fieldChanged = true;
								first = false;
							}

							if (this.User3 != this._user3)
							{
								cmd.CommandText += (first ? "" : ",") + "[User3]=@User3";
								SqlHelper.AddWithValue(cmd, "@User3", this.User3);
								fieldChanged = true;
								first = false;
							}

							if (this.User4 != this._user4)
							{
								cmd.CommandText += (first ? "" : ",") + "[User4]=@User4";
								SqlHelper.AddWithValue(cmd, "@User4", this.User4);
								fieldChanged = true;
								first = false;
							}

							if (this.User5 != this._user5)
							{
								cmd.CommandText += (first ? "" : ",") + "[User5]=@User5";
								SqlHelper.AddWithValue(cmd, "@User5", this.User5);
								fieldChanged = true;
								first = false;
							}

							if (this.PtGroup != this._ptGroup)
							{
								cmd.CommandText += (first ? "" : ",") + "[PtGroup]=@PtGroup";
								SqlHelper.AddWithValue(cmd, "@PtGroup", SqlDbType.VarChar, PTGROUP_SIZE, EvalSqlString(false, true, this.PtGroup));
								fieldChanged = true;
								first = false;
							}

							if (this.RegRollPrice != this._regRollPrice)
							{
								cmd.CommandText += (first ? "" : ",") + "[RegRollPrice]=@RegRollPrice";
								SqlHelper.AddWithValue(cmd, "@RegRollPrice", this.RegRollPrice);
								fieldChanged = true;
								first = false;
							}

							if (this.RegCutPrice != this._regCutPrice)
							{
								cmd.CommandText += (first ? "" : ",") + "[RegCutPrice]=@RegCutPrice";
								SqlHelper.AddWithValue(cmd, "@RegCutPrice", this.RegCutPrice);
								fieldChanged = true;
								first = false;
							}

							if (this.PromoRollPrice != this._promoRollPrice)
							{
								cmd.CommandText += (first ? "" : ",") + "[PromoRollPrice]=@PromoRollPrice";
								SqlHelper.AddWithValue(cmd, "@PromoRollPrice", this.PromoRollPrice);
								fieldChanged = true;
								first = false;
							}

							if (this.PromoCutPrice != this._promoCutPrice)
							{
								cmd.CommandText += (first ? "" : ",") + "[PromoCutPrice]=@PromoCutPrice";
								SqlHelper.AddWithValue(cmd, "@PromoCutPrice", this.PromoCutPrice);
								fieldChanged = true;
								first = false;
							}

							if (this.UserReal1 != this._userReal1)
							{
								cmd.CommandText += (first ? "" : ",") + "[UserReal1]=@UserReal1";
								SqlHelper.AddWithValue(cmd, "@UserReal1", this.UserReal1);
								fieldChanged = true;
								first = false;
							}

							// The EC text columns (ECUniqueID, ECPriComponent, ECComposition,
							// ECType, ECShipWeightUOM) are sent as VarChar with their own size
							// constants. ECShipWeight, between them, uses the two-argument
							// overload.
							if (this.ECUniqueID != this._eCUniqueID)
							{
								cmd.CommandText += (first ? "" : ",") + "[ECUniqueID]=@ECUniqueID";
								SqlHelper.AddWithValue(cmd, "@ECUniqueID", SqlDbType.VarChar, ECUNIQUEID_SIZE, EvalSqlString(false, true, this.ECUniqueID));
								fieldChanged = true;
								first = false;
							}

							if (this.ECPriComponent != this._eCPriComponent)
							{
								cmd.CommandText += (first ? "" : ",") + "[ECPriComponent]=@ECPriComponent";
								SqlHelper.AddWithValue(cmd, "@ECPriComponent", SqlDbType.VarChar, ECPRICOMPONENT_SIZE, EvalSqlString(false, true, this.ECPriComponent));
								fieldChanged = true;
								first = false;
							}

							if (this.ECComposition != this._eCComposition)
							{
								cmd.CommandText += (first ? "" : ",") + "[ECComposition]=@ECComposition";
								SqlHelper.AddWithValue(cmd, "@ECComposition", SqlDbType.VarChar, ECCOMPOSITION_SIZE, EvalSqlString(false, true, this.ECComposition));
								fieldChanged = true;
								first = false;
							}

							if (this.ECType != this._eCType)
							{
								cmd.CommandText += (first ? "" : ",") + "[ECType]=@ECType";
								SqlHelper.AddWithValue(cmd, "@ECType", SqlDbType.VarChar, ECTYPE_SIZE, EvalSqlString(false, true, this.ECType));
								fieldChanged = true;
								first = false;
							}

							if (this.ECShipWeight != this._eCShipWeight)
							{
								cmd.CommandText += (first ? "" : ",") + "[ECShipWeight]=@ECShipWeight";
								SqlHelper.AddWithValue(cmd, "@ECShipWeight", this.ECShipWeight);
								fieldChanged = true;
								first = false;
							}

							if (this.ECShipWeightUOM != this._eCShipWeightUOM)
							{
								cmd.CommandText += (first ? "" : ",") + "[ECShipWeightUOM]=@ECShipWeightUOM";
								SqlHelper.AddWithValue(cmd, "@ECShipWeightUOM", SqlDbType.VarChar, ECSHIPWEIGHTUOM_SIZE, EvalSqlString(false, true, this.ECShipWeightUOM));
								fieldChanged = true;
								first = false;
							}

							// RegularStartDate, PromoStartDate and PromoEndDate are compared and
							// written independently. Changing only PromoEndDate adds one
							// assignment, and the other two keep their stored values.
							if (this.RegularStartDate != this._regularStartDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[RegularStartDate]=@RegularStartDate";
								SqlHelper.AddWithValue(cmd, "@RegularStartDate", this.RegularStartDate);
								fieldChanged = true;
								first = false;
							}

							if (this.PromoStartDate != this._promoStartDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[PromoStartDate]=@PromoStartDate";
								SqlHelper.AddWithValue(cmd, "@PromoStartDate", this.PromoStartDate);
								fieldChanged = true;
								first = false;
							}

							if (this.PromoEndDate != this._promoEndDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[PromoEndDate]=@PromoEndDate";
								SqlHelper.AddWithValue(cmd, "@PromoEndDate", this.PromoEndDate);
								fieldChanged = true;
								first = false;
							}

							if (this.LastCostUsed != this._lastCostUsed)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastCostUsed]=@LastCostUsed";
								SqlHelper.AddWithValue(cmd, "@LastCostUsed", this.LastCostUsed);
								fieldChanged = true;
								first = false;
							}

							if (this.LastRollCostUsed != this._lastRollCostUsed)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastRollCostUsed]=@LastRollCostUsed";
								SqlHelper.AddWithValue(cmd, "@LastRollCostUsed", this.LastRollCostUsed);
								fieldChanged = true;
								first = false;
							}

							if (this.LastCostDate != this._lastCostDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastCostDate]=@LastCostDate";
								SqlHelper.AddWithValue(cmd, "@LastCostDate", this.LastCostDate);
								fieldChanged = true;
								first = false;
							}

							if (this.LastPricingDate != this._lastPricingDate)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastPricingDate]=@LastPricingDate";
								SqlHelper.AddWithValue(cmd, "@LastPricingDate", this.LastPricingDate);
								fieldChanged = true;
								first = false;
							}

							if (this.GWPrivStyleName != this._gWPrivStyleName)
							{
								cmd.CommandText += (first ? "" : ",") + "[GWPrivStyleName]=@GWPrivStyleName";
								SqlHelper.AddWithValue(cmd, "@GWPrivStyleName", this.GWPrivStyleName);
								fieldChanged = true;
								first = false;
							}

							if (this.GWPrivStyleNum != this._gWPrivStyleNum)
							{
								cmd.CommandText += (first ? "" : ",") + "[GWPrivStyleNum]=@GWPrivStyleNum";
								SqlHelper.AddWithValue(cmd, "@GWPrivStyleNum", this.GWPrivStyleNum);
								fieldChanged = true;
								first = false;
							}

							if (this.OldRollCost != this._oldRollCost)
							{
								cmd.CommandText += (first ? "" : ",") + "[OldRollCost]=@OldRollCost";
								SqlHelper.AddWithValue(cmd, "@OldRollCost", this.OldRollCost);
								fieldChanged = true;
								first = false;
							}

							if (this.OldCutCost != this._oldCutCost)
							{
								cmd.CommandText += (first ? "" : ",") + "[OldCutCost]=@OldCutCost";
								SqlHelper.AddWithValue(cmd, "@OldCutCost", this.OldCutCost);
								fieldChanged = true;
								first = false;
							}

							if (this.OldPrice1 != this._oldPrice1)
							{
								cmd.CommandText += (first ? "" : ",") + "[OldPrice1]=@OldPrice1";
								SqlHelper.AddWithValue(cmd, "@OldPrice1", this.OldPrice1);
								fieldChanged = true;
								first = false;
							}

							if (this.OldPrice2 != this._oldPrice2)
							{
								cmd.CommandText += (first ? "" : ",") + "[OldPrice2]=@OldPrice2";
								SqlHelper.AddWithValue(cmd, "@OldPrice2", this.OldPrice2);
								fieldChanged = true;
								first = false;
							}

							if (this.OldPrice3 != this._oldPrice3)
							{
								cmd.CommandText += (first ? "" : ",") + "[OldPrice3]=@OldPrice3";
								SqlHelper.AddWithValue(cmd, "@OldPrice3", this.OldPrice3);
								fieldChanged = true;
								first = false;
							}

							if (this.OldPrice4 != this._oldPrice4)
							{
								cmd.CommandText += (first ? "" : ",") + "[OldPrice4]=@OldPrice4";
								SqlHelper.AddWithValue(cmd, "@OldPrice4", this.OldPrice4);
								fieldChanged = true;
								first = false;
							}

							if (this.OldPrice5 != this._oldPrice5)
							{
								cmd.CommandText += (first ? "" : ",") + "[OldPrice5]=@OldPrice5";
								SqlHelper.AddWithValue(cmd, "@OldPrice5", this.OldPrice5);
								fieldChanged = true;
								first = false;
							}

							if (this.OldPrice6 != this._oldPrice6)
							{
								cmd.CommandText += (first ? "" : ",") + "[OldPrice6]=@OldPrice6";
								SqlHelper.AddWithValue(cmd, "@OldPrice6", this.OldPrice6);
								fieldChanged = true;
								first = false;
							}

							if (this.OldPrice7 != this._oldPrice7)
							{
								cmd.CommandText += (first ? "" : ",") + "[OldPrice7]=@OldPrice7";
								SqlHelper.AddWithValue(cmd, "@OldPrice7", this.OldPrice7);
								fieldChanged = true;
								first = false;
							}

							if (this.OldPrice8 != this._oldPrice8)
							{
								cmd.CommandText += (first ? "" : ",") + "[OldPrice8]=@OldPrice8";
								SqlHelper.AddWithValue(cmd, "@OldPrice8", this.OldPrice8);
								fieldChanged = true;
								first = false;
							}

							if (this.OldPrice9 != this._oldPrice9)
							{
								cmd.CommandText += (first ? "" : ",") + "[OldPrice9]=@OldPrice9";
								SqlHelper.AddWithValue(cmd, "@OldPrice9", this.OldPrice9);
								fieldChanged = true;
								first = false;
							}

							if (this.OldPrice10 != this._oldPrice10)
							{
								cmd.CommandText += (first ? "" : ",") + "[OldPrice10]=@OldPrice10";
								SqlHelper.AddWithValue(cmd, "@OldPrice10", this.OldPrice10);
								fieldChanged = true;
								first = false;
							}

							if (this.OldPrice11 != this._oldPrice11)
							{
								cmd.CommandText += (first ? "" : ",") + "[OldPrice11]=@OldPrice11";
								SqlHelper.AddWithValue(cmd, "@OldPrice11", this.OldPrice11);
								fieldChanged = true;
								first = false;
							}

							if (this.OldPrice12 != this._oldPrice12)
							{
								cmd.CommandText += (first ? "" : ",") + "[OldPrice12]=@OldPrice12";
								SqlHelper.AddWithValue(cmd, "@OldPrice12", this.OldPrice12);
								fieldChanged = true;
								first = false;
							}

							if (this.OldPriceSRP != this._oldPriceSRP)
							{
								cmd.CommandText += (first ? "" : ",") + "[OldPriceSRP]=@OldPriceSRP";
								SqlHelper.AddWithValue(cmd, "@OldPriceSRP", this.OldPriceSRP);
								fieldChanged = true;
								first = false;
							}

							if (this.PriceCode != this._priceCode)
							{
								cmd.CommandText += (first ? "" : ",") + "[PriceCode]=@PriceCode";
								SqlHelper.AddWithValue(cmd, "@PriceCode", SqlDbType.VarChar, PRICECODE_SIZE, EvalSqlString(false, true, this.PriceCode));
								fieldChanged = true;
								first = false;
							}

							if (this.Construction != this._construction)
							{
								cmd.CommandText += (first ? "" : ",") + "[Construction]=@Construction";
								SqlHelper.AddWithValue(cmd, "@Construction", SqlDbType.VarChar, CONSTRUCTION_SIZE, EvalSqlString(false, true, this.Construction));
								fieldChanged = true;
								first = false;
							}

							if (this.CountryofOrigin != this._countryofOrigin)
							{
								cmd.CommandText += (first ? "" : ",") + "[CountryofOrigin]=@CountryofOrigin";
								SqlHelper.AddWithValue(cmd, "@CountryofOrigin", this.CountryofOrigin);
								fieldChanged = true;
								first = false;
							}

							if (this.LastUpdateEC != this._lastUpdateEC)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastUpdateEC]=@LastUpdateEC";
								SqlHelper.AddWithValue(cmd, "@LastUpdateEC", this.LastUpdateEC);
								fieldChanged = true;
								first = false;
							}

							if (this.LastUpdateGW != this._lastUpdateGW)
							{
								cmd.CommandText += (first ? "" : ",") + "[LastUpdateGW]=@LastUpdateGW";
								SqlHelper.AddWithValue(cmd, "@LastUpdateGW", this.LastUpdateGW);
								fieldChanged = true;
								first = false;
							}

							// PTLockPrice_1 to PTLockPrice_12 are checked in sequence.
							// PTLockPrice_SRP comes after GWFusionBaseStyle rather than next to
							// them, and the INSERT column list uses that same order.
							if (this.PTLockPrice_1 != this._pTLockPrice_1)
							{
								cmd.CommandText += (first ? "" : ",") + "[PTLockPrice_1]=@PTLockPrice_1";
								SqlHelper.AddWithValue(cmd, "@PTLockPrice_1", this.PTLockPrice_1);
								fieldChanged = true;
								first = false;
							}

							if (this.PTLockPrice_2 != this._pTLockPrice_2)
							{
								cmd.CommandText += (first ? "" : ",") + "[PTLockPrice_2]=@PTLockPrice_2";
								SqlHelper.AddWithValue(cmd, "@PTLockPrice_2", this.PTLockPrice_2);
								fieldChanged = true;
								first = false;
							}

							if (this.PTLockPrice_3 != this._pTLockPrice_3)
							{
								cmd.CommandText += (first ? "" : ",") + "[PTLockPrice_3]=@PTLockPrice_3";
								SqlHelper.AddWithValue(cmd, "@PTLockPrice_3", this.PTLockPrice_3);
								fieldChanged = true;
								first = false;
							}

							if (this.PTLockPrice_4 != this._pTLockPrice_4)
							{
								cmd.CommandText += (first ? "" : ",") + "[PTLockPrice_4]=@PTLockPrice_4";
								SqlHelper.AddWithValue(cmd, "@PTLockPrice_4", this.PTLockPrice_4);
								fieldChanged = true;
								first = false;
							}

							if (this.PTLockPrice_5 != this._pTLockPrice_5)
							{
								cmd.CommandText += (first ? "" : ",") + "[PTLockPrice_5]=@PTLockPrice_5";
								SqlHelper.AddWithValue(cmd, "@PTLockPrice_5", this.PTLockPrice_5);
								fieldChanged = true;
								first = false;
							}

							if (this.PTLockPrice_6 != this._pTLockPrice_6)
							{
								cmd.CommandText += (first ? "" : ",") + "[PTLockPrice_6]=@PTLockPrice_6";
								SqlHelper.AddWithValue(cmd, "@PTLockPrice_6", this.PTLockPrice_6);
								fieldChanged = true;
								first = false;
							}

							if (this.PTLockPrice_7 != this._pTLockPrice_7)
							{
								cmd.CommandText += (first ? "" : ",") + "[PTLockPrice_7]=@PTLockPrice_7";
								SqlHelper.AddWithValue(cmd, "@PTLockPrice_7", this.PTLockPrice_7);
								fieldChanged = true;
								first = false;
							}

							if (this.PTLockPrice_8 != this._pTLockPrice_8)
							{
								cmd.CommandText += (first ? "" : ",") + "[PTLockPrice_8]=@PTLockPrice_8";
								SqlHelper.AddWithValue(cmd, "@PTLockPrice_8", this.PTLockPrice_8);
								fieldChanged = true;
								first = false;
							}

							if (this.PTLockPrice_9 != this._pTLockPrice_9)
							{
								cmd.CommandText += (first ? "" : ",") + "[PTLockPrice_9]=@PTLockPrice_9";
								SqlHelper.AddWithValue(cmd, "@PTLockPrice_9", this.PTLockPrice_9);
								fieldChanged = true;
								first = false;
							}

							if (this.PTLockPrice_10 != this._pTLockPrice_10)
							{
								cmd.CommandText += (first ? "" : ",") + "[PTLockPrice_10]=@PTLockPrice_10";
								SqlHelper.AddWithValue(cmd, "@PTLockPrice_10", this.PTLockPrice_10);
								fieldChanged = true;
								first = false;
							}

							if (this.PTLockPrice_11 != this._pTLockPrice_11)
							{
								cmd.CommandText += (first ? "" : ",") + "[PTLockPrice_11]=@PTLockPrice_11";
								SqlHelper.AddWithValue(cmd, "@PTLockPrice_11", this.PTLockPrice_11);
								fieldChanged = true;
								first = false;
							}

							if (this.PTLockPrice_12 != this._pTLockPrice_12)
							{
								cmd.CommandText += (first ? "" : ",") + "[PTLockPrice_12]=@PTLockPrice_12";
								SqlHelper.AddWithValue(cmd, "@PTLockPrice_12", this.PTLockPrice_12);
								fieldChanged = true;
								first = false;
							}

							if (this.GWFusionBaseStyle != this._gWFusionBaseStyle)
							{
								cmd.CommandText += (first ? "" : ",") + "[GWFusionBaseStyle]=@GWFusionBaseStyle";
								SqlHelper.AddWithValue(cmd, "@GWFusionBaseStyle", SqlDbType.VarChar, GWFUSIONBASESTYLE_SIZE, EvalSqlString(false, true, this.GWFusionBaseStyle));
								fieldChanged = true;
								first = false;
							}

							if (this.PTLockPrice_SRP != this._pTLockPrice_SRP)
							{
								cmd.CommandText += (first ? "" : ",") + "[PTLockPrice_SRP]=@PTLockPrice_SRP";
								SqlHelper.AddWithValue(cmd, "@PTLockPrice_SRP", this.PTLockPrice_SRP);
								fieldChanged = true;
								first = false;
							}

							if (this.NetCalcPercent != this._netCalcPercent)
							{
								cmd.CommandText += (first ? "" : ",") + "[NetCalcPercent]=@NetCalcPercent";
								SqlHelper.AddWithValue(cmd, "@NetCalcPercent", this.NetCalcPercent);
								fieldChanged = true;
								first = false;
							}

							if (this.MeasureProduct != this._measureProduct)
							{
								cmd.CommandText += (first ? "" : ",") + "[MeasureProduct]=@MeasureProduct";
								SqlHelper.AddWithValue(cmd, "@MeasureProduct", this.MeasureProduct);
								fieldChanged = true;
								first = false;
							}

							if (this.EstimatingUOM != this._estimatingUOM)
							{
								cmd.CommandText += (first ? "" : ",") + "[EstimatingUOM]=@EstimatingUOM";
								SqlHelper.AddWithValue(cmd, "@EstimatingUOM", SqlDbType.VarChar, ESTIMATINGUOM_SIZE, EvalSqlString(false, true, this.EstimatingUOM));
								fieldChanged = true;
								first = false;
							}

							if (this.WasteFactor != this._wasteFactor)
							{
								cmd.CommandText += (first ? "" : ",") + "[WasteFactor]=@WasteFactor";
								SqlHelper.AddWithValue(cmd, "@WasteFactor", this.WasteFactor);
								fieldChanged = true;
								first = false;
							}

							if (this.TSeams != this._tSeams)
							{
								cmd.CommandText += (first ? "" : ",") + "[TSeams]=@TSeams";
								SqlHelper.AddWithValue(cmd, "@TSeams", this.TSeams);
								fieldChanged = true;
								first = false;
							}

							if (this.WasteFactorType != this._wasteFactorType)
							{
								cmd.CommandText += (first ? "" : ",") + "[WasteFactorType]=@WasteFactorType";
								SqlHelper.AddWithValue(cmd, "@WasteFactorType", SqlDbType.Char, 1, EvalSqlString(false, true, this.WasteFactorType));
								fieldChanged = true;
								first = false;
							}

							if (this.UseTaxRule != this._useTaxRule)
							{
								cmd.CommandText += (first ? "" : ",") + "[UseTaxRule]=@UseTaxRule";
								SqlHelper.AddWithValue(cmd, "@UseTaxRule", this.UseTaxRule);
								fieldChanged = true;
								first = false;
							}

							if (this.MinPlank_Length != this._minPlank_Length)
							{
								cmd.CommandText += (first ? "" : ",") + "[MinPlank_Length]=@MinPlank_Length";
								SqlHelper.AddWithValue(cmd, "@MinPlank_Length", this.MinPlank_Length);
								fieldChanged = true;
								first = false;
							}

							// This is the last column check, so the SET list is complete after it.
							// A new column must be added above the WHERE text appended below, and
							// also to the INSERT column list, its VALUES list and its parameter
							// calls.
							if (this.WasteRotation != this._wasteRotation)
							{
								cmd.CommandText += (first ? "" : ",") + "[WasteRotation]=@WasteRotation";
								SqlHelper.AddWithValue(cmd, "@WasteRotation", this.WasteRotation);
								fieldChanged = true;
								first = false;
							}

							// The WHERE text begins with a space so it does not run into the last
							// assignment, and it ends with a space so the AND appended next stays
							// a separate word. SeqNum picks the row and is never itself assigned.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							// SqlClient binds parameters by name, so adding @SeqNum after all the
							// SET parameters is fine. What matters is that each placeholder in the
							// text has exactly one parameter.
							SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
							// LastChangedDateTime is part of the match, so the UPDATE touches the
							// row only if its stored value equals the one this object holds. If
							// the two differ, no row matches and nothing is written.
							if (this.LastChangedDateTime == null)
							{
								// In SQL, a comparison with NULL using = never matches, so a null
								// LastChangedDateTime is tested with IS NULL and no parameter is
								// added for it.
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								// .Value is read only here, because the null case took the IS NULL
								// branch above. The unwrapped value is passed through the
								// two-argument overload.
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}

							// If any real fields changed then make updates
							if (fieldChanged)
							{
								// The UPDATE runs through SqlHelper, and its outcome comes back as
								// a SqlResponse whose IsError decides whether Refresh runs. When
								// fieldChanged is false none of this runs, so an unchanged object
								// yields a list with no "Save" entry, though PostSave still runs.
								SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								// The result is stored under "Save", the same key the insert
								// branch and the catch block use, so callers find the database
								// outcome in one place.
								resultList.AddResult("Save", result);

								if (!result.IsError)
								{
									// Refresh runs only after an UPDATE that reported no error,
									// and it runs before PostSave, so PostSave is called after
									// Refresh has finished.
									Refresh();
								}
							}

							// PostSave runs whenever the list was not in error before the SQL
							// step, whether the UPDATE succeeded, failed or was never sent. A
							// failed UPDATE reaches it only through the "Save" entry in
							// resultList.
							this.PostSave(resultList, skipValidation);
						}
					}
					else
					{
						// Insert path: it repeats the update setup, but the list is created with
						// ModelOperation.Insert, so a list created here reports the operation as
						// an insert.
						resultList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						// As on the update path, PreSave runs before validation and before any
						// parameter is read, so values it sets are the ones inserted.
						this.PreSave(resultList, skipValidation);
						// Same pairing as before: the validator is fetched only when validation
						// will run, and the Validate call below is behind the same flag.
						if (!skipValidation)
						{
							validator = this.GetDataValidator();
						}

						if (!skipValidation)
						{
							// Validation runs for ModelOperation.Insert, matching the operation of
							// this list; its result is stored on resultList.Validation for the
							// IsError check.
							resultList.Validation = validator.Validate(ModelOperation.Insert);
						}

						// Same gate as the update path: an error left by PreSave or validation
						// skips the INSERT, Refresh and PostSave alike.
						if (!resultList.IsError)
						{
							// Unlike the UPDATE, every column is listed and every parameter is
							// sent, changed or not. SeqNum and LastChangedDateTime are not in the
							// column list, so this statement does not set them; SeqNum is read
							// back from the identity below. The column list, the VALUES list and
							// the AddWithValue calls must name the same columns, and a column
							// added to only some of them makes the statement fail.
							cmd.CommandText = "INSERT INTO [dbo].[PriceList] ([Supplier],[Supplier_Style],[Private_Style],[FiberManf],[Roll_Price],[Cut_Price],[Contract_Labor],[Retail_Labor],[Pr_Code],[StyleType],[SampleType],[FiberType],[AdhesiveType],[SeamSealer],[Load],[FreeNumeric],[FreeText_],[Quality],[Warranty],[Freight_Factor],[Round],[Formula1],[Formula2],[Formula3],[Formula4],[Formula5],[Formula6],[Price1],[Price2],[Price3],[Price4],[Price5],[Price6],[Commission1],[Commission2],[Commission3],[Commission4],[Commission5],[Commission6],[PadCost],[SpecialRoll],[SpecialCut],[PurRebate],[AdvRebate],[YarnType],[StyleNum],[Manufacturer],[PrivLabelCo],[Units],[TransDate],[SerialNo],[PrivStyleNum],[ProdType],[ItemLength],[ItemWidth],[BAProd],[ProdSpec1],[ProdSpec2],[ProdSpec3],[RoundDollarsLow],[FreeSpace],[FHANum],[MSRP],[EquipmentRental],[NonCommission],[MP2],[ActLength],[ActWidth],[ActLengthUnits],[ActWidthUnits],[Price7],[Price8],[Price9],[Price10],[Price11],[Price12],[Formula7],[Formula8],[Formula9],[Formula10],[Formula11],[Formula12],[Commission7],[Commission8],[Commission9],[Commission10],[Commission11],[Commission12],[RoundCent],[RoundDollar],[RoundDollarsHigh],[RoundCentsHigh],[RoundCentsLow],[RoundToDollarReg],[RoundToCentReg],[Store_Code],[Comm7],[Comm8],[Comm9],[Comm10],[Comm11],[Comm12],[ECDownLoadFileName],[ECProductID],[SRPFormula],[PatternLength],[PatternWidth],[PatternDrop],[BerberType],[OldSeqNum],[EcSizeID],[XWarranty],[XRank],[XRanking],[LastPriceChangeSRP],[LastPriceChangePrice1],[LastPriceChangePrice2],[LastPriceChangePrice3],[LastPriceChangePrice4],[LastPriceChangePrice5],[LastPriceChangePrice6],[LastPriceChangePrice7],[LastPriceChangePrice8],[LastPriceChangePrice9],[LastPriceChangePrice10],[LastPriceChangePrice11],[LastPriceChangePrice12],[LastTagPrintedSRP],[LastTagPrintedPrice1],[LastTagPrintedPrice2],[LastTagPrintedPrice3],[LastTagPrintedPrice4],[LastTagPrintedPrice5],[LastTagPrintedPrice6],[LastTagPrintedPrice7],[LastTagPrintedPrice8],[LastTagPrintedPrice9],[LastTagPrintedPrice10],[LastTagPrintedPrice11],[LastTagPrintedPrice12],[User1],[User2],[User3],[User4],[User5],[PtGroup],[RegRollPrice],[RegCutPrice],[PromoRollPrice],[PromoCutPrice],[UserReal1],[ECUniqueID],[ECPriComponent],[ECComposition],[ECType],[ECShipWeight],[ECShipWeightUOM],[RegularStartDate],[PromoStartDate],[PromoEndDate],[LastCostUsed],[LastRollCostUsed],[LastCostDate],[LastPricingDate],[GWPrivStyleName],[GWPrivStyleNum],[OldRollCost],[OldCutCost],[OldPrice1],[OldPrice2],[OldPrice3],[OldPrice4],[OldPrice5],[OldPrice6],[OldPrice7],[OldPrice8],[OldPrice9],[OldPrice10],[OldPrice11],[OldPrice12],[OldPriceSRP],[PriceCode],[Construction],[CountryofOrigin],[LastUpdateEC],[LastUpdateGW],[PTLockPrice_1],[PTLockPrice_2],[PTLockPrice_3],[PTLockPrice_4],[PTLockPrice_5],[PTLockPrice_6],[PTLockPrice_7],[PTLockPrice_8],[PTLockPrice_9],[PTLockPrice_10],[PTLockPrice_11],[PTLockPrice_12],[GWFusionBaseStyle],[PTLockPrice_SRP],[NetCalcPercent],[MeasureProduct],[EstimatingUOM],[WasteFactor],[TSeams],[WasteFactorType],[UseTaxRule],[MinPlank_Length],[WasteRotation]) VALUES (@Supplier,@Supplier_Style,@Private_Style,@FiberManf,@Roll_Price,@Cut_Price,@Contract_Labor,@Retail_Labor,@Pr_Code,@StyleType,@SampleType,@FiberType,@AdhesiveType,@SeamSealer,@Load,@FreeNumeric,@FreeText_,@Quality,@Warranty,@Freight_Factor,@Round,@Formula1,@Formula2,@Formula3,@Formula4,@Formula5,@Formula6,@Price1,@Price2,@Price3,@Price4,@Price5,@Price6,@Commission1,@Commission2,@Commission3,@Commission4,@Commission5,@Commission6,@PadCost,@SpecialRoll,@SpecialCut,@PurRebate,@AdvRebate,@YarnType,@StyleNum,@Manufacturer,@PrivLabelCo,@Units,@TransDate,@SerialNo,@PrivStyleNum,@ProdType,@ItemLength,@ItemWidth,@BAProd,@ProdSpec1,@ProdSpec2,@ProdSpec3,@RoundDollarsLow,@FreeSpace,@FHANum,@MSRP,@EquipmentRental,@NonCommission,@MP2,@ActLength,@ActWidth,@ActLengthUnits,@ActWidthUnits,@Price7,@Price8,@Price9,@Price10,@Price11,@Price12,@Formula7,@Formula8,@Formula9,@Formula10,@Formula11,@Formula12,@Commission7,@Commission8,@Commission9,@Commission10,@Commission11,@Commission12,@RoundCent,@RoundDollar,@RoundDollarsHigh,@RoundCentsHigh,@RoundCentsLow,@RoundToDollarReg,@RoundToCentReg,@Store_Code,@Comm7,@Comm8,@Comm9,@Comm10,@Comm11,@Comm12,@ECDownLoadFileName,@ECProductID,@SRPFormula,@PatternLength,@PatternWidth,@PatternDrop,@BerberType,@OldSeqNum,@EcSizeID,@XWarranty,@XRank,@XRanking,@LastPriceChangeSRP,@LastPriceChangePrice1,@LastPriceChangePrice2,@LastPriceChangePrice3,@LastPriceChangePrice4,@LastPriceChangePrice5,@LastPriceChangePrice6,@LastPriceChangePrice7,@LastPriceChangePrice8,@LastPriceChangePrice9,@LastPriceChangePrice10,@LastPriceChangePrice11,@LastPriceChangePrice12,@LastTagPrintedSRP,@LastTagPrintedPrice1,@LastTagPrintedPrice2,@LastTagPrintedPrice3,@LastTagPrintedPrice4,@LastTagPrintedPrice5,@LastTagPrintedPrice6,@LastTagPrintedPrice7,@LastTagPrintedPrice8,@LastTagPrintedPrice9,@LastTagPrintedPrice10,@LastTagPrintedPrice11,@LastTagPrintedPrice12,@User1,@User2,@User3,@User4,@User5,@PtGroup,@RegRollPrice,@RegCutPrice,@PromoRollPrice,@PromoCutPrice,@UserReal1,@ECUniqueID,@ECPriComponent,@ECComposition,@ECType,@ECShipWeight,@ECShipWeightUOM,@RegularStartDate,@PromoStartDate,@PromoEndDate,@LastCostUsed,@LastRollCostUsed,@LastCostDate,@LastPricingDate,@GWPrivStyleName,@GWPrivStyleNum,@OldRollCost,@OldCutCost,@OldPrice1,@OldPrice2,@OldPrice3,@OldPrice4,@OldPrice5,@OldPrice6,@OldPrice7,@OldPrice8,@OldPrice9,@OldPrice10,@OldPrice11,@OldPrice12,@OldPriceSRP,@PriceCode,@Construction,@CountryofOrigin,@LastUpdateEC,@LastUpdateGW,@PTLockPrice_1,@PTLockPrice_2,@PTLockPrice_3,@PTLockPrice_4,@PTLockPrice_5,@PTLockPrice_6,@PTLockPrice_7,@PTLockPrice_8,@PTLockPrice_9,@PTLockPrice_10,@PTLockPrice_11,@PTLockPrice_12,@GWFusionBaseStyle,@PTLockPrice_SRP,@NetCalcPercent,@MeasureProduct,@EstimatingUOM,@WasteFactor,@TSeams,@WasteFactorType,@UseTaxRule,@MinPlank_Length,@WasteRotation)";
							// Each VarChar column is prepared exactly as in its UPDATE block, with
							// the same EvalSqlString arguments, SqlDbType and size constant, so an
							// inserted row and an updated row receive the value in the same form.
							SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, this.Supplier));
							SqlHelper.AddWithValue(cmd, "@Supplier_Style", SqlDbType.VarChar, SUPPLIER_STYLE_SIZE, EvalSqlString(false, true, this.Supplier_Style));
							SqlHelper.AddWithValue(cmd, "@Private_Style", SqlDbType.VarChar, PRIVATE_STYLE_SIZE, EvalSqlString(false, true, this.Private_Style));
							// Columns without EvalSqlString use the two-argument overload here as
							// they do in the UPDATE. The calls follow the column-list order, but
							// only the parameter names bind the values to the VALUES placeholders.
							SqlHelper.AddWithValue(cmd, "@FiberManf", this.FiberManf);
							SqlHelper.AddWithValue(cmd, "@Roll_Price", this.Roll_Price);
							SqlHelper.AddWithValue(cmd, "@Cut_Price", this.Cut_Price);
							SqlHelper.AddWithValue(cmd, "@Contract_Labor", this.Contract_Labor);
							SqlHelper.AddWithValue(cmd, "@Retail_Labor", this.Retail_Labor);
							SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, this.Pr_Code));
							SqlHelper.AddWithValue(cmd, "@StyleType", this.StyleType);
							SqlHelper.AddWithValue(cmd, "@SampleType", this.SampleType);
							SqlHelper.AddWithValue(cmd, "@FiberType", this.FiberType);
							SqlHelper.AddWithValue(cmd, "@AdhesiveType", this.AdhesiveType);
							SqlHelper.AddWithValue(cmd, "@SeamSealer", this.SeamSealer);
							SqlHelper.AddWithValue(cmd, "@Load", this.Load);
							SqlHelper.AddWithValue(cmd, "@FreeNumeric", this.FreeNumeric);
							SqlHelper.AddWithValue(cmd, "@FreeText_", SqlDbType.VarChar, FREETEXT__SIZE, EvalSqlString(false, true, this.FreeText_));
							SqlHelper.AddWithValue(cmd, "@Quality", this.Quality);
							SqlHelper.AddWithValue(cmd, "@Warranty", this.Warranty);
							SqlHelper.AddWithValue(cmd, "@Freight_Factor", this.Freight_Factor);
							SqlHelper.AddWithValue(cmd, "@Round", SqlDbType.Char, 1, EvalSqlString(false, true, this.Round));
							SqlHelper.AddWithValue(cmd, "@Formula1", SqlDbType.VarChar, FORMULA1_SIZE, EvalSqlString(false, true, this.Formula1));
							SqlHelper.AddWithValue(cmd, "@Formula2", SqlDbType.VarChar, FORMULA2_SIZE, EvalSqlString(false, true, this.Formula2));
							SqlHelper.AddWithValue(cmd, "@Formula3", SqlDbType.VarChar, FORMULA3_SIZE, EvalSqlString(false, true, this.Formula3));
							SqlHelper.AddWithValue(cmd, "@Formula4", SqlDbType.VarChar, FORMULA4_SIZE, EvalSqlString(false, true, this.Formula4));
							SqlHelper.AddWithValue(cmd, "@Formula5", SqlDbType.VarChar, FORMULA5_SIZE, EvalSqlString(false, true, this.Formula5));
							SqlHelper.AddWithValue(cmd, "@Formula6", SqlDbType.VarChar, FORMULA6_SIZE, EvalSqlString(false, true, this.Formula6));
							SqlHelper.AddWithValue(cmd, "@Price1", this.Price1);
							SqlHelper.AddWithValue(cmd, "@Price2", this.Price2);
							SqlHelper.AddWithValue(cmd, "@Price3", this.Price3);
							SqlHelper.AddWithValue(cmd, "@Price4", this.Price4);
							SqlHelper.AddWithValue(cmd, "@Price5", this.Price5);
							SqlHelper.AddWithValue(cmd, "@Price6", this.Price6);
							SqlHelper.AddWithValue(cmd, "@Commission1", this.Commission1);
							SqlHelper.AddWithValue(cmd, "@Commission2", this.Commission2);
							SqlHelper.AddWithValue(cmd, "@Commission3", this.Commission3);
							SqlHelper.AddWithValue(cmd, "@Commission4", this.Commission4);
							SqlHelper.AddWithValue(cmd, "@Commission5", this.Commission5);
							SqlHelper.AddWithValue(cmd, "@Commission6", this.Commission6);
							SqlHelper.AddWithValue(cmd, "@PadCost", this.PadCost);
							SqlHelper.AddWithValue(cmd, "@SpecialRoll", this.SpecialRoll);
							SqlHelper.AddWithValue(cmd, "@SpecialCut", this.SpecialCut);
							SqlHelper.AddWithValue(cmd, "@PurRebate", this.PurRebate);
							SqlHelper.AddWithValue(cmd, "@AdvRebate", this.AdvRebate);
							SqlHelper.AddWithValue(cmd, "@YarnType", SqlDbType.Char, 1, EvalSqlString(false, true, this.YarnType));
							SqlHelper.AddWithValue(cmd, "@StyleNum", SqlDbType.VarChar, STYLENUM_SIZE, EvalSqlString(false, true, this.StyleNum));
							SqlHelper.AddWithValue(cmd, "@Manufacturer", SqlDbType.VarChar, MANUFACTURER_SIZE, EvalSqlString(false, true, this.Manufacturer));
							SqlHelper.AddWithValue(cmd, "@PrivLabelCo", SqlDbType.VarChar, PRIVLABELCO_SIZE, EvalSqlString(false, true, this.PrivLabelCo));
							SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, this.Units));
							SqlHelper.AddWithValue(cmd, "@TransDate", this.TransDate);
							SqlHelper.AddWithValue(cmd, "@SerialNo", SqlDbType.VarChar, SERIALNO_SIZE, EvalSqlString(false, true, this.SerialNo));
							SqlHelper.AddWithValue(cmd, "@PrivStyleNum", SqlDbType.VarChar, PRIVSTYLENUM_SIZE, EvalSqlString(false, true, this.PrivStyleNum));
							SqlHelper.AddWithValue(cmd, "@ProdType", SqlDbType.Char, 1, EvalSqlString(false, true, this.ProdType));
							SqlHelper.AddWithValue(cmd, "@ItemLength", SqlDbType.VarChar, ITEMLENGTH_SIZE, EvalSqlString(false, true, this.ItemLength));
							SqlHelper.AddWithValue(cmd, "@ItemWidth", SqlDbType.VarChar, ITEMWIDTH_SIZE, EvalSqlString(false, true, this.ItemWidth));
							SqlHelper.AddWithValue(cmd, "@BAProd", this.BAProd);
							SqlHelper.AddWithValue(cmd, "@ProdSpec1", this.ProdSpec1);
							SqlHelper.AddWithValue(cmd, "@ProdSpec2", this.ProdSpec2);
							SqlHelper.AddWithValue(cmd, "@ProdSpec3", this.ProdSpec3);
							SqlHelper.AddWithValue(cmd, "@RoundDollarsLow", this.RoundDollarsLow);
							// FreeSpace keeps the same Char size of 2 as in its UPDATE block;
							// ActLengthUnits and ActWidthUnits below do the same.
							SqlHelper.AddWithValue(cmd, "@FreeSpace", SqlDbType.Char, 2, EvalSqlString(false, true, this.FreeSpace));
							SqlHelper.AddWithValue(cmd, "@FHANum", SqlDbType.VarChar, FHANUM_SIZE, EvalSqlString(false, true, this.FHANum));
							SqlHelper.AddWithValue(cmd, "@MSRP", this.MSRP);
							SqlHelper.AddWithValue(cmd, "@EquipmentRental", this.EquipmentRental);
							SqlHelper.AddWithValue(cmd, "@NonCommission", this.NonCommission);
							SqlHelper.AddWithValue(cmd, "@MP2", this.MP2);
							SqlHelper.AddWithValue(cmd, "@ActLength", this.ActLength);
							SqlHelper.AddWithValue(cmd, "@ActWidth", this.ActWidth);
							SqlHelper.AddWithValue(cmd, "@ActLengthUnits", SqlDbType.Char, 2, EvalSqlString(false, true, this.ActLengthUnits));
							SqlHelper.AddWithValue(cmd, "@ActWidthUnits", SqlDbType.Char, 2, EvalSqlString(false, true, this.ActWidthUnits));
							SqlHelper.AddWithValue(cmd, "@Price7", this.Price7);
							SqlHelper.AddWithValue(cmd, "@Price8", this.Price8);
							SqlHelper.AddWithValue(cmd, "@Price9", this.Price9);
							SqlHelper.AddWithValue(cmd, "@Price10", this.Price10);
							SqlHelper.AddWithValue(cmd, "@Price11", this.Price11);
							SqlHelper.AddWithValue(cmd, "@Price12", this.Price12);
							SqlHelper.AddWithValue(cmd, "@Formula7", SqlDbType.VarChar, FORMULA7_SIZE, EvalSqlString(false, true, this.Formula7));
							SqlHelper.AddWithValue(cmd, "@Formula8", SqlDbType.VarChar, FORMULA8_SIZE, EvalSqlString(false, true, this.Formula8));
							SqlHelper.AddWithValue(cmd, "@Formula9", SqlDbType.VarChar, FORMULA9_SIZE, EvalSqlString(false, true, this.Formula9));
							SqlHelper.AddWithValue(cmd, "@Formula10", SqlDbType.VarChar, FORMULA10_SIZE, EvalSqlString(false, true, this.Formula10));
							SqlHelper.AddWithValue(cmd, "@Formula11", SqlDbType.VarChar, FORMULA11_SIZE, EvalSqlString(false, true, this.Formula11));
							SqlHelper.AddWithValue(cmd, "@Formula12", SqlDbType.VarChar, FORMULA12_SIZE, EvalSqlString(false, true, this.Formula12));
							SqlHelper.AddWithValue(cmd, "@Commission7", this.Commission7);
							SqlHelper.AddWithValue(cmd, "@Commission8", this.Commission8);
							SqlHelper.AddWithValue(cmd, "@Commission9", this.Commission9);
							SqlHelper.AddWithValue(cmd, "@Commission10", this.Commission10);
							SqlHelper.AddWithValue(cmd, "@Commission11", this.Commission11);
							SqlHelper.AddWithValue(cmd, "@Commission12", this.Commission12);
							SqlHelper.AddWithValue(cmd, "@RoundCent", this.RoundCent);
							SqlHelper.AddWithValue(cmd, "@RoundDollar", this.RoundDollar);
							SqlHelper.AddWithValue(cmd, "@RoundDollarsHigh", this.RoundDollarsHigh);
							SqlHelper.AddWithValue(cmd, "@RoundCentsHigh", this.RoundCentsHigh);
							SqlHelper.AddWithValue(cmd, "@RoundCentsLow", this.RoundCentsLow);
							SqlHelper.AddWithValue(cmd, "@RoundToDollarReg", this.RoundToDollarReg);
							SqlHelper.AddWithValue(cmd, "@RoundToCentReg", this.RoundToCentReg);
							SqlHelper.AddWithValue(cmd, "@Store_Code", this.Store_Code);
							SqlHelper.AddWithValue(cmd, "@Comm7", this.Comm7);
							SqlHelper.AddWithValue(cmd, "@Comm8", this.Comm8);
							SqlHelper.AddWithValue(cmd, "@Comm9", this.Comm9);
							SqlHelper.AddWithValue(cmd, "@Comm10", this.Comm10);
							SqlHelper.AddWithValue(cmd, "@Comm11", this.Comm11);
							SqlHelper.AddWithValue(cmd, "@Comm12", this.Comm12);
							SqlHelper.AddWithValue(cmd, "@ECDownLoadFileName", SqlDbType.VarChar, ECDOWNLOADFILENAME_SIZE, EvalSqlString(false, true, this.ECDownLoadFileName));
							SqlHelper.AddWithValue(cmd, "@ECProductID", SqlDbType.VarChar, ECPRODUCTID_SIZE, EvalSqlString(false, true, this.ECProductID));
							SqlHelper.AddWithValue(cmd, "@SRPFormula", SqlDbType.VarChar, SRPFORMULA_SIZE, EvalSqlString(false, true, this.SRPFormula));
							SqlHelper.AddWithValue(cmd, "@PatternLength", this.PatternLength);
							SqlHelper.AddWithValue(cmd, "@PatternWidth", this.PatternWidth);
							SqlHelper.AddWithValue(cmd, "@PatternDrop", this.PatternDrop);
							SqlHelper.AddWithValue(cmd, "@BerberType", this.BerberType);
							SqlHelper.AddWithValue(cmd, "@OldSeqNum", this.OldSeqNum);
							SqlHelper.AddWithValue(cmd, "@EcSizeID", SqlDbType.VarChar, ECSIZEID_SIZE, EvalSqlString(false, true, this.EcSizeID));
							SqlHelper.AddWithValue(cmd, "@XWarranty", this.XWarranty);
							SqlHelper.AddWithValue(cmd, "@XRank", this.XRank);
							SqlHelper.AddWithValue(cmd, "@XRanking", SqlDbType.VarChar, XRANKING_SIZE, EvalSqlString(false, true, this.XRanking));
							SqlHelper.AddWithValue(cmd, "@LastPriceChangeSRP", this.LastPriceChangeSRP);
							SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice1", this.LastPriceChangePrice1);
							SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice2", this.LastPriceChangePrice2);
							SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice3", this.LastPriceChangePrice3);
							SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice4", this.LastPriceChangePrice4);
							SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice5", this.LastPriceChangePrice5);
							SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice6", this.LastPriceChangePrice6);
							SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice7", this.LastPriceChangePrice7);
							SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice8", this.LastPriceChangePrice8);
							SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice9", this.LastPriceChangePrice9);
							SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice10", this.LastPriceChangePrice10);
							SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice11", this.LastPriceChangePrice11);
							SqlHelper.AddWithValue(cmd, "@LastPriceChangePrice12", this.LastPriceChangePrice12);
							SqlHelper.AddWithValue(cmd, "@LastTagPrintedSRP", this.LastTagPrintedSRP);
							SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice1", this.LastTagPrintedPrice1);
							SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice2", this.LastTagPrintedPrice2);
							SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice3", this.LastTagPrintedPrice3);
							SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice4", this.LastTagPrintedPrice4);
							SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice5", this.LastTagPrintedPrice5);
							SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice6", this.LastTagPrintedPrice6);
							SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice7", this.LastTagPrintedPrice7);
							SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice8", this.LastTagPrintedPrice8);
							SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice9", this.LastTagPrintedPrice9);
							SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice10", this.LastTagPrintedPrice10);
							SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice11", this.LastTagPrintedPrice11);
							SqlHelper.AddWithValue(cmd, "@LastTagPrintedPrice12", this.LastTagPrintedPrice12);
							SqlHelper.AddWithValue(cmd, "@User1", this.User1);
							SqlHelper.AddWithValue(cmd, "@User2", this.User2);
							SqlHelper.AddWithValue(cmd, "@User3", this.User3);
							SqlHelper.AddWithValue(cmd, "@User4", this.User4);
							SqlHelper.AddWithValue(cmd, "@User5", this.User5);
							SqlHelper.AddWithValue(cmd, "@PtGroup", SqlDbType.VarChar, PTGROUP_SIZE, EvalSqlString(false, true, this.PtGroup));
							SqlHelper.AddWithValue(cmd, "@RegRollPrice", this.RegRollPrice);
							SqlHelper.AddWithValue(cmd, "@RegCutPrice", this.RegCutPrice);
							SqlHelper.AddWithValue(cmd, "@PromoRollPrice", this.PromoRollPrice);
							SqlHelper.AddWithValue(cmd, "@PromoCutPrice", this.PromoCutPrice);
							SqlHelper.AddWithValue(cmd, "@UserReal1", this.UserReal1);
							SqlHelper.AddWithValue(cmd, "@ECUniqueID", SqlDbType.VarChar, ECUNIQUEID_SIZE, EvalSqlString(false, true, this.ECUniqueID));
							SqlHelper.AddWithValue(cmd, "@ECPriComponent", SqlDbType.VarChar, ECPRICOMPONENT_SIZE, EvalSqlString(false, true, this.ECPriComponent));
							SqlHelper.AddWithValue(cmd, "@ECComposition", SqlDbType.VarChar, ECCOMPOSITION_SIZE, EvalSqlString(false, true, this.ECComposition));
							SqlHelper.AddWithValue(cmd, "@ECType", SqlDbType.VarChar, ECTYPE_SIZE, EvalSqlString(false, true, this.ECType));
							SqlHelper.AddWithValue(cmd, "@ECShipWeight", this.ECShipWeight);
							SqlHelper.AddWithValue(cmd, "@ECShipWeightUOM", SqlDbType.VarChar, ECSHIPWEIGHTUOM_SIZE, EvalSqlString(false, true, this.ECShipWeightUOM));
							SqlHelper.AddWithValue(cmd, "@RegularStartDate", this.RegularStartDate);
							SqlHelper.AddWithValue(cmd, "@PromoStartDate", this.PromoStartDate);
							SqlHelper.AddWithValue(cmd, "@PromoEndDate", this.PromoEndDate);
							SqlHelper.AddWithValue(cmd, "@LastCostUsed", this.LastCostUsed);
							SqlHelper.AddWithValue(cmd, "@LastRollCostUsed", this.LastRollCostUsed);
							SqlHelper.AddWithValue(cmd, "@LastCostDate", this.LastCostDate);
							SqlHelper.AddWithValue(cmd, "@LastPricingDate", this.LastPricingDate);
							SqlHelper.AddWithValue(cmd, "@GWPrivStyleName", this.GWPrivStyleName);
							SqlHelper.AddWithValue(cmd, "@GWPrivStyleNum", this.GWPrivStyleNum);
							SqlHelper.AddWithValue(cmd, "@OldRollCost", this.OldRollCost);
							SqlHelper.AddWithValue(cmd, "@OldCutCost", this.OldCutCost);
							SqlHelper.AddWithValue(cmd, "@OldPrice1", this.OldPrice1);
							SqlHelper.AddWithValue(cmd, "@OldPrice2", this.OldPrice2);
							SqlHelper.AddWithValue(cmd, "@OldPrice3", this.OldPrice3);
							SqlHelper.AddWithValue(cmd, "@OldPrice4", this.OldPrice4);
							SqlHelper.AddWithValue(cmd, "@OldPrice5", this.OldPrice5);
							SqlHelper.AddWithValue(cmd, "@OldPrice6", this.OldPrice6);
							SqlHelper.AddWithValue(cmd, "@OldPrice7", this.OldPrice7);
							SqlHelper.AddWithValue(cmd, "@OldPrice8", this.OldPrice8);
							SqlHelper.AddWithValue(cmd, "@OldPrice9", this.OldPrice9);
							SqlHelper.AddWithValue(cmd, "@OldPrice10", this.OldPrice10);
							SqlHelper.AddWithValue(cmd, "@OldPrice11", this.OldPrice11);
							SqlHelper.AddWithValue(cmd, "@OldPrice12", this.OldPrice12);
							SqlHelper.AddWithValue(cmd, "@OldPriceSRP", this.OldPriceSRP);
							SqlHelper.AddWithValue(cmd, "@PriceCode", SqlDbType.VarChar, PRICECODE_SIZE, EvalSqlString(false, true, this.PriceCode));
							SqlHelper.AddWithValue(cmd, "@Construction", SqlDbType.VarChar, CONSTRUCTION_SIZE, EvalSqlString(false, true, this.Construction));
							SqlHelper.AddWithValue(cmd, "@CountryofOrigin", this.CountryofOrigin);
							SqlHelper.AddWithValue(cmd, "@LastUpdateEC", this.LastUpdateEC);
							SqlHelper.AddWithValue(cmd, "@LastUpdateGW", this.LastUpdateGW);
							SqlHelper.AddWithValue(cmd, "@PTLockPrice_1", this.PTLockPrice_1);
							SqlHelper.AddWithValue(cmd, "@PTLockPrice_2", this.PTLockPrice_2);
							SqlHelper.AddWithValue(cmd, "@PTLockPrice_3", this.PTLockPrice_3);
							SqlHelper.AddWithValue(cmd, "@PTLockPrice_4", this.PTLockPrice_4);
							SqlHelper.AddWithValue(cmd, "@PTLockPrice_5", this.PTLockPrice_5);
							SqlHelper.AddWithValue(cmd, "@PTLockPrice_6", this.PTLockPrice_6);
							SqlHelper.AddWithValue(cmd, "@PTLockPrice_7", this.PTLockPrice_7);
							SqlHelper.AddWithValue(cmd, "@PTLockPrice_8", this.PTLockPrice_8);
							SqlHelper.AddWithValue(cmd, "@PTLockPrice_9", this.PTLockPrice_9);
							SqlHelper.AddWithValue(cmd, "@PTLockPrice_10", this.PTLockPrice_10);
							SqlHelper.AddWithValue(cmd, "@PTLockPrice_11", this.PTLockPrice_11);
							SqlHelper.AddWithValue(cmd, "@PTLockPrice_12", this.PTLockPrice_12);
							SqlHelper.AddWithValue(cmd, "@GWFusionBaseStyle", SqlDbType.VarChar, GWFUSIONBASESTYLE_SIZE, EvalSqlString(false, true, this.GWFusionBaseStyle));
							SqlHelper.AddWithValue(cmd, "@PTLockPrice_SRP", this.PTLockPrice_SRP);
							SqlHelper.AddWithValue(cmd, "@NetCalcPercent", this.NetCalcPercent);
							SqlHelper.AddWithValue(cmd, "@MeasureProduct", this.MeasureProduct);
							SqlHelper.AddWithValue(cmd, "@EstimatingUOM", SqlDbType.VarChar, ESTIMATINGUOM_SIZE, EvalSqlString(false, true, this.EstimatingUOM));
							SqlHelper.AddWithValue(cmd, "@WasteFactor", this.WasteFactor);
							SqlHelper.AddWithValue(cmd, "@TSeams", this.TSeams);
							SqlHelper.AddWithValue(cmd, "@WasteFactorType", SqlDbType.Char, 1, EvalSqlString(false, true, this.WasteFactorType));
							SqlHelper.AddWithValue(cmd, "@UseTaxRule", this.UseTaxRule);
							SqlHelper.AddWithValue(cmd, "@MinPlank_Length", this.MinPlank_Length);
							// This is the last parameter. At this point every placeholder in the
							// VALUES list has a parameter of the same name, and none is missing or
							// added twice.
							SqlHelper.AddWithValue(cmd, "@WasteRotation", this.WasteRotation);

							// The insert helper returns a SqlResponse carrying IsError and
							// Identity. Identity is used only when the insert reports no error.
							SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							// Recorded under "Save", as on the update path. Unlike there, an
							// insert always produces this entry once the IsError gate is passed.
							resultList.AddResult("Save", result);

							if (!result.IsError)
							{
								// The returned identity becomes SeqNum before Refresh is called,
								// so Refresh and every later use of SeqNum on this object see the
								// new row's key.
								this.SeqNum = result.Identity;
								// Called only after a successful insert, and before PostSave, the
								// same order the update path uses.
								Refresh();
							}

							// PostSave runs after a failed INSERT as well as a successful one, as
							// long as the list was not in error beforehand. It can tell the two
							// apart only by the "Save" result in resultList.
							this.PostSave(resultList, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				// Every exception from the try block is logged through LOG and then stored in the
				// list. Nothing is rethrown, so a caller notices the failure only by inspecting
				// the returned list.
				LOG.Error(e);
				// If the exception came before either branch built the list, one is made here with
				// the operation that ExistsInDatabase now gives. An existing list is kept with
				// whatever PreSave, validation or a SQL result had already put into it.
				if (resultList == null) resultList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				// The exception is added under the same "Save" key as a SqlResponse. If Refresh or
				// PostSave throws after a successful statement, the list receives both the
				// successful result and this exception under that key.
				resultList.AddResult("Save", e);
			}

			// Returned on every path, including after an exception, so callers always receive a
			// non-null list to examine.
			return resultList;
		}
	}
}
