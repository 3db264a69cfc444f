/*
 * Maps one row of the dbo.JESettings table onto an object that can be loaded, edited, saved and
 * deleted, and keeps two copies of every column value so it knows what has changed. Each private
 * underscore field holds the value last loaded, and the matching public property holds the value
 * callers edit; the constructors, Init and Refresh set both, while Merge and outside callers set
 * only the property. Save compares the two copies: when SeqNum is non-zero it sends an UPDATE of
 * just the differing columns, and when it is zero it sends an INSERT of every editable column,
 * then calls Refresh so both copies match the stored row again. Every read goes through
 * BASE_QUERY, whose column order must stay in step with the fixed ordinals Init reads by.
 */
using NLog;

using Zenlavo.Model.Validation;
using Zenlavo.Utility;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.Model.Common
{
	/******************************************************************************
	 * Data access object used for JESettings
	 ******************************************************************************/
	public class JESettings : AbstractModel
	{
		// Cached values as loaded from the database
		private int _seqNum;
		/// <summary>
		/// Each underscore field from here on is the baseline for the property of the same name.
		/// Save treats a column as changed when the property no longer equals this field, and
		/// ResetFromCached copies these fields back over the properties. Only the constructors,
		/// Init and Delete assign them, so edits made through the properties stay pending until a
		/// successful Save is followed by Refresh, which reloads the row through Init.
		/// </summary>
		private double _dFLTRATES1;
		/// <summary>
		/// The three DFLTRATES baselines are doubles read with GetDouble from ordinals 1 to 3, so
		/// the matching columns must hold SQL float values that are never NULL.
		/// </summary>
		private double _dFLTRATES2;
		private double _dFLTRATES3;
		/// <summary>
		/// The bool baselines starting here come from byte columns. Init reads each with GetByte
		/// and converts it to bool, while Save hands the bool property to the parameter helper, so
		/// the same value crosses two different representations on its way in and out.
		/// </summary>
		private bool _sHOWGRSPR;
		private bool _cSTMSG2WOMSG;
		private bool _lINNOTS2OENOTS;
		private bool _lINENOTS2WONOTS;
		private bool _aUTOUPDATEACTUAL;
		private bool _aCTUALONLY;
		private bool _aUTORECALC;
		private bool _lINEENTONEST;
		/// <summary>
		/// The four REQUIRE flags follow the same byte-to-bool path as the flags above, at ordinals
		/// 12 to 15 of the select list.
		/// </summary>
		private bool _rEQUIRECUSTOMERINCUSTOMERFILE;
		private bool _rEQUIREPROJECTINCUSTOMERFILE;
		private bool _rEQUIREOVERAGEINCUSTOMERFILE;
		private bool _rEQUIREAREAINAREAFILE;
		private bool _uSECITRIXGRAPHICS;
		/// <summary>
		/// These seven string baselines come from fixed-length text columns. Save sends them as
		/// Char parameters sized 20, 10, 10, 25, 25, 25 and 25 in declaration order, and Init
		/// passes each through EvalStringIgnoreTab before storing it, so the baseline is the
		/// processed text and not the raw column value.
		/// </summary>
		private string _eSTIMATENAME;
		private string _mODELLABEL;
		private string _jOBNUMBERLABEL;
		private string _uSERDEFINABLEHEADERLABEL1;
		private string _uSERDEFINABLEHEADERLABEL2;
		private string _uSERDEFINABLELINELABEL1;
		private string _uSERDEFINABLELINELABEL2;
		/// <summary>
		/// The reserved real baselines are declared in the order 1, 12, 13, 14, 15, then 6 to 10.
		/// BASE_QUERY, Init's ordinals 24 to 33, the SET fragments and the INSERT column list all
		/// use this same order, so a column added or moved here has to be placed the same way in
		/// each of them.
		/// </summary>
		private double _rESERVEDREAL1;
		private double _rESERVEDREAL12;
		private double _rESERVEDREAL13;
		private double _rESERVEDREAL14;
		private double _rESERVEDREAL15;
		private double _rESERVEDREAL6;
		private double _rESERVEDREAL7;
		private double _rESERVEDREAL8;
		private double _rESERVEDREAL9;
		private double _rESERVEDREAL10;
		/// <summary>
		/// The reserved int baselines are read with GetInt32 from ordinals 34 to 43, so each column
		/// must hold a 32-bit integer that is not NULL.
		/// </summary>
		private int _rESERVEDLONG1;
		private int _rESERVEDLONG2;
		private int _rESERVEDLONG3;
		private int _rESERVEDLONG4;
		private int _rESERVEDLONG5;
		private int _rESERVEDLONG6;
		private int _rESERVEDLONG7;
		private int _rESERVEDLONG8;
		private int _rESERVEDLONG9;
		private int _rESERVEDLONG10;
		/// <summary>
		/// The reserved bool baselines are read as bytes from ordinals 44 to 53 and converted the
		/// same way as the named flags above.
		/// </summary>
		private bool _rESERVEDBYTE1;
		private bool _rESERVEDBYTE2;
		private bool _rESERVEDBYTE3;
		private bool _rESERVEDBYTE4;
		private bool _rESERVEDBYTE5;
		private bool _rESERVEDBYTE6;
		private bool _rESERVEDBYTE7;
		private bool _rESERVEDBYTE8;
		private bool _rESERVEDBYTE9;
		private bool _rESERVEDBYTE10;
		/// <summary>
		/// The thirty reserved string baselines fall into three size groups when Save sends them:
		/// those numbered 20 to 29 as Char(20), 30 to 39 as Char(30), and 50 to 59 as Char(50).
		/// Init reads them from ordinals 54 to 83.
		/// </summary>
		private string _rESERVEDSTRING20;
		private string _rESERVEDSTRING21;
		private string _rESERVEDSTRING22;
		private string _rESERVEDSTRING23;
		private string _rESERVEDSTRING24;
		private string _rESERVEDSTRING25;
		private string _rESERVEDSTRING26;
		private string _rESERVEDSTRING27;
		private string _rESERVEDSTRING28;
		private string _rESERVEDSTRING29;
		private string _rESERVEDSTRING30;
		private string _rESERVEDSTRING31;
		private string _rESERVEDSTRING32;
		private string _rESERVEDSTRING33;
		private string _rESERVEDSTRING34;
		private string _rESERVEDSTRING35;
		private string _rESERVEDSTRING36;
		private string _rESERVEDSTRING37;
		private string _rESERVEDSTRING38;
		private string _rESERVEDSTRING39;
		private string _rESERVEDSTRING50;
		private string _rESERVEDSTRING51;
		private string _rESERVEDSTRING52;
		private string _rESERVEDSTRING53;
		private string _rESERVEDSTRING54;
		private string _rESERVEDSTRING55;
		private string _rESERVEDSTRING56;
		private string _rESERVEDSTRING57;
		private string _rESERVEDSTRING58;
		private string _rESERVEDSTRING59;
		/// <summary>
		/// The audit baselines come from the last four columns of the select list. Neither Save
		/// statement writes these columns, so after an insert or update the values here change only
		/// when Refresh reads back what the database now holds.
		/// </summary>
		private string _insertedBy;
		/// <summary>
		/// The two audit dates are nullable because Init reads them through GetNullableDate, and a
		/// null LastChangedDateTime makes Save's UPDATE match the row with IS NULL instead of with
		/// a parameter.
		/// </summary>
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		/******************************************************************************
		 * Constructor for the class without source.
		 ******************************************************************************/
		public JESettings()
			: base()
		{
			// Setting each property and its baseline to the same default means a fresh instance
			// has no pending differences. SeqNum 0 makes ExistsInDatabase false, so the first Save
			// of an instance built this way takes the INSERT branch and receives its key from the
			// database.
			this._seqNum = this.SeqNum = 0;
			// Numeric defaults are zero in both copies. A caller who sets DFLTRATES1 to 2.5 on a
			// new instance changes only the property; on insert that does not matter, because the
			// INSERT sends every property regardless of baselines.
			this._dFLTRATES1 = this.DFLTRATES1 = 0;
			this._dFLTRATES2 = this.DFLTRATES2 = 0;
			this._dFLTRATES3 = this.DFLTRATES3 = 0;
			// Flags start false in both copies, which is also what they are set to when sent on
			// insert if the caller leaves them alone.
			this._sHOWGRSPR = this.SHOWGRSPR = false;
			this._cSTMSG2WOMSG = this.CSTMSG2WOMSG = false;
			this._lINNOTS2OENOTS = this.LINNOTS2OENOTS = false;
			this._lINENOTS2WONOTS = this.LINENOTS2WONOTS = false;
			this._aUTOUPDATEACTUAL = this.AUTOUPDATEACTUAL = false;
			this._aCTUALONLY = this.ACTUALONLY = false;
			this._aUTORECALC = this.AUTORECALC = false;
			this._lINEENTONEST = this.LINEENTONEST = false;
			this._rEQUIRECUSTOMERINCUSTOMERFILE = this.REQUIRECUSTOMERINCUSTOMERFILE = false;
			this._rEQUIREPROJECTINCUSTOMERFILE = this.REQUIREPROJECTINCUSTOMERFILE = false;
			this._rEQUIREOVERAGEINCUSTOMERFILE = this.REQUIREOVERAGEINCUSTOMERFILE = false;
			this._rEQUIREAREAINAREAFILE = this.REQUIREAREAINAREAFILE = false;
			this._uSECITRIXGRAPHICS = this.USECITRIXGRAPHICS = false;
			// Strings start as String.Empty rather than null, so an untouched property compares
			// equal to its baseline under string !=. If a caller later sets one to null, null and
			// empty count as different and the column becomes a pending change.
			this._eSTIMATENAME = this.ESTIMATENAME = String.Empty;
			this._mODELLABEL = this.MODELLABEL = String.Empty;
			this._jOBNUMBERLABEL = this.JOBNUMBERLABEL = String.Empty;
			this._uSERDEFINABLEHEADERLABEL1 = this.USERDEFINABLEHEADERLABEL1 = String.Empty;
			this._uSERDEFINABLEHEADERLABEL2 = this.USERDEFINABLEHEADERLABEL2 = String.Empty;
			this._uSERDEFINABLELINELABEL1 = this.USERDEFINABLELINELABEL1 = String.Empty;
			this._uSERDEFINABLELINELABEL2 = this.USERDEFINABLELINELABEL2 = String.Empty;
			// The reserved reals start at zero in both copies, like the named rates above.
			this._rESERVEDREAL1 = this.RESERVEDREAL1 = 0;
			this._rESERVEDREAL12 = this.RESERVEDREAL12 = 0;
			this._rESERVEDREAL13 = this.RESERVEDREAL13 = 0;
			this._rESERVEDREAL14 = this.RESERVEDREAL14 = 0;
			this._rESERVEDREAL15 = this.RESERVEDREAL15 = 0;
			this._rESERVEDREAL6 = this.RESERVEDREAL6 = 0;
			this._rESERVEDREAL7 = this.RESERVEDREAL7 = 0;
			this._rESERVEDREAL8 = this.RESERVEDREAL8 = 0;
			this._rESERVEDREAL9 = this.RESERVEDREAL9 = 0;
			this._rESERVEDREAL10 = this.RESERVEDREAL10 = 0;
			// The reserved ints start at zero in both copies.
			this._rESERVEDLONG1 = this.RESERVEDLONG1 = 0;
			this._rESERVEDLONG2 = this.RESERVEDLONG2 = 0;
			this._rESERVEDLONG3 = this.RESERVEDLONG3 = 0;
			this._rESERVEDLONG4 = this.RESERVEDLONG4 = 0;
			this._rESERVEDLONG5 = this.RESERVEDLONG5 = 0;
			this._rESERVEDLONG6 = this.RESERVEDLONG6 = 0;
			this._rESERVEDLONG7 = this.RESERVEDLONG7 = 0;
			this._rESERVEDLONG8 = this.RESERVEDLONG8 = 0;
			this._rESERVEDLONG9 = this.RESERVEDLONG9 = 0;
			this._rESERVEDLONG10 = this.RESERVEDLONG10 = 0;
			// The reserved flags start false in both copies.
			this._rESERVEDBYTE1 = this.RESERVEDBYTE1 = false;
			this._rESERVEDBYTE2 = this.RESERVEDBYTE2 = false;
			this._rESERVEDBYTE3 = this.RESERVEDBYTE3 = false;
			this._rESERVEDBYTE4 = this.RESERVEDBYTE4 = false;
			this._rESERVEDBYTE5 = this.RESERVEDBYTE5 = false;
			this._rESERVEDBYTE6 = this.RESERVEDBYTE6 = false;
			this._rESERVEDBYTE7 = this.RESERVEDBYTE7 = false;
			this._rESERVEDBYTE8 = this.RESERVEDBYTE8 = false;
			this._rESERVEDBYTE9 = this.RESERVEDBYTE9 = false;
			this._rESERVEDBYTE10 = this.RESERVEDBYTE10 = false;
			// All thirty reserved strings start empty, following the same null-versus-empty rule
			// as the labels above.
			this._rESERVEDSTRING20 = this.RESERVEDSTRING20 = String.Empty;
			this._rESERVEDSTRING21 = this.RESERVEDSTRING21 = String.Empty;
			this._rESERVEDSTRING22 = this.RESERVEDSTRING22 = String.Empty;
			this._rESERVEDSTRING23 = this.RESERVEDSTRING23 = String.Empty;
			this._rESERVEDSTRING24 = this.RESERVEDSTRING24 = String.Empty;
			this._rESERVEDSTRING25 = this.RESERVEDSTRING25 = String.Empty;
			this._rESERVEDSTRING26 = this.RESERVEDSTRING26 = String.Empty;
			this._rESERVEDSTRING27 = this.RESERVEDSTRING27 = String.Empty;
			this._rESERVEDSTRING28 = this.RESERVEDSTRING28 = String.Empty;
			this._rESERVEDSTRING29 = this.RESERVEDSTRING29 = String.Empty;
			this._rESERVEDSTRING30 = this.RESERVEDSTRING30 = String.Empty;
			this._rESERVEDSTRING31 = this.RESERVEDSTRING31 = String.Empty;
			this._rESERVEDSTRING32 = this.RESERVEDSTRING32 = String.Empty;
			this._rESERVEDSTRING33 = this.RESERVEDSTRING33 = String.Empty;
			this._rESERVEDSTRING34 = this.RESERVEDSTRING34 = String.Empty;
			this._rESERVEDSTRING35 = this.RESERVEDSTRING35 = String.Empty;
			this._rESERVEDSTRING36 = this.RESERVEDSTRING36 = String.Empty;
			this._rESERVEDSTRING37 = this.RESERVEDSTRING37 = String.Empty;
			this._rESERVEDSTRING38 = this.RESERVEDSTRING38 = String.Empty;
			this._rESERVEDSTRING39 = this.RESERVEDSTRING39 = String.Empty;
			this._rESERVEDSTRING50 = this.RESERVEDSTRING50 = String.Empty;
			this._rESERVEDSTRING51 = this.RESERVEDSTRING51 = String.Empty;
			this._rESERVEDSTRING52 = this.RESERVEDSTRING52 = String.Empty;
			this._rESERVEDSTRING53 = this.RESERVEDSTRING53 = String.Empty;
			this._rESERVEDSTRING54 = this.RESERVEDSTRING54 = String.Empty;
			this._rESERVEDSTRING55 = this.RESERVEDSTRING55 = String.Empty;
			this._rESERVEDSTRING56 = this.RESERVEDSTRING56 = String.Empty;
			this._rESERVEDSTRING57 = this.RESERVEDSTRING57 = String.Empty;
			this._rESERVEDSTRING58 = this.RESERVEDSTRING58 = String.Empty;
			this._rESERVEDSTRING59 = this.RESERVEDSTRING59 = String.Empty;
			// Audit values start empty or null; on a fresh instance they stay that way until the
			// first successful Save calls Refresh and copies in what the row holds.
			this._insertedBy = this.InsertedBy = String.Empty;
			// A null LastChangedDateTime is the state the UPDATE path tests with IS NULL, so an
			// instance that was never loaded and somehow reaches the UPDATE branch with a non-zero
			// key matches only a row whose LastChangedDateTime is also NULL.
			this._insertedDateTime = this.InsertedDateTime = null;
			this._lastChangedBy = this.LastChangedBy = String.Empty;
			this._lastChangedDateTime = this.LastChangedDateTime = null;
			// AddOnInit receives true only here. The other two constructors chain to this one
			// through this(), so a loaded instance, or one copied from a non-null source, sees
			// AddOnInit(true) first and AddOnInit(false) after its values are filled in.
			AddOnInit(true);
		}

		/******************************************************************************
		 * Copy constructor
		 ******************************************************************************/
		public JESettings(JESettings jesettings, bool clearPrimaryKey = true)
			: this()
		{
			// By this point this() has already set every default. A null source therefore gives
			// the same result as the parameterless constructor, and the later AddOnInit(false)
			// call is skipped.
			if (jesettings != null)
			{
				// With clearPrimaryKey at its default of true, SeqNum stays 0, so Save on the copy
				// inserts a new row that carries the copied values. Passing false keeps the
				// source's key, and Save then updates the source's own row, subject to the
				// LastChangedDateTime check.
				if (!clearPrimaryKey)
				{
					// The key is written to both copies so that ExistsInDatabase and
					// ResetFromCached agree on it straight away.
					this._seqNum = this.SeqNum = jesettings.SeqNum;
				}
				// Values are taken from the source's properties, not its baselines, and written
				// into both copies here, so any unsaved edit in the source becomes this copy's
				// baseline. For example, a source loaded with DFLTRATES1 1 and edited to 2 gives a
				// copy whose DFLTRATES1 and _dFLTRATES1 are both 2, and an UPDATE made through a
				// key-keeping copy will not send that column.
				this._dFLTRATES1 = this.DFLTRATES1 = jesettings.DFLTRATES1;
				this._dFLTRATES2 = this.DFLTRATES2 = jesettings.DFLTRATES2;
				this._dFLTRATES3 = this.DFLTRATES3 = jesettings.DFLTRATES3;
				// Flags are copied as bools, so the byte-to-bool conversion Init performed on the
				// source is not repeated.
				this._sHOWGRSPR = this.SHOWGRSPR = jesettings.SHOWGRSPR;
				this._cSTMSG2WOMSG = this.CSTMSG2WOMSG = jesettings.CSTMSG2WOMSG;
				this._lINNOTS2OENOTS = this.LINNOTS2OENOTS = jesettings.LINNOTS2OENOTS;
				this._lINENOTS2WONOTS = this.LINENOTS2WONOTS = jesettings.LINENOTS2WONOTS;
				this._aUTOUPDATEACTUAL = this.AUTOUPDATEACTUAL = jesettings.AUTOUPDATEACTUAL;
				this._aCTUALONLY = this.ACTUALONLY = jesettings.ACTUALONLY;
				this._aUTORECALC = this.AUTORECALC = jesettings.AUTORECALC;
				this._lINEENTONEST = this.LINEENTONEST = jesettings.LINEENTONEST;
				this._rEQUIRECUSTOMERINCUSTOMERFILE = this.REQUIRECUSTOMERINCUSTOMERFILE = jesettings.REQUIRECUSTOMERINCUSTOMERFILE;
				this._rEQUIREPROJECTINCUSTOMERFILE = this.REQUIREPROJECTINCUSTOMERFILE = jesettings.REQUIREPROJECTINCUSTOMERFILE;
				this._rEQUIREOVERAGEINCUSTOMERFILE = this.REQUIREOVERAGEINCUSTOMERFILE = jesettings.REQUIREOVERAGEINCUSTOMERFILE;
				this._rEQUIREAREAINAREAFILE = this.REQUIREAREAINAREAFILE = jesettings.REQUIREAREAINAREAFILE;
				this._uSECITRIXGRAPHICS = this.USECITRIXGRAPHICS = jesettings.USECITRIXGRAPHICS;
				// The label strings are copied as references. Strings are immutable in .NET, so
				// later edits to either instance cannot affect the other.
				this._eSTIMATENAME = this.ESTIMATENAME = jesettings.ESTIMATENAME;
				this._mODELLABEL = this.MODELLABEL = jesettings.MODELLABEL;
				this._jOBNUMBERLABEL = this.JOBNUMBERLABEL = jesettings.JOBNUMBERLABEL;
				this._uSERDEFINABLEHEADERLABEL1 = this.USERDEFINABLEHEADERLABEL1 = jesettings.USERDEFINABLEHEADERLABEL1;
				this._uSERDEFINABLEHEADERLABEL2 = this.USERDEFINABLEHEADERLABEL2 = jesettings.USERDEFINABLEHEADERLABEL2;
				this._uSERDEFINABLELINELABEL1 = this.USERDEFINABLELINELABEL1 = jesettings.USERDEFINABLELINELABEL1;
				this._uSERDEFINABLELINELABEL2 = this.USERDEFINABLELINELABEL2 = jesettings.USERDEFINABLELINELABEL2;
				// The reserved reals are copied in the same out-of-sequence order used everywhere
				// else in the class; the order has no effect here, because each assignment names
				// its own field.
				this._rESERVEDREAL1 = this.RESERVEDREAL1 = jesettings.RESERVEDREAL1;
				this._rESERVEDREAL12 = this.RESERVEDREAL12 = jesettings.RESERVEDREAL12;
				this._rESERVEDREAL13 = this.RESERVEDREAL13 = jesettings.RESERVEDREAL13;
				this._rESERVEDREAL14 = this.RESERVEDREAL14 = jesettings.RESERVEDREAL14;
				this._rESERVEDREAL15 = this.RESERVEDREAL15 = jesettings.RESERVEDREAL15;
				this._rESERVEDREAL6 = this.RESERVEDREAL6 = jesettings.RESERVEDREAL6;
				this._rESERVEDREAL7 = this.RESERVEDREAL7 = jesettings.RESERVEDREAL7;
				this._rESERVEDREAL8 = this.RESERVEDREAL8 = jesettings.RESERVEDREAL8;
				this._rESERVEDREAL9 = this.RESERVEDREAL9 = jesettings.RESERVEDREAL9;
				this._rESERVEDREAL10 = this.RESERVEDREAL10 = jesettings.RESERVEDREAL10;
				// The reserved ints, flags and strings below follow the same rule as above: the
				// source's current property value becomes both this copy's property and its
				// baseline.
				this._rESERVEDLONG1 = this.RESERVEDLONG1 = jesettings.RESERVEDLONG1;
				this._rESERVEDLONG2 = this.RESERVEDLONG2 = jesettings.RESERVEDLONG2;
				this._rESERVEDLONG3 = this.RESERVEDLONG3 = jesettings.RESERVEDLONG3;
				this._rESERVEDLONG4 = this.RESERVEDLONG4 = jesettings.RESERVEDLONG4;
				this._rESERVEDLONG5 = this.RESERVEDLONG5 = jesettings.RESERVEDLONG5;
				this._rESERVEDLONG6 = this.RESERVEDLONG6 = jesettings.RESERVEDLONG6;
				this._rESERVEDLONG7 = this.RESERVEDLONG7 = jesettings.RESERVEDLONG7;
				this._rESERVEDLONG8 = this.RESERVEDLONG8 = jesettings.RESERVEDLONG8;
				this._rESERVEDLONG9 = this.RESERVEDLONG9 = jesettings.RESERVEDLONG9;
				this._rESERVEDLONG10 = this.RESERVEDLONG10 = jesettings.RESERVEDLONG10;
				this._rESERVEDBYTE1 = this.RESERVEDBYTE1 = jesettings.RESERVEDBYTE1;
				this._rESERVEDBYTE2 = this.RESERVEDBYTE2 = jesettings.RESERVEDBYTE2;
				this._rESERVEDBYTE3 = this.RESERVEDBYTE3 = jesettings.RESERVEDBYTE3;
				this._rESERVEDBYTE4 = this.RESERVEDBYTE4 = jesettings.RESERVEDBYTE4;
				this._rESERVEDBYTE5 = this.RESERVEDBYTE5 = jesettings.RESERVEDBYTE5;
				this._rESERVEDBYTE6 = this.RESERVEDBYTE6 = jesettings.RESERVEDBYTE6;
				this._rESERVEDBYTE7 = this.RESERVEDBYTE7 = jesettings.RESERVEDBYTE7;
				this._rESERVEDBYTE8 = this.RESERVEDBYTE8 = jesettings.RESERVEDBYTE8;
				this._rESERVEDBYTE9 = this.RESERVEDBYTE9 = jesettings.RESERVEDBYTE9;
				this._rESERVEDBYTE10 = this.RESERVEDBYTE10 = jesettings.RESERVEDBYTE10;
				// Every reserved string is copied whatever its length. Nothing limits the length
				// here; the size applies only when Save builds the Char parameter.
				this._rESERVEDSTRING20 = this.RESERVEDSTRING20 = jesettings.RESERVEDSTRING20;
				this._rESERVEDSTRING21 = this.RESERVEDSTRING21 = jesettings.RESERVEDSTRING21;
				this._rESERVEDSTRING22 = this.RESERVEDSTRING22 = jesettings.RESERVEDSTRING22;
				this._rESERVEDSTRING23 = this.RESERVEDSTRING23 = jesettings.RESERVEDSTRING23;
				this._rESERVEDSTRING24 = this.RESERVEDSTRING24 = jesettings.RESERVEDSTRING24;
				this._rESERVEDSTRING25 = this.RESERVEDSTRING25 = jesettings.RESERVEDSTRING25;
				this._rESERVEDSTRING26 = this.RESERVEDSTRING26 = jesettings.RESERVEDSTRING26;
				this._rESERVEDSTRING27 = this.RESERVEDSTRING27 = jesettings.RESERVEDSTRING27;
				this._rESERVEDSTRING28 = this.RESERVEDSTRING28 = jesettings.RESERVEDSTRING28;
				this._rESERVEDSTRING29 = this.RESERVEDSTRING29 = jesettings.RESERVEDSTRING29;
				this._rESERVEDSTRING30 = this.RESERVEDSTRING30 = jesettings.RESERVEDSTRING30;
				this._rESERVEDSTRING31 = this.RESERVEDSTRING31 = jesettings.RESERVEDSTRING31;
				this._rESERVEDSTRING32 = this.RESERVEDSTRING32 = jesettings.RESERVEDSTRING32;
				this._rESERVEDSTRING33 = this.RESERVEDSTRING33 = jesettings.RESERVEDSTRING33;
				this._rESERVEDSTRING34 = this.RESERVEDSTRING34 = jesettings.RESERVEDSTRING34;
				this._rESERVEDSTRING35 = this.RESERVEDSTRING35 = jesettings.RESERVEDSTRING35;
				this._rESERVEDSTRING36 = this.RESERVEDSTRING36 = jesettings.RESERVEDSTRING36;
				this._rESERVEDSTRING37 = this.RESERVEDSTRING37 = jesettings.RESERVEDSTRING37;
				this._rESERVEDSTRING38 = this.RESERVEDSTRING38 = jesettings.RESERVEDSTRING38;
				this._rESERVEDSTRING39 = this.RESERVEDSTRING39 = jesettings.RESERVEDSTRING39;
				this._rESERVEDSTRING50 = this.RESERVEDSTRING50 = jesettings.RESERVEDSTRING50;
				this._rESERVEDSTRING51 = this.RESERVEDSTRING51 = jesettings.RESERVEDSTRING51;
				this._rESERVEDSTRING52 = this.RESERVEDSTRING52 = jesettings.RESERVEDSTRING52;
				this._rESERVEDSTRING53 = this.RESERVEDSTRING53 = jesettings.RESERVEDSTRING53;
				this._rESERVEDSTRING54 = this.RESERVEDSTRING54 = jesettings.RESERVEDSTRING54;
				this._rESERVEDSTRING55 = this.RESERVEDSTRING55 = jesettings.RESERVEDSTRING55;
				this._rESERVEDSTRING56 = this.RESERVEDSTRING56 = jesettings.RESERVEDSTRING56;
				this._rESERVEDSTRING57 = this.RESERVEDSTRING57 = jesettings.RESERVEDSTRING57;
				this._rESERVEDSTRING58 = this.RESERVEDSTRING58 = jesettings.RESERVEDSTRING58;
				this._rESERVEDSTRING59 = this.RESERVEDSTRING59 = jesettings.RESERVEDSTRING59;
				// The audit values are copied even when the key is cleared, so an inserted copy
				// carries the source's audit data until Refresh after the INSERT replaces it with
				// what the new row holds.
				this._insertedBy = this.InsertedBy = jesettings.InsertedBy;
				// Copying LastChangedDateTime matters when the key is kept, because Save's UPDATE
				// then matches the source row only if it still carries that same timestamp.
				this._insertedDateTime = this.InsertedDateTime = jesettings.InsertedDateTime;
				this._lastChangedBy = this.LastChangedBy = jesettings.LastChangedBy;
				this._lastChangedDateTime = this.LastChangedDateTime = jesettings.LastChangedDateTime;
				// This call runs only when a source was given, and only after every field has been
				// filled in.
				AddOnInit(false);
			}
		}

		/******************************************************************************
		 * Constructor with SqlDataReaser to load instance.
		 ******************************************************************************/
		internal JESettings(SqlDataReader rs)
			: this()
		{
			// Init fills both copies from the reader's current row. The caller must already have
			// called Read, and the reader's columns must be in BASE_QUERY order; both Get
			// overloads build instances this way.
			Init(rs);
			// AddOnInit(false) runs after the values are loaded, following the AddOnInit(true)
			// call made by this().
			AddOnInit(false);
		}

		/******************************************************************************
		 * Method to initialize local properties with SqlDataReader.
		 ******************************************************************************/
		private void Init(SqlDataReader rs)
		{
			// The ordinals are fixed positions in BASE_QUERY's select list, from 0 for SeqNum
			// through 87 for LastChangedDateTime, so adding or reordering a column there shifts
			// every later ordinal. SqlDataReader's typed getters do no conversion and throw on
			// NULL, so each column read here needs both a non-null value and the exact SQL type
			// its getter expects. If one read throws, the fields assigned before it keep their new
			// values.
			this._seqNum = this.SeqNum = rs.GetInt32(0);
			// GetDouble requires a SQL float column; a real or decimal column would make it throw
			// InvalidCastException.
			this._dFLTRATES1 = this.DFLTRATES1 = rs.GetDouble(1);
			this._dFLTRATES2 = this.DFLTRATES2 = rs.GetDouble(2);
			this._dFLTRATES3 = this.DFLTRATES3 = rs.GetDouble(3);
			// Each flag column is read as a single byte, which requires a tinyint column; a bit
			// column would make GetByte throw. The byte is then converted through ConvertType,
			// with false supplied as its second argument.
			this._sHOWGRSPR = this.SHOWGRSPR = rs.GetByte(4).ConvertType<bool>(false);
			this._cSTMSG2WOMSG = this.CSTMSG2WOMSG = rs.GetByte(5).ConvertType<bool>(false);
			this._lINNOTS2OENOTS = this.LINNOTS2OENOTS = rs.GetByte(6).ConvertType<bool>(false);
			this._lINENOTS2WONOTS = this.LINENOTS2WONOTS = rs.GetByte(7).ConvertType<bool>(false);
			this._aUTOUPDATEACTUAL = this.AUTOUPDATEACTUAL = rs.GetByte(8).ConvertType<bool>(false);
			this._aCTUALONLY = this.ACTUALONLY = rs.GetByte(9).ConvertType<bool>(false);
			this._aUTORECALC = this.AUTORECALC = rs.GetByte(10).ConvertType<bool>(false);
			this._lINEENTONEST = this.LINEENTONEST = rs.GetByte(11).ConvertType<bool>(false);
			this._rEQUIRECUSTOMERINCUSTOMERFILE = this.REQUIRECUSTOMERINCUSTOMERFILE = rs.GetByte(12).ConvertType<bool>(false);
			this._rEQUIREPROJECTINCUSTOMERFILE = this.REQUIREPROJECTINCUSTOMERFILE = rs.GetByte(13).ConvertType<bool>(false);
			this._rEQUIREOVERAGEINCUSTOMERFILE = this.REQUIREOVERAGEINCUSTOMERFILE = rs.GetByte(14).ConvertType<bool>(false);
			this._rEQUIREAREAINAREAFILE = this.REQUIREAREAINAREAFILE = rs.GetByte(15).ConvertType<bool>(false);
			this._uSECITRIXGRAPHICS = this.USECITRIXGRAPHICS = rs.GetByte(16).ConvertType<bool>(false);
			// The text columns at ordinals 17 to 23 pass through EvalStringIgnoreTab before they
			// become both baseline and property, so Save later compares edits against this
			// processed text.
			this._eSTIMATENAME = this.ESTIMATENAME = rs.GetString(17).EvalStringIgnoreTab();
			this._mODELLABEL = this.MODELLABEL = rs.GetString(18).EvalStringIgnoreTab();
			this._jOBNUMBERLABEL = this.JOBNUMBERLABEL = rs.GetString(19).EvalStringIgnoreTab();
			this._uSERDEFINABLEHEADERLABEL1 = this.USERDEFINABLEHEADERLABEL1 = rs.GetString(20).EvalStringIgnoreTab();
			this._uSERDEFINABLEHEADERLABEL2 = this.USERDEFINABLEHEADERLABEL2 = rs.GetString(21).EvalStringIgnoreTab();
			this._uSERDEFINABLELINELABEL1 = this.USERDEFINABLELINELABEL1 = rs.GetString(22).EvalStringIgnoreTab();
			this._uSERDEFINABLELINELABEL2 = this.USERDEFINABLELINELABEL2 = rs.GetString(23).EvalStringIgnoreTab();
			// The reserved reals occupy ordinals 24 to 33 in the order 1, 12, 13, 14, 15, 6, 7, 8,
			// 9, 10, matching the order of BASE_QUERY.
			this._rESERVEDREAL1 = this.RESERVEDREAL1 = rs.GetDouble(24);
			this._rESERVEDREAL12 = this.RESERVEDREAL12 = rs.GetDouble(25);
			this._rESERVEDREAL13 = this.RESERVEDREAL13 = rs.GetDouble(26);
			this._rESERVEDREAL14 = this.RESERVEDREAL14 = rs.GetDouble(27);
			this._rESERVEDREAL15 = this.RESERVEDREAL15 = rs.GetDouble(28);
			this._rESERVEDREAL6 = this.RESERVEDREAL6 = rs.GetDouble(29);
			this._rESERVEDREAL7 = this.RESERVEDREAL7 = rs.GetDouble(30);
			this._rESERVEDREAL8 = this.RESERVEDREAL8 = rs.GetDouble(31);
			this._rESERVEDREAL9 = this.RESERVEDREAL9 = rs.GetDouble(32);
			this._rESERVEDREAL10 = this.RESERVEDREAL10 = rs.GetDouble(33);
			// The reserved ints occupy ordinals 34 to 43 and use GetInt32, which requires a SQL
			// int column.
			this._rESERVEDLONG1 = this.RESERVEDLONG1 = rs.GetInt32(34);
			this._rESERVEDLONG2 = this.RESERVEDLONG2 = rs.GetInt32(35);
			this._rESERVEDLONG3 = this.RESERVEDLONG3 = rs.GetInt32(36);
			this._rESERVEDLONG4 = this.RESERVEDLONG4 = rs.GetInt32(37);
			this._rESERVEDLONG5 = this.RESERVEDLONG5 = rs.GetInt32(38);
			this._rESERVEDLONG6 = this.RESERVEDLONG6 = rs.GetInt32(39);
			this._rESERVEDLONG7 = this.RESERVEDLONG7 = rs.GetInt32(40);
			this._rESERVEDLONG8 = this.RESERVEDLONG8 = rs.GetInt32(41);
			this._rESERVEDLONG9 = this.RESERVEDLONG9 = rs.GetInt32(42);
			this._rESERVEDLONG10 = this.RESERVEDLONG10 = rs.GetInt32(43);
			// The reserved flags occupy ordinals 44 to 53 and go through the same byte-to-bool
			// conversion as the named flags.
			this._rESERVEDBYTE1 = this.RESERVEDBYTE1 = rs.GetByte(44).ConvertType<bool>(false);
			this._rESERVEDBYTE2 = this.RESERVEDBYTE2 = rs.GetByte(45).ConvertType<bool>(false);
			this._rESERVEDBYTE3 = this.RESERVEDBYTE3 = rs.GetByte(46).ConvertType<bool>(false);
			this._rESERVEDBYTE4 = this.RESERVEDBYTE4 = rs.GetByte(47).ConvertType<bool>(false);
			this._rESERVEDBYTE5 = this.RESERVEDBYTE5 = rs.GetByte(48).ConvertType<bool>(false);
			this._rESERVEDBYTE6 = this.RESERVEDBYTE6 = rs.GetByte(49).ConvertType<bool>(false);
			this._rESERVEDBYTE7 = this.RESERVEDBYTE7 = rs.GetByte(50).ConvertType<bool>(false);
			this._rESERVEDBYTE8 = this.RESERVEDBYTE8 = rs.GetByte(51).ConvertType<bool>(false);
			this._rESERVEDBYTE9 = this.RESERVEDBYTE9 = rs.GetByte(52).ConvertType<bool>(false);
			this._rESERVEDBYTE10 = this.RESERVEDBYTE10 = rs.GetByte(53).ConvertType<bool>(false);
			// The reserved strings occupy ordinals 54 to 83: the twenties at 54 to 63, the
			// thirties at 64 to 73 and the fifties at 74 to 83.
			this._rESERVEDSTRING20 = this.RESERVEDSTRING20 = rs.GetString(54).EvalStringIgnoreTab();
			this._rESERVEDSTRING21 = this.RESERVEDSTRING21 = rs.GetString(55).EvalStringIgnoreTab();
			this._rESERVEDSTRING22 = this.RESERVEDSTRING22 = rs.GetString(56).EvalStringIgnoreTab();
			this._rESERVEDSTRING23 = this.RESERVEDSTRING23 = rs.GetString(57).EvalStringIgnoreTab();
			this._rESERVEDSTRING24 = this.RESERVEDSTRING24 = rs.GetString(58).EvalStringIgnoreTab();
			this._rESERVEDSTRING25 = this.RESERVEDSTRING25 = rs.GetString(59).EvalStringIgnoreTab();
			this._rESERVEDSTRING26 = this.RESERVEDSTRING26 = rs.GetString(60).EvalStringIgnoreTab();
			this._rESERVEDSTRING27 = this.RESERVEDSTRING27 = rs.GetString(61).EvalStringIgnoreTab();
			this._rESERVEDSTRING28 = this.RESERVEDSTRING28 = rs.GetString(62).EvalStringIgnoreTab();
			this._rESERVEDSTRING29 = this.RESERVEDSTRING29 = rs.GetString(63).EvalStringIgnoreTab();
			this._rESERVEDSTRING30 = this.RESERVEDSTRING30 = rs.GetString(64).EvalStringIgnoreTab();
			this._rESERVEDSTRING31 = this.RESERVEDSTRING31 = rs.GetString(65).EvalStringIgnoreTab();
			this._rESERVEDSTRING32 = this.RESERVEDSTRING32 = rs.GetString(66).EvalStringIgnoreTab();
			this._rESERVEDSTRING33 = this.RESERVEDSTRING33 = rs.GetString(67).EvalStringIgnoreTab();
			this._rESERVEDSTRING34 = this.RESERVEDSTRING34 = rs.GetString(68).EvalStringIgnoreTab();
			this._rESERVEDSTRING35 = this.RESERVEDSTRING35 = rs.GetString(69).EvalStringIgnoreTab();
			this._rESERVEDSTRING36 = this.RESERVEDSTRING36 = rs.GetString(70).EvalStringIgnoreTab();
			this._rESERVEDSTRING37 = this.RESERVEDSTRING37 = rs.GetString(71).EvalStringIgnoreTab();
			this._rESERVEDSTRING38 = this.RESERVEDSTRING38 = rs.GetString(72).EvalStringIgnoreTab();
			this._rESERVEDSTRING39 = this.RESERVEDSTRING39 = rs.GetString(73).EvalStringIgnoreTab();
			this._rESERVEDSTRING50 = this.RESERVEDSTRING50 = rs.GetString(74).EvalStringIgnoreTab();
			this._rESERVEDSTRING51 = this.RESERVEDSTRING51 = rs.GetString(75).EvalStringIgnoreTab();
			this._rESERVEDSTRING52 = this.RESERVEDSTRING52 = rs.GetString(76).EvalStringIgnoreTab();
			this._rESERVEDSTRING53 = this.RESERVEDSTRING53 = rs.GetString(77).EvalStringIgnoreTab();
			this._rESERVEDSTRING54 = this.RESERVEDSTRING54 = rs.GetString(78).EvalStringIgnoreTab();
			this._rESERVEDSTRING55 = this.RESERVEDSTRING55 = rs.GetString(79).EvalStringIgnoreTab();
			this._rESERVEDSTRING56 = this.RESERVEDSTRING56 = rs.GetString(80).EvalStringIgnoreTab();
			this._rESERVEDSTRING57 = this.RESERVEDSTRING57 = rs.GetString(81).EvalStringIgnoreTab();
			this._rESERVEDSTRING58 = this.RESERVEDSTRING58 = rs.GetString(82).EvalStringIgnoreTab();
			this._rESERVEDSTRING59 = this.RESERVEDSTRING59 = rs.GetString(83).EvalStringIgnoreTab();
			// The audit columns come last, at 84 to 87. Their names are read as strings, so
			// InsertedBy and LastChangedBy must not be NULL in the row.
			this._insertedBy = this.InsertedBy = rs.GetString(84).EvalStringIgnoreTab();
			// The dates go through GetNullableDate into DateTime? values, so a NULL stored date
			// becomes a null property and baseline here.
			this._insertedDateTime = this.InsertedDateTime = rs.GetNullableDate(85);
			this._lastChangedBy = this.LastChangedBy = rs.GetString(86).EvalStringIgnoreTab();
			this._lastChangedDateTime = this.LastChangedDateTime = rs.GetNullableDate(87);
		}

		/******************************************************************************
		 * Copies the local property values from the JESettings parameter to this instance's local values (optionally).
		 ******************************************************************************/
		public void Merge(JESettings jesettings)
		{
			// Only the properties are assigned, never the baselines, so every merged value that
			// differs from what was loaded becomes a pending change for the next Save. SeqNum is
			// left alone, so the merged values go to this instance's own row, or into a new row if
			// it has none. For example, if MODELLABEL was loaded as A and the source holds B, the
			// next UPDATE includes [MODELLABEL]=@MODELLABEL.
			if (jesettings != null)
			{
				// A null argument skips every assignment, and the instance keeps its current
				// values and pending changes.
				this.DFLTRATES1 = jesettings.DFLTRATES1;
				this.DFLTRATES2 = jesettings.DFLTRATES2;
				this.DFLTRATES3 = jesettings.DFLTRATES3;
				// Merged flags are compared as bools in Save, so merging an equal value leaves
				// that column out of the SET list.
				this.SHOWGRSPR = jesettings.SHOWGRSPR;
				this.CSTMSG2WOMSG = jesettings.CSTMSG2WOMSG;
				this.LINNOTS2OENOTS = jesettings.LINNOTS2OENOTS;
				this.LINENOTS2WONOTS = jesettings.LINENOTS2WONOTS;
				this.AUTOUPDATEACTUAL = jesettings.AUTOUPDATEACTUAL;
				this.ACTUALONLY = jesettings.ACTUALONLY;
				this.AUTORECALC = jesettings.AUTORECALC;
				this.LINEENTONEST = jesettings.LINEENTONEST;
				this.REQUIRECUSTOMERINCUSTOMERFILE = jesettings.REQUIRECUSTOMERINCUSTOMERFILE;
				this.REQUIREPROJECTINCUSTOMERFILE = jesettings.REQUIREPROJECTINCUSTOMERFILE;
				this.REQUIREOVERAGEINCUSTOMERFILE = jesettings.REQUIREOVERAGEINCUSTOMERFILE;
				this.REQUIREAREAINAREAFILE = jesettings.REQUIREAREAINAREAFILE;
				this.USECITRIXGRAPHICS = jesettings.USECITRIXGRAPHICS;
				// The label strings are assigned as they stand in the source. A value longer than
				// its Char size is still accepted here; only the parameter built in Save applies
				// the size.
				this.ESTIMATENAME = jesettings.ESTIMATENAME;
				this.MODELLABEL = jesettings.MODELLABEL;
				this.JOBNUMBERLABEL = jesettings.JOBNUMBERLABEL;
				this.USERDEFINABLEHEADERLABEL1 = jesettings.USERDEFINABLEHEADERLABEL1;
				this.USERDEFINABLEHEADERLABEL2 = jesettings.USERDEFINABLEHEADERLABEL2;
				this.USERDEFINABLELINELABEL1 = jesettings.USERDEFINABLELINELABEL1;
				this.USERDEFINABLELINELABEL2 = jesettings.USERDEFINABLELINELABEL2;
				// The reserved reals, ints, flags and strings are merged the same way: each value
				// that differs from this instance's baseline becomes one SET fragment in the next
				// UPDATE.
				this.RESERVEDREAL1 = jesettings.RESERVEDREAL1;
				this.RESERVEDREAL12 = jesettings.RESERVEDREAL12;
				this.RESERVEDREAL13 = jesettings.RESERVEDREAL13;
				this.RESERVEDREAL14 = jesettings.RESERVEDREAL14;
				this.RESERVEDREAL15 = jesettings.RESERVEDREAL15;
				this.RESERVEDREAL6 = jesettings.RESERVEDREAL6;
				this.RESERVEDREAL7 = jesettings.RESERVEDREAL7;
				this.RESERVEDREAL8 = jesettings.RESERVEDREAL8;
				this.RESERVEDREAL9 = jesettings.RESERVEDREAL9;
				this.RESERVEDREAL10 = jesettings.RESERVEDREAL10;
				this.RESERVEDLONG1 = jesettings.RESERVEDLONG1;
				this.RESERVEDLONG2 = jesettings.RESERVEDLONG2;
				this.RESERVEDLONG3 = jesettings.RESERVEDLONG3;
				this.RESERVEDLONG4 = jesettings.RESERVEDLONG4;
				this.RESERVEDLONG5 = jesettings.RESERVEDLONG5;
				this.RESERVEDLONG6 = jesettings.RESERVEDLONG6;
				this.RESERVEDLONG7 = jesettings.RESERVEDLONG7;
				this.RESERVEDLONG8 = jesettings.RESERVEDLONG8;
				this.RESERVEDLONG9 = jesettings.RESERVEDLONG9;
				this.RESERVEDLONG10 = jesettings.RESERVEDLONG10;
				this.RESERVEDBYTE1 = jesettings.RESERVEDBYTE1;
				this.RESERVEDBYTE2 = jesettings.RESERVEDBYTE2;
				this.RESERVEDBYTE3 = jesettings.RESERVEDBYTE3;
				this.RESERVEDBYTE4 = jesettings.RESERVEDBYTE4;
				this.RESERVEDBYTE5 = jesettings.RESERVEDBYTE5;
				this.RESERVEDBYTE6 = jesettings.RESERVEDBYTE6;
				this.RESERVEDBYTE7 = jesettings.RESERVEDBYTE7;
				this.RESERVEDBYTE8 = jesettings.RESERVEDBYTE8;
				this.RESERVEDBYTE9 = jesettings.RESERVEDBYTE9;
				this.RESERVEDBYTE10 = jesettings.RESERVEDBYTE10;
				// All thirty reserved strings are overwritten, including empty ones, so merging
				// from a fresh instance turns any non-empty stored text into a pending change to
				// empty.
				this.RESERVEDSTRING20 = jesettings.RESERVEDSTRING20;
				this.RESERVEDSTRING21 = jesettings.RESERVEDSTRING21;
				this.RESERVEDSTRING22 = jesettings.RESERVEDSTRING22;
				this.RESERVEDSTRING23 = jesettings.RESERVEDSTRING23;
				this.RESERVEDSTRING24 = jesettings.RESERVEDSTRING24;
				this.RESERVEDSTRING25 = jesettings.RESERVEDSTRING25;
				this.RESERVEDSTRING26 = jesettings.RESERVEDSTRING26;
				this.RESERVEDSTRING27 = jesettings.RESERVEDSTRING27;
				this.RESERVEDSTRING28 = jesettings.RESERVEDSTRING28;
				this.RESERVEDSTRING29 = jesettings.RESERVEDSTRING29;
				this.RESERVEDSTRING30 = jesettings.RESERVEDSTRING30;
				this.RESERVEDSTRING31 = jesettings.RESERVEDSTRING31;
				this.RESERVEDSTRING32 = jesettings.RESERVEDSTRING32;
				this.RESERVEDSTRING33 = jesettings.RESERVEDSTRING33;
				this.RESERVEDSTRING34 = jesettings.RESERVEDSTRING34;
				this.RESERVEDSTRING35 = jesettings.RESERVEDSTRING35;
				this.RESERVEDSTRING36 = jesettings.RESERVEDSTRING36;
				this.RESERVEDSTRING37 = jesettings.RESERVEDSTRING37;
				this.RESERVEDSTRING38 = jesettings.RESERVEDSTRING38;
				this.RESERVEDSTRING39 = jesettings.RESERVEDSTRING39;
				this.RESERVEDSTRING50 = jesettings.RESERVEDSTRING50;
				this.RESERVEDSTRING51 = jesettings.RESERVEDSTRING51;
				this.RESERVEDSTRING52 = jesettings.RESERVEDSTRING52;
				this.RESERVEDSTRING53 = jesettings.RESERVEDSTRING53;
				this.RESERVEDSTRING54 = jesettings.RESERVEDSTRING54;
				this.RESERVEDSTRING55 = jesettings.RESERVEDSTRING55;
				this.RESERVEDSTRING56 = jesettings.RESERVEDSTRING56;
				this.RESERVEDSTRING57 = jesettings.RESERVEDSTRING57;
				this.RESERVEDSTRING58 = jesettings.RESERVEDSTRING58;
				this.RESERVEDSTRING59 = jesettings.RESERVEDSTRING59;
				// The audit properties are copied too. Save never writes them, but
				// LastChangedDateTime feeds the UPDATE's WHERE clause, so merging from an instance
				// with a different timestamp changes which stored row version the next update will
				// match.
				this.InsertedBy = jesettings.InsertedBy;
				// InsertedDateTime is copied as a nullable value; nothing in the shown Save reads
				// it.
				this.InsertedDateTime = jesettings.InsertedDateTime;
				this.LastChangedBy = jesettings.LastChangedBy;
				this.LastChangedDateTime = jesettings.LastChangedDateTime;
			}
			// AddOnInit(false) runs after any copying, and it also runs when the argument is null.
			AddOnInit(false);
		}

		/******************************************************************************
		 * Returns the SeqNum from the instance.
		 ******************************************************************************/
		public int SeqNum { get; internal set; }

		/******************************************************************************
		 * Returns the DFLTRATES1 from the instance.
		 ******************************************************************************/
		public double DFLTRATES1 { get; set; }

		/******************************************************************************
		 * Returns the DFLTRATES2 from the instance.
		 ******************************************************************************/
		public double DFLTRATES2 { get; set; }

		/******************************************************************************
		 * Returns the DFLTRATES3 from the instance.
		 ******************************************************************************/
		public double DFLTRATES3 { get; set; }

		/******************************************************************************
		 * Returns the SHOWGRSPR from the instance.
		 ******************************************************************************/
		public bool SHOWGRSPR { get; set; }

		/******************************************************************************
		 * Returns the CSTMSG2WOMSG from the instance.
		 ******************************************************************************/
		public bool CSTMSG2WOMSG { get; set; }

		/******************************************************************************
		 * Returns the LINNOTS2OENOTS from the instance.
		 ******************************************************************************/
		public bool LINNOTS2OENOTS { get; set; }

		/******************************************************************************
		 * Returns the LINENOTS2WONOTS from the instance.
		 ******************************************************************************/
		public bool LINENOTS2WONOTS { get; set; }

		/******************************************************************************
		 * Returns the AUTOUPDATEACTUAL from the instance.
		 ******************************************************************************/
		public bool AUTOUPDATEACTUAL { get; set; }

		/******************************************************************************
		 * Returns the ACTUALONLY from the instance.
		 ******************************************************************************/
		public bool ACTUALONLY { get; set; }

		/******************************************************************************
		 * Returns the AUTORECALC from the instance.
		 ******************************************************************************/
		public bool AUTORECALC { get; set; }

		/******************************************************************************
		 * Returns the LINEENTONEST from the instance.
		 ******************************************************************************/
		public bool LINEENTONEST { get; set; }

		/******************************************************************************
		 * Returns the REQUIRECUSTOMERINCUSTOMERFILE from the instance.
		 ******************************************************************************/
		public bool REQUIRECUSTOMERINCUSTOMERFILE { get; set; }

		/******************************************************************************
		 * Returns the REQUIREPROJECTINCUSTOMERFILE from the instance.
		 ******************************************************************************/
		public bool REQUIREPROJECTINCUSTOMERFILE { get; set; }

		/******************************************************************************
		 * Returns the REQUIREOVERAGEINCUSTOMERFILE from the instance.
		 ******************************************************************************/
		public bool REQUIREOVERAGEINCUSTOMERFILE { get; set; }

		/******************************************************************************
		 * Returns the REQUIREAREAINAREAFILE from the instance.
		 ******************************************************************************/
		public bool REQUIREAREAINAREAFILE { get; set; }

		/******************************************************************************
		 * Returns the USECITRIXGRAPHICS from the instance.
		 ******************************************************************************/
		public bool USECITRIXGRAPHICS { get; set; }

		/******************************************************************************
		 * Returns the ESTIMATENAME from the instance.
		 ******************************************************************************/
		public string ESTIMATENAME { get; set; }

		/******************************************************************************
		 * Returns the MODELLABEL from the instance.
		 ******************************************************************************/
		public string MODELLABEL { get; set; }

		/******************************************************************************
		 * Returns the JOBNUMBERLABEL from the instance.
		 ******************************************************************************/
		public string JOBNUMBERLABEL { get; set; }

		/******************************************************************************
		 * Returns the USERDEFINABLEHEADERLABEL1 from the instance.
		 ******************************************************************************/
		public string USERDEFINABLEHEADERLABEL1 { get; set; }

		/******************************************************************************
		 * Returns the USERDEFINABLEHEADERLABEL2 from the instance.
		 ******************************************************************************/
		public string USERDEFINABLEHEADERLABEL2 { get; set; }

		/******************************************************************************
		 * Returns the USERDEFINABLELINELABEL1 from the instance.
		 ******************************************************************************/
		public string USERDEFINABLELINELABEL1 { get; set; }

		/******************************************************************************
		 * Returns the USERDEFINABLELINELABEL2 from the instance.
		 ******************************************************************************/
		public string USERDEFINABLELINELABEL2 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDREAL1 from the instance.
		 ******************************************************************************/
		public double RESERVEDREAL1 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDREAL12 from the instance.
		 ******************************************************************************/
		public double RESERVEDREAL12 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDREAL13 from the instance.
		 ******************************************************************************/
		public double RESERVEDREAL13 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDREAL14 from the instance.
		 ******************************************************************************/
		public double RESERVEDREAL14 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDREAL15 from the instance.
		 ******************************************************************************/
		public double RESERVEDREAL15 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDREAL6 from the instance.
		 ******************************************************************************/
		public double RESERVEDREAL6 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDREAL7 from the instance.
		 ******************************************************************************/
		public double RESERVEDREAL7 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDREAL8 from the instance.
		 ******************************************************************************/
		public double RESERVEDREAL8 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDREAL9 from the instance.
		 ******************************************************************************/
		public double RESERVEDREAL9 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDREAL10 from the instance.
		 ******************************************************************************/
		public double RESERVEDREAL10 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDLONG1 from the instance.
		 ******************************************************************************/
		public int RESERVEDLONG1 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDLONG2 from the instance.
		 ******************************************************************************/
		public int RESERVEDLONG2 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDLONG3 from the instance.
		 ******************************************************************************/
		public int RESERVEDLONG3 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDLONG4 from the instance.
		 ******************************************************************************/
		public int RESERVEDLONG4 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDLONG5 from the instance.
		 ******************************************************************************/
		public int RESERVEDLONG5 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDLONG6 from the instance.
		 ******************************************************************************/
		public int RESERVEDLONG6 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDLONG7 from the instance.
		 ******************************************************************************/
		public int RESERVEDLONG7 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDLONG8 from the instance.
		 ******************************************************************************/
		public int RESERVEDLONG8 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDLONG9 from the instance.
		 ******************************************************************************/
		public int RESERVEDLONG9 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDLONG10 from the instance.
		 ******************************************************************************/
		public int RESERVEDLONG10 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDBYTE1 from the instance.
		 ******************************************************************************/
		public bool RESERVEDBYTE1 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDBYTE2 from the instance.
		 ******************************************************************************/
		public bool RESERVEDBYTE2 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDBYTE3 from the instance.
		 ******************************************************************************/
		public bool RESERVEDBYTE3 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDBYTE4 from the instance.
		 ******************************************************************************/
		public bool RESERVEDBYTE4 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDBYTE5 from the instance.
		 ******************************************************************************/
		public bool RESERVEDBYTE5 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDBYTE6 from the instance.
		 ******************************************************************************/
		public bool RESERVEDBYTE6 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDBYTE7 from the instance.
		 ******************************************************************************/
		public bool RESERVEDBYTE7 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDBYTE8 from the instance.
		 ******************************************************************************/
		public bool RESERVEDBYTE8 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDBYTE9 from the instance.
		 ******************************************************************************/
		public bool RESERVEDBYTE9 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDBYTE10 from the instance.
		 ******************************************************************************/
		public bool RESERVEDBYTE10 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING20 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING20 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING21 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING21 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING22 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING22 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING23 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING23 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING24 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING24 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING25 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING25 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING26 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING26 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING27 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING27 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING28 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING28 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING29 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING29 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING30 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING30 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING31 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING31 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING32 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING32 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING33 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING33 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING34 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING34 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING35 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING35 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING36 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING36 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING37 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING37 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING38 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING38 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING39 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING39 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING50 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING50 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING51 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING51 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING52 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING52 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING53 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING53 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING54 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING54 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING55 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING55 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING56 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING56 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING57 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING57 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING58 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING58 { get; set; }

		/******************************************************************************
		 * Returns the RESERVEDSTRING59 from the instance.
		 ******************************************************************************/
		public string RESERVEDSTRING59 { get; set; }

		/******************************************************************************
		 * Returns the InsertedBy from the instance.
		 ******************************************************************************/
		public string InsertedBy { get; internal set; }

		/******************************************************************************
		 * Returns the InsertedDateTime from the instance.
		 ******************************************************************************/
		public DateTime? InsertedDateTime { get; internal set; }

		/******************************************************************************
		 * Returns the LastChangedBy from the instance.
		 ******************************************************************************/
		public string LastChangedBy { get; internal set; }

		/******************************************************************************
		 * Returns the LastChangedDateTime from the instance.
		 ******************************************************************************/
		public DateTime? LastChangedDateTime { get; internal set; }

		/******************************************************************************
		 * Returns whether the instance exists in the database.
		 ******************************************************************************/
		public override bool ExistsInDatabase { get { return (this.SeqNum != 0); } }

		/******************************************************************************
		 * Returns whether instance will be inserted or updated
		 ******************************************************************************/
		public override bool IsInsert { get { return !ExistsInDatabase; } }

		/******************************************************************************
		 * Returns a default friendly identity of the instance.
		 ******************************************************************************/
		public override string DefaultFriendlyIdentity { get { return this.SeqNum.ToString(); } }

		/******************************************************************************
		 * Returns a default friendly name of the instance.
		 ******************************************************************************/
		public override string DefaultFriendlyName { get { return TABLE; } }

		/******************************************************************************
		 * Inserts or updates the instance in the database.
		 ******************************************************************************/
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// ret stays null until one of the branches creates it, which is how the catch block
			// tells whether the failure happened before any response list existed.
			OperationResponseList ret = null;
			// The validator is fetched only when validation is requested, so it stays null on a
			// skipValidation save.
			IDataValidator v = null;
			try
			{
				// One command from Database.DbLogon.SqlCommand serves whichever branch runs, and
				// the using block disposes it. ExistsInDatabase picks the branch: a non-zero
				// SeqNum updates and zero inserts.
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					if (this.ExistsInDatabase)
					{
						// The response list is created before PreSave so PreSave can work with it.
						// The update path then goes further only while ret.IsError is false.
						ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(ret, skipValidation);
						// When skipValidation is true the validator is neither created nor run.
						// Otherwise its result for ModelOperation.Update is stored on ret, and the
						// IsError check below then decides whether anything is written.
						if (!skipValidation)
						{
							v = GetDataValidator();
							ret.Validation = v.Validate(ModelOperation.Update);
						}

						// PostSave is called only inside this block, so when PreSave or validation
						// leaves ret in error, neither the UPDATE nor PostSave takes place.
						if (!ret.IsError)
						{
							// f stays true until the first changed column is appended, so only the
							// columns after it get a leading comma.
							bool f = true;
							bool update = false;  // Skip the update if all values are unchanged
							// The SET list is built from the properties that differ from their
							// baselines. Example: with only DFLTRATES2 and MODELLABEL changed, the
							// final text is UPDATE [dbo].[JESettings] SET
							// [DFLTRATES2]=@DFLTRATES2,[MODELLABEL]=@MODELLABEL WHERE
							// [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime,
							// with four parameters, or three when the timestamp is null.
							cmd.CommandText = "UPDATE [dbo].[JESettings] SET ";
							// Doubles are compared with !=, which is exact, so 0.1+0.2 against a
							// stored 0.3 counts as changed. A NaN held in both copies also counts
							// as changed, because NaN is never equal to itself.
							if (this.DFLTRATES1 != this._dFLTRATES1)
							{
								// Each fragment names the column and a parameter of the same name.
								// The parameter is added in the same block, so the SQL text and
								// the parameter collection always grow together.
								cmd.CommandText += (f ? String.Empty : ",") + "[DFLTRATES1]=@DFLTRATES1";
								cmd.AddWithValue("@DFLTRATES1", this.DFLTRATES1);
								update = true;
								f = false;
							}
							if (this.DFLTRATES2 != this._dFLTRATES2)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[DFLTRATES2]=@DFLTRATES2";
								cmd.AddWithValue("@DFLTRATES2", this.DFLTRATES2);
								update = true;
								f = false;
							}
							if (this.DFLTRATES3 != this._dFLTRATES3)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[DFLTRATES3]=@DFLTRATES3";
								cmd.AddWithValue("@DFLTRATES3", this.DFLTRATES3);
								update = true;
								f = false;
							}
							// The bool properties go to the AddWithValue overload that takes only
							// a name and a value, even though Init reads these same columns as
							// bytes.
							if (this.SHOWGRSPR != this._sHOWGRSPR)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[SHOWGRSPR]=@SHOWGRSPR";
								cmd.AddWithValue("@SHOWGRSPR", this.SHOWGRSPR);
								update = true;
								f = false;
							}
							if (this.CSTMSG2WOMSG != this._cSTMSG2WOMSG)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[CSTMSG2WOMSG]=@CSTMSG2WOMSG";
								cmd.AddWithValue("@CSTMSG2WOMSG", this.CSTMSG2WOMSG);
								update = true;
								f = false;
							}
							if (this.LINNOTS2OENOTS != this._lINNOTS2OENOTS)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[LINNOTS2OENOTS]=@LINNOTS2OENOTS";
								cmd.AddWithValue("@LINNOTS2OENOTS", this.LINNOTS2OENOTS);
								update = true;
								f = false;
							}
							if (this.LINENOTS2WONOTS != this._lINENOTS2WONOTS)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[LINENOTS2WONOTS]=@LINENOTS2WONOTS";
								cmd.AddWithValue("@LINENOTS2WONOTS", this.LINENOTS2WONOTS);
								update = true;
								f = false;
							}
							if (this.AUTOUPDATEACTUAL != this._aUTOUPDATEACTUAL)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[AUTOUPDATEACTUAL]=@AUTOUPDATEACTUAL";
								cmd.AddWithValue("@AUTOUPDATEACTUAL", this.AUTOUPDATEACTUAL);
								update = true;
								f = false;
							}
							if (this.ACTUALONLY != this._aCTUALONLY)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[ACTUALONLY]=@ACTUALONLY";
								cmd.AddWithValue("@ACTUALONLY", this.ACTUALONLY);
								update = true;
								f = false;
							}
							if (this.AUTORECALC != this._aUTORECALC)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[AUTORECALC]=@AUTORECALC";
								cmd.AddWithValue("@AUTORECALC", this.AUTORECALC);
								update = true;
								f = false;
							}
							if (this.LINEENTONEST != this._lINEENTONEST)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[LINEENTONEST]=@LINEENTONEST";
								cmd.AddWithValue("@LINEENTONEST", this.LINEENTONEST);
								update = true;
								f = false;
							}
							// The REQUIRE flags use the same compare-then-append pattern, each
							// adding at most one fragment and one parameter.
							if (this.REQUIRECUSTOMERINCUSTOMERFILE != this._rEQUIRECUSTOMERINCUSTOMERFILE)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[REQUIRECUSTOMERINCUSTOMERFILE]=@REQUIRECUSTOMERINCUSTOMERFILE";
								cmd.AddWithValue("@REQUIRECUSTOMERINCUSTOMERFILE", this.REQUIRECUSTOMERINCUSTOMERFILE);
								update = true;
								f = false;
							}
							if (this.REQUIREPROJECTINCUSTOMERFILE != this._rEQUIREPROJECTINCUSTOMERFILE)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[REQUIREPROJECTINCUSTOMERFILE]=@REQUIREPROJECTINCUSTOMERFILE";
								cmd.AddWithValue("@REQUIREPROJECTINCUSTOMERFILE", this.REQUIREPROJECTINCUSTOMERFILE);
								update = true;
								f = false;
							}
							if (this.REQUIREOVERAGEINCUSTOMERFILE != this._rEQUIREOVERAGEINCUSTOMERFILE)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[REQUIREOVERAGEINCUSTOMERFILE]=@REQUIREOVERAGEINCUSTOMERFILE";
								cmd.AddWithValue("@REQUIREOVERAGEINCUSTOMERFILE", this.REQUIREOVERAGEINCUSTOMERFILE);
								update = true;
								f = false;
							}
							if (this.REQUIREAREAINAREAFILE != this._rEQUIREAREAINAREAFILE)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[REQUIREAREAINAREAFILE]=@REQUIREAREAINAREAFILE";
								cmd.AddWithValue("@REQUIREAREAINAREAFILE", this.REQUIREAREAINAREAFILE);
								update = true;
								f = false;
							}
							if (this.USECITRIXGRAPHICS != this._uSECITRIXGRAPHICS)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[USECITRIXGRAPHICS]=@USECITRIXGRAPHICS";
								cmd.AddWithValue("@USECITRIXGRAPHICS", this.USECITRIXGRAPHICS);
								update = true;
								f = false;
							}
							// Strings are compared by value, so only text that really differs adds
							// the column, and that includes a change between null and empty. The
							// typed overload fixes the parameter as Char with the column length,
							// 20 here, and passes the text through EvalSqlString with the
							// arguments false and true.
							if (this.ESTIMATENAME != this._eSTIMATENAME)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[ESTIMATENAME]=@ESTIMATENAME";
								cmd.AddWithValue("@ESTIMATENAME", SqlDbType.Char, 20, EvalSqlString(false, true, this.ESTIMATENAME));
								update = true;
								f = false;
							}
							// MODELLABEL and JOBNUMBERLABEL use length 10, half the size used for
							// ESTIMATENAME.
							if (this.MODELLABEL != this._mODELLABEL)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[MODELLABEL]=@MODELLABEL";
								cmd.AddWithValue("@MODELLABEL", SqlDbType.Char, 10, EvalSqlString(false, true, this.MODELLABEL));
								update = true;
								f = false;
							}
							if (this.JOBNUMBERLABEL != this._jOBNUMBERLABEL)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[JOBNUMBERLABEL]=@JOBNUMBERLABEL";
								cmd.AddWithValue("@JOBNUMBERLABEL", SqlDbType.Char, 10, EvalSqlString(false, true, this.JOBNUMBERLABEL));
								update = true;
								f = false;
							}
							// The four user-definable labels all use length 25, in both this SET
							// list and the INSERT.
							if (this.USERDEFINABLEHEADERLABEL1 != this._uSERDEFINABLEHEADERLABEL1)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[USERDEFINABLEHEADERLABEL1]=@USERDEFINABLEHEADERLABEL1";
								cmd.AddWithValue("@USERDEFINABLEHEADERLABEL1", SqlDbType.Char, 25, EvalSqlString(false, true, this.USERDEFINABLEHEADERLABEL1));
								update = true;
								f = false;
							}
							if (this.USERDEFINABLEHEADERLABEL2 != this._uSERDEFINABLEHEADERLABEL2)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[USERDEFINABLEHEADERLABEL2]=@USERDEFINABLEHEADERLABEL2";
								cmd.AddWithValue("@USERDEFINABLEHEADERLABEL2", SqlDbType.Char, 25, EvalSqlString(false, true, this.USERDEFINABLEHEADERLABEL2));
								update = true;
								f = false;
							}
							if (this.USERDEFINABLELINELABEL1 != this._uSERDEFINABLELINELABEL1)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[USERDEFINABLELINELABEL1]=@USERDEFINABLELINELABEL1";
								cmd.AddWithValue("@USERDEFINABLELINELABEL1", SqlDbType.Char, 25, EvalSqlString(false, true, this.USERDEFINABLELINELABEL1));
								update = true;
								f = false;
							}
							if (this.USERDEFINABLELINELABEL2 != this._uSERDEFINABLELINELABEL2)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[USERDEFINABLELINELABEL2]=@USERDEFINABLELINELABEL2";
								cmd.AddWithValue("@USERDEFINABLELINELABEL2", SqlDbType.Char, 25, EvalSqlString(false, true, this.USERDEFINABLELINELABEL2));
								update = true;
								f = false;
							}
							// The reserved reals are checked in their declared order, so their
							// fragments appear in that order in the SET list. Column order in a
							// SET list has no effect on the result.
							if (this.RESERVEDREAL1 != this._rESERVEDREAL1)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDREAL1]=@RESERVEDREAL1";
								cmd.AddWithValue("@RESERVEDREAL1", this.RESERVEDREAL1);
								update = true;
								f = false;
							}
							if (this.RESERVEDREAL12 != this._rESERVEDREAL12)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDREAL12]=@RESERVEDREAL12";
								cmd.AddWithValue("@RESERVEDREAL12", this.RESERVEDREAL12);
								update = true;
								f = false;
							}
							if (this.RESERVEDREAL13 != this._rESERVEDREAL13)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDREAL13]=@RESERVEDREAL13";
								cmd.AddWithValue("@RESERVEDREAL13", this.RESERVEDREAL13);
								update = true;
								f = false;
							}
							if (this.RESERVEDREAL14 != this._rESERVEDREAL14)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDREAL14]=@RESERVEDREAL14";
								cmd.AddWithValue("@RESERVEDREAL14", this.RESERVEDREAL14);
								update = true;
								f = false;
							}
							if (this.RESERVEDREAL15 != this._rESERVEDREAL15)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDREAL15]=@RESERVEDREAL15";
								cmd.AddWithValue("@RESERVEDREAL15", this.RESERVEDREAL15);
								update = true;
								f = false;
							}
							if (this.RESERVEDREAL6 != this._rESERVEDREAL6)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDREAL6]=@RESERVEDREAL6";
								cmd.AddWithValue("@RESERVEDREAL6", this.RESERVEDREAL6);
								update = true;
								f = false;
							}
							if (this.RESERVEDREAL7 != this._rESERVEDREAL7)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDREAL7]=@RESERVEDREAL7";
								cmd.AddWithValue("@RESERVEDREAL7", this.RESERVEDREAL7);
								update = true;
								f = false;
							}
							if (this.RESERVEDREAL8 != this._rESERVEDREAL8)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDREAL8]=@RESERVEDREAL8";
								cmd.AddWithValue("@RESERVEDREAL8", this.RESERVEDREAL8);
								update = true;
								f = false;
							}
							if (this.RESERVEDREAL9 != this._rESERVEDREAL9)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDREAL9]=@RESERVEDREAL9";
								cmd.AddWithValue("@RESERVEDREAL9", this.RESERVEDREAL9);
								update = true;
								f = false;
							}
							if (this.RESERVEDREAL10 != this._rESERVEDREAL10)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDREAL10]=@RESERVEDREAL10";
								cmd.AddWithValue("@RESERVEDREAL10", this.RESERVEDREAL10);
								update = true;
								f = false;
							}
							// The reserved ints follow the same pattern; int != is exact, so any
							// difference at all adds the column.
							if (this.RESERVEDLONG1 != this._rESERVEDLONG1)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDLONG1]=@RESERVEDLONG1";
								cmd.AddWithValue("@RESERVEDLONG1", this.RESERVEDLONG1);
								update = true;
								f = false;
							}
							if (this.RESERVEDLONG2 != this._rESERVEDLONG2)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDLONG2]=@RESERVEDLONG2";
								cmd.AddWithValue("@RESERVEDLONG2", this.RESERVEDLONG2);
								update = true;
								f = false;
							}
							if (this.RESERVEDLONG3 != this._rESERVEDLONG3)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDLONG3]=@RESERVEDLONG3";
								cmd.AddWithValue("@RESERVEDLONG3", this.RESERVEDLONG3);
								update = true;
								f = false;
							}
							if (this.RESERVEDLONG4 != this._rESERVEDLONG4)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDLONG4]=@RESERVEDLONG4";
								cmd.AddWithValue("@RESERVEDLONG4", this.RESERVEDLONG4);
								update = true;
								f = false;
							}
							if (this.RESERVEDLONG5 != this._rESERVEDLONG5)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDLONG5]=@RESERVEDLONG5";
								cmd.AddWithValue("@RESERVEDLONG5", this.RESERVEDLONG5);
								update = true;
								f = false;
							}
							if (this.RESERVEDLONG6 != this._rESERVEDLONG6)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDLONG6]=@RESERVEDLONG6";
								cmd.AddWithValue("@RESERVEDLONG6", this.RESERVEDLONG6);
								update = true;
								f = false;
							}
							if (this.RESERVEDLONG7 != this._rESERVEDLONG7)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDLONG7]=@RESERVEDLONG7";
								cmd.AddWithValue("@RESERVEDLONG7", this.RESERVEDLONG7);
								update = true;
								f = false;
							}
							if (this.RESERVEDLONG8 != this._rESERVEDLONG8)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDLONG8]=@RESERVEDLONG8";
								cmd.AddWithValue("@RESERVEDLONG8", this.RESERVEDLONG8);
								update = true;
								f = false;
							}
							if (this.RESERVEDLONG9 != this._rESERVEDLONG9)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDLONG9]=@RESERVEDLONG9";
								cmd.AddWithValue("@RESERVEDLONG9", this.RESERVEDLONG9);
								update = true;
								f = false;
							}
							if (this.RESERVEDLONG10 != this._rESERVEDLONG10)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDLONG10]=@RESERVEDLONG10";
								cmd.AddWithValue("@RESERVEDLONG10", this.RESERVEDLONG10);
								update = true;
								f = false;
							}
							// The reserved flags follow the same pattern as the named flags,
							// passing bool values through the name-and-value overload.
							if (this.RESERVEDBYTE1 != this._rESERVEDBYTE1)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDBYTE1]=@RESERVEDBYTE1";
								cmd.AddWithValue("@RESERVEDBYTE1", this.RESERVEDBYTE1);
								update = true;
								f = false;
							}
							if (this.RESERVEDBYTE2 != this._rESERVEDBYTE2)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDBYTE2]=@RESERVEDBYTE2";
								cmd.AddWithValue("@RESERVEDBYTE2", this.RESERVEDBYTE2);
								update = true;
								f = false;
							}
							if (this.RESERVEDBYTE3 != this._rESERVEDBYTE3)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDBYTE3]=@RESERVEDBYTE3";
								cmd.AddWithValue("@RESERVEDBYTE3", this.RESERVEDBYTE3);
								update = true;
								f = false;
							}
							if (this.RESERVEDBYTE4 != this._rESERVEDBYTE4)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDBYTE4]=@RESERVEDBYTE4";
								cmd.AddWithValue("@RESERVEDBYTE4", this.RESERVEDBYTE4);
								update = true;
								f = false;
							}
							if (this.RESERVEDBYTE5 != this._rESERVEDBYTE5)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDBYTE5]=@RESERVEDBYTE5";
								cmd.AddWithValue("@RESERVEDBYTE5", this.RESERVEDBYTE5);
								update = true;
								f = false;
							}
							if (this.RESERVEDBYTE6 != this._rESERVEDBYTE6)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDBYTE6]=@RESERVEDBYTE6";
								cmd.AddWithValue("@RESERVEDBYTE6", this.RESERVEDBYTE6);
								update = true;
								f = false;
							}
							if (this.RESERVEDBYTE7 != this._rESERVEDBYTE7)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDBYTE7]=@RESERVEDBYTE7";
								cmd.AddWithValue("@RESERVEDBYTE7", this.RESERVEDBYTE7);
								update = true;
								f = false;
							}
							if (this.RESERVEDBYTE8 != this._rESERVEDBYTE8)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDBYTE8]=@RESERVEDBYTE8";
								cmd.AddWithValue("@RESERVEDBYTE8", this.RESERVEDBYTE8);
								update = true;
								f = false;
							}
							if (this.RESERVEDBYTE9 != this._rESERVEDBYTE9)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDBYTE9]=@RESERVEDBYTE9";
								cmd.AddWithValue("@RESERVEDBYTE9", this.RESERVEDBYTE9);
								update = true;
								f = false;
							}
							if (this.RESERVEDBYTE10 != this._rESERVEDBYTE10)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDBYTE10]=@RESERVEDBYTE10";
								cmd.AddWithValue("@RESERVEDBYTE10", this.RESERVEDBYTE10);
								update = true;
								f = false;
							}
							// The reserved strings numbered 20 to 29 are sent as Char(20).
							if (this.RESERVEDSTRING20 != this._rESERVEDSTRING20)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING20]=@RESERVEDSTRING20";
								cmd.AddWithValue("@RESERVEDSTRING20", SqlDbType.Char, 20, EvalSqlString(false, true, this.RESERVEDSTRING20));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING21 != this._rESERVEDSTRING21)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING21]=@RESERVEDSTRING21";
								cmd.AddWithValue("@RESERVEDSTRING21", SqlDbType.Char, 20, EvalSqlString(false, true, this.RESERVEDSTRING21));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING22 != this._rESERVEDSTRING22)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING22]=@RESERVEDSTRING22";
								cmd.AddWithValue("@RESERVEDSTRING22", SqlDbType.Char, 20, EvalSqlString(false, true, this.RESERVEDSTRING22));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING23 != this._rESERVEDSTRING23)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING23]=@RESERVEDSTRING23";
								cmd.AddWithValue("@RESERVEDSTRING23", SqlDbType.Char, 20, EvalSqlString(false, true, this.RESERVEDSTRING23));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING24 != this._rESERVEDSTRING24)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING24]=@RESERVEDSTRING24";
								cmd.AddWithValue("@RESERVEDSTRING24", SqlDbType.Char, 20, EvalSqlString(false, true, this.RESERVEDSTRING24));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING25 != this._rESERVEDSTRING25)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING25]=@RESERVEDSTRING25";
								cmd.AddWithValue("@RESERVEDSTRING25", SqlDbType.Char, 20, EvalSqlString(false, true, this.RESERVEDSTRING25));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING26 != this._rESERVEDSTRING26)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING26]=@RESERVEDSTRING26";
								cmd.AddWithValue("@RESERVEDSTRING26", SqlDbType.Char, 20, EvalSqlString(false, true, this.RESERVEDSTRING26));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING27 != this._rESERVEDSTRING27)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING27]=@RESERVEDSTRING27";
								cmd.AddWithValue("@RESERVEDSTRING27", SqlDbType.Char, 20, EvalSqlString(false, true, this.RESERVEDSTRING27));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING28 != this._rESERVEDSTRING28)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING28]=@RESERVEDSTRING28";
								cmd.AddWithValue("@RESERVEDSTRING28", SqlDbType.Char, 20, EvalSqlString(false, true, this.RESERVEDSTRING28));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING29 != this._rESERVEDSTRING29)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING29]=@RESERVEDSTRING29";
								cmd.AddWithValue("@RESERVEDSTRING29", SqlDbType.Char, 20, EvalSqlString(false, true, this.RESERVEDSTRING29));
								update = true;
								f = false;
							}
							// The reserved strings numbered 30 to 39 are sent as Char(30).
							if (this.RESERVEDSTRING30 != this._rESERVEDSTRING30)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING30]=@RESERVEDSTRING30";
								cmd.AddWithValue("@RESERVEDSTRING30", SqlDbType.Char, 30, EvalSqlString(false, true, this.RESERVEDSTRING30));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING31 != this._rESERVEDSTRING31)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING31]=@RESERVEDSTRING31";
								cmd.AddWithValue("@RESERVEDSTRING31", SqlDbType.Char, 30, EvalSqlString(false, true, this.RESERVEDSTRING31));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING32 != this._rESERVEDSTRING32)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING32]=@RESERVEDSTRING32";
								cmd.AddWithValue("@RESERVEDSTRING32", SqlDbType.Char, 30, EvalSqlString(false, true, this.RESERVEDSTRING32));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING33 != this._rESERVEDSTRING33)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING33]=@RESERVEDSTRING33";
								cmd.AddWithValue("@RESERVEDSTRING33", SqlDbType.Char, 30, EvalSqlString(false, true, this.RESERVEDSTRING33));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING34 != this._rESERVEDSTRING34)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING34]=@RESERVEDSTRING34";
								cmd.AddWithValue("@RESERVEDSTRING34", SqlDbType.Char, 30, EvalSqlString(false, true, this.RESERVEDSTRING34));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING35 != this._rESERVEDSTRING35)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING35]=@RESERVEDSTRING35";
								cmd.AddWithValue("@RESERVEDSTRING35", SqlDbType.Char, 30, EvalSqlString(false, true, this.RESERVEDSTRING35));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING36 != this._rESERVEDSTRING36)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING36]=@RESERVEDSTRING36";
								cmd.AddWithValue("@RESERVEDSTRING36", SqlDbType.Char, 30, EvalSqlString(false, true, this.RESERVEDSTRING36));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING37 != this._rESERVEDSTRING37)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING37]=@RESERVEDSTRING37";
								cmd.AddWithValue("@RESERVEDSTRING37", SqlDbType.Char, 30, EvalSqlString(false, true, this.RESERVEDSTRING37));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING38 != this._rESERVEDSTRING38)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING38]=@RESERVEDSTRING38";
								cmd.AddWithValue("@RESERVEDSTRING38", SqlDbType.Char, 30, EvalSqlString(false, true, this.RESERVEDSTRING38));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING39 != this._rESERVEDSTRING39)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING39]=@RESERVEDSTRING39";
								cmd.AddWithValue("@RESERVEDSTRING39", SqlDbType.Char, 30, EvalSqlString(false, true, this.RESERVEDSTRING39));
								update = true;
								f = false;
							}
							// The reserved strings numbered 50 to 59 are sent as Char(50), the
							// largest of the three size groups.
							if (this.RESERVEDSTRING50 != this._rESERVEDSTRING50)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING50]=@RESERVEDSTRING50";
								cmd.AddWithValue("@RESERVEDSTRING50", SqlDbType.Char, 50, EvalSqlString(false, true, this.RESERVEDSTRING50));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING51 != this._rESERVEDSTRING51)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING51]=@RESERVEDSTRING51";
								cmd.AddWithValue("@RESERVEDSTRING51", SqlDbType.Char, 50, EvalSqlString(false, true, this.RESERVEDSTRING51));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING52 != this._rESERVEDSTRING52)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING52]=@RESERVEDSTRING52";
								cmd.AddWithValue("@RESERVEDSTRING52", SqlDbType.Char, 50, EvalSqlString(false, true, this.RESERVEDSTRING52));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING53 != this._rESERVEDSTRING53)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING53]=@RESERVEDSTRING53";
								cmd.AddWithValue("@RESERVEDSTRING53", SqlDbType.Char, 50, EvalSqlString(false, true, this.RESERVEDSTRING53));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING54 != this._rESERVEDSTRING54)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING54]=@RESERVEDSTRING54";
								cmd.AddWithValue("@RESERVEDSTRING54", SqlDbType.Char, 50, EvalSqlString(false, true, this.RESERVEDSTRING54));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING55 != this._rESERVEDSTRING55)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING55]=@RESERVEDSTRING55";
								cmd.AddWithValue("@RESERVEDSTRING55", SqlDbType.Char, 50, EvalSqlString(false, true, this.RESERVEDSTRING55));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING56 != this._rESERVEDSTRING56)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING56]=@RESERVEDSTRING56";
								cmd.AddWithValue("@RESERVEDSTRING56", SqlDbType.Char, 50, EvalSqlString(false, true, this.RESERVEDSTRING56));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING57 != this._rESERVEDSTRING57)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING57]=@RESERVEDSTRING57";
								cmd.AddWithValue("@RESERVEDSTRING57", SqlDbType.Char, 50, EvalSqlString(false, true, this.RESERVEDSTRING57));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING58 != this._rESERVEDSTRING58)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING58]=@RESERVEDSTRING58";
								cmd.AddWithValue("@RESERVEDSTRING58", SqlDbType.Char, 50, EvalSqlString(false, true, this.RESERVEDSTRING58));
								update = true;
								f = false;
							}
							if (this.RESERVEDSTRING59 != this._rESERVEDSTRING59)
							{
								cmd.CommandText += (f ? String.Empty : ",") + "[RESERVEDSTRING59]=@RESERVEDSTRING59";
								cmd.AddWithValue("@RESERVEDSTRING59", SqlDbType.Char, 50, EvalSqlString(false, true, this.RESERVEDSTRING59));
								update = true;
								f = false;
							}

							// The key filter is appended even when nothing changed, and its
							// trailing space lets the AND clause attach directly. The current
							// SeqNum property is used, so a key changed through the internal
							// setter targets that row instead.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							cmd.AddWithValue("@SeqNum", this.SeqNum);
							// The WHERE clause also ties the update to the LastChangedDateTime
							// this instance holds. If the stored value no longer equals it, the
							// UPDATE affects no row and none of the changes are written. SQL's =
							// never matches NULL, which is why a missing value switches to IS NULL
							// with no parameter.
							if (!this.LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								cmd.AddWithValue("@LastChangedDateTime", this.LastChangedDateTime.Value);
							}

							// When no column differed, the statement is never run, so ret gets no
							// Save result and Refresh is not called. PostSave still runs below.
							if (update)
							{
								// The result, whether success or error, is recorded on ret under
								// the key Save, which is the same key the catch block uses for
								// exceptions.
								SqlResponse res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);   // SeqNum is unique
								ret.AddResult("Save", res);
								// Refresh rereads the row so both copies hold what the database
								// now stores. That clears the pending differences and picks up
								// audit values the statement did not set. Its bool result is not
								// checked here.
								if (!res.IsError)
								{
									Refresh();
								}
							}
							// PostSave runs after the update attempt, whether the UPDATE ran,
							// failed or was skipped because nothing changed.
							PostSave(ret, skipValidation);
						}
					}
					else
					{
						// The insert path follows the same steps as the update path: the response
						// list exists before PreSave, validation is optional and uses
						// ModelOperation.Insert, and nothing is written while ret reports an
						// error.
						ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(ret, skipValidation);
						if (!skipValidation)
						{
							v = GetDataValidator();
							ret.Validation = v.Validate(ModelOperation.Insert);
						}

						if (!ret.IsError)
						{
							// Every editable column is sent whatever the baselines hold, so the
							// INSERT always writes the current property values. SeqNum and the
							// four audit columns are not in the column list, so their stored
							// values come from the database side. The VALUES placeholders must
							// stay in the same order as the column names.
							cmd.CommandText = "INSERT INTO [dbo].[JESettings] ([DFLTRATES1],[DFLTRATES2],[DFLTRATES3],[SHOWGRSPR],[CSTMSG2WOMSG],[LINNOTS2OENOTS],[LINENOTS2WONOTS],[AUTOUPDATEACTUAL],[ACTUALONLY],[AUTORECALC],[LINEENTONEST],[REQUIRECUSTOMERINCUSTOMERFILE],[REQUIREPROJECTINCUSTOMERFILE],[REQUIREOVERAGEINCUSTOMERFILE],[REQUIREAREAINAREAFILE],[USECITRIXGRAPHICS],[ESTIMATENAME],[MODELLABEL],[JOBNUMBERLABEL],[USERDEFINABLEHEADERLABEL1],[USERDEFINABLEHEADERLABEL2],[USERDEFINABLELINELABEL1],[USERDEFINABLELINELABEL2],[RESERVEDREAL1],[RESERVEDREAL12],[RESERVEDREAL13],[RESERVEDREAL14],[RESERVEDREAL15],[RESERVEDREAL6],[RESERVEDREAL7],[RESERVEDREAL8],[RESERVEDREAL9],[RESERVEDREAL10],[RESERVEDLONG1],[RESERVEDLONG2],[RESERVEDLONG3],[RESERVEDLONG4],[RESERVEDLONG5],[RESERVEDLONG6],[RESERVEDLONG7],[RESERVEDLONG8],[RESERVEDLONG9],[RESERVEDLONG10],[RESERVEDBYTE1],[RESERVEDBYTE2],[RESERVEDBYTE3],[RESERVEDBYTE4],[RESERVEDBYTE5],[RESERVEDBYTE6],[RESERVEDBYTE7],[RESERVEDBYTE8],[RESERVEDBYTE9],[RESERVEDBYTE10],[RESERVEDSTRING20],[RESERVEDSTRING21],[RESERVEDSTRING22],[RESERVEDSTRING23],[RESERVEDSTRING24],[RESERVEDSTRING25],[RESERVEDSTRING26],[RESERVEDSTRING27],[RESERVEDSTRING28],[RESERVEDSTRING29],[RESERVEDSTRING30],[RESERVEDSTRING31],[RESERVEDSTRING32],[RESERVEDSTRING33],[RESERVEDSTRING34],[RESERVEDSTRING35],[RESERVEDSTRING36],[RESERVEDSTRING37],[RESERVEDSTRING38],[RESERVEDSTRING39],[RESERVEDSTRING50],[RESERVEDSTRING51],[RESERVEDSTRING52],[RESERVEDSTRING53],[RESERVEDSTRING54],[RESERVEDSTRING55],[RESERVEDSTRING56],[RESERVEDSTRING57],[RESERVEDSTRING58],[RESERVEDSTRING59]) VALUES (@DFLTRATES1,@DFLTRATES2,@DFLTRATES3,@SHOWGRSPR,@CSTMSG2WOMSG,@LINNOTS2OENOTS,@LINENOTS2WONOTS,@AUTOUPDATEACTUAL,@ACTUALONLY,@AUTORECALC,@LINEENTONEST,@REQUIRECUSTOMERINCUSTOMERFILE,@REQUIREPROJECTINCUSTOMERFILE,@REQUIREOVERAGEINCUSTOMERFILE,@REQUIREAREAINAREAFILE,@USECITRIXGRAPHICS,@ESTIMATENAME,@MODELLABEL,@JOBNUMBERLABEL,@USERDEFINABLEHEADERLABEL1,@USERDEFINABLEHEADERLABEL2,@USERDEFINABLELINELABEL1,@USERDEFINABLELINELABEL2,@RESERVEDREAL1,@RESERVEDREAL12,@RESERVEDREAL13,@RESERVEDREAL14,@RESERVEDREAL15,@RESERVEDREAL6,@RESERVEDREAL7,@RESERVEDREAL8,@RESERVEDREAL9,@RESERVEDREAL10,@RESERVEDLONG1,@RESERVEDLONG2,@RESERVEDLONG3,@RESERVEDLONG4,@RESERVEDLONG5,@RESERVEDLONG6,@RESERVEDLONG7,@RESERVEDLONG8,@RESERVEDLONG9,@RESERVEDLONG10,@RESERVEDBYTE1,@RESERVEDBYTE2,@RESERVEDBYTE3,@RESERVEDBYTE4,@RESERVEDBYTE5,@RESERVEDBYTE6,@RESERVEDBYTE7,@RESERVEDBYTE8,@RESERVEDBYTE9,@RESERVEDBYTE10,@RESERVEDSTRING20,@RESERVEDSTRING21,@RESERVEDSTRING22,@RESERVEDSTRING23,@RESERVEDSTRING24,@RESERVEDSTRING25,@RESERVEDSTRING26,@RESERVEDSTRING27,@RESERVEDSTRING28,@RESERVEDSTRING29,@RESERVEDSTRING30,@RESERVEDSTRING31,@RESERVEDSTRING32,@RESERVEDSTRING33,@RESERVEDSTRING34,@RESERVEDSTRING35,@RESERVEDSTRING36,@RESERVEDSTRING37,@RESERVEDSTRING38,@RESERVEDSTRING39,@RESERVEDSTRING50,@RESERVEDSTRING51,@RESERVEDSTRING52,@RESERVEDSTRING53,@RESERVEDSTRING54,@RESERVEDSTRING55,@RESERVEDSTRING56,@RESERVEDSTRING57,@RESERVEDSTRING58,@RESERVEDSTRING59)";
							// SqlClient binds parameters by name, so the order of these calls does
							// not matter, but every placeholder in VALUES needs a parameter of the
							// same name here or the statement fails.
							cmd.AddWithValue("@DFLTRATES1", this.DFLTRATES1);
							cmd.AddWithValue("@DFLTRATES2", this.DFLTRATES2);
							cmd.AddWithValue("@DFLTRATES3", this.DFLTRATES3);
							// Flags are passed as bools here too, matching how the update path
							// sends them.
							cmd.AddWithValue("@SHOWGRSPR", this.SHOWGRSPR);
							cmd.AddWithValue("@CSTMSG2WOMSG", this.CSTMSG2WOMSG);
							cmd.AddWithValue("@LINNOTS2OENOTS", this.LINNOTS2OENOTS);
							cmd.AddWithValue("@LINENOTS2WONOTS", this.LINENOTS2WONOTS);
							cmd.AddWithValue("@AUTOUPDATEACTUAL", this.AUTOUPDATEACTUAL);
							cmd.AddWithValue("@ACTUALONLY", this.ACTUALONLY);
							cmd.AddWithValue("@AUTORECALC", this.AUTORECALC);
							cmd.AddWithValue("@LINEENTONEST", this.LINEENTONEST);
							cmd.AddWithValue("@REQUIRECUSTOMERINCUSTOMERFILE", this.REQUIRECUSTOMERINCUSTOMERFILE);
							cmd.AddWithValue("@REQUIREPROJECTINCUSTOMERFILE", this.REQUIREPROJECTINCUSTOMERFILE);
							cmd.AddWithValue("@REQUIREOVERAGEINCUSTOMERFILE", this.REQUIREOVERAGEINCUSTOMERFILE);
							cmd.AddWithValue("@REQUIREAREAINAREAFILE", this.REQUIREAREAINAREAFILE);
							cmd.AddWithValue("@USECITRIXGRAPHICS", this.USECITRIXGRAPHICS);
							// The string parameters use the same Char sizes and EvalSqlString
							// arguments as the update path, so a value is prepared the same way
							// whether it is inserted or updated.
							cmd.AddWithValue("@ESTIMATENAME", SqlDbType.Char, 20, EvalSqlString(false, true, this.ESTIMATENAME));
							cmd.AddWithValue("@MODELLABEL", SqlDbType.Char, 10, EvalSqlString(false, true, this.MODELLABEL));
							cmd.AddWithValue("@JOBNUMBERLABEL", SqlDbType.Char, 10, EvalSqlString(false, true, this.JOBNUMBERLABEL));
							cmd.AddWithValue("@USERDEFINABLEHEADERLABEL1", SqlDbType.Char, 25, EvalSqlString(false, true, this.USERDEFINABLEHEADERLABEL1));
							cmd.AddWithValue("@USERDEFINABLEHEADERLABEL2", SqlDbType.Char, 25, EvalSqlString(false, true, this.USERDEFINABLEHEADERLABEL2));
							cmd.AddWithValue("@USERDEFINABLELINELABEL1", SqlDbType.Char, 25, EvalSqlString(false, true, this.USERDEFINABLELINELABEL1));
							cmd.AddWithValue("@USERDEFINABLELINELABEL2", SqlDbType.Char, 25, EvalSqlString(false, true, this.USERDEFINABLELINELABEL2));
							// The reserved reals, ints and flags are added in the same order as
							// their columns and placeholders.
							cmd.AddWithValue("@RESERVEDREAL1", this.RESERVEDREAL1);
							cmd.AddWithValue("@RESERVEDREAL12", this.RESERVEDREAL12);
							cmd.AddWithValue("@RESERVEDREAL13", this.RESERVEDREAL13);
							cmd.AddWithValue("@RESERVEDREAL14", this.RESERVEDREAL14);
							cmd.AddWithValue("@RESERVEDREAL15", this.RESERVEDREAL15);
							cmd.AddWithValue("@RESERVEDREAL6", this.RESERVEDREAL6);
							cmd.AddWithValue("@RESERVEDREAL7", this.RESERVEDREAL7);
							cmd.AddWithValue("@RESERVEDREAL8", this.RESERVEDREAL8);
							cmd.AddWithValue("@RESERVEDREAL9", this.RESERVEDREAL9);
							cmd.AddWithValue("@RESERVEDREAL10", this.RESERVEDREAL10);
							cmd.AddWithValue("@RESERVEDLONG1", this.RESERVEDLONG1);
							cmd.AddWithValue("@RESERVEDLONG2", this.RESERVEDLONG2);
							cmd.AddWithValue("@RESERVEDLONG3", this.RESERVEDLONG3);
							cmd.AddWithValue("@RESERVEDLONG4", this.RESERVEDLONG4);
							cmd.AddWithValue("@RESERVEDLONG5", this.RESERVEDLONG5);
							cmd.AddWithValue("@RESERVEDLONG6", this.RESERVEDLONG6);
							cmd.AddWithValue("@RESERVEDLONG7", this.RESERVEDLONG7);
							cmd.AddWithValue("@RESERVEDLONG8", this.RESERVEDLONG8);
							cmd.AddWithValue("@RESERVEDLONG9", this.RESERVEDLONG9);
							cmd.AddWithValue("@RESERVEDLONG10", this.RESERVEDLONG10);
							cmd.AddWithValue("@RESERVEDBYTE1", this.RESERVEDBYTE1);
							cmd.AddWithValue("@RESERVEDBYTE2", this.RESERVEDBYTE2);
							cmd.AddWithValue("@RESERVEDBYTE3", this.RESERVEDBYTE3);
							cmd.AddWithValue("@RESERVEDBYTE4", this.RESERVEDBYTE4);
							cmd.AddWithValue("@RESERVEDBYTE5", this.RESERVEDBYTE5);
							cmd.AddWithValue("@RESERVEDBYTE6", this.RESERVEDBYTE6);
							cmd.AddWithValue("@RESERVEDBYTE7", this.RESERVEDBYTE7);
							cmd.AddWithValue("@RESERVEDBYTE8", this.RESERVEDBYTE8);
							cmd.AddWithValue("@RESERVEDBYTE9", this.RESERVEDBYTE9);
							cmd.AddWithValue("@RESERVEDBYTE10", this.RESERVEDBYTE10);
							// The reserved string parameters keep the three size groups of 20, 30
							// and 50.
							cmd.AddWithValue("@RESERVEDSTRING20", SqlDbType.Char, 20, EvalSqlString(false, true, this.RESERVEDSTRING20));
							cmd.AddWithValue("@RESERVEDSTRING21", SqlDbType.Char, 20, EvalSqlString(false, true, this.RESERVEDSTRING21));
							cmd.AddWithValue("@RESERVEDSTRING22", SqlDbType.Char, 20, EvalSqlString(false, true, this.RESERVEDSTRING22));
							cmd.AddWithValue("@RESERVEDSTRING23", SqlDbType.Char, 20, EvalSqlString(false, true, this.RESERVEDSTRING23));
							cmd.AddWithValue("@RESERVEDSTRING24", SqlDbType.Char, 20, EvalSqlString(false, true, this.RESERVEDSTRING24));
							cmd.AddWithValue("@RESERVEDSTRING25", SqlDbType.Char, 20, EvalSqlString(false, true, this.RESERVEDSTRING25));
							cmd.AddWithValue("@RESERVEDSTRING26", SqlDbType.Char, 20, EvalSqlString(false, true, this.RESERVEDSTRING26));
							cmd.AddWithValue("@RESERVEDSTRING27", SqlDbType.Char, 20, EvalSqlString(false, true, this.RESERVEDSTRING27));
							cmd.AddWithValue("@RESERVEDSTRING28", SqlDbType.Char, 20, EvalSqlString(false, true, this.RESERVEDSTRING28));
							cmd.AddWithValue("@RESERVEDSTRING29", SqlDbType.Char, 20, EvalSqlString(false, true, this.RESERVEDSTRING29));
							cmd.AddWithValue("@RESERVEDSTRING30", SqlDbType.Char, 30, EvalSqlString(false, true, this.RESERVEDSTRING30));
							cmd.AddWithValue("@RESERVEDSTRING31", SqlDbType.Char, 30, EvalSqlString(false, true, this.RESERVEDSTRING31));
							cmd.AddWithValue("@RESERVEDSTRING32", SqlDbType.Char, 30, EvalSqlString(false, true, this.RESERVEDSTRING32));
							cmd.AddWithValue("@RESERVEDSTRING33", SqlDbType.Char, 30, EvalSqlString(false, true, this.RESERVEDSTRING33));
							cmd.AddWithValue("@RESERVEDSTRING34", SqlDbType.Char, 30, EvalSqlString(false, true, this.RESERVEDSTRING34));
							cmd.AddWithValue("@RESERVEDSTRING35", SqlDbType.Char, 30, EvalSqlString(false, true, this.RESERVEDSTRING35));
							cmd.AddWithValue("@RESERVEDSTRING36", SqlDbType.Char, 30, EvalSqlString(false, true, this.RESERVEDSTRING36));
							cmd.AddWithValue("@RESERVEDSTRING37", SqlDbType.Char, 30, EvalSqlString(false, true, this.RESERVEDSTRING37));
							cmd.AddWithValue("@RESERVEDSTRING38", SqlDbType.Char, 30, EvalSqlString(false, true, this.RESERVEDSTRING38));
							cmd.AddWithValue("@RESERVEDSTRING39", SqlDbType.Char, 30, EvalSqlString(false, true, this.RESERVEDSTRING39));
							cmd.AddWithValue("@RESERVEDSTRING50", SqlDbType.Char, 50, EvalSqlString(false, true, this.RESERVEDSTRING50));
							cmd.AddWithValue("@RESERVEDSTRING51", SqlDbType.Char, 50, EvalSqlString(false, true, this.RESERVEDSTRING51));
							cmd.AddWithValue("@RESERVEDSTRING52", SqlDbType.Char, 50, EvalSqlString(false, true, this.RESERVEDSTRING52));
							cmd.AddWithValue("@RESERVEDSTRING53", SqlDbType.Char, 50, EvalSqlString(false, true, this.RESERVEDSTRING53));
							cmd.AddWithValue("@RESERVEDSTRING54", SqlDbType.Char, 50, EvalSqlString(false, true, this.RESERVEDSTRING54));
							cmd.AddWithValue("@RESERVEDSTRING55", SqlDbType.Char, 50, EvalSqlString(false, true, this.RESERVEDSTRING55));
							cmd.AddWithValue("@RESERVEDSTRING56", SqlDbType.Char, 50, EvalSqlString(false, true, this.RESERVEDSTRING56));
							cmd.AddWithValue("@RESERVEDSTRING57", SqlDbType.Char, 50, EvalSqlString(false, true, this.RESERVEDSTRING57));
							cmd.AddWithValue("@RESERVEDSTRING58", SqlDbType.Char, 50, EvalSqlString(false, true, this.RESERVEDSTRING58));
							cmd.AddWithValue("@RESERVEDSTRING59", SqlDbType.Char, 50, EvalSqlString(false, true, this.RESERVEDSTRING59));

							// The helper runs the INSERT, and its result carries an Identity value
							// that becomes SeqNum on success.
							SqlResponse res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							ret.AddResult("Save", res);
							// On failure SeqNum stays 0, so calling Save again inserts again
							// rather than updating.
							if (!res.IsError)
							{
								// Setting SeqNum turns ExistsInDatabase true before Refresh, which
								// reloads by this key and sets every baseline, _seqNum included,
								// through Init. A later Save then takes the UPDATE path with no
								// pending differences.
								this.SeqNum = res.Identity;
								Refresh();
							}
							// PostSave runs whether or not the INSERT succeeded, as long as
							// PreSave and validation left ret without an error.
							PostSave(ret, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions from obtaining or running the command, from PreSave or PostSave, or
				// from validation all land here and are logged.
				LOG.Error(ex);
				// If the failure came before either branch created ret, for example while
				// obtaining the command, a response list is made now. Its operation is picked by
				// ExistsInDatabase at this moment, matching the branch Save would have taken.
				if (ret == null) ret = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				// The exception is recorded under the key Save, so callers read it from the same
				// key a database result would use.
				ret.AddResult("Save", ex);
			}

			// Failures inside the try come back in this list and not as exceptions, so callers
			// must inspect it to learn whether the save worked.
			return ret;
		}

		/******************************************************************************
		 * Method Refresh reloads the instance from the database given the SeqNum.
		 ******************************************************************************/
		public override bool Refresh()
		{
			// Reloads by the current SeqNum property, not the _seqNum baseline, and overwrites
			// both copies through Init, which discards any unsaved edits. It returns true only
			// when a row was found. When no row matches, including SeqNum 0, it returns false and
			// leaves the instance as it was.
			bool ret = false;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					// BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					cmd.AddWithValue("@SeqNum", this.SeqNum);
					// Only the first row is read; the reader and the command are disposed when
					// their using blocks end.
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							// Init sets both baselines and properties, so after a successful
							// Refresh no column counts as changed and LastChangedDateTime holds
							// the stored value that the next UPDATE will test against.
							Init(rs);
							ret = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any error is logged and reported as false. If Init threw partway through a row,
				// the fields it assigned before the failing column keep their new values.
				LOG.Error(ex);
				ret = false;
			}
			return ret;
		}

		/******************************************************************************
		 * Method Get returns a instance (or null if not found) given the SeqNum.
		 ******************************************************************************/
		public static JESettings Get(int SeqNum)
		{
			// Returns null both when no row has the key and when the query fails. Callers cannot
			// tell the two apart from the result, because the error is only logged.
			JESettings jesettings = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					// This is the same single-key query Refresh uses, but here it builds a new
					// instance instead of reloading an existing one.
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					cmd.AddWithValue("@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							// The reader constructor sets both copies, so the returned instance
							// starts with no pending changes.
							jesettings = new JESettings(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				jesettings = null;
			}
			return jesettings;
		}

		/******************************************************************************
		 * Method Get returns a list of instances based on a primary key list.
		 ******************************************************************************/
		public static List<JESettings> Get(List<int> SeqNum)
		{
			// The list comes back in whatever order the database returns rows, since the query has
			// no ORDER BY, and not in the order of the keys given. A key with no matching row is
			// simply missing from the result.
			List<JESettings> list = new List<JESettings>();
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// AddSqlInClause adds the condition on [SeqNum] for the given keys after the
					// trailing WHERE, with @Param and the two false arguments passed as shown.
					cmd.AddSqlInClause<int>("@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							// Each row becomes its own instance with both copies set from the
							// reader, as in the single-key Get.
							list.Add(new JESettings(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// On any error the partly filled list is replaced with an empty one, so a failure
				// looks the same as no matches apart from the log entry.
				list = new List<JESettings>();
			}
			return list;
		}

		/******************************************************************************
		 * Resets the values of this instance from the cached copy (potentially overwriting changes).
		 ******************************************************************************/
		public void ResetFromCached()
		{
			// Copies every baseline back into its property, including SeqNum and the audit values,
			// which discards direct edits and Merge alike. For a loaded instance, Save afterwards
			// finds no differences and sends no UPDATE, though it still calls PreSave, validation
			// and PostSave.
			this.SeqNum = this._seqNum;
			// Once these assignments run, a DFLTRATES1 edited from 1 to 2 is back at 1, and Save's
			// comparison for it is false.
			this.DFLTRATES1 = this._dFLTRATES1;
			this.DFLTRATES2 = this._dFLTRATES2;
			this.DFLTRATES3 = this._dFLTRATES3;
			this.SHOWGRSPR = this._sHOWGRSPR;
			this.CSTMSG2WOMSG = this._cSTMSG2WOMSG;
			this.LINNOTS2OENOTS = this._lINNOTS2OENOTS;
			this.LINENOTS2WONOTS = this._lINENOTS2WONOTS;
			this.AUTOUPDATEACTUAL = this._aUTOUPDATEACTUAL;
			this.ACTUALONLY = this._aCTUALONLY;
			this.AUTORECALC = this._aUTORECALC;
			this.LINEENTONEST = this._lINEENTONEST;
			this.REQUIRECUSTOMERINCUSTOMERFILE = this._rEQUIRECUSTOMERINCUSTOMERFILE;
			this.REQUIREPROJECTINCUSTOMERFILE = this._rEQUIREPROJECTINCUSTOMERFILE;
			this.REQUIREOVERAGEINCUSTOMERFILE = this._rEQUIREOVERAGEINCUSTOMERFILE;
			this.REQUIREAREAINAREAFILE = this._rEQUIREAREAINAREAFILE;
			this.USECITRIXGRAPHICS = this._uSECITRIXGRAPHICS;
			// Strings return to the processed text Init stored, not to any value a caller typed
			// in.
			this.ESTIMATENAME = this._eSTIMATENAME;
			this.MODELLABEL = this._mODELLABEL;
			this.JOBNUMBERLABEL = this._jOBNUMBERLABEL;
			this.USERDEFINABLEHEADERLABEL1 = this._uSERDEFINABLEHEADERLABEL1;
			this.USERDEFINABLEHEADERLABEL2 = this._uSERDEFINABLEHEADERLABEL2;
			this.USERDEFINABLELINELABEL1 = this._uSERDEFINABLELINELABEL1;
			this.USERDEFINABLELINELABEL2 = this._uSERDEFINABLELINELABEL2;
			// The reserved values below are restored the same way, and their order here has no
			// effect because each assignment is independent.
			this.RESERVEDREAL1 = this._rESERVEDREAL1;
			this.RESERVEDREAL12 = this._rESERVEDREAL12;
			this.RESERVEDREAL13 = this._rESERVEDREAL13;
			this.RESERVEDREAL14 = this._rESERVEDREAL14;
			this.RESERVEDREAL15 = this._rESERVEDREAL15;
			this.RESERVEDREAL6 = this._rESERVEDREAL6;
			this.RESERVEDREAL7 = this._rESERVEDREAL7;
			this.RESERVEDREAL8 = this._rESERVEDREAL8;
			this.RESERVEDREAL9 = this._rESERVEDREAL9;
			this.RESERVEDREAL10 = this._rESERVEDREAL10;
			this.RESERVEDLONG1 = this._rESERVEDLONG1;
			this.RESERVEDLONG2 = this._rESERVEDLONG2;
			this.RESERVEDLONG3 = this._rESERVEDLONG3;
			this.RESERVEDLONG4 = this._rESERVEDLONG4;
			this.RESERVEDLONG5 = this._rESERVEDLONG5;
			this.RESERVEDLONG6 = this._rESERVEDLONG6;
			this.RESERVEDLONG7 = this._rESERVEDLONG7;
			this.RESERVEDLONG8 = this._rESERVEDLONG8;
			this.RESERVEDLONG9 = this._rESERVEDLONG9;
			this.RESERVEDLONG10 = this._rESERVEDLONG10;
			this.RESERVEDBYTE1 = this._rESERVEDBYTE1;
			this.RESERVEDBYTE2 = this._rESERVEDBYTE2;
			this.RESERVEDBYTE3 = this._rESERVEDBYTE3;
			this.RESERVEDBYTE4 = this._rESERVEDBYTE4;
			this.RESERVEDBYTE5 = this._rESERVEDBYTE5;
			this.RESERVEDBYTE6 = this._rESERVEDBYTE6;
			this.RESERVEDBYTE7 = this._rESERVEDBYTE7;
			this.RESERVEDBYTE8 = this._rESERVEDBYTE8;
			this.RESERVEDBYTE9 = this._rESERVEDBYTE9;
			this.RESERVEDBYTE10 = this._rESERVEDBYTE10;
			this.RESERVEDSTRING20 = this._rESERVEDSTRING20;
			this.RESERVEDSTRING21 = this._rESERVEDSTRING21;
			this.RESERVEDSTRING22 = this._rESERVEDSTRING22;
			this.RESERVEDSTRING23 = this._rESERVEDSTRING23;
			this.RESERVEDSTRING24 = this._rESERVEDSTRING24;
			this.RESERVEDSTRING25 = this._rESERVEDSTRING25;
			this.RESERVEDSTRING26 = this._rESERVEDSTRING26;
			this.RESERVEDSTRING27 = this._rESERVEDSTRING27;
			this.RESERVEDSTRING28 = this._rESERVEDSTRING28;
			this.RESERVEDSTRING29 = this._rESERVEDSTRING29;
			this.RESERVEDSTRING30 = this._rESERVEDSTRING30;
			this.RESERVEDSTRING31 = this._rESERVEDSTRING31;
			this.RESERVEDSTRING32 = this._rESERVEDSTRING32;
			this.RESERVEDSTRING33 = this._rESERVEDSTRING33;
			this.RESERVEDSTRING34 = this._rESERVEDSTRING34;
			this.RESERVEDSTRING35 = this._rESERVEDSTRING35;
			this.RESERVEDSTRING36 = this._rESERVEDSTRING36;
			this.RESERVEDSTRING37 = this._rESERVEDSTRING37;
			this.RESERVEDSTRING38 = this._rESERVEDSTRING38;
			this.RESERVEDSTRING39 = this._rESERVEDSTRING39;
			this.RESERVEDSTRING50 = this._rESERVEDSTRING50;
			this.RESERVEDSTRING51 = this._rESERVEDSTRING51;
			this.RESERVEDSTRING52 = this._rESERVEDSTRING52;
			this.RESERVEDSTRING53 = this._rESERVEDSTRING53;
			this.RESERVEDSTRING54 = this._rESERVEDSTRING54;
			this.RESERVEDSTRING55 = this._rESERVEDSTRING55;
			this.RESERVEDSTRING56 = this._rESERVEDSTRING56;
			this.RESERVEDSTRING57 = this._rESERVEDSTRING57;
			this.RESERVEDSTRING58 = this._rESERVEDSTRING58;
			this.RESERVEDSTRING59 = this._rESERVEDSTRING59;
			// Restoring the audit values also resets the LastChangedDateTime that the UPDATE's
			// WHERE clause will test, undoing any change that Merge or the copy constructor
			// brought in.
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
		}

		/******************************************************************************
		 * Deletes the record from the database.
		 ******************************************************************************/
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// The response list exists from the start, so the catch block can always add to it.
			// Unlike Save, this method calls no PreSave hook; it only validates and then calls
			// PostDelete.
			OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator v = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					// Validation for ModelOperation.Delete runs unless skipValidation is true, and
					// its result decides through ret.IsError whether the DELETE is sent.
					if (!skipValidation)
					{
						v = GetDataValidator();
						ret.Validation = v.Validate(ModelOperation.Delete);
					}

					if (!ret.IsError)
					{
						// The row is chosen by SeqNum alone, without the LastChangedDateTime check
						// that Save's UPDATE uses, so it is removed even if it was changed after
						// this instance loaded it.
						cmd.CommandText = "DELETE FROM [dbo].[JESettings] WHERE [SeqNum]=@SeqNum";
						cmd.AddWithValue("@SeqNum", this.SeqNum);
						// With SeqNum 0 the statement matches no row; how that is reported depends
						// on the helper's result.
						SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						ret.AddResult("Delete", res);
						// PostDelete runs right after the result is recorded, whether or not the
						// delete succeeded.
						PostDelete(ret);

						if (!res.IsError)
						{
							// After a successful delete, the key and audit values are cleared in
							// both copies, so ExistsInDatabase becomes false and a later Save
							// inserts a new row with the remaining values. All the other columns
							// keep both their properties and their baselines.
							this.SeqNum = this._seqNum = 0;
							this._insertedBy = this.InsertedBy = String.Empty;
							this._insertedDateTime = this.InsertedDateTime = null;
							this._lastChangedBy = this.LastChangedBy = String.Empty;
							this._lastChangedDateTime = this.LastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// An exception is logged and added under the key Delete. The instance keeps its
				// key, so it still reports that it exists in the database.
				LOG.Error(ex);
				ret.AddResult("Delete", ex);
			}
			return ret;
		}

		/******************************************************************************
		 * Return the name of the model as a string.
		 ******************************************************************************/
		public override string ToString()
		{
			// Returns the fixed class name and not the key; DefaultFriendlyIdentity is where
			// SeqNum appears as text.
			return "JESettings";
		}

		/******************************************************************************
		 * Check for equality of objects by primary keys
		 ******************************************************************************/
		public override bool Equals(object obj)
		{
			// Equality depends on the key alone. Two instances with the same SeqNum are equal
			// whatever their other values, and any two unsaved instances are equal because both
			// hold 0. SeqNum changes after an insert or a successful delete, so an instance placed
			// in a HashSet or used as a dictionary key before that change will not be found
			// afterwards.
			return obj != null && (obj is JESettings) && ((JESettings)obj).SeqNum == this.SeqNum;
		}

		/******************************************************************************
		 * Computes a hashcode (override)
		 ******************************************************************************/
		public override int GetHashCode()
		{
			// The hash depends only on SeqNum, which keeps it consistent with Equals: equal
			// instances always share a hash.
			return this.SeqNum.GetHashCode();
		}

		// Static Fields
		private static readonly Logger LOG = LogManager.GetLogger(typeof(JESettings).FullName);
		/// <summary>
		/// TABLE is the name DefaultFriendlyName returns; the SQL text in this class writes the
		/// table name out in full.
		/// </summary>
		public static readonly string TABLE = "JESettings";
		/// <summary>
		/// Each CN_ constant holds a column name exactly as it appears in the SQL text. Renaming a
		/// column means changing the constant, BASE_QUERY, the INSERT text and the matching SET
		/// fragment together.
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_DFLTRATES1 = "DFLTRATES1";
		public static readonly string CN_DFLTRATES2 = "DFLTRATES2";
		public static readonly string CN_DFLTRATES3 = "DFLTRATES3";
		public static readonly string CN_SHOWGRSPR = "SHOWGRSPR";
		public static readonly string CN_CSTMSG2WOMSG = "CSTMSG2WOMSG";
		public static readonly string CN_LINNOTS2OENOTS = "LINNOTS2OENOTS";
		public static readonly string CN_LINENOTS2WONOTS = "LINENOTS2WONOTS";
		public static readonly string CN_AUTOUPDATEACTUAL = "AUTOUPDATEACTUAL";
		public static readonly string CN_ACTUALONLY = "ACTUALONLY";
		public static readonly string CN_AUTORECALC = "AUTORECALC";
		public static readonly string CN_LINEENTONEST = "LINEENTONEST";
		public static readonly string CN_REQUIRECUSTOMERINCUSTOMERFILE = "REQUIRECUSTOMERINCUSTOMERFILE";
		public static readonly string CN_REQUIREPROJECTINCUSTOMERFILE = "REQUIREPROJECTINCUSTOMERFILE";
		public static readonly string CN_REQUIREOVERAGEINCUSTOMERFILE = "REQUIREOVERAGEINCUSTOMERFILE";
		public static readonly string CN_REQUIREAREAINAREAFILE = "REQUIREAREAINAREAFILE";
		public static readonly string CN_USECITRIXGRAPHICS = "USECITRIXGRAPHICS";
		public static readonly string CN_ESTIMATENAME = "ESTIMATENAME";
		public static readonly string CN_MODELLABEL = "MODELLABEL";
		public static readonly string CN_JOBNUMBERLABEL = "JOBNUMBERLABEL";
		public static readonly string CN_USERDEFINABLEHEADERLABEL1 = "USERDEFINABLEHEADERLABEL1";
		public static readonly string CN_USERDEFINABLEHEADERLABEL2 = "USERDEFINABLEHEADERLABEL2";
		public static readonly string CN_USERDEFINABLELINELABEL1 = "USERDEFINABLELINELABEL1";
		public static readonly string CN_USERDEFINABLELINELABEL2 = "USERDEFINABLELINELABEL2";
		/// <summary>
		/// The reserved real names follow the same out-of-sequence order as the fields, the query
		/// and the INSERT.
		/// </summary>
		public static readonly string CN_RESERVEDREAL1 = "RESERVEDREAL1";
		public static readonly string CN_RESERVEDREAL12 = "RESERVEDREAL12";
		public static readonly string CN_RESERVEDREAL13 = "RESERVEDREAL13";
		public static readonly string CN_RESERVEDREAL14 = "RESERVEDREAL14";
		public static readonly string CN_RESERVEDREAL15 = "RESERVEDREAL15";
		public static readonly string CN_RESERVEDREAL6 = "RESERVEDREAL6";
		public static readonly string CN_RESERVEDREAL7 = "RESERVEDREAL7";
		public static readonly string CN_RESERVEDREAL8 = "RESERVEDREAL8";
		public static readonly string CN_RESERVEDREAL9 = "RESERVEDREAL9";
		public static readonly string CN_RESERVEDREAL10 = "RESERVEDREAL10";
		public static readonly string CN_RESERVEDLONG1 = "RESERVEDLONG1";
		public static readonly string CN_RESERVEDLONG2 = "RESERVEDLONG2";
		public static readonly string CN_RESERVEDLONG3 = "RESERVEDLONG3";
		public static readonly string CN_RESERVEDLONG4 = "RESERVEDLONG4";
		public static readonly string CN_RESERVEDLONG5 = "RESERVEDLONG5";
		public static readonly string CN_RESERVEDLONG6 = "RESERVEDLONG6";
		public static readonly string CN_RESERVEDLONG7 = "RESERVEDLONG7";
		public static readonly string CN_RESERVEDLONG8 = "RESERVEDLONG8";
		public static readonly string CN_RESERVEDLONG9 = "RESERVEDLONG9";
		public static readonly string CN_RESERVEDLONG10 = "RESERVEDLONG10";
		public static readonly string CN_RESERVEDBYTE1 = "RESERVEDBYTE1";
		public static readonly string CN_RESERVEDBYTE2 = "RESERVEDBYTE2";
		public static readonly string CN_RESERVEDBYTE3 = "RESERVEDBYTE3";
		public static readonly string CN_RESERVEDBYTE4 = "RESERVEDBYTE4";
		public static readonly string CN_RESERVEDBYTE5 = "RESERVEDBYTE5";
		public static readonly string CN_RESERVEDBYTE6 = "RESERVEDBYTE6";
		public static readonly string CN_RESERVEDBYTE7 = "RESERVEDBYTE7";
		public static readonly string CN_RESERVEDBYTE8 = "RESERVEDBYTE8";
		public static readonly string CN_RESERVEDBYTE9 = "RESERVEDBYTE9";
		public static readonly string CN_RESERVEDBYTE10 = "RESERVEDBYTE10";
		/// <summary>
		/// The reserved string names run 20 to 39 and then 50 to 59, matching the three Char size
		/// groups Save uses.
		/// </summary>
		public static readonly string CN_RESERVEDSTRING20 = "RESERVEDSTRING20";
		public static readonly string CN_RESERVEDSTRING21 = "RESERVEDSTRING21";
		public static readonly string CN_RESERVEDSTRING22 = "RESERVEDSTRING22";
		public static readonly string CN_RESERVEDSTRING23 = "RESERVEDSTRING23";
		public static readonly string CN_RESERVEDSTRING24 = "RESERVEDSTRING24";
		public static readonly string CN_RESERVEDSTRING25 = "RESERVEDSTRING25";
		public static readonly string CN_RESERVEDSTRING26 = "RESERVEDSTRING26";
		public static readonly string CN_RESERVEDSTRING27 = "RESERVEDSTRING27";
		public static readonly string CN_RESERVEDSTRING28 = "RESERVEDSTRING28";
		public static readonly string CN_RESERVEDSTRING29 = "RESERVEDSTRING29";
		public static readonly string CN_RESERVEDSTRING30 = "RESERVEDSTRING30";
		public static readonly string CN_RESERVEDSTRING31 = "RESERVEDSTRING31";
		public static readonly string CN_RESERVEDSTRING32 = "RESERVEDSTRING32";
		public static readonly string CN_RESERVEDSTRING33 = "RESERVEDSTRING33";
		public static readonly string CN_RESERVEDSTRING34 = "RESERVEDSTRING34";
		public static readonly string CN_RESERVEDSTRING35 = "RESERVEDSTRING35";
		public static readonly string CN_RESERVEDSTRING36 = "RESERVEDSTRING36";
		public static readonly string CN_RESERVEDSTRING37 = "RESERVEDSTRING37";
		public static readonly string CN_RESERVEDSTRING38 = "RESERVEDSTRING38";
		public static readonly string CN_RESERVEDSTRING39 = "RESERVEDSTRING39";
		public static readonly string CN_RESERVEDSTRING50 = "RESERVEDSTRING50";
		public static readonly string CN_RESERVEDSTRING51 = "RESERVEDSTRING51";
		public static readonly string CN_RESERVEDSTRING52 = "RESERVEDSTRING52";
		public static readonly string CN_RESERVEDSTRING53 = "RESERVEDSTRING53";
		public static readonly string CN_RESERVEDSTRING54 = "RESERVEDSTRING54";
		public static readonly string CN_RESERVEDSTRING55 = "RESERVEDSTRING55";
		public static readonly string CN_RESERVEDSTRING56 = "RESERVEDSTRING56";
		public static readonly string CN_RESERVEDSTRING57 = "RESERVEDSTRING57";
		public static readonly string CN_RESERVEDSTRING58 = "RESERVEDSTRING58";
		public static readonly string CN_RESERVEDSTRING59 = "RESERVEDSTRING59";
		/// <summary>
		/// The audit column names are the four that BASE_QUERY reads last and that neither Save
		/// statement writes.
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /******************************************************************************
         * Database config values for the length of string fields.
         ******************************************************************************/
        public static readonly int INSERTEDBY_SIZE = 100;

        /******************************************************************************
         * Database config values for the length of string fields.
         ******************************************************************************/
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        // Static Fields
        internal static string BASE_QUERY = "SELECT "
			+ "[JESettings].[SeqNum]," + "[JESettings].[DFLTRATES1]," + "[JESettings].[DFLTRATES2]," + "[JESettings].[DFLTRATES3]," + "[JESettings].[SHOWGRSPR]," + "[JESettings].[CSTMSG2WOMSG]," + "[JESettings].[LINNOTS2OENOTS]," + "[JESettings].[LINENOTS2WONOTS]," + "[JESettings].[AUTOUPDATEACTUAL]," + "[JESettings].[ACTUALONLY]," + "[JESettings].[AUTORECALC]," + "[JESettings].[LINEENTONEST]," + "[JESettings].[REQUIRECUSTOMERINCUSTOMERFILE]," + "[JESettings].[REQUIREPROJECTINCUSTOMERFILE]," + "[JESettings].[REQUIREOVERAGEINCUSTOMERFILE]," + "[JESettings].[REQUIREAREAINAREAFILE]," + "[JESettings].[USECITRIXGRAPHICS]," + "[JESettings].[ESTIMATENAME]," + "[JESettings].[MODELLABEL]," + "[JESettings].[JOBNUMBERLABEL]," + "[JESettings].[USERDEFINABLEHEADERLABEL1]," + "[JESettings].[USERDEFINABLEHEADERLABEL2]," + "[JESettings].[USERDEFINABLELINELABEL1]," + "[JESettings].[USERDEFINABLELINELABEL2]," + "[JESettings].[RESERVEDREAL1]," + "[JESettings].[RESERVEDREAL12]," + "[JESettings].[RESERVEDREAL13]," + "[JESettings].[RESERVEDREAL14]," + "[JESettings].[RESERVEDREAL15]," + "[JESettings].[RESERVEDREAL6]," + "[JESettings].[RESERVEDREAL7]," + "[JESettings].[RESERVEDREAL8]," + "[JESettings].[RESERVEDREAL9]," + "[JESettings].[RESERVEDREAL10]," + "[JESettings].[RESERVEDLONG1]," + "[JESettings].[RESERVEDLONG2]," + "[JESettings].[RESERVEDLONG3]," + "[JESettings].[RESERVEDLONG4]," + "[JESettings].[RESERVEDLONG5]," + "[JESettings].[RESERVEDLONG6]," + "[JESettings].[RESERVEDLONG7]," + "[JESettings].[RESERVEDLONG8]," + "[JESettings].[RESERVEDLONG9]," + "[JESettings].[RESERVEDLONG10]," + "[JESettings].[RESERVEDBYTE1]," + "[JESettings].[RESERVEDBYTE2]," + "[JESettings].[RESERVEDBYTE3]," + "[JESettings].[RESERVEDBYTE4]," + "[JESettings].[RESERVEDBYTE5]," + "[JESettings].[RESERVEDBYTE6]," + "[JESettings].[RESERVEDBYTE7]," + "[JESettings].[RESERVEDBYTE8]," + "[JESettings].[RESERVEDBYTE9]," + "[JESettings].[RESERVEDBYTE10]," + "[JESettings].[RESERVEDSTRING20]," + "[JESettings].[RESERVEDSTRING21]," + "[JESettings].[RESERVEDSTRING22]," + "[JESettings].[RESERVEDSTRING23]," + "[JESettings].[RESERVEDSTRING24]," + "[JESettings].[RESERVEDSTRING25]," + "[JESettings].[RESERVEDSTRING26]," + "[JESettings].[RESERVEDSTRING27]," + "[JESettings].[RESERVEDSTRING28]," + "[JESettings].[RESERVEDSTRING29]," + "[JESettings].[RESERVEDSTRING30]," + "[JESettings].[RESERVEDSTRING31]," + "[JESettings].[RESERVEDSTRING32]," + "[JESettings].[RESERVEDSTRING33]," + "[JESettings].[RESERVEDSTRING34]," + "[JESettings].[RESERVEDSTRING35]," + "[JESettings].[RESERVEDSTRING36]," + "[JESettings].[RESERVEDSTRING37]," + "[JESettings].[RESERVEDSTRING38]," + "[JESettings].[RESERVEDSTRING39]," + "[JESettings].[RESERVEDSTRING50]," + "[JESettings].[RESERVEDSTRING51]," + "[JESettings].[RESERVEDSTRING52]," + "[JESettings].[RESERVEDSTRING53]," + "[JESettings].[RESERVEDSTRING54]," + "[JESettings].[RESERVEDSTRING55]," + "[JESettings].[RESERVEDSTRING56]," + "[JESettings].[RESERVEDSTRING57]," + "[JESettings].[RESERVEDSTRING58]," + "[JESettings].[RESERVEDSTRING59]," + "[JESettings].[InsertedBy]," + "[JESettings].[InsertedDateTime]," + "[JESettings].[LastChangedBy]," + "[JESettings].[LastChangedDateTime] "
			+ "FROM [dbo].[JESettings] WITH(NOLOCK) ";

	}
}
