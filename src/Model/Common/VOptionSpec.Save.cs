/*
 * Writes one VOptionSpec object to the [dbo].[VOptionSpec] table. It runs an UPDATE when
 * ExistsInDatabase is true and an INSERT when it is false. Both paths keep the same order: create
 * the OperationResponseList, call PreSave, run the data validator unless skipValidation is set,
 * reach the database only while the response reports no error, and then call PostSave. The update
 * sends only the columns whose property differs from its underscore field, and it matches the row
 * on OptionSpecID together with the stored LastChangedDateTime. The insert sends every mapped
 * column and takes the new key from the identity the helper returns. An exception is logged and
 * added to the returned response instead of leaving the method.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using Zenlavo.Database;
using SautinSoft.Document;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Maps to the [dbo].[VOptionSpec] table and embodies the OOP model of that table
	/// </summary>
	public partial class VOptionSpec : AbstractModel
	{
		#region Save
		/// <summary>
		/// Insert or update this object in the database
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// Stays null until one of the two branches creates it. The catch block tests for that
			// null, so an exception raised before either branch builds a response, for instance
			// while obtaining the command, still leaves a response to return. If a new step is
			// placed ahead of the branch, the catch block still covers it in the same way.
			OperationResponseList response = null;
			// Assigned only in the branch that validates, and only when skipValidation is false.
			// When validation is skipped it stays null and nothing reads it.
			IDataValidator validator = null;
			// Obtaining the command, PreSave, validation, SQL execution, Refresh and PostSave all
			// run inside this try. A failure in any of them ends in the catch block, which records
			// it on the response instead of throwing it to the caller.
			try
			{
				// The using block disposes the command once either branch finishes, or when an
				// exception leaves the block, before the catch block runs. One command object
				// carries the text and the parameters of whichever statement the chosen branch
				// builds.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Chooses the statement: true leads to the column-by-column UPDATE below,
					// false to the full INSERT. The catch block reads the same property again, to
					// label the operation when no response exists yet.
					if (this.ExistsInDatabase)
					{
						// Created before PreSave and validation, so the hook, the validator result
						// and the SQL result all go into the one response that Save finally
						// returns. The ModelOperation passed here labels that response as an
						// update.
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						// PreSave runs before validation and before the change checks below. Any
						// value it sets on the object is therefore the value that gets validated
						// and compared with the underscore fields, and it is written if it
						// differs.
						this.PreSave(response, skipValidation);

						// When skipValidation is true no validator is created and
						// response.Validation is not assigned here. Only an error already in the
						// response, for instance one recorded by PreSave, can then stop the write.
						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							// The validation result is stored on the response just before IsError
							// is checked, so that check sees whatever this validation reported for
							// an update.
							response.Validation = validator.Validate(ModelOperation.Update);
						}

						// The statement is built and run, and PostSave is called, only when the
						// response holds no error. On error the method skips the database and
						// PostSave and returns the response with its validation result.
						if (!response.IsError)
						{
							// Stays true until the first changed column is appended, and tells
							// each block whether to put a comma in front. Example: with only Width
							// and Cost changed, the Width block adds "[Width]=@Width" with no
							// comma, updateAgain turns false, and the Cost block then adds
							// ",[Cost]=@Cost". The result is "SET [Width]=@Width,[Cost]=@Cost"
							// with no leading or trailing comma.
							bool updateAgain = true;
							// Turns true as soon as any column is appended. At the end it decides
							// whether the command runs at all.
							bool wasUpdated = false;
							// The text is assigned here rather than appended, so it starts fresh.
							// Each block below appends one assignment and adds the parameter that
							// assignment names.
							cmd.CommandText = "UPDATE [dbo].[VOptionSpec] SET ";
							// Every block has the same shape: compare the property with its
							// underscore field, append "[Column]=@Column", add the parameter under
							// that name, set wasUpdated and clear updateAgain. The placeholder in
							// the text and the parameter name must match exactly, or SQL Server
							// rejects the statement because the variable is not declared.
							if (this.ProjectID != this._projectID)
							{
								// The conditional operator gives an empty prefix for the first
								// appended column and a comma for each later one, whatever the
								// order of the blocks.
								cmd.CommandText += (updateAgain ? "" : ",") + "[ProjectID]=@ProjectID";
								SqlHelper.AddWithValue(cmd, "@ProjectID", this.ProjectID);
								wasUpdated = true;
								updateAgain = false;
							}
							// OptionCategoryID, like ProjectID before it and ZENLAVOProductID
							// after it, is written the same way as any other column. These values
							// can therefore change on an existing row, while OptionSpecID is kept
							// out of the SET list because it picks the row.
							if (this.OptionCategoryID != this._optionCategoryID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[OptionCategoryID]=@OptionCategoryID";
								SqlHelper.AddWithValue(cmd, "@OptionCategoryID", this.OptionCategoryID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.ZENLAVOProductID != this._zenlaVoProductID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[ZENLAVOProductID]=@ZENLAVOProductID";
								SqlHelper.AddWithValue(cmd, "@ZENLAVOProductID", this.ZENLAVOProductID);
								wasUpdated = true;
								updateAgain = false;
							}
							// Text columns differ from the numeric ones. They are added with an
							// explicit SqlDbType.VarChar and a size constant, and the value goes
							// through AbstractBaseModel.EvalSqlString with the arguments false and
							// true before it is bound. The INSERT binds the same column with the
							// same call and arguments, so both paths bind a given string the same
							// way.
							if (this.MillStyle != this._millStyle)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[MillStyle]=@MillStyle";
								// MILLSTYLE_SIZE becomes the declared length of the parameter. The
								// INSERT uses the same constant, so changing it affects both
								// statements at once.
								SqlHelper.AddWithValue(cmd, "@MillStyle", SqlDbType.VarChar, MILLSTYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MillStyle));
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.PrivateStyle != this._privateStyle)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[PrivateStyle]=@PrivateStyle";
								SqlHelper.AddWithValue(cmd, "@PrivateStyle", SqlDbType.VarChar, PRIVATESTYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrivateStyle));
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Supplier != this._supplier)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Supplier]=@Supplier";
								SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Supplier));
								wasUpdated = true;
								updateAgain = false;
							}
							// Group is bracketed because GROUP is a reserved word in T-SQL, and
							// without the brackets the statement would not parse. The parameter
							// name @Group needs no brackets, since the @ prefix already sets it
							// apart from keywords.
							if (this.Group != this._group)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Group]=@Group";
								SqlHelper.AddWithValue(cmd, "@Group", SqlDbType.VarChar, GROUP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Group));
								wasUpdated = true;
								updateAgain = false;
							}
							// Width and the numeric columns after it use the short AddWithValue
							// overload, which is given no SqlDbType and no size. Only the text
							// columns pass an explicit type, a length and EvalSqlString.
							if (this.Width != this._width)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Width]=@Width";
								SqlHelper.AddWithValue(cmd, "@Width", this.Width);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Length != this._length)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Length]=@Length";
								SqlHelper.AddWithValue(cmd, "@Length", this.Length);
								wasUpdated = true;
								updateAgain = false;
							}
							// Cost is compared and written on its own. Changing it here does not
							// pull in GrossSell, NetSell or any other derived-looking column, so
							// each value sent is exactly what its property holds when Save runs.
							if (this.Cost != this._cost)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Cost]=@Cost";
								SqlHelper.AddWithValue(cmd, "@Cost", this.Cost);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.UseTax != this._useTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[UseTax]=@UseTax";
								SqlHelper.AddWithValue(cmd, "@UseTax", this.UseTax);
								wasUpdated = true;
								updateAgain = false;
							}
							// Labor is a separate column from LaborPC further down. This one is
							// bound as a plain value, while LaborPC is handled as text with a
							// VarChar size.
							if (this.Labor != this._labor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Labor]=@Labor";
								SqlHelper.AddWithValue(cmd, "@Labor", this.Labor);
								wasUpdated = true;
								updateAgain = false;
							}
							// ZENLAVOLaborID is compared apart from Labor. Changing one without
							// the other sends only that one assignment.
							if (this.ZENLAVOLaborID != this._zenlaVoLaborID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[ZENLAVOLaborID]=@ZENLAVOLaborID";
								SqlHelper.AddWithValue(cmd, "@ZENLAVOLaborID", this.ZENLAVOLaborID);
								wasUpdated = true;
								updateAgain = false;
							}
							// GP, GrossSell, SalesTax and NetSell are each compared on their own.
							// Nothing in Save recomputes one from another, so a caller that
							// changes Cost must also set these properties if they are meant to
							// change in the row.
							if (this.GP != this._gP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[GP]=@GP";
								SqlHelper.AddWithValue(cmd, "@GP", this.GP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.GrossSell != this._grossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[GrossSell]=@GrossSell";
								SqlHelper.AddWithValue(cmd, "@GrossSell", this.GrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.SalesTax != this._salesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[SalesTax]=@SalesTax";
								SqlHelper.AddWithValue(cmd, "@SalesTax", this.SalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.NetSell != this._netSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[NetSell]=@NetSell";
								SqlHelper.AddWithValue(cmd, "@NetSell", this.NetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							// The Diag columns repeat the shape of the Labor to NetSell run above,
							// with DiagLabor, ZENLAVODiagLaborID, DiagGP, DiagGrossSell,
							// DiagSalesTax and DiagNetSell. Each has its own comparison and
							// parameter.
							if (this.DiagLabor != this._diagLabor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[DiagLabor]=@DiagLabor";
								SqlHelper.AddWithValue(cmd, "@DiagLabor", this.DiagLabor);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.ZENLAVODiagLaborID != this._zenlaVoDiagLaborID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[ZENLAVODiagLaborID]=@ZENLAVODiagLaborID";
								SqlHelper.AddWithValue(cmd, "@ZENLAVODiagLaborID", this.ZENLAVODiagLaborID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.DiagGP != this._diagGP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[DiagGP]=@DiagGP";
								SqlHelper.AddWithValue(cmd, "@DiagGP", this.DiagGP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.DiagGrossSell != this._diagGrossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[DiagGrossSell]=@DiagGrossSell";
								SqlHelper.AddWithValue(cmd, "@DiagGrossSell", this.DiagGrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.DiagSalesTax != this._diagSalesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[DiagSalesTax]=@DiagSalesTax";
								SqlHelper.AddWithValue(cmd, "@DiagSalesTax", this.DiagSalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.DiagNetSell != this._diagNetSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[DiagNetSell]=@DiagNetSell";
								SqlHelper.AddWithValue(cmd, "@DiagNetSell", this.DiagNetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							// DateRemoved and DateAdded use the short overload like the numbers,
							// with no type, size or EvalSqlString. Their values reach the helper
							// exactly as the properties hold them.
							if (this.DateRemoved != this._dateRemoved)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[DateRemoved]=@DateRemoved";
								SqlHelper.AddWithValue(cmd, "@DateRemoved", this.DateRemoved);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.DateAdded != this._dateAdded)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[DateAdded]=@DateAdded";
								SqlHelper.AddWithValue(cmd, "@DateAdded", this.DateAdded);
								wasUpdated = true;
								updateAgain = false;
							}
							// Units goes back to the text handling, with VarChar, UNITS_SIZE and
							// EvalSqlString. The same applies to PrivateSupplier, Description,
							// Description2, LaborPC and PrivStyleNum below.
							if (this.Units != this._units)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Units]=@Units";
								SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Units));
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.PrivateSupplier != this._privateSupplier)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[PrivateSupplier]=@PrivateSupplier";
								SqlHelper.AddWithValue(cmd, "@PrivateSupplier", SqlDbType.VarChar, PRIVATESUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrivateSupplier));
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Description != this._description)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Description]=@Description";
								SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Description));
								wasUpdated = true;
								updateAgain = false;
							}
							// CheckQty sits among the text columns but is bound with the short
							// overload. Only the columns given a SqlDbType and a size go through
							// EvalSqlString.
							if (this.CheckQty != this._checkQty)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[CheckQty]=@CheckQty";
								SqlHelper.AddWithValue(cmd, "@CheckQty", this.CheckQty);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Description2 != this._description2)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Description2]=@Description2";
								SqlHelper.AddWithValue(cmd, "@Description2", SqlDbType.VarChar, DESCRIPTION2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Description2));
								wasUpdated = true;
								updateAgain = false;
							}
							// LABORPC_SIZE limits the declared length for this text column. The
							// INSERT reuses the constant, so both statements stay in step.
							if (this.LaborPC != this._laborPC)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[LaborPC]=@LaborPC";
								SqlHelper.AddWithValue(cmd, "@LaborPC", SqlDbType.VarChar, LABORPC_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LaborPC));
								wasUpdated = true;
								updateAgain = false;
							}
							// UnusedString is the one text column bound as SqlDbType.Char with a
							// literal length of 1 instead of VarChar with a size constant. The
							// INSERT binds it with the same type and length.
							if (this.UnusedString != this._unusedString)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[UnusedString]=@UnusedString";
								SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.UnusedString));
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.PrivStyleNum != this._privStyleNum)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[PrivStyleNum]=@PrivStyleNum";
								SqlHelper.AddWithValue(cmd, "@PrivStyleNum", SqlDbType.VarChar, PRIVSTYLENUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrivStyleNum));
								wasUpdated = true;
								updateAgain = false;
							}
							// TUType uses the short overload, so it is bound as a plain value, not
							// as text with a declared length.
							if (this.TUType != this._tUType)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[TUType]=@TUType";
								SqlHelper.AddWithValue(cmd, "@TUType", this.TUType);
								wasUpdated = true;
								updateAgain = false;
							}
							// From here ten pattern groups follow one another, each with the same
							// twelve columns in the same order: Labor, LaborRFMSID, GP, GrossSell,
							// SalesTax, NetSell and the Diag forms of those six. Blocks are
							// independent, so a change to Pattern1GP alone sends just
							// "[Pattern1GP]=@Pattern1GP".
							if (this.Pattern1Labor != this._pattern1Labor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern1Labor]=@Pattern1Labor";
								SqlHelper.AddWithValue(cmd, "@Pattern1Labor", this.Pattern1Labor);
								wasUpdated = true;
								updateAgain = false;
							}
							// The RFMSID columns are compared and bound like the numeric columns
							// around them, with the short overload and no declared size.
							if (this.Pattern1LaborRFMSID != this._pattern1LaborRFMSID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern1LaborRFMSID]=@Pattern1LaborRFMSID";
								SqlHelper.AddWithValue(cmd, "@Pattern1LaborRFMSID", this.Pattern1LaborRFMSID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern1GP != this._pattern1GP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern1GP]=@Pattern1GP";
								SqlHelper.AddWithValue(cmd, "@Pattern1GP", this.Pattern1GP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern1GrossSell != this._pattern1GrossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern1GrossSell]=@Pattern1GrossSell";
								SqlHelper.AddWithValue(cmd, "@Pattern1GrossSell", this.Pattern1GrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern1SalesTax != this._pattern1SalesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern1SalesTax]=@Pattern1SalesTax";
								SqlHelper.AddWithValue(cmd, "@Pattern1SalesTax", this.Pattern1SalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern1NetSell != this._pattern1NetSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern1NetSell]=@Pattern1NetSell";
								SqlHelper.AddWithValue(cmd, "@Pattern1NetSell", this.Pattern1NetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							// The Diag half of each pattern group starts here for pattern 1. It
							// mirrors the first six columns of the group, with DiagLaborRFMSID in
							// the position LaborRFMSID holds above.
							if (this.Pattern1DiagLabor != this._pattern1DiagLabor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern1DiagLabor]=@Pattern1DiagLabor";
								SqlHelper.AddWithValue(cmd, "@Pattern1DiagLabor", this.Pattern1DiagLabor);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern1DiagLaborRFMSID != this._pattern1DiagLaborRFMSID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern1DiagLaborRFMSID]=@Pattern1DiagLaborRFMSID";
								SqlHelper.AddWithValue(cmd, "@Pattern1DiagLaborRFMSID", this.Pattern1DiagLaborRFMSID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern1DiagGP != this._pattern1DiagGP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern1DiagGP]=@Pattern1DiagGP";
								SqlHelper.AddWithValue(cmd, "@Pattern1DiagGP", this.Pattern1DiagGP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern1DiagGrossSell != this._pattern1DiagGrossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern1DiagGrossSell]=@Pattern1DiagGrossSell";
								SqlHelper.AddWithValue(cmd, "@Pattern1DiagGrossSell", this.Pattern1DiagGrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern1DiagSalesTax != this._pattern1DiagSalesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern1DiagSalesTax]=@Pattern1DiagSalesTax";
								SqlHelper.AddWithValue(cmd, "@Pattern1DiagSalesTax", this.Pattern1DiagSalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern1DiagNetSell != this._pattern1DiagNetSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern1DiagNetSell]=@Pattern1DiagNetSell";
								SqlHelper.AddWithValue(cmd, "@Pattern1DiagNetSell", this.Pattern1DiagNetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							// Pattern2 repeats the Pattern1 layout block for block. When a column
							// is added to one group, the matching blocks in the other nine groups,
							// the INSERT column list, the VALUES list and the INSERT parameters
							// all need the same change, because no loop ties them together.
							if (this.Pattern2Labor != this._pattern2Labor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern2Labor]=@Pattern2Labor";
								SqlHelper.AddWithValue(cmd, "@Pattern2Labor", this.Pattern2Labor);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern2LaborRFMSID != this._pattern2LaborRFMSID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern2LaborRFMSID]=@Pattern2LaborRFMSID";
								SqlHelper.AddWithValue(cmd, "@Pattern2LaborRFMSID", this.Pattern2LaborRFMSID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern2GP != this._pattern2GP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern2GP]=@Pattern2GP";
								SqlHelper.AddWithValue(cmd, "@Pattern2GP", this.Pattern2GP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern2GrossSell != this._pattern2GrossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern2GrossSell]=@Pattern2GrossSell";
								SqlHelper.AddWithValue(cmd, "@Pattern2GrossSell", this.Pattern2GrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern2SalesTax != this._pattern2SalesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern2SalesTax]=@Pattern2SalesTax";
								SqlHelper.AddWithValue(cmd, "@Pattern2SalesTax", this.Pattern2SalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern2NetSell != this._pattern2NetSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern2NetSell]=@Pattern2NetSell";
								SqlHelper.AddWithValue(cmd, "@Pattern2NetSell", this.Pattern2NetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern2DiagLabor != this._pattern2DiagLabor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern2DiagLabor]=@Pattern2DiagLabor";
								SqlHelper.AddWithValue(cmd, "@Pattern2DiagLabor", this.Pattern2DiagLabor);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern2DiagLaborRFMSID != this._pattern2DiagLaborRFMSID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern2DiagLaborRFMSID]=@Pattern2DiagLaborRFMSID";
								SqlHelper.AddWithValue(cmd, "@Pattern2DiagLaborRFMSID", this.Pattern2DiagLaborRFMSID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern2DiagGP != this._pattern2DiagGP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern2DiagGP]=@Pattern2DiagGP";
								SqlHelper.AddWithValue(cmd, "@Pattern2DiagGP", this.Pattern2DiagGP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern2DiagGrossSell != this._pattern2DiagGrossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern2DiagGrossSell]=@Pattern2DiagGrossSell";
								SqlHelper.AddWithValue(cmd, "@Pattern2DiagGrossSell", this.Pattern2DiagGrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern2DiagSalesTax != this._pattern2DiagSalesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern2DiagSalesTax]=@Pattern2DiagSalesTax";
								SqlHelper.AddWithValue(cmd, "@Pattern2DiagSalesTax", this.Pattern2DiagSalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern2DiagNetSell != this._pattern2DiagNetSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern2DiagNetSell]=@Pattern2DiagNetSell";
								SqlHelper.AddWithValue(cmd, "@Pattern2DiagNetSell", this.Pattern2DiagNetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							// Pattern3 follows the same twelve-block layout. Its underscore fields
							// follow the same naming pattern, for example _pattern3Labor, so a
							// typo in a field name compiles only if another field of that name
							// exists.
							if (this.Pattern3Labor != this._pattern3Labor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern3Labor]=@Pattern3Labor";
								SqlHelper.AddWithValue(cmd, "@Pattern3Labor", this.Pattern3Labor);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern3LaborRFMSID != this._pattern3LaborRFMSID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern3LaborRFMSID]=@Pattern3LaborRFMSID";
								SqlHelper.AddWithValue(cmd, "@Pattern3LaborRFMSID", this.Pattern3LaborRFMSID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern3GP != this._pattern3GP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern3GP]=@Pattern3GP";
								SqlHelper.AddWithValue(cmd, "@Pattern3GP", this.Pattern3GP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern3GrossSell != this._pattern3GrossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern3GrossSell]=@Pattern3GrossSell";
								SqlHelper.AddWithValue(cmd, "@Pattern3GrossSell", this.Pattern3GrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern3SalesTax != this._pattern3SalesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern3SalesTax]=@Pattern3SalesTax";
								SqlHelper.AddWithValue(cmd, "@Pattern3SalesTax", this.Pattern3SalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern3NetSell != this._pattern3NetSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern3NetSell]=@Pattern3NetSell";
								SqlHelper.AddWithValue(cmd, "@Pattern3NetSell", this.Pattern3NetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern3DiagLabor != this._pattern3DiagLabor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern3DiagLabor]=@Pattern3DiagLabor";
								SqlHelper.AddWithValue(cmd, "@Pattern3DiagLabor", this.Pattern3DiagLabor);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern3DiagLaborRFMSID != this._pattern3DiagLaborRFMSID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern3DiagLaborRFMSID]=@Pattern3DiagLaborRFMSID";
								SqlHelper.AddWithValue(cmd, "@Pattern3DiagLaborRFMSID", this.Pattern3DiagLaborRFMSID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern3DiagGP != this._pattern3DiagGP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern3DiagGP]=@Pattern3DiagGP";
								SqlHelper.AddWithValue(cmd, "@Pattern3DiagGP", this.Pattern3DiagGP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern3DiagGrossSell != this._pattern3DiagGrossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern3DiagGrossSell]=@Pattern3DiagGrossSell";
								SqlHelper.AddWithValue(cmd, "@Pattern3DiagGrossSell", this.Pattern3DiagGrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern3DiagSalesTax != this._pattern3DiagSalesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern3DiagSalesTax]=@Pattern3DiagSalesTax";
								SqlHelper.AddWithValue(cmd, "@Pattern3DiagSalesTax", this.Pattern3DiagSalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern3DiagNetSell != this._pattern3DiagNetSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern3DiagNetSell]=@Pattern3DiagNetSell";
								SqlHelper.AddWithValue(cmd, "@Pattern3DiagNetSell", this.Pattern3DiagNetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern4Labor != this._pattern4Labor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern4Labor]=@Pattern4Labor";
								SqlHelper.AddWithValue(cmd, "@Pattern4Labor", this.Pattern4Labor);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern4LaborRFMSID != this._pattern4LaborRFMSID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern4LaborRFMSID]=@Pattern4LaborRFMSID";
								SqlHelper.AddWithValue(cmd, "@Pattern4LaborRFMSID", this.Pattern4LaborRFMSID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern4GP != this._pattern4GP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern4GP]=@Pattern4GP";
								SqlHelper.AddWithValue(cmd, "@Pattern4GP", this.Pattern4GP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern4GrossSell != this._pattern4GrossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern4GrossSell]=@Pattern4GrossSell";
								SqlHelper.AddWithValue(cmd, "@Pattern4GrossSell", this.Pattern4GrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern4SalesTax != this._pattern4SalesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern4SalesTax]=@Pattern4SalesTax";
								SqlHelper.AddWithValue(cmd, "@Pattern4SalesTax", this.Pattern4SalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern4NetSell != this._pattern4NetSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern4NetSell]=@Pattern4NetSell";
								SqlHelper.AddWithValue(cmd, "@Pattern4NetSell", this.Pattern4NetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern4DiagLabor != this._pattern4DiagLabor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern4DiagLabor]=@Pattern4DiagLabor";
								SqlHelper.AddWithValue(cmd, "@Pattern4DiagLabor", this.Pattern4DiagLabor);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern4DiagLaborRFMSID != this._pattern4DiagLaborRFMSID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern4DiagLaborRFMSID]=@Pattern4DiagLaborRFMSID";
								SqlHelper.AddWithValue(cmd, "@Pattern4DiagLaborRFMSID", this.Pattern4DiagLaborRFMSID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern4DiagGP != this._pattern4DiagGP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern4DiagGP]=@Pattern4DiagGP";
								SqlHelper.AddWithValue(cmd, "@Pattern4DiagGP", this.Pattern4DiagGP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern4DiagGrossSell != this._pattern4DiagGrossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern4DiagGrossSell]=@Pattern4DiagGrossSell";
								SqlHelper.AddWithValue(cmd, "@Pattern4DiagGrossSell", this.Pattern4DiagGrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern4DiagSalesTax != this._pattern4DiagSalesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern4DiagSalesTax]=@Pattern4DiagSalesTax";
								SqlHelper.AddWithValue(cmd, "@Pattern4DiagSalesTax", this.Pattern4DiagSalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern4DiagNetSell != this._pattern4DiagNetSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern4DiagNetSell]=@Pattern4DiagNetSell";
								SqlHelper.AddWithValue(cmd, "@Pattern4DiagNetSell", this.Pattern4DiagNetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							// Pattern5 begins the second half of the ten groups. Nothing about its
							// handling differs from the groups before it.
							if (this.Pattern5Labor != this._pattern5Labor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern5Labor]=@Pattern5Labor";
								SqlHelper.AddWithValue(cmd, "@Pattern5Labor", this.Pattern5Labor);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern5LaborRFMSID != this._pattern5LaborRFMSID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern5LaborRFMSID]=@Pattern5LaborRFMSID";
								SqlHelper.AddWithValue(cmd, "@Pattern5LaborRFMSID", this.Pattern5LaborRFMSID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern5GP != this._pattern5GP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern5GP]=@Pattern5GP";
								SqlHelper.AddWithValue(cmd, "@Pattern5GP", this.Pattern5GP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern5GrossSell != this._pattern5GrossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern5GrossSell]=@Pattern5GrossSell";
								SqlHelper.AddWithValue(cmd, "@Pattern5GrossSell", this.Pattern5GrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern5SalesTax != this._pattern5SalesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern5SalesTax]=@Pattern5SalesTax";
								SqlHelper.AddWithValue(cmd, "@Pattern5SalesTax", this.Pattern5SalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern5NetSell != this._pattern5NetSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern5NetSell]=@Pattern5NetSell";
								SqlHelper.AddWithValue(cmd, "@Pattern5NetSell", this.Pattern5NetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern5DiagLabor != this._pattern5DiagLabor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern5DiagLabor]=@Pattern5DiagLabor";
								SqlHelper.AddWithValue(cmd, "@Pattern5DiagLabor", this.Pattern5DiagLabor);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern5DiagLaborRFMSID != this._pattern5DiagLaborRFMSID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern5DiagLaborRFMSID]=@Pattern5DiagLaborRFMSID";
								SqlHelper.AddWithValue(cmd, "@Pattern5DiagLaborRFMSID", this.Pattern5DiagLaborRFMSID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern5DiagGP != this._pattern5DiagGP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern5DiagGP]=@Pattern5DiagGP";
								SqlHelper.AddWithValue(cmd, "@Pattern5DiagGP", this.Pattern5DiagGP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern5DiagGrossSell != this._pattern5DiagGrossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern5DiagGrossSell]=@Pattern5DiagGrossSell";
								SqlHelper.AddWithValue(cmd, "@Pattern5DiagGrossSell", this.Pattern5DiagGrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern5DiagSalesTax != this._pattern5DiagSalesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern5DiagSalesTax]=@Pattern5DiagSalesTax";
								SqlHelper.AddWithValue(cmd, "@Pattern5DiagSalesTax", this.Pattern5DiagSalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern5DiagNetSell != this._pattern5DiagNetSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern5DiagNetSell]=@Pattern5DiagNetSell";
								SqlHelper.AddWithValue(cmd, "@Pattern5DiagNetSell", this.Pattern5DiagNetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern6Labor != this._pattern6Labor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern6Labor]=@Pattern6Labor";
								SqlHelper.AddWithValue(cmd, "@Pattern6Labor", this.Pattern6Labor);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern6LaborRFMSID != this._pattern6LaborRFMSID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern6LaborRFMSID]=@Pattern6LaborRFMSID";
								SqlHelper.AddWithValue(cmd, "@Pattern6LaborRFMSID", this.Pattern6LaborRFMSID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern6GP != this._pattern6GP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern6GP]=@Pattern6GP";
								SqlHelper.AddWithValue(cmd, "@Pattern6GP", this.Pattern6GP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern6GrossSell != this._pattern6GrossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern6GrossSell]=@Pattern6GrossSell";
								SqlHelper.AddWithValue(cmd, "@Pattern6GrossSell", this.Pattern6GrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern6SalesTax != this._pattern6SalesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern6SalesTax]=@Pattern6SalesTax";
								SqlHelper.AddWithValue(cmd, "@Pattern6SalesTax", this.Pattern6SalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern6NetSell != this._pattern6NetSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern6NetSell]=@Pattern6NetSell";
								SqlHelper.AddWithValue(cmd, "@Pattern6NetSell", this.Pattern6NetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern6DiagLabor != this._pattern6DiagLabor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern6DiagLabor]=@Pattern6DiagLabor";
								SqlHelper.AddWithValue(cmd, "@Pattern6DiagLabor", this.Pattern6DiagLabor);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern6DiagLaborRFMSID != this._pattern6DiagLaborRFMSID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern6DiagLaborRFMSID]=@Pattern6DiagLaborRFMSID";
								SqlHelper.AddWithValue(cmd, "@Pattern6DiagLaborRFMSID", this.Pattern6DiagLaborRFMSID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern6DiagGP != this._pattern6DiagGP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern6DiagGP]=@Pattern6DiagGP";
								SqlHelper.AddWithValue(cmd, "@Pattern6DiagGP", this.Pattern6DiagGP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern6DiagGrossSell != this._pattern6DiagGrossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern6DiagGrossSell]=@Pattern6DiagGrossSell";
								SqlHelper.AddWithValue(cmd, "@Pattern6DiagGrossSell", this.Pattern6DiagGrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern6DiagSalesTax != this._pattern6DiagSalesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern6DiagSalesTax]=@Pattern6DiagSalesTax";
								SqlHelper.AddWithValue(cmd, "@Pattern6DiagSalesTax", this.Pattern6DiagSalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern6DiagNetSell != this._pattern6DiagNetSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern6DiagNetSell]=@Pattern6DiagNetSell";
								SqlHelper.AddWithValue(cmd, "@Pattern6DiagNetSell", this.Pattern6DiagNetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							// Pattern7 keeps the same order. Since the comma logic depends only on
							// updateAgain, blocks could be reordered without breaking the SET
							// list, although keeping them in column order eases comparison with
							// the INSERT list.
							if (this.Pattern7Labor != this._pattern7Labor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern7Labor]=@Pattern7Labor";
								SqlHelper.AddWithValue(cmd, "@Pattern7Labor", this.Pattern7Labor);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern7LaborRFMSID != this._pattern7LaborRFMSID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern7LaborRFMSID]=@Pattern7LaborRFMSID";
								SqlHelper.AddWithValue(cmd, "@Pattern7LaborRFMSID", this.Pattern7LaborRFMSID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern7GP != this._pattern7GP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern7GP]=@Pattern7GP";
								SqlHelper.AddWithValue(cmd, "@Pattern7GP", this.Pattern7GP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern7GrossSell != this._pattern7GrossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern7GrossSell]=@Pattern7GrossSell";
								SqlHelper.AddWithValue(cmd, "@Pattern7GrossSell", this.Pattern7GrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern7SalesTax != this._pattern7SalesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern7SalesTax]=@Pattern7SalesTax";
								SqlHelper.AddWithValue(cmd, "@Pattern7SalesTax", this.Pattern7SalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern7NetSell != this._pattern7NetSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern7NetSell]=@Pattern7NetSell";
								SqlHelper.AddWithValue(cmd, "@Pattern7NetSell", this.Pattern7NetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern7DiagLabor != this._pattern7DiagLabor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern7DiagLabor]=@Pattern7DiagLabor";
								SqlHelper.AddWithValue(cmd, "@Pattern7DiagLabor", this.Pattern7DiagLabor);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern7DiagLaborRFMSID != this._pattern7DiagLaborRFMSID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern7DiagLaborRFMSID]=@Pattern7DiagLaborRFMSID";
								SqlHelper.AddWithValue(cmd, "@Pattern7DiagLaborRFMSID", this.Pattern7DiagLaborRFMSID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern7DiagGP != this._pattern7DiagGP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern7DiagGP]=@Pattern7DiagGP";
								SqlHelper.AddWithValue(cmd, "@Pattern7DiagGP", this.Pattern7DiagGP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern7DiagGrossSell != this._pattern7DiagGrossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern7DiagGrossSell]=@Pattern7DiagGrossSell";
								SqlHelper.AddWithValue(cmd, "@Pattern7DiagGrossSell", this.Pattern7DiagGrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern7DiagSalesTax != this._pattern7DiagSalesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern7DiagSalesTax]=@Pattern7DiagSalesTax";
								SqlHelper.AddWithValue(cmd, "@Pattern7DiagSalesTax", this.Pattern7DiagSalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern7DiagNetSell != this._pattern7DiagNetSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern7DiagNetSell]=@Pattern7DiagNetSell";
								SqlHelper.AddWithValue(cmd, "@Pattern7DiagNetSell", this.Pattern7DiagNetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern8Labor != this._pattern8Labor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern8Labor]=@Pattern8Labor";
								SqlHelper.AddWithValue(cmd, "@Pattern8Labor", this.Pattern8Labor);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern8LaborRFMSID != this._pattern8LaborRFMSID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern8LaborRFMSID]=@Pattern8LaborRFMSID";
								SqlHelper.AddWithValue(cmd, "@Pattern8LaborRFMSID", this.Pattern8LaborRFMSID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern8GP != this._pattern8GP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern8GP]=@Pattern8GP";
								SqlHelper.AddWithValue(cmd, "@Pattern8GP", this.Pattern8GP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern8GrossSell != this._pattern8GrossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern8GrossSell]=@Pattern8GrossSell";
								SqlHelper.AddWithValue(cmd, "@Pattern8GrossSell", this.Pattern8GrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern8SalesTax != this._pattern8SalesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern8SalesTax]=@Pattern8SalesTax";
								SqlHelper.AddWithValue(cmd, "@Pattern8SalesTax", this.Pattern8SalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern8NetSell != this._pattern8NetSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern8NetSell]=@Pattern8NetSell";
								SqlHelper.AddWithValue(cmd, "@Pattern8NetSell", this.Pattern8NetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern8DiagLabor != this._pattern8DiagLabor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern8DiagLabor]=@Pattern8DiagLabor";
								SqlHelper.AddWithValue(cmd, "@Pattern8DiagLabor", this.Pattern8DiagLabor);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern8DiagLaborRFMSID != this._pattern8DiagLaborRFMSID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern8DiagLaborRFMSID]=@Pattern8DiagLaborRFMSID";
								SqlHelper.AddWithValue(cmd, "@Pattern8DiagLaborRFMSID", this.Pattern8DiagLaborRFMSID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern8DiagGP != this._pattern8DiagGP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern8DiagGP]=@Pattern8DiagGP";
								SqlHelper.AddWithValue(cmd, "@Pattern8DiagGP", this.Pattern8DiagGP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern8DiagGrossSell != this._pattern8DiagGrossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern8DiagGrossSell]=@Pattern8DiagGrossSell";
								SqlHelper.AddWithValue(cmd, "@Pattern8DiagGrossSell", this.Pattern8DiagGrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern8DiagSalesTax != this._pattern8DiagSalesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern8DiagSalesTax]=@Pattern8DiagSalesTax";
								SqlHelper.AddWithValue(cmd, "@Pattern8DiagSalesTax", this.Pattern8DiagSalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern8DiagNetSell != this._pattern8DiagNetSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern8DiagNetSell]=@Pattern8DiagNetSell";
								SqlHelper.AddWithValue(cmd, "@Pattern8DiagNetSell", this.Pattern8DiagNetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern9Labor != this._pattern9Labor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern9Labor]=@Pattern9Labor";
								SqlHelper.AddWithValue(cmd, "@Pattern9Labor", this.Pattern9Labor);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern9LaborRFMSID != this._pattern9LaborRFMSID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern9LaborRFMSID]=@Pattern9LaborRFMSID";
								SqlHelper.AddWithValue(cmd, "@Pattern9LaborRFMSID", this.Pattern9LaborRFMSID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern9GP != this._pattern9GP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern9GP]=@Pattern9GP";
								SqlHelper.AddWithValue(cmd, "@Pattern9GP", this.Pattern9GP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern9GrossSell != this._pattern9GrossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern9GrossSell]=@Pattern9GrossSell";
								SqlHelper.AddWithValue(cmd, "@Pattern9GrossSell", this.Pattern9GrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern9SalesTax != this._pattern9SalesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern9SalesTax]=@Pattern9SalesTax";
								SqlHelper.AddWithValue(cmd, "@Pattern9SalesTax", this.Pattern9SalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern9NetSell != this._pattern9NetSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern9NetSell]=@Pattern9NetSell";
								SqlHelper.AddWithValue(cmd, "@Pattern9NetSell", this.Pattern9NetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern9DiagLabor != this._pattern9DiagLabor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern9DiagLabor]=@Pattern9DiagLabor";
								SqlHelper.AddWithValue(cmd, "@Pattern9DiagLabor", this.Pattern9DiagLabor);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern9DiagLaborRFMSID != this._pattern9DiagLaborRFMSID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern9DiagLaborRFMSID]=@Pattern9DiagLaborRFMSID";
								SqlHelper.AddWithValue(cmd, "@Pattern9DiagLaborRFMSID", this.Pattern9DiagLaborRFMSID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern9DiagGP != this._pattern9DiagGP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern9DiagGP]=@Pattern9DiagGP";
								SqlHelper.AddWithValue(cmd, "@Pattern9DiagGP", this.Pattern9DiagGP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern9DiagGrossSell != this._pattern9DiagGrossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern9DiagGrossSell]=@Pattern9DiagGrossSell";
								SqlHelper.AddWithValue(cmd, "@Pattern9DiagGrossSell", this.Pattern9DiagGrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern9DiagSalesTax != this._pattern9DiagSalesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern9DiagSalesTax]=@Pattern9DiagSalesTax";
								SqlHelper.AddWithValue(cmd, "@Pattern9DiagSalesTax", this.Pattern9DiagSalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern9DiagNetSell != this._pattern9DiagNetSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern9DiagNetSell]=@Pattern9DiagNetSell";
								SqlHelper.AddWithValue(cmd, "@Pattern9DiagNetSell", this.Pattern9DiagNetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							// Pattern10 is the last pattern price group. Its field names put the
							// two digits right after "pattern", for example _pattern10Labor, in
							// the same way the single-digit groups do.
							if (this.Pattern10Labor != this._pattern10Labor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern10Labor]=@Pattern10Labor";
								SqlHelper.AddWithValue(cmd, "@Pattern10Labor", this.Pattern10Labor);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern10LaborRFMSID != this._pattern10LaborRFMSID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern10LaborRFMSID]=@Pattern10LaborRFMSID";
								SqlHelper.AddWithValue(cmd, "@Pattern10LaborRFMSID", this.Pattern10LaborRFMSID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern10GP != this._pattern10GP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern10GP]=@Pattern10GP";
								SqlHelper.AddWithValue(cmd, "@Pattern10GP", this.Pattern10GP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern10GrossSell != this._pattern10GrossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern10GrossSell]=@Pattern10GrossSell";
								SqlHelper.AddWithValue(cmd, "@Pattern10GrossSell", this.Pattern10GrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern10SalesTax != this._pattern10SalesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern10SalesTax]=@Pattern10SalesTax";
								SqlHelper.AddWithValue(cmd, "@Pattern10SalesTax", this.Pattern10SalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern10NetSell != this._pattern10NetSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern10NetSell]=@Pattern10NetSell";
								SqlHelper.AddWithValue(cmd, "@Pattern10NetSell", this.Pattern10NetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern10DiagLabor != this._pattern10DiagLabor)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern10DiagLabor]=@Pattern10DiagLabor";
								SqlHelper.AddWithValue(cmd, "@Pattern10DiagLabor", this.Pattern10DiagLabor);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern10DiagLaborRFMSID != this._pattern10DiagLaborRFMSID)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern10DiagLaborRFMSID]=@Pattern10DiagLaborRFMSID";
								SqlHelper.AddWithValue(cmd, "@Pattern10DiagLaborRFMSID", this.Pattern10DiagLaborRFMSID);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern10DiagGP != this._pattern10DiagGP)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern10DiagGP]=@Pattern10DiagGP";
								SqlHelper.AddWithValue(cmd, "@Pattern10DiagGP", this.Pattern10DiagGP);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern10DiagGrossSell != this._pattern10DiagGrossSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern10DiagGrossSell]=@Pattern10DiagGrossSell";
								SqlHelper.AddWithValue(cmd, "@Pattern10DiagGrossSell", this.Pattern10DiagGrossSell);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern10DiagSalesTax != this._pattern10DiagSalesTax)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern10DiagSalesTax]=@Pattern10DiagSalesTax";
								SqlHelper.AddWithValue(cmd, "@Pattern10DiagSalesTax", this.Pattern10DiagSalesTax);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern10DiagNetSell != this._pattern10DiagNetSell)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern10DiagNetSell]=@Pattern10DiagNetSell";
								SqlHelper.AddWithValue(cmd, "@Pattern10DiagNetSell", this.Pattern10DiagNetSell);
								wasUpdated = true;
								updateAgain = false;
							}
							// StdUse and the ten PatternNUse columns come after all the pattern
							// price groups, followed by DiagUse and the ten PatternNDiagUse
							// columns. Each is still its own comparison, so toggling one of them
							// sends only that column.
							if (this.StdUse != this._stdUse)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[StdUse]=@StdUse";
								SqlHelper.AddWithValue(cmd, "@StdUse", this.StdUse);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern1Use != this._pattern1Use)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern1Use]=@Pattern1Use";
								SqlHelper.AddWithValue(cmd, "@Pattern1Use", this.Pattern1Use);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern2Use != this._pattern2Use)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern2Use]=@Pattern2Use";
								SqlHelper.AddWithValue(cmd, "@Pattern2Use", this.Pattern2Use);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern3Use != this._pattern3Use)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern3Use]=@Pattern3Use";
								SqlHelper.AddWithValue(cmd, "@Pattern3Use", this.Pattern3Use);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern4Use != this._pattern4Use)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern4Use]=@Pattern4Use";
								SqlHelper.AddWithValue(cmd, "@Pattern4Use", this.Pattern4Use);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern5Use != this._pattern5Use)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern5Use]=@Pattern5Use";
								SqlHelper.AddWithValue(cmd, "@Pattern5Use", this.Pattern5Use);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern6Use != this._pattern6Use)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern6Use]=@Pattern6Use";
								SqlHelper.AddWithValue(cmd, "@Pattern6Use", this.Pattern6Use);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern7Use != this._pattern7Use)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern7Use]=@Pattern7Use";
								SqlHelper.AddWithValue(cmd, "@Pattern7Use", this.Pattern7Use);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern8Use != this._pattern8Use)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern8Use]=@Pattern8Use";
								SqlHelper.AddWithValue(cmd, "@Pattern8Use", this.Pattern8Use);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern9Use != this._pattern9Use)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern9Use]=@Pattern9Use";
								SqlHelper.AddWithValue(cmd, "@Pattern9Use", this.Pattern9Use);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern10Use != this._pattern10Use)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern10Use]=@Pattern10Use";
								SqlHelper.AddWithValue(cmd, "@Pattern10Use", this.Pattern10Use);
								wasUpdated = true;
								updateAgain = false;
							}
							// DiagUse starts the last run of flag-like columns before
							// SelectedCost. They are bound with the short overload like the
							// numbers.
							if (this.DiagUse != this._diagUse)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[DiagUse]=@DiagUse";
								SqlHelper.AddWithValue(cmd, "@DiagUse", this.DiagUse);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern1DiagUse != this._pattern1DiagUse)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern1DiagUse]=@Pattern1DiagUse";
								SqlHelper.AddWithValue(cmd, "@Pattern1DiagUse", this.Pattern1DiagUse);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern2DiagUse != this._pattern2DiagUse)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern2DiagUse]=@Pattern2DiagUse";
								SqlHelper.AddWithValue(cmd, "@Pattern2DiagUse", this.Pattern2DiagUse);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern3DiagUse != this._pattern3DiagUse)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern3DiagUse]=@Pattern3DiagUse";
								SqlHelper.AddWithValue(cmd, "@Pattern3DiagUse", this.Pattern3DiagUse);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern4DiagUse != this._pattern4DiagUse)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern4DiagUse]=@Pattern4DiagUse";
								SqlHelper.AddWithValue(cmd, "@Pattern4DiagUse", this.Pattern4DiagUse);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern5DiagUse != this._pattern5DiagUse)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern5DiagUse]=@Pattern5DiagUse";
								SqlHelper.AddWithValue(cmd, "@Pattern5DiagUse", this.Pattern5DiagUse);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern6DiagUse != this._pattern6DiagUse)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern6DiagUse]=@Pattern6DiagUse";
								SqlHelper.AddWithValue(cmd, "@Pattern6DiagUse", this.Pattern6DiagUse);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern7DiagUse != this._pattern7DiagUse)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern7DiagUse]=@Pattern7DiagUse";
								SqlHelper.AddWithValue(cmd, "@Pattern7DiagUse", this.Pattern7DiagUse);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern8DiagUse != this._pattern8DiagUse)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern8DiagUse]=@Pattern8DiagUse";
								SqlHelper.AddWithValue(cmd, "@Pattern8DiagUse", this.Pattern8DiagUse);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern9DiagUse != this._pattern9DiagUse)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern9DiagUse]=@Pattern9DiagUse";
								SqlHelper.AddWithValue(cmd, "@Pattern9DiagUse", this.Pattern9DiagUse);
								wasUpdated = true;
								updateAgain = false;
							}
							if (this.Pattern10DiagUse != this._pattern10DiagUse)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[Pattern10DiagUse]=@Pattern10DiagUse";
								SqlHelper.AddWithValue(cmd, "@Pattern10DiagUse", this.Pattern10DiagUse);
								wasUpdated = true;
								updateAgain = false;
							}
							// SelectedCost is the last optional assignment. Whichever block runs
							// last, the text ends without a trailing comma, because a comma is
							// only ever written in front of an assignment.
							if (this.SelectedCost != this._selectedCost)
							{
								cmd.CommandText += (updateAgain ? "" : ",") + "[SelectedCost]=@SelectedCost";
								SqlHelper.AddWithValue(cmd, "@SelectedCost", this.SelectedCost);
								wasUpdated = true;
								updateAgain = false;
							}

							// The key goes only in the WHERE clause and never in the SET list, so
							// Save never changes a row's identity. The leading space separates
							// WHERE from the last assignment, and the trailing space separates it
							// from the AND added next.
							cmd.CommandText += " WHERE [OptionSpecID]=@OptionSpecID ";
							SqlHelper.AddWithValue(cmd, "@OptionSpecID", this.OptionSpecID);

							// LastChangedDateTime is nullable and forms part of the match. The row
							// is updated only when its stored value still equals this object's
							// value. The column is not in the SET list, so this statement never
							// writes it.
							if (!this.LastChangedDateTime.HasValue)
							{
								// Under the default ANSI_NULLS setting a comparison with NULL
								// using = is never true. A null timestamp therefore has to be
								// matched with IS NULL, since a parameter holding DBNull would
								// make the WHERE match no row at all.
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								// .Value cannot throw here because HasValue was true. The
								// parameter is added only on this branch, so the IS NULL text
								// above has no unused parameter.
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}

							// With no changed column the text would read "SET  WHERE", which is
							// not valid SQL, so execution is skipped. PostSave still runs, and the
							// response gets no "Save" result in that case.
							if (wasUpdated)
							{
								// The row is picked by OptionSpecID plus the timestamp. When the
								// stored timestamp differs, the WHERE matches no row, and the
								// outcome is whatever SqlResponse the helper returns for that
								// count.
								SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);

								// The result is added under the key "Save" whether it succeeded or
								// not, so a caller reads the outcome from the response in both
								// cases.
								response.AddResult("Save", result);
								if (!result.IsError)
								{
									// Refresh runs only after a successful update. After a failure
									// the properties keep the values that were to be written, and
									// the underscore fields are not reset here.
									this.Refresh();
								}
							}
							// PostSave is called after a successful or failed execution, and also
							// when nothing changed. It gets the same response, so it can see the
							// "Save" result when one was added.
							this.PostSave(response, skipValidation);
						}
					}
					else
					{
						// The insert path keeps the update path's sequence of response creation,
						// PreSave, optional validation and error check, but labels the response
						// ModelOperation.Insert.
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						this.PreSave(response, skipValidation);
						if (!skipValidation)
						{
							validator = this.GetDataValidator();
							// Validate receives ModelOperation.Insert here, where the update path
							// passes Update. The result goes on the response before the IsError
							// check in the same way.
							response.Validation = validator.Validate(ModelOperation.Insert);
						}

						// Unlike the update, there is no change detection here: every mapped
						// column is sent with its current value, even when it is still the
						// default.
						if (!response.IsError)
						{
							// The column list and the VALUES list must stay in the same order,
							// with one placeholder per column. OptionSpecID is absent because its
							// value comes back from the helper after the insert.
							// LastChangedDateTime is absent too, so whatever the new row holds in
							// that column is not set by this statement.
							cmd.CommandText = "INSERT INTO [dbo].[VOptionSpec] ([ProjectID],[OptionCategoryID],[ZENLAVOProductID],[MillStyle],[PrivateStyle],[Supplier],[Group],[Width],[Length],[Cost],[UseTax],[Labor],[ZENLAVOLaborID],[GP],[GrossSell],[SalesTax],[NetSell],[DiagLabor],[ZENLAVODiagLaborID],[DiagGP],[DiagGrossSell],[DiagSalesTax],[DiagNetSell],[DateRemoved],[DateAdded],[Units],[PrivateSupplier],[Description],[CheckQty],[Description2],[LaborPC],[UnusedString],[PrivStyleNum],[TUType],[Pattern1Labor],[Pattern1LaborRFMSID],[Pattern1GP],[Pattern1GrossSell],[Pattern1SalesTax],[Pattern1NetSell],[Pattern1DiagLabor],[Pattern1DiagLaborRFMSID],[Pattern1DiagGP],[Pattern1DiagGrossSell],[Pattern1DiagSalesTax],[Pattern1DiagNetSell],[Pattern2Labor],[Pattern2LaborRFMSID],[Pattern2GP],[Pattern2GrossSell],[Pattern2SalesTax],[Pattern2NetSell],[Pattern2DiagLabor],[Pattern2DiagLaborRFMSID],[Pattern2DiagGP],[Pattern2DiagGrossSell],[Pattern2DiagSalesTax],[Pattern2DiagNetSell],[Pattern3Labor],[Pattern3LaborRFMSID],[Pattern3GP],[Pattern3GrossSell],[Pattern3SalesTax],[Pattern3NetSell],[Pattern3DiagLabor],[Pattern3DiagLaborRFMSID],[Pattern3DiagGP],[Pattern3DiagGrossSell],[Pattern3DiagSalesTax],[Pattern3DiagNetSell],[Pattern4Labor],[Pattern4LaborRFMSID],[Pattern4GP],[Pattern4GrossSell],[Pattern4SalesTax],[Pattern4NetSell],[Pattern4DiagLabor],[Pattern4DiagLaborRFMSID],[Pattern4DiagGP],[Pattern4DiagGrossSell],[Pattern4DiagSalesTax],[Pattern4DiagNetSell],[Pattern5Labor],[Pattern5LaborRFMSID],[Pattern5GP],[Pattern5GrossSell],[Pattern5SalesTax],[Pattern5NetSell],[Pattern5DiagLabor],[Pattern5DiagLaborRFMSID],[Pattern5DiagGP],[Pattern5DiagGrossSell],[Pattern5DiagSalesTax],[Pattern5DiagNetSell],[Pattern6Labor],[Pattern6LaborRFMSID],[Pattern6GP],[Pattern6GrossSell],[Pattern6SalesTax],[Pattern6NetSell],[Pattern6DiagLabor],[Pattern6DiagLaborRFMSID],[Pattern6DiagGP],[Pattern6DiagGrossSell],[Pattern6DiagSalesTax],[Pattern6DiagNetSell],[Pattern7Labor],[Pattern7LaborRFMSID],[Pattern7GP],[Pattern7GrossSell],[Pattern7SalesTax],[Pattern7NetSell],[Pattern7DiagLabor],[Pattern7DiagLaborRFMSID],[Pattern7DiagGP],[Pattern7DiagGrossSell],[Pattern7DiagSalesTax],[Pattern7DiagNetSell],[Pattern8Labor],[Pattern8LaborRFMSID],[Pattern8GP],[Pattern8GrossSell],[Pattern8SalesTax],[Pattern8NetSell],[Pattern8DiagLabor],[Pattern8DiagLaborRFMSID],[Pattern8DiagGP],[Pattern8DiagGrossSell],[Pattern8DiagSalesTax],[Pattern8DiagNetSell],[Pattern9Labor],[Pattern9LaborRFMSID],[Pattern9GP],[Pattern9GrossSell],[Pattern9SalesTax],[Pattern9NetSell],[Pattern9DiagLabor],[Pattern9DiagLaborRFMSID],[Pattern9DiagGP],[Pattern9DiagGrossSell],[Pattern9DiagSalesTax],[Pattern9DiagNetSell],[Pattern10Labor],[Pattern10LaborRFMSID],[Pattern10GP],[Pattern10GrossSell],[Pattern10SalesTax],[Pattern10NetSell],[Pattern10DiagLabor],[Pattern10DiagLaborRFMSID],[Pattern10DiagGP],[Pattern10DiagGrossSell],[Pattern10DiagSalesTax],[Pattern10DiagNetSell],[StdUse],[Pattern1Use],[Pattern2Use],[Pattern3Use],[Pattern4Use],[Pattern5Use],[Pattern6Use],[Pattern7Use],[Pattern8Use],[Pattern9Use],[Pattern10Use],[DiagUse],[Pattern1DiagUse],[Pattern2DiagUse],[Pattern3DiagUse],[Pattern4DiagUse],[Pattern5DiagUse],[Pattern6DiagUse],[Pattern7DiagUse],[Pattern8DiagUse],[Pattern9DiagUse],[Pattern10DiagUse],[SelectedCost]) VALUES (@ProjectID,@OptionCategoryID,@ZENLAVOProductID,@MillStyle,@PrivateStyle,@Supplier,@Group,@Width,@Length,@Cost,@UseTax,@Labor,@ZENLAVOLaborID,@GP,@GrossSell,@SalesTax,@NetSell,@DiagLabor,@ZENLAVODiagLaborID,@DiagGP,@DiagGrossSell,@DiagSalesTax,@DiagNetSell,@DateRemoved,@DateAdded,@Units,@PrivateSupplier,@Description,@CheckQty,@Description2,@LaborPC,@UnusedString,@PrivStyleNum,@TUType,@Pattern1Labor,@Pattern1LaborRFMSID,@Pattern1GP,@Pattern1GrossSell,@Pattern1SalesTax,@Pattern1NetSell,@Pattern1DiagLabor,@Pattern1DiagLaborRFMSID,@Pattern1DiagGP,@Pattern1DiagGrossSell,@Pattern1DiagSalesTax,@Pattern1DiagNetSell,@Pattern2Labor,@Pattern2LaborRFMSID,@Pattern2GP,@Pattern2GrossSell,@Pattern2SalesTax,@Pattern2NetSell,@Pattern2DiagLabor,@Pattern2DiagLaborRFMSID,@Pattern2DiagGP,@Pattern2DiagGrossSell,@Pattern2DiagSalesTax,@Pattern2DiagNetSell,@Pattern3Labor,@Pattern3LaborRFMSID,@Pattern3GP,@Pattern3GrossSell,@Pattern3SalesTax,@Pattern3NetSell,@Pattern3DiagLabor,@Pattern3DiagLaborRFMSID,@Pattern3DiagGP,@Pattern3DiagGrossSell,@Pattern3DiagSalesTax,@Pattern3DiagNetSell,@Pattern4Labor,@Pattern4LaborRFMSID,@Pattern4GP,@Pattern4GrossSell,@Pattern4SalesTax,@Pattern4NetSell,@Pattern4DiagLabor,@Pattern4DiagLaborRFMSID,@Pattern4DiagGP,@Pattern4DiagGrossSell,@Pattern4DiagSalesTax,@Pattern4DiagNetSell,@Pattern5Labor,@Pattern5LaborRFMSID,@Pattern5GP,@Pattern5GrossSell,@Pattern5SalesTax,@Pattern5NetSell,@Pattern5DiagLabor,@Pattern5DiagLaborRFMSID,@Pattern5DiagGP,@Pattern5DiagGrossSell,@Pattern5DiagSalesTax,@Pattern5DiagNetSell,@Pattern6Labor,@Pattern6LaborRFMSID,@Pattern6GP,@Pattern6GrossSell,@Pattern6SalesTax,@Pattern6NetSell,@Pattern6DiagLabor,@Pattern6DiagLaborRFMSID,@Pattern6DiagGP,@Pattern6DiagGrossSell,@Pattern6DiagSalesTax,@Pattern6DiagNetSell,@Pattern7Labor,@Pattern7LaborRFMSID,@Pattern7GP,@Pattern7GrossSell,@Pattern7SalesTax,@Pattern7NetSell,@Pattern7DiagLabor,@Pattern7DiagLaborRFMSID,@Pattern7DiagGP,@Pattern7DiagGrossSell,@Pattern7DiagSalesTax,@Pattern7DiagNetSell,@Pattern8Labor,@Pattern8LaborRFMSID,@Pattern8GP,@Pattern8GrossSell,@Pattern8SalesTax,@Pattern8NetSell,@Pattern8DiagLabor,@Pattern8DiagLaborRFMSID,@Pattern8DiagGP,@Pattern8DiagGrossSell,@Pattern8DiagSalesTax,@Pattern8DiagNetSell,@Pattern9Labor,@Pattern9LaborRFMSID,@Pattern9GP,@Pattern9GrossSell,@Pattern9SalesTax,@Pattern9NetSell,@Pattern9DiagLabor,@Pattern9DiagLaborRFMSID,@Pattern9DiagGP,@Pattern9DiagGrossSell,@Pattern9DiagSalesTax,@Pattern9DiagNetSell,@Pattern10Labor,@Pattern10LaborRFMSID,@Pattern10GP,@Pattern10GrossSell,@Pattern10SalesTax,@Pattern10NetSell,@Pattern10DiagLabor,@Pattern10DiagLaborRFMSID,@Pattern10DiagGP,@Pattern10DiagGrossSell,@Pattern10DiagSalesTax,@Pattern10DiagNetSell,@StdUse,@Pattern1Use,@Pattern2Use,@Pattern3Use,@Pattern4Use,@Pattern5Use,@Pattern6Use,@Pattern7Use,@Pattern8Use,@Pattern9Use,@Pattern10Use,@DiagUse,@Pattern1DiagUse,@Pattern2DiagUse,@Pattern3DiagUse,@Pattern4DiagUse,@Pattern5DiagUse,@Pattern6DiagUse,@Pattern7DiagUse,@Pattern8DiagUse,@Pattern9DiagUse,@Pattern10DiagUse,@SelectedCost)";
							// SqlClient matches parameters to placeholders by name, not position,
							// so the order of these calls does not change the statement. Each
							// placeholder in the VALUES list still needs exactly one call here, or
							// the server reports an undeclared variable.
							SqlHelper.AddWithValue(cmd, "@ProjectID", this.ProjectID);
							SqlHelper.AddWithValue(cmd, "@OptionCategoryID", this.OptionCategoryID);
							SqlHelper.AddWithValue(cmd, "@ZENLAVOProductID", this.ZENLAVOProductID);
							// Text columns reuse the type, size constant and EvalSqlString call
							// from the update blocks. A value saved first by an insert and later
							// by an update is therefore bound the same way both times.
							SqlHelper.AddWithValue(cmd, "@MillStyle", SqlDbType.VarChar, MILLSTYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MillStyle));
							SqlHelper.AddWithValue(cmd, "@PrivateStyle", SqlDbType.VarChar, PRIVATESTYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrivateStyle));
							SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Supplier));
							SqlHelper.AddWithValue(cmd, "@Group", SqlDbType.VarChar, GROUP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Group));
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
							// The dates use the short overload, matching the update blocks for the
							// same columns.
							SqlHelper.AddWithValue(cmd, "@DateRemoved", this.DateRemoved);
							SqlHelper.AddWithValue(cmd, "@DateAdded", this.DateAdded);
							SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Units));
							SqlHelper.AddWithValue(cmd, "@PrivateSupplier", SqlDbType.VarChar, PRIVATESUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrivateSupplier));
							SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Description));
							// CheckQty keeps its plain binding here as it does in the update.
							SqlHelper.AddWithValue(cmd, "@CheckQty", this.CheckQty);
							SqlHelper.AddWithValue(cmd, "@Description2", SqlDbType.VarChar, DESCRIPTION2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Description2));
							SqlHelper.AddWithValue(cmd, "@LaborPC", SqlDbType.VarChar, LABORPC_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LaborPC));
							// UnusedString keeps its Char type and literal length of 1, matching
							// the update block.
							SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, this.UnusedString));
							SqlHelper.AddWithValue(cmd, "@PrivStyleNum", SqlDbType.VarChar, PRIVSTYLENUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrivStyleNum));
							// TUType is the last column before the pattern groups. From here on
							// the parameters follow the column list group by group.
							SqlHelper.AddWithValue(cmd, "@TUType", this.TUType);
							// The pattern groups are bound in the same twelve-column order as the
							// update blocks and the column list. Adding a column means changing
							// the comparison block, both SQL lists and this list of parameters.
							SqlHelper.AddWithValue(cmd, "@Pattern1Labor", this.Pattern1Labor);
							SqlHelper.AddWithValue(cmd, "@Pattern1LaborRFMSID", this.Pattern1LaborRFMSID);
							SqlHelper.AddWithValue(cmd, "@Pattern1GP", this.Pattern1GP);
							SqlHelper.AddWithValue(cmd, "@Pattern1GrossSell", this.Pattern1GrossSell);
							SqlHelper.AddWithValue(cmd, "@Pattern1SalesTax", this.Pattern1SalesTax);
							SqlHelper.AddWithValue(cmd, "@Pattern1NetSell", this.Pattern1NetSell);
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
							SqlHelper.AddWithValue(cmd, "@Pattern5Labor", this.Pattern5Labor);
							SqlHelper.AddWithValue(cmd, "@Pattern5LaborRFMSID", this.Pattern5LaborRFMSID);
							SqlHelper.AddWithValue(cmd, "@Pattern5GP", this.Pattern5GP);
							SqlHelper.AddWithValue(cmd, "@Pattern5GrossSell", this.Pattern5GrossSell);
							SqlHelper.AddWithValue(cmd, "@Pattern5SalesTax", this.Pattern5SalesTax);
							SqlHelper.AddWithValue(cmd, "@Pattern5NetSell", this.Pattern5NetSell);
							SqlHelper.AddWithValue(cmd, "@Pattern5DiagLabor", this.Pattern5DiagLabor);
							SqlHelper.AddWithValue(cmd, "@Pattern5DiagLaborRFMSID", this.Pattern5DiagLaborRFMSID);
							SqlHelper.AddWithValue(cmd, "@Pattern5DiagGP", this.Pattern5DiagGP);
							SqlHelper.AddWithValue(cmd, "@Pattern5DiagGrossSell", this.Pattern5DiagGrossSell);
							SqlHelper.AddWithValue(cmd, "@Pattern5DiagSalesTax", this.Pattern5DiagSalesTax);
							SqlHelper.AddWithValue(cmd, "@Pattern5DiagNetSell", this.Pattern5DiagNetSell);
							SqlHelper.AddWithValue(cmd, "@Pattern6Labor", this.Pattern6Labor);
							SqlHelper.AddWithValue(cmd, "@Pattern6LaborRFMSID", this.Pattern6LaborRFMSID);
							SqlHelper.AddWithValue(cmd, "@Pattern6GP", this.Pattern6GP);
							SqlHelper.AddWithValue(cmd, "@Pattern6GrossSell", this.Pattern6GrossSell);
							SqlHelper.AddWithValue(cmd, "@Pattern6SalesTax", this.Pattern6SalesTax);
							SqlHelper.AddWithValue(cmd, "@Pattern6NetSell", this.Pattern6NetSell);
							SqlHelper.AddWithValue(cmd, "@Pattern6DiagLabor", this.Pattern6DiagLabor);
							SqlHelper.AddWithValue(cmd, "@Pattern6DiagLaborRFMSID", this.Pattern6DiagLaborRFMSID);
							SqlHelper.AddWithValue(cmd, "@Pattern6DiagGP", this.Pattern6DiagGP);
							SqlHelper.AddWithValue(cmd, "@Pattern6DiagGrossSell", this.Pattern6DiagGrossSell);
							SqlHelper.AddWithValue(cmd, "@Pattern6DiagSalesTax", this.Pattern6DiagSalesTax);
							SqlHelper.AddWithValue(cmd, "@Pattern6DiagNetSell", this.Pattern6DiagNetSell);
							SqlHelper.AddWithValue(cmd, "@Pattern7Labor", this.Pattern7Labor);
							SqlHelper.AddWithValue(cmd, "@Pattern7LaborRFMSID", this.Pattern7LaborRFMSID);
							SqlHelper.AddWithValue(cmd, "@Pattern7GP", this.Pattern7GP);
							SqlHelper.AddWithValue(cmd, "@Pattern7GrossSell", this.Pattern7GrossSell);
							SqlHelper.AddWithValue(cmd, "@Pattern7SalesTax", this.Pattern7SalesTax);
							SqlHelper.AddWithValue(cmd, "@Pattern7NetSell", this.Pattern7NetSell);
							SqlHelper.AddWithValue(cmd, "@Pattern7DiagLabor", this.Pattern7DiagLabor);
							SqlHelper.AddWithValue(cmd, "@Pattern7DiagLaborRFMSID", this.Pattern7DiagLaborRFMSID);
							SqlHelper.AddWithValue(cmd, "@Pattern7DiagGP", this.Pattern7DiagGP);
							SqlHelper.AddWithValue(cmd, "@Pattern7DiagGrossSell", this.Pattern7DiagGrossSell);
							SqlHelper.AddWithValue(cmd, "@Pattern7DiagSalesTax", this.Pattern7DiagSalesTax);
							SqlHelper.AddWithValue(cmd, "@Pattern7DiagNetSell", this.Pattern7DiagNetSell);
							SqlHelper.AddWithValue(cmd, "@Pattern8Labor", this.Pattern8Labor);
							SqlHelper.AddWithValue(cmd, "@Pattern8LaborRFMSID", this.Pattern8LaborRFMSID);
							SqlHelper.AddWithValue(cmd, "@Pattern8GP", this.Pattern8GP);
							SqlHelper.AddWithValue(cmd, "@Pattern8GrossSell", this.Pattern8GrossSell);
							SqlHelper.AddWithValue(cmd, "@Pattern8SalesTax", this.Pattern8SalesTax);
							SqlHelper.AddWithValue(cmd, "@Pattern8NetSell", this.Pattern8NetSell);
							SqlHelper.AddWithValue(cmd, "@Pattern8DiagLabor", this.Pattern8DiagLabor);
							SqlHelper.AddWithValue(cmd, "@Pattern8DiagLaborRFMSID", this.Pattern8DiagLaborRFMSID);
							SqlHelper.AddWithValue(cmd, "@Pattern8DiagGP", this.Pattern8DiagGP);
							SqlHelper.AddWithValue(cmd, "@Pattern8DiagGrossSell", this.Pattern8DiagGrossSell);
							SqlHelper.AddWithValue(cmd, "@Pattern8DiagSalesTax", this.Pattern8DiagSalesTax);
							SqlHelper.AddWithValue(cmd, "@Pattern8DiagNetSell", this.Pattern8DiagNetSell);
							SqlHelper.AddWithValue(cmd, "@Pattern9Labor", this.Pattern9Labor);
							SqlHelper.AddWithValue(cmd, "@Pattern9LaborRFMSID", this.Pattern9LaborRFMSID);
							SqlHelper.AddWithValue(cmd, "@Pattern9GP", this.Pattern9GP);
							SqlHelper.AddWithValue(cmd, "@Pattern9GrossSell", this.Pattern9GrossSell);
							SqlHelper.AddWithValue(cmd, "@Pattern9SalesTax", this.Pattern9SalesTax);
							SqlHelper.AddWithValue(cmd, "@Pattern9NetSell", this.Pattern9NetSell);
							SqlHelper.AddWithValue(cmd, "@Pattern9DiagLabor", this.Pattern9DiagLabor);
							SqlHelper.AddWithValue(cmd, "@Pattern9DiagLaborRFMSID", this.Pattern9DiagLaborRFMSID);
							SqlHelper.AddWithValue(cmd, "@Pattern9DiagGP", this.Pattern9DiagGP);
							SqlHelper.AddWithValue(cmd, "@Pattern9DiagGrossSell", this.Pattern9DiagGrossSell);
							SqlHelper.AddWithValue(cmd, "@Pattern9DiagSalesTax", this.Pattern9DiagSalesTax);
							SqlHelper.AddWithValue(cmd, "@Pattern9DiagNetSell", this.Pattern9DiagNetSell);
							SqlHelper.AddWithValue(cmd, "@Pattern10Labor", this.Pattern10Labor);
							SqlHelper.AddWithValue(cmd, "@Pattern10LaborRFMSID", this.Pattern10LaborRFMSID);
							SqlHelper.AddWithValue(cmd, "@Pattern10GP", this.Pattern10GP);
							SqlHelper.AddWithValue(cmd, "@Pattern10GrossSell", this.Pattern10GrossSell);
							SqlHelper.AddWithValue(cmd, "@Pattern10SalesTax", this.Pattern10SalesTax);
							SqlHelper.AddWithValue(cmd, "@Pattern10NetSell", this.Pattern10NetSell);
							SqlHelper.AddWithValue(cmd, "@Pattern10DiagLabor", this.Pattern10DiagLabor);
							SqlHelper.AddWithValue(cmd, "@Pattern10DiagLaborRFMSID", this.Pattern10DiagLaborRFMSID);
							SqlHelper.AddWithValue(cmd, "@Pattern10DiagGP", this.Pattern10DiagGP);
							SqlHelper.AddWithValue(cmd, "@Pattern10DiagGrossSell", this.Pattern10DiagGrossSell);
							SqlHelper.AddWithValue(cmd, "@Pattern10DiagSalesTax", this.Pattern10DiagSalesTax);
							SqlHelper.AddWithValue(cmd, "@Pattern10DiagNetSell", this.Pattern10DiagNetSell);
							// The Use and DiagUse parameters match the last run of placeholders in
							// the VALUES list, in the same order as the update blocks.
							SqlHelper.AddWithValue(cmd, "@StdUse", this.StdUse);
							SqlHelper.AddWithValue(cmd, "@Pattern1Use", this.Pattern1Use);
							SqlHelper.AddWithValue(cmd, "@Pattern2Use", this.Pattern2Use);
							SqlHelper.AddWithValue(cmd, "@Pattern3Use", this.Pattern3Use);
							SqlHelper.AddWithValue(cmd, "@Pattern4Use", this.Pattern4Use);
							SqlHelper.AddWithValue(cmd, "@Pattern5Use", this.Pattern5Use);
							SqlHelper.AddWithValue(cmd, "@Pattern6Use", this.Pattern6Use);
							SqlHelper.AddWithValue(cmd, "@Pattern7Use", this.Pattern7Use);
							SqlHelper.AddWithValue(cmd, "@Pattern8Use", this.Pattern8Use);
							SqlHelper.AddWithValue(cmd, "@Pattern9Use", this.Pattern9Use);
							SqlHelper.AddWithValue(cmd, "@Pattern10Use", this.Pattern10Use);
							SqlHelper.AddWithValue(cmd, "@DiagUse", this.DiagUse);
							SqlHelper.AddWithValue(cmd, "@Pattern1DiagUse", this.Pattern1DiagUse);
							SqlHelper.AddWithValue(cmd, "@Pattern2DiagUse", this.Pattern2DiagUse);
							SqlHelper.AddWithValue(cmd, "@Pattern3DiagUse", this.Pattern3DiagUse);
							SqlHelper.AddWithValue(cmd, "@Pattern4DiagUse", this.Pattern4DiagUse);
							SqlHelper.AddWithValue(cmd, "@Pattern5DiagUse", this.Pattern5DiagUse);
							SqlHelper.AddWithValue(cmd, "@Pattern6DiagUse", this.Pattern6DiagUse);
							SqlHelper.AddWithValue(cmd, "@Pattern7DiagUse", this.Pattern7DiagUse);
							SqlHelper.AddWithValue(cmd, "@Pattern8DiagUse", this.Pattern8DiagUse);
							SqlHelper.AddWithValue(cmd, "@Pattern9DiagUse", this.Pattern9DiagUse);
							SqlHelper.AddWithValue(cmd, "@Pattern10DiagUse", this.Pattern10DiagUse);
							// SelectedCost closes both the column list and the parameter list. A
							// column added after it must go in all four places the update and
							// insert code name it.
							SqlHelper.AddWithValue(cmd, "@SelectedCost", this.SelectedCost);

							// The helper returns the new row's identity in result.Identity, and
							// Save reads it only when the result is not an error.
							SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);

							// The result uses the same "Save" key as the update path, so callers
							// read the outcome the same way for both operations.
							response.AddResult("Save", result);
							if (!result.IsError)
							{
								// The key is stored before Refresh is called, so anything Refresh
								// reads from OptionSpecID already sees the new row's identity
								// instead of the value the object had before the insert.
								this.OptionSpecID = result.Identity;
								this.Refresh();
							}
							// As on the update path, PostSave runs whether the insert succeeded or
							// failed, but not when an error in the response stopped the save
							// before the INSERT was built.
							this.PostSave(response, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Logged first, so the exception is recorded even if building the response below
				// fails.
				LOG.Error(ex);
				// If the failure came before either branch created a response, one is built here,
				// and ExistsInDatabase is read again at this point to choose Update or Insert. A
				// response that already exists keeps the operation it was created with, and the
				// exception is added to it.
				if (response == null) response = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				// The exception goes under the same "Save" key that the SQL results use. If it
				// came from Refresh or PostSave, the SQL result added earlier is still in the
				// response alongside it.
				response.AddResult("Save", ex);
			}
			// Each path reaches this return with a response assigned: one of the two branches or
			// the catch block creates it.
			return response;
		}
		#endregion
	}
}
