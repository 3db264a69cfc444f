/*
 * Wraps one estimate header record (JeHdrWin) together with its BidProLine list, and passes nearly
 * every header column through as a read/write property on _header. The constructor loads the lines
 * and matches product info to them by line number. It bulk-loads line notes and attachments and
 * hands them to the matching lines, then loads the header notes and attachments. TotalEstimate
 * fills each line's actual and allowed figures in parallel and then rolls them into header totals
 * through OrderTotaler. Save, Delete and CreateOrder each open a transaction on their own command,
 * gather results in an OperationResponseList, and commit only when no response is an error;
 * otherwise they roll back.
 */
using Zenlavo.BusinessLogic.BidPro;
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Query;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace Zenlavo.Model.Composite
{
	public class BidProEstimate : AbstractCompositeModel, ILockable, ICommentRecSeqnumProvider, IAttachmentParameterProvider
	{
		/// <summary>
		/// Static, so it is shared by every BidProEstimate in the process; it serializes number
		/// generation only within this process.
		/// </summary>
		private static object InvoiceNumberLock = new object();

		/// <summary>
		/// Backing store for almost every property below; reads and writes go straight to this
		/// object, so replacing it changes what all of those properties return.
		/// </summary>
		public JeHdrWin _header; //made public so that DTO can easily map to it, without many specialized mapping functions.

		/// <summary>
		/// Sets defaults so Lines and Attachments are never null and the notes start as null; the
		/// public constructor chains here before loading anything.
		/// </summary>
		private BidProEstimate()
		{
			_header = null;

			this.Lines = new System.Collections.Generic.List<BidProLine>();

			// Unit, PromiseDate and Timeslot live only on this object, not on _header, so they are
			// never stored with the estimate; CreateOrder copies them to the order.
			this.Unit = "";
			this.PromiseDate = null;
			this.Timeslot = 0;

			this.DeleteEstimate = false;

			this.StandardNote = null;
			this.InternalNote = null;
			this.CustomNote = null;

			this.Attachments = new List<Attachment>();
		}

		/// <summary>
		/// When loadNotes or loadAttachments is false, the notes stay null and Attachments stays
		/// empty, and Save and Refresh then skip the null notes.
		/// </summary>
		public BidProEstimate(JeHdrWin header, bool loadAttachments, bool loadNotes)
			: this()
		{
			_header = header;
			// A null header is replaced by a fresh JeHdrWin, so the object is always usable; the
			// line fetch below then runs against that empty header.
			if (_header == null)
			{
				_header = new JeHdrWin();
			}

			var lineList = JeDtlWin.GetLines(_header);
			foreach (var line in lineList)
			{
				Lines.Add(new BidProLine(line, _header.Cust_SeqNumber, loadAttachments, loadNotes));
			}

			// Keys lines by LineNumber for the product-info match; Dictionary.Add throws if two
			// loaded lines share a line number.
			var lineMap = new System.Collections.Generic.Dictionary<int, BidProLine>();
			foreach (var line in Lines)
			{
				lineMap.Add(line.LineNumber, line);
			}

			//LeadInfo
			var leadInfo = LineProductInfo.Get(_header.EstNum, _header.SubNum);
			foreach (var item in leadInfo)
			{
				if (lineMap.ContainsKey(item.Line_Num))
				{
					// Rows with PriceListSeqNum 0 never replace a line's LineProductInfo, and rows
					// whose line number matches no loaded line are ignored.
					if (item.PriceListSeqNum != 0)
					{
						lineMap[item.Line_Num].LineProductInfo = item;
					}
				}
			}

			//Bulk load notes
			Dictionary<int, CommentsBuffer> customLineBmap = new System.Collections.Generic.Dictionary<int, CommentsBuffer>();
			// Both maps start as empty dictionaries, so they are never null even when notes are
			// not loaded.
			Dictionary<int, CommentsBuffer> internalLineBmap = new System.Collections.Generic.Dictionary<int, CommentsBuffer>();
			if (loadNotes)
			{
				// One fetch per comment type covers all lines; results are keyed by each line's
				// CommentRecordSeqNum and are handed out in the loop below.
				customLineBmap = CommentsBuffer.BulkFecth<BidProLine>(CommentType.BidProCustomLineNote, Lines);
				internalLineBmap = CommentsBuffer.BulkFecth<BidProLine>(CommentType.BidProInternalLineNote, Lines);
			}

			//Bulk load attachments. NOTE: This does NOT load the One Time per Day manually scheduled attachments
			var lineAttachmentBuffers = new System.Collections.Generic.Dictionary<System.Object, System.Collections.Generic.List<Zenlavo.Model.Common.Attachments.Attachment>>();
			if (loadAttachments)
			{
				// Fetched using the header's AttachmentParam1 and AttachmentParam2, and keyed by
				// each line's AttachmentParam3, which the loop below uses to pick each line's
				// list.
				lineAttachmentBuffers = Attachment.BulkLoad(PictureGroups.JeLinePictures, AttachmentParam1, AttachmentParam2, null);
			}

			//Update lines with the data we loaded in Bulk
			foreach (var line in Lines)
			{
				// Lines with no entry in a map keep whatever note or attachment values their own
				// constructor gave them.
				if (loadNotes)
				{
					if (customLineBmap.ContainsKey(line.CommentRecordSeqNum))
					{
						line.CustomNote = customLineBmap[line.CommentRecordSeqNum];
					}

					if (internalLineBmap.ContainsKey(line.CommentRecordSeqNum))
					{
						line.InternalNote = internalLineBmap[line.CommentRecordSeqNum];
					}
				}

				if (loadAttachments && lineAttachmentBuffers.ContainsKey(line.AttachmentParam3))
				{
					line.Attachments = lineAttachmentBuffers[line.AttachmentParam3];
					foreach (var attachment in line.Attachments)
					{
						// Points each bulk-loaded attachment at the line that now owns it, so
						// later saves and copies refer to that line.
						attachment.SetProvider(line);
					}
				}
			}

			//Load header notes
			if (loadNotes)
			{
				// Each note is built with this estimate as its provider, so it uses the header's
				// CommentRecordSeqNum taken from the properties below.
				this.StandardNote = new CommentsBuffer(CommentType.BidProStandardNote, this);
				this.InternalNote = new CommentsBuffer(CommentType.BidProInternalNote, this);
				this.CustomNote = new CommentsBuffer(CommentType.BidProCustomNote, this);
			}

			//Load header custom attachments (customer and  or  work order)
			if (loadAttachments)
			{
				this.Attachments = Attachment.List(this);
			}

			// Runs for every line after loading; Save calls it again after lines are added or
			// removed.
			LineProductInfo.CheckProductReferenceInfo(IProductReferenceHelper.GetProductReferences(Lines));
		}

		#region Properties

		/// <summary>
		/// ILockable members forward to the header, so locking an estimate uses the header's lock
		/// keys.
		/// </summary>
		public LockType LockType => _header.LockType;
		public object LockValue1 => _header.LockValue1;
		public object LockValue2 => _header.LockValue2;
		public object LockValue3 => _header.LockValue3;

		/// <summary>
		/// Comment and attachment keys come from the header, so header notes and attachments belong
		/// to the header record, not to any line.
		/// </summary>
		public int CommentRecordSeqNum => _header.CommentRecordSeqNum;
		public PictureGroups AttachmentPictureGroup => _header.AttachmentPictureGroup;

		public bool HasValidParams => _header.HasValidParams;
		public string AttachmentParam1 => _header.AttachmentParam1;
		public string AttachmentParam2 => _header.AttachmentParam2;
		public string AttachmentParam3 => _header.AttachmentParam3;

		/// <summary>
		/// Each property in this block reads and writes the matching _header field directly; no
		/// copy is kept here.
		/// </summary>
		public string EstimateNumber { get => _header.EstNum; set => _header.EstNum = value; }
		public byte SubNumber { get => _header.SubNum; set => _header.SubNum = value; }
		public Date EstimateDate { get => _header.EstDate; set => _header.EstDate = value; }
		public string CustomerName { get => _header.CustName; set => _header.CustName = value; }
		public string CustomerAddress1 { get => _header.CustAddr1; set => _header.CustAddr1 = value; }
		public string CustomerAddress2 { get => _header.CustAddr2; set => _header.CustAddr2 = value; }
		public string CustomerCity { get => _header.CustCity; set => _header.CustCity = value; }
		public string CustomerState { get => _header.CustState; set => _header.CustState = value; }
		public string CustomerZip { get => _header.CustZip; set => _header.CustZip = value; }
		public string CustomerCounty { get => _header.CustCnty; set => _header.CustCnty = value; }
		public string ProjectName { get => _header.ProjName; set => _header.ProjName = value; }
		public string ProjectAddress1 { get => _header.ProjAddr1; set => _header.ProjAddr1 = value; }
		public string ProjectAddress2 { get => _header.ProjAddr2; set => _header.ProjAddr2 = value; }
		public string ProjectCity { get => _header.ProjCity; set => _header.ProjCity = value; }
		public string ProjectState { get => _header.ProjSt; set => _header.ProjSt = value; }
		public string ProjectZip { get => _header.ProjZip; set => _header.ProjZip = value; }
		public string ProjectCounty { get => _header.ProjCnty; set => _header.ProjCnty = value; }
		public string Model { get => _header.Model; set => _header.Model = value; }
		public string Telephone { get => _header.Telephone; set => _header.Telephone = value; }
		public string SalesPerson1 { get => _header.SalesPer1; set => _header.SalesPer1 = value; }
		public string SalesPerson2 { get => _header.SalesPer2; set => _header.SalesPer2 = value; }
		public string JobNumber { get => _header.JobNumber; set => _header.JobNumber = value; }
		public double Material { get => _header.Material; set => _header.Material = value; }
		public double InstallerService { get => _header.InstService; set => _header.InstService = value; }
		public double SalesTax { get => _header.SalesTax; set => _header.SalesTax = value; }
		public double Total { get => _header.EstTotal; set => _header.EstTotal = value; }
		public double GrossProfit { get => _header.EstGp; set => _header.EstGp = value; }
		public double GrossProfitPercent1 { get => _header.GrsProfitPct1; set => _header.GrsProfitPct1 = value; }
		public double GrossProfitPercent2 { get => _header.GrsProfitPct2; set => _header.GrsProfitPct2 = value; }
		public double GrossProfitPercent3 { get => _header.GrsProfitPct3; set => _header.GrsProfitPct3 = value; }
		public byte GrossProfitSelectionFlag { get => _header.GrsProfitSelFlag; set => _header.GrsProfitSelFlag = value; }
		/// <summary>
		/// Flag 1 picks percent 1 and flag 2 picks percent 2; any other value, including 0 or 3,
		/// picks percent 3. Save resets flags outside 1–3 to 1, but before that a flag of 0 reads
		/// percent 3.
		/// </summary>
		public double SelectedGrossProfit
		{
			get
			{
				if (this.GrossProfitSelectionFlag == 1)
				{
					return this.GrossProfitPercent1;
				}
				else if (this.GrossProfitSelectionFlag == 2)
				{
					return this.GrossProfitPercent2;
				}
				else
				{
					return this.GrossProfitPercent3;
				}
			}
		}
		public double MiscellaneousCharge { get => _header.MiscCharge; set => _header.MiscCharge = value; }
		public double MiscellaneousTax { get => _header.MiscTax; set => _header.MiscTax = value; }
		public bool ChangeFlag { get => _header.ChangeFlag; set => _header.ChangeFlag = value; }
		public bool Template { get => _header.Template; set => _header.Template = value; }
		public int HeaderSeqNum { get => _header.HeaSeqNum; set => _header.HeaSeqNum = value; }
		public Date DateExp { get => _header.DateExp; set => _header.DateExp = value; }
		public double Cost { get => _header.EstCost; set => _header.EstCost = value; }
		public Date StartDate { get => _header.EstStartDate; set => _header.EstStartDate = value; }
		public Date EndDate { get => _header.EstCompDate; set => _header.EstCompDate = value; }
		public string JobSuper { get => _header.JobSuper; set => _header.JobSuper = value; }
		public string SuperPhone { get => _header.SuperPhone; set => _header.SuperPhone = value; }
		public bool Locked { get => _header.Locked; set => _header.Locked = value; }
		public string TemplateNumber { get => _header.TemplateNum; set => _header.TemplateNum = value; }
		public byte TemplateSubNumber { get => _header.TemplateSubNum; set => _header.TemplateSubNum = value; }
		public Date DateEntered { get => _header.Date_Entered; set => _header.Date_Entered = value; }
		public string CustomerFax { get => _header.Cust_Fax; set => _header.Cust_Fax = value; }
		public string CustomerEmailAddress { get => _header.Cust_Email_Address; set => _header.Cust_Email_Address = value; }
		public bool CustomerTaxExempt { get => _header.Cust_Tax_Exempt; set => _header.Cust_Tax_Exempt = value; }
		public int CustomerSeqNum { get => _header.Cust_SeqNumber; set => _header.Cust_SeqNumber = value; }
		public string CustomerTerms { get => _header.Cust_Terms; set => _header.Cust_Terms = value; }
		/// <summary>
		/// The header stores the tax status as a string; each get and set converts it through
		/// TaxStatusHelper.
		/// </summary>
		public TaxStatus CustomerTaxStatus { get => TaxStatusHelper.GetTaxStatus(_header.Cust_Tax_Status); set => _header.Cust_Tax_Status = TaxStatusHelper.GetTaxStatusString(value); }
		public double CustomerDiscountRate { get => _header.Cust_Disc_Rate; set => _header.Cust_Disc_Rate = value; }
		public double CustomerDiscountAmount { get => _header.Cust_Disc_Amt; set => _header.Cust_Disc_Amt = value; }
		public string JobTelephone1 { get => _header.Job_Telephone1; set => _header.Job_Telephone1 = value; }
		public string JobFax { get => _header.Job_Fax; set => _header.Job_Fax = value; }
		public string JobEmailAddress { get => _header.Job_Email_Address; set => _header.Job_Email_Address = value; }
		public int CustomerShipSeqNum { get => _header.CustShipSeqNum; set => _header.CustShipSeqNum = value; }
		public string JobSuperFax { get => _header.Job_Super_Fax; set => _header.Job_Super_Fax = value; }
		public string JobSuperEmailAddress { get => _header.Job_Super_Email_Address; set => _header.Job_Super_Email_Address = value; }
		public int JobType { get => _header.Job_Type; set => _header.Job_Type = value; }
		public Date MeasureDate { get => _header.MeasureDate; set => _header.MeasureDate = value; }
		public string PONumber { get => _header.LongPONum; set => _header.LongPONum = value; }
		public bool IsBeingTracked { get => _header.Is_Being_Tracked; set => _header.Is_Being_Tracked = value; }
		public int NumberTimesExported { get => _header.Number_Times_Exported; set => _header.Number_Times_Exported = value; }
		public int EstimateSequenceNumber { get => _header.Estimate_Sequence_Number; set => _header.Estimate_Sequence_Number = value; }
		public string PostedByProgram { get => _header.PostedByProgram; set => _header.PostedByProgram = value; }
		public string UserLabel1 { get => _header.User1; set => _header.User1 = value; }
		public string UserLabel2 { get => _header.User2; set => _header.User2 = value; }
		public string VersionNumber { get => _header.Version_Number; set => _header.Version_Number = value; }
		public string OverageName { get => _header.OverageName; set => _header.OverageName = value; }
		public string OverageAddress1 { get => _header.OverageAddr1; set => _header.OverageAddr1 = value; }
		public string OverageAddress2 { get => _header.OverageAddr2; set => _header.OverageAddr2 = value; }
		public string OverageCity { get => _header.OverageCity; set => _header.OverageCity = value; }
		public string OverageState { get => _header.OverageState; set => _header.OverageState = value; }
		public string OverageZip { get => _header.OverageZip; set => _header.OverageZip = value; }
		public string OverageCounty { get => _header.OverageCounty; set => _header.OverageCounty = value; }
		public string Terms { get => _header.Terms; set => _header.Terms = value; }
		public string Reserved { get => _header.Reserved; set => _header.Reserved = value; }
		/// <summary>
		/// A null header value reads as 0, and setting always stores a non-null value, so reading
		/// and writing back turns a stored null into 0.
		/// </summary>
		public double OverheadMarginPercent { get => _header.OverheadMarginPercent.HasValue ? _header.OverheadMarginPercent.Value : 0; set => _header.OverheadMarginPercent = value; }
		public double OverheadMargin { get => _header.OverheadMargin.HasValue ? _header.OverheadMargin.Value : 0; set => _header.OverheadMargin = value; }
		/// <summary>
		/// Stored on the header as a name string and converted on each get and set.
		/// </summary>
		public Zenlavo.Model.Flags.OverheadMarginBase OverheadMarginType { get => Zenlavo.Model.Flags.OverheadMarginBaseHelper.GetOverheadMarginType(_header.OverheadMarginType); set => _header.OverheadMarginType = Zenlavo.Model.Flags.OverheadMarginBaseHelper.OverheadMarginBaseName(value); }
		public int Store { get => _header.Store_Loc; set => _header.Store_Loc = value; }
		public int SeqNum { get => _header.SeqNum; set => _header.SeqNum = value; }
		public int CutsAllowed { get => _header.CutsAllowed; set => _header.CutsAllowed = value; }
		public bool OverheadFixed { get => _header.OverheadFixed; set => _header.OverheadFixed = value; }
		public double OverheadPercent { get => _header.OverheadPercent; set => _header.OverheadPercent = value; }
		public string CustomerTelephone2 { get => _header.CustTelephone2; set => _header.CustTelephone2 = value; }
		public bool WebPublished { get => _header.WebPublished; set => _header.WebPublished = value; }
		public double MiscellaneousGSTIncluded { get => _header.MiscGSTIncl; set => _header.MiscGSTIncl = value; }
		public double TotalGSTIncluded { get => _header.EstTotalGSTIncl; set => _header.EstTotalGSTIncl = value; }
		public string LMSID { get => _header.LMSID; set => _header.LMSID = value; }
		/// <summary>
		/// Audit fields are read-only here; the estimate never sets them.
		/// </summary>
		public string InsertedBy => _header.InsertedBy;
		public DateTime? InsertedDateTime => _header.InsertedDateTime;
		public string LastChangedBy => _header.LastChangedBy;
		public DateTime? LastChangedDateTime => _header.LastChangedDateTime;
		public bool OverheadByLine { get => _header.OverheadByLine; set => _header.OverheadByLine = value; }
		public int AdSource { get => _header.AdSource; set => _header.AdSource = value; }
		public int OrderType { get => _header.OrderType; set => _header.OrderType = value; }
		public int ServiceType { get => _header.ServiceType; set => _header.ServiceType = value; }
		public int ContractType { get => _header.ContractType; set => _header.ContractType = value; }
		public bool ApplyCARecycleFee { get => _header.ApplyCARecycleFee; set => _header.ApplyCARecycleFee = value; }
		public double CARecycleFee { get => _header.CARecycleFee; set => _header.CARecycleFee = value; }
		public int CustomerOverageSeqNum { get => _header.CustOvrgSeqNum; set => _header.CustOvrgSeqNum = value; }
		public int HoldTypeSeqNum { get => _header.HoldTypeSeqNum; set => _header.HoldTypeSeqNum = value; }
		public double CommisonSplitPercent { get => _header.CommSplitPerc; set => _header.CommSplitPerc = value; }
		public Occupied Occupied { get => _header.OccupiedFlag; set => _header.OccupiedFlag = value; }
		/// <summary>
		/// A null header value reads as false.
		/// </summary>
		public bool TaxInclusive { get => _header.TaxInclusive.HasValue ? _header.TaxInclusive.Value : false; set => _header.TaxInclusive = value; }
		public int TaxCertificateSeqNum { get => _header.TaxCertSeqNum; set => _header.TaxCertSeqNum = value; }

		//These properties are used for one Time settings/populating managed by Lead Manager. These should be applied to the Overage
		//We should still include in the Bid Estimate just incase the extend useage
		public string Unit { get; set; }
		public Date PromiseDate { get; set; }
		public int Timeslot { get; set; }

		/// <summary>
		/// When true, Save deletes the estimate and its lines instead of saving them.
		/// </summary>
		public bool DeleteEstimate { get; set; }
		/// <summary>
		/// The setter is private, but callers can still add to or remove from the list; Save
		/// numbers, saves or deletes whatever the list holds at that time.
		/// </summary>
		public List<BidProLine> Lines { get; private set; }
		public CommentsBuffer StandardNote { get; private set; }
		public CommentsBuffer InternalNote { get; private set; }
		public CommentsBuffer CustomNote { get; private set; }
		public List<Attachment> Attachments { get; private set; }

		#endregion

		#region Overrides
		public override bool ExistsInDatabase
		{
			get
			{
				return _header.ExistsInDatabase;
			}
		}

		/// <summary>
		/// New means not yet stored, as reported by the header.
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				if (this.ExistsInDatabase)
				{
					return false;
				}
				return true;
			}
		}

		public override string DefaultFriendlyName
		{
			get
			{
				return "Estimate";
			}
		}

		/// <summary>
		/// A null estimate number gives an empty identity string.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				var id = "";
				if (this.EstimateNumber != null)
				{
					id = this.EstimateNumber.ToString();
				}

				return id;
			}
		}

		/// <summary>
		/// Builds an estimate-level validator and adds the header's validator, then one validator
		/// per line; Save calls Validate on the result.
		/// </summary>
		public override IDataValidator GetDataValidator()
		{
			//Bid Pro is extremely leaniant with data, we cant return false
			var validator = new BidProEstimateValidator(this);

			//Add sub data validators
			validator.AddValidator(_header.GetDataValidator());
			foreach (var line in this.Lines)
			{
				validator.AddValidator(line.GetDataValidator());
			}

			return validator;
		}

		/// <summary>
		/// Linear scan that returns the first line with that number, or null if none matches.
		/// </summary>
		public BidProLine GetLine(int inLineNum)
		{
			BidProLine line = null;
			foreach (var itr in this.Lines)
			{
				if (itr.LineNumber == inLineNum)
				{
					line = itr;
					break;
				}
			}
			return line;
		}

		/// <summary>
		/// Linear scan that returns the first line with that SeqNum, or null if none matches.
		/// </summary>
		public BidProLine GetLineBySeqNum(int inLineSeqNum)
		{
			BidProLine line = null;
			foreach (var itr in this.Lines)
			{
				if (itr.SeqNum == inLineSeqNum)
				{
					line = itr;
					break;
				}
			}
			return line;
		}

		/// <summary>
		/// The new line is built with a null detail and with notes and attachments loaded. It takes
		/// this estimate's numbers and is only added to Lines; nothing is stored until Save.
		/// </summary>
		public BidProLine AddLine()
		{
			BidProLine line = new BidProLine(null, this.CustomerSeqNum, true, true);
			line.EstimateNumber = this.EstimateNumber;
			line.SubNumber = this.SubNumber;
			line.LineNumber = this.GetNextEstLineNum(this.EstimateNumber, this.SubNumber);

			this.Lines.Add(line);

			return line;
		}

		/// <summary>
		/// Line fields are written twice, first the actual figures and then the allowed ones,
		/// before the header totals are set. Save calls this before validating, so the validator
		/// sees recalculated values.
		/// </summary>
		public void TotalEstimate()
		{
			var totalActualCost = 0.00;
			var totalAllowedCost = 0.00;
			// Guards the two running sums, because Parallel.ForEach may process several lines at
			// once; each line's own fields are written only by the task that handles that line.
			object lockObj = new object();

			// First pass: the true flag asks each helper for actual figures (price, tax, total,
			// load, overhead and cost).
			Parallel.ForEach(Lines, (l) =>
			{
				//Calculate Totals
				var totals = BidProLineTotaler.Total(this, l, true);

				//Calcuate Values
				double lt_cost = 0.00;
				l.ActualPrice = totals.Price;
				l.ActualUseTax = totals.GSTAmount;
				l.ActualTotal = totals.LineTotal;
				l.ActualLoad = Load.CalculateLoad(l, true);
				l.ActualOverhead = Overhead.CalculateOverhead(this, l, true);
				lt_cost = l.CalculateCost(true);

				// A double += is not atomic, so without the lock two lines could add at once and
				// one cost would be lost.
				lock (lockObj)
				{
					totalActualCost += lt_cost;
				}

				// A line whose actual total is 0 gets a gross profit of 0. Example: total 200,
				// cost 150 gives (200-150)/200*100 = 25.
				l.ActualGrossProfit = MathHelper.ProfitPercent(l.ActualTotal, lt_cost, 4);
			});

			// Parallel.ForEach returns only when every line is done, so this allowed-figures pass
			// (false flag) starts after all actual figures are set.
			Parallel.ForEach(Lines, (l) =>
			{
				//Calculate Totals
				var totals = Zenlavo.BusinessLogic.BidPro.BidProLineTotaler.Total(this, l, false);

				//Calcuate Values
				double lt_cost = 0.00;
				l.AllowedPrice = totals.Price;
				l.AllowedUseTax = totals.GSTAmount;
				l.AllowedTotal = totals.LineTotal;
				l.AllowedLoad = Load.CalculateLoad(l, false);
				l.AllowedOverhead = Overhead.CalculateOverhead(this, l, false);
				lt_cost = l.CalculateCost(false);

				lock (lockObj)
				{
					totalAllowedCost += lt_cost;
				}
				
				// Same formula as the actual pass; for example, allowed total 180 and allowed cost
				// 135 give (180-135)/180*100 = 25.
				l.AllowedGrossProfit = MathHelper.ProfitPercent(l.AllowedTotal, lt_cost, 4);

			});

			//Mark these lines as totaled
			Parallel.ForEach(Lines, (l) =>
			{
				l.AlreadyTotaled = true;
			});

			// OrderTotaler with true supplies the header totals; Cost comes instead from the
			// locked sum of the actual line costs, rounded to 2 places.
			OrderTotaler totaler = new OrderTotaler(this, true);
			TotalInfo totals = totaler.Total();
			this.Material = totals.MatTotal;
			this.InstallerService = totals.LaborTotal;
			this.MiscellaneousCharge = totals.MiscCharge;
			this.SalesTax = totals.SalesTax;
			this.MiscellaneousTax = totals.MiscTax;
			this.Total = totals.InvTotal;
			this.Cost = MathHelper.Round(totalActualCost, 2);
			// Every run of TotalEstimate resets the tax status to Tax, replacing any value set
			// earlier.
			this.CustomerTaxStatus = TaxStatus.Tax;
			this.ApplyCARecycleFee = totals.CAApplyRecycleFee;
			this.CARecycleFee = totals.CARecycleFee;

			//Calculate average gross profit
			var sale = (this.Total - this.MiscellaneousCharge
				- this.SalesTax - this.CARecycleFee);
			// With a sale of 880 and a cost of 660, (880-660)/880*100 = 25 is stored, to 4 places.
			this.GrossProfit = MathHelper.ProfitPercent(sale, this.Cost, 4);
		}


		/// <summary>
		/// Either deletes the whole estimate (DeleteEstimate) or numbers, prunes, recalculates,
		/// validates and stores header, lines, tracking and notes, all inside one transaction.
		/// </summary>
		public override Zenlavo.Model.OperationResponseList Save(bool skipValidation = false)
		{
			// Chosen before any number is generated, so a new estimate is reported and validated
			// as an Insert.
			ModelOperation modelOperation = this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert;
			OperationResponseList responses = new OperationResponseList(modelOperation, skipValidation, this);

			// A transaction is begun on this command and ends in the finally block: commit when no
			// response is an error, roll back otherwise.
			using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
			{
				Zenlavo.Database.DbLogon.BeginTransation(cmd);
				try
				{
					// Delete runs instead of everything below; nothing is renumbered, recalculated
					// or saved.
					if (this.DeleteEstimate == true)
					{
						//If this should be deleted, then delete it 
						responses.AddResults(this.Delete(skipValidation));
					}
					else
					{
						// Numbers are generated only for estimates not yet stored; stored
						// estimates keep their numbers.
						if (!this.ExistsInDatabase)
						{
							//Generate an estimate number if one has not been filled in 
							//this should been done in the UI, but this will catch it before sending bad Data
							if (string.IsNullOrWhiteSpace(this.EstimateNumber))
							{
								// GenerateInvoiceNumber returns null on any failure, so
								// EstimateNumber can stay null; GetNextSubNum then gives 1.
								this.EstimateNumber = this.GenerateInvoiceNumber();
							}

							//Generate a new sub number unless specifically set in dto   
							if (this.SubNumber == 0)
							{
								// A sub number of 0 counts as unset; any nonzero value from the
								// caller is kept.
								this.SubNumber = this.GetNextSubNum(this.EstimateNumber);
							}
						}

						//Delete any estimate lines marked for deletion
						List<BidProLine> toBeRemoved = new List<BidProLine>();
						foreach (var line in this.Lines)
						{
							if (line.DeleteLine == true)
							{
								toBeRemoved.Add(line);
							}
						}

						foreach (var line in toBeRemoved)
						{
							responses.AddResults(line.Delete(skipValidation));
							// Stops at the first failed delete; that line and any not yet
							// processed stay in Lines, and the error leads to a rollback.
							if (responses.IsError)
							{
								break;
							}
							else
							{
								this.Lines.Remove(line);
							}
						}

						//Fetch or create product reference info
						LineProductInfo.CheckProductReferenceInfo(IProductReferenceHelper.GetProductReferences(this.Lines));

						//make sure flag is set correctly, override if not valid
						if (this.GrossProfitSelectionFlag < 1 || this.GrossProfitSelectionFlag > 3)
						{
							this.GrossProfitSelectionFlag = 1;
						}

						//Make sure all lines have the same EstNum before we recalculate anything
						foreach (var line in this.Lines)
						{
							line.EstimateNumber = this.EstimateNumber;
							line.SubNumber = this.SubNumber;
							if (line.LineNumber <= 0)
							{
								//Assign a line number for new lines if one is not set
								line.LineNumber = this.GetNextEstLineNum(this.EstimateNumber, this.SubNumber);
							}
						}

						//Recalculate everything for the DTO before we save it
						this.TotalEstimate();

						//Validate the complete dto before saving
						if (skipValidation == false)
						{
							// Skipped entirely when skipValidation is true; otherwise its result
							// decides whether anything is written below.
							IDataValidator validator = this.GetDataValidator();
							responses.Validation = validator.Validate(modelOperation);
						}

						//Save the header (BAIL ON ERROR)
						if (responses.IsError == false)
						{
							// The header is saved before the lines; each later step runs only
							// while no error has been recorded.
							responses.AddResults(this._header.Save(skipValidation));
						}

						//Save the lines  (BAIL ON ERROR)
						if (responses.IsError == false)
						{
							// Every line is saved even after one fails, and errors accumulate; any
							// error then blocks the rest and causes the rollback.
							foreach (var line in this.Lines)
							{
								responses.AddResults(line.Save(skipValidation));
							}
						}

						//Update order tracking information to reflect and update from ZENLAVO CORE
						if (responses.IsError == false)
						{
							//NOTE: It is unlikely to have an order tracking record, given that this is a brand new estimate. However, the way
							//that web imports and exports reset an estimates id, it is possible that this estimate was already referenced in
							//ordertracking table and is trying to be re-imported.
							var tracking = Zenlavo.Model.Common.OrderTracking.Get(SourceDestinationTable.EstimateHeader, this.SeqNum);
							// Only an existing tracking row is updated; none is created here.
							if (tracking != null)
							{
								tracking.Source = 2;
								tracking.SourceDescription = "Manually Insert New Bid Pro Estimate";
								responses.AddResults(tracking.Save(skipValidation));
							}
						}


						//Save header custom notes
						if (responses.IsError == false)
						{
							// Header notes are saved only when they were loaded, that is, when
							// they are not null.
							if (this.InternalNote != null)
							{
								responses.AddResults(this.InternalNote.Save(skipValidation));
							}
						}

						if (responses.IsError == false)
						{
							if (this.CustomNote != null)
							{
								responses.AddResults(this.CustomNote.Save(skipValidation));
							}
						}
					}
				}
				catch (Exception ex)
				{
					// The exception becomes an error response, so the finally block rolls back;
					// the caller receives it in the returned list rather than as a throw.
					responses.AddResult("Save", ex);
				}
				finally
				{
					if (!responses.IsError)
					{
						Zenlavo.Database.DbLogon.Commit(cmd);
					}
					else
					{
						Zenlavo.Database.DbLogon.RollBack(cmd);
					}
				}
			}

			return responses;
		}

		/// <summary>
		/// Deletes the lines first and then the header, within one transaction; the first failed
		/// line stops the loop and the header is left alone.
		/// </summary>
		public override Zenlavo.Model.OperationResponseList Delete(bool skipValidation)
		{
			OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

			using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
			{
				// Save may call this method from inside its own transaction; this method still
				// begins and commits or rolls back on its own command.
				Zenlavo.Database.DbLogon.BeginTransation(cmd);
				try
				{

					foreach (var line in this.Lines)
					{
						responses.AddResults(line.Delete(skipValidation));
						if (responses.IsError)
						{
							break;
						}
					}

					if (!responses.IsError)
					{
						responses.AddResults(this._header.Delete(skipValidation));
					}
				}
				catch (Exception ex)
				{
					responses.AddResult("Delete", ex);
				}
				finally
				{
					if (!responses.IsError)
					{
						Zenlavo.Database.DbLogon.Commit(cmd);
					}
					else
					{
						Zenlavo.Database.DbLogon.RollBack(cmd);
					}
				}
			}

			return responses;
		}



		/// <summary>
		/// Uses &amp;= rather than &amp;&amp; so every part is refreshed even after one fails. The
		/// result is true only if all succeed, and with no lines and no notes it is the header's
		/// result.
		/// </summary>
		public override bool Refresh()
		{
			bool passed = true;

			//refresh header
			passed &= _header.Refresh();

			//Refresh every line
			foreach (var line in this.Lines)
			{
				passed &= line.Refresh();
			}

			//Refresh internal note
			if (this.InternalNote != null)
			{
				passed &= this.InternalNote.Refresh();
			}

			//Refresh custom note
			if (this.CustomNote != null)
			{
				passed &= this.CustomNote.Refresh();
			}

			return passed;
		}
		#endregion


		#region Other functionality
		/// <summary>
		/// Builds a new Order from this estimate and the export parameters, copies the selected
		/// lines and the attachments, and links and tracks both records. When requested and the
		/// totals differ, it also adds an overage; all of this runs in one transaction. It returns
		/// the order and the overage (null when none was created), or a null result on error.
		/// </summary>
		public OperationResults<Tuple<Order, Zenlavo.Model.Common.Header>> CreateOrder(Zenlavo.BusinessLogic.BidPro.ExportParameters exportParameters)
		{
			OperationResponseList responses = new OperationResponseList(ModelOperation.Export, false, this);
			Order theOrder = null;
			Zenlavo.Model.Common.Header overage = null;
			Double originalExpectedTotal = 0, overageCheckTotal = 0;

			//Create new
			using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
			{
				Zenlavo.Database.DbLogon.BeginTransation(cmd);

				try
				{

					// Rejected only when BidPro allows unreferenced lines, order entry does not,
					// and some line, selected or not, is unreferenced.
					if (DbLogon.SystemConfiguration.BidProSettings.AllowUnreferencedLines && !DbLogon.SystemConfiguration.OrderEntry.AllowUnreferencedLines
						&& this.WillCreateUnrefOrderLines())
					{
						responses.AddResult("CreateOrder", "System option Unreferenced Lines not allowed");
					}
					else
					{
						theOrder = new Order(new Zenlavo.Model.Common.Header(), true, true);

						//smartleader if we have a new invoice number from BidPro use it
						if (!DbLogon.SystemConfiguration.OrderEntry.ComputerGeneratedInvoiceQuoteNumbersOnly && !string.IsNullOrWhiteSpace(exportParameters.InvoiceNumber))
						{
							theOrder.Inv_Num = exportParameters.InvoiceNumber;
						}

						if (exportParameters.AsWebOrder)
						{
							theOrder.Inv_Type = InvoiceType.WebOrder;
						}

						theOrder.IsCreateFromBidProTemplate = true;

						// Job_Type and Inv_Date are assigned again further down, and the later
						// assignments are the ones the order keeps.
						theOrder.Job_Type = exportParameters.CustomerType;
						theOrder.Inv_Date = exportParameters.OrderDate;
						theOrder.Del_Date = exportParameters.DeliverDate;

						// When names come back, indexes 0–1 are the customer's first and last name
						// and 2–3 are the job's. When null, Cust_Name and Job_Name keep the new
						// Order's values.
						string[] firstAndLast = Customer.GetExportNames(this.CustomerName, this.ProjectName);
						if (firstAndLast != null)
						{
							theOrder.Cust_Name = Customer.Format(firstAndLast[0], firstAndLast[1]);
							theOrder.Job_Name = Customer.Format(firstAndLast[2], firstAndLast[3]);
						} // else; cannot format customrer name string from parameters, use what comes directly from bidpro.

						theOrder.CustSeqNum = this.CustomerSeqNum;
						theOrder.Cust_Addr1 = this.CustomerAddress1;
						theOrder.Cust_Addr2 = this.CustomerAddress2;
						theOrder.Cust_City = this.CustomerCity;
						theOrder.Cust_State = this.CustomerState;
						theOrder.Cust_Zip = this.CustomerZip;
						theOrder.Cust_County = this.CustomerCounty;
						theOrder.JobAddr1 = this.ProjectAddress1;
						theOrder.JobAddr2 = this.ProjectAddress2;
						theOrder.Job_City = this.ProjectCity;
						theOrder.Job_State = this.ProjectState;
						theOrder.Job_Zip = this.ProjectZip;
						theOrder.Job_County = this.ProjectCounty;
						theOrder.Telephone1 = this.Telephone;
						theOrder.Telephone2 = this.CustomerTelephone2;
						theOrder.Email = this.CustomerEmailAddress;
						theOrder.Salesman1 = this.SalesPerson1;
						theOrder.Salesman2 = this.SalesPerson2;
						// Replaces the Job_Type taken from exportParameters.CustomerType above, so
						// the order takes the estimate's job type.
						theOrder.Job_Type = this.JobType;
						theOrder.Store = this.Store;
						theOrder.MeasureDate = this.MeasureDate;
						theOrder.JobNumber = this.JobNumber;
						theOrder.CustPONum = this.PONumber;
						theOrder.BidProHeaderSeqNum = this.SeqNum;

						theOrder.Model = this.Model;
						theOrder.Unit = this.Unit;

						theOrder.ContractType = this.ContractType;
						theOrder.Tax_StatusFlag = this.CustomerTaxStatus;
						// The long PO number comes from the export parameters, while CustPONum
						// above comes from the estimate.
						theOrder.LongPONum = exportParameters.PoNumber;

						// Replaces the OrderDate assigned above, so the order date is the current
						// date.
						theOrder.Inv_Date = Date.Now;
						theOrder.ApplyCARecycleFee = this.ApplyCARecycleFee;
						theOrder.CA_RecycleFee = this.CARecycleFee;


						theOrder.Occupied = this.Occupied;
						theOrder.MiscCharge = MiscellaneousCharge;
						theOrder.AdSource = this.AdSource;

						theOrder.OrderType = this.OrderType;
						theOrder.ServiceType = this.ServiceType;
						theOrder.CommSplitPerc = this.CommisonSplitPercent;

						theOrder.PriceLevel = 0;

						//Set sq yd carpet
						theOrder.SqYdCarpet = 0;
						// Each selected roll-goods line overwrites the value, so the last one in
						// list order wins.
						foreach (var line in this.Lines)
						{
							if (exportParameters.IsLineSelected(line.LineNumber) && Zenlavo.Model.Common.ProdCode.IsRollGoods(line.ProductCode))
							{
								theOrder.SqYdCarpet = line.ActualQuantity; //this is not accurate if ther are multiple rg lines. but it was the case in bl code
							}
						}

						// Timeslot is narrowed to a byte, so only values 0–255 carry over
						// unchanged.
						theOrder.TimeID = (byte)this.Timeslot;
						theOrder.Prom_Date = this.PromiseDate;

						// Note HTML is copied only when its export flag is set and the note was
						// loaded.
						if (exportParameters.ExportInternalNoteToOrder && this.InternalNote != null)
						{
							theOrder.InternalNote.Html = this.InternalNote.Html;
						}

						if (exportParameters.ExportCustomNoteToOrder && this.CustomNote != null)
						{
							theOrder.CustomNote.Html = this.CustomNote.Html;
						}

						if (exportParameters.ExportCustomNoteToWorkOrder && this.CustomNote != null)
						{
							theOrder.WorkOrderNote.Html = this.CustomNote.Html;
						}

						//copy header but do not save yet 
						bool createBackOrder;
						// Assigned on every pass before use, so no value carries over from the
						// previous line.
						foreach (var line in this.Lines)
						{
							// The user can ignore lines when exporting
							if (!exportParameters.IsLineSelected(line.LineNumber))
							{
								continue;
							}

							//Create a back order if we the line is short, lead manager estimates feature allows always backorder
							if (line.ActualOnly)
							{
								//Actual only lines export the actual quantity to the invoice. This is not a true back order.
								createBackOrder = false;
							}
							else
							{
								// Short means allowed below actual: for example, allowed 8 and
								// actual 10 gives a back order, while allowed 10 and actual 10
								// does not.
								createBackOrder = (line.AllowedQuantity < line.ActualQuantity);
							}


							line.CreateOrderLine(this, theOrder, exportParameters, createBackOrder);

							//Keep tally for an overage
							originalExpectedTotal += line.ActualTotal;
							overageCheckTotal += line.AllowedTotal;
						}

						//Save
						responses.AddResults(theOrder.Save(false));

						//Copy Attachments
						if (!responses.IsError)
						{
							//Copy custom attachments to  (customer and  or  work order)
							foreach (var attachment in this.Attachments)
							{
								// A null copy is skipped, so the order only lists attachments that
								// were actually copied.
								var attach = attachment.CopyTo(theOrder, attachment.PaperlessDocumentTypeId);
								if (attach != null)
								{
									theOrder.Attachments.Add(attach);
								}
							}

							//Copy line custom attachments
							foreach (var line in this.Lines)
							{
								if (!exportParameters.IsLineSelected(line.LineNumber))
								{
									continue;
								}

								//Find correct order line by line number
								foreach (var orderLine in theOrder.Lines)
								{
									// Order lines are matched to estimate lines by equal line
									// numbers; an estimate line with no match gets no attachments
									// copied.
									if (line.LineNumber == orderLine.Line_Num)
									{
										//Copy line attachments
										foreach (var attachment in line.Attachments)
										{
											var attach = attachment.CopyTo(orderLine, attachment.PaperlessDocumentTypeId);
											if (attach != null)
											{
												orderLine.Attachments.Add(attach);
											}
										}

										break;
									}
								}
							}
						}


						//Update Bidpro Header
						if (!responses.IsError)
						{
							// Records the export date and links the estimate header to the new
							// order's SeqNum.
							this.DateExp = Zenlavo.Model.Types.Date.Now;
							this.HeaderSeqNum = theOrder.SeqNum;
							responses.AddResults(this._header.Save(false));
						}

						//Update tracking
						if (!responses.IsError)
						{
							// Looks up the tracking row by the new order's SeqNum; it is filled in
							// only if one exists, and none is created here.
							Zenlavo.Model.Common.OrderTracking tracking = Zenlavo.Model.Common.OrderTracking.Get(Zenlavo.Model.Flags.SourceDestinationTable.Header, theOrder.SeqNum);
							if (tracking != null)
							{
								tracking.TypeFlag = OrderTrackingType.New;
								tracking.SourceTableFlag = SourceDestinationTable.EstimateHeader;
								tracking.SourceID = this.SeqNum;
								tracking.SourceDescriptionFlag = OrderTrackingSourceDescription.ExportBidProEstimatetoNewOrder;
								tracking.SourceFlag = OrderTrackingSourceDestination.Web;
								tracking.DestinationTableFlag = SourceDestinationTable.Header;
								tracking.DestinationID = theOrder.SeqNum;
								tracking.DestinationDescription = "ZENLAVO ORDER";
								responses.AddResults(tracking.Save(false));
							}

						}

						//Create Overage if we are over or under our original total
						if (!responses.IsError && exportParameters.CreateOverage && MathHelper.Round(originalExpectedTotal, 2) != MathHelper.Round(overageCheckTotal, 2))
						{
							//Populate the dto
							overage = new Zenlavo.Model.Common.Header();
							// The overage header is tied to the order through Control_Num, the
							// order's invoice number.
							overage.Inv_Type = "O";
							overage.Control_Num = theOrder.Inv_Num;
							overage.Store = theOrder.Store;
							overage.InstallStore = 0;
							overage.CustSeqNum = exportParameters.OverageCustomerSeqNum;
							overage.Cust_Name = Zenlavo.Model.Common.Customer.Format(exportParameters.OverageCustomerFirstName, exportParameters.OverageCustomerLastName);
							overage.Cust_Addr1 = exportParameters.OverageCustomerAddress1;
							overage.Cust_Addr2 = exportParameters.OverageCustomerAddress2;
							overage.Cust_City = exportParameters.OverageCustomerCity;
							overage.Cust_State = exportParameters.OverageCustomerState;
							overage.Cust_Zip = exportParameters.OverageCustomerZip;

							Zenlavo.Model.Common.Customer cust = Zenlavo.Model.Common.Customer.Get(exportParameters.OverageCustomerSeqNum);
							overage.Telephone1 = (cust != null) ? cust.Telephone1 : "";

							//Lookup the county from state/zip if possible
							Zenlavo.Model.Common.County county = Zenlavo.Model.Common.County.Find(overage.Cust_City, overage.Cust_State, overage.Cust_Zip);
							overage.Cust_County = (county != null) ? county.Job_County : "";


							overage.Email = exportParameters.OverageCustomerEmail;

							overage.SalesRepLocked = theOrder.SalesRepLocked;

							//Create the object from the dto
							Overage overageObj = new Overage(overage, true);

							//Populate the remiaing values
							OrderTotaler totaler = new OrderTotaler(this, true);
							TotalInfo actualTotals = totaler.Total();
							OrderTotaler totaler1 = new OrderTotaler(this, false);
							TotalInfo expectedTotal = totaler1.Total();

							// Either way the amounts are actual minus allowed: for example, actual
							// material 500 and allowed 450 give 50, and an under-run gives
							// negative amounts.
							if (MathHelper.Round(originalExpectedTotal, 2) > MathHelper.Round(overageCheckTotal, 2))
							{
								overage.Mat_Only = MathHelper.Round((actualTotals.MatTotal - expectedTotal.MatTotal), 2);
								overage.Labor = MathHelper.Round((actualTotals.LaborTotal - expectedTotal.LaborTotal), 2);
								overage.MiscCharge = MathHelper.Round((actualTotals.MiscCharge - expectedTotal.MiscCharge), 2);
								overage.CC_Tax = MathHelper.Round((actualTotals.SalesTax - expectedTotal.SalesTax), 2);
								overage.MiscTax = MathHelper.Round((actualTotals.MiscTax - expectedTotal.MiscTax), 2);
								overage.Inv_Total = MathHelper.Round((actualTotals.InvTotal - expectedTotal.InvTotal), 2);
								overage.Grand_Inv_Total = overage.Inv_Total;
								overage.Balance = overage.Inv_Total;
							}
							else if (MathHelper.Round(originalExpectedTotal, 2) < MathHelper.Round(overageCheckTotal, 2))
							{
								overage.Mat_Only = MathHelper.Round((actualTotals.MatTotal - expectedTotal.MatTotal), 2);
								overage.Labor = MathHelper.Round((actualTotals.LaborTotal - expectedTotal.LaborTotal), 2);
								overage.MiscCharge = MathHelper.Round((actualTotals.MiscCharge - expectedTotal.MiscCharge), 2);
								overage.CC_Tax = MathHelper.Round((actualTotals.SalesTax - expectedTotal.SalesTax), 2);
								overage.MiscTax = MathHelper.Round((actualTotals.MiscTax - expectedTotal.MiscTax), 2);
								overage.Inv_Total = MathHelper.Round((actualTotals.InvTotal - expectedTotal.InvTotal), 2);
								overage.Grand_Inv_Total = overage.Inv_Total;
								overage.Balance = overage.Inv_Total;
							}


							//Do not transfer the commission split. 
							//NOTE: Commission split is not applicable unless it is on the original order and not overage
							overage.CommSplitPerc = 0.00;
							overage.ShipToLocked = theOrder.ShipToLocked;
							overage.DispMatOnly = overage.Mat_Only;

							//Copy lines from the original order to the overage.
							List<OverageLine> overageLines = new List<OverageLine>();
							// Every line of the new order is copied to the overage, not only the
							// lines whose quantities differ.
							foreach (var line in theOrder.Lines)
							{
								overageLines.Add(new OverageLine(line));
							}


							//Save the overage
							responses.AddResults(overageObj.Save(overageLines, null, true));

							//Set the overage the original
							if (!responses.IsError)
							{
								// Stores the overage customer on the estimate. this.Save(true)
								// then repeats the full estimate save, including recalculation,
								// with validation skipped.
								this.CustomerOverageSeqNum = overage.CustSeqNum;
								this.OverageName = overage.Cust_Name;
								this.OverageAddress1 = overage.Cust_Addr1;
								this.OverageAddress2 = overage.Cust_Addr2;
								this.OverageCity = overage.Cust_City;
								this.OverageState = overage.Cust_State;
								this.OverageZip = overage.Cust_Zip;
								this.OverageCounty = overage.Cust_County;
								responses.AddResults(this.Save(true));
								// Links the order to its overage before the order is refreshed and
								// saved again.
								theOrder.NextHead = overage.SeqNum;
								theOrder.Overages.Add(overage);
								theOrder.Refresh();
								responses.AddResults(theOrder.Save(true));
							}

							//Update Tracking
							if (!responses.IsError)
							{
								var tracking1 = Zenlavo.Model.Common.OrderTracking.Get(Zenlavo.Model.Flags.SourceDestinationTable.Header, overage.SeqNum);
								if (tracking1 != null)
								{
									tracking1.TypeFlag = Zenlavo.Model.Flags.OrderTrackingType.New;
									tracking1.SourceFlag = Zenlavo.Model.Flags.OrderTrackingSourceDestination.Web;
									tracking1.SourceTableFlag = Zenlavo.Model.Flags.SourceDestinationTable.Header;
									tracking1.SourceID = theOrder.SeqNum;
									tracking1.SourceDescription = "Create New Overage Order For Order";
									tracking1.DestinationFlag = Zenlavo.Model.Flags.OrderTrackingSourceDestination.ZENLAVOCore;
									tracking1.DestinationTableFlag = Zenlavo.Model.Flags.SourceDestinationTable.Header;
									tracking1.DestinationID = overage.SeqNum;
									tracking1.DestinationDescription = "ZENLAVO ORDER";
									responses.AddResults(tracking1.Save(true));
								}
							}
						}

					}
				}
				catch (Exception ex)
				{
					responses.AddResult("CreateOrder", ex);
				}
				finally
				{
					// Any error from any step, including the overage, rolls back everything this
					// method wrote.
					if (responses.IsError)
					{
						Zenlavo.Database.DbLogon.RollBack(cmd);
					}
					else
					{
						Zenlavo.Database.DbLogon.Commit(cmd);
					}
				}
			}


			//Update memory copyies
			if (!responses.IsError)
			{
				// Refreshed after the commit so the returned objects reflect what was stored.
				theOrder.Refresh();

				if (overage != null)
				{
					overage.Refresh();
				}

				return new OperationResults<Tuple<Order, Zenlavo.Model.Common.Header>>(responses, new Tuple<Order, Zenlavo.Model.Common.Header>(theOrder, overage));
			}
			else
			{
				// On error the caller gets the responses but no order or overage.
				return new OperationResults<Tuple<Order, Zenlavo.Model.Common.Header>>(responses, null);
			}
		}

		#endregion


		#region Helpers (REVIEW)
		/// <summary>
		/// Calls the GenInvNumberA procedure with the store, type "B" and the excludeChars flag as
		/// 1 or 0. Any exception yields null, which Save then stores as the estimate number. The
		/// lock covers only this process.
		/// </summary>
		private string GenerateInvoiceNumber(bool excludeChars = true)
		{
			//Lock the proc down so that two invoice numbers will not be genereated at the same time.
			lock (InvoiceNumberLock)
			{
				string currentInvoiceNumber = null;
				try
				{
					using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
					{
						command.CommandText = "GenInvNumberA";
						command.CommandType = CommandType.StoredProcedure;
						SqlHelper.AddWithValue(command, "@InStore", this.Store);
						SqlHelper.AddWithValue(command, "@Inv_Type", "B");
						SqlHelper.AddWithValue(command, "@ExcludeChars", excludeChars == true ? 1 : 0);

						currentInvoiceNumber = SqlHelper.ExecuteScalar<string>(command, null);
					}
				}
				catch (Exception)
				{
					currentInvoiceNumber = null;
				}

				return currentInvoiceNumber;
			}
		}

		/// <summary>
		/// Starts one past the stored max line number for this estimate and sub number; a blank
		/// estimate number starts at 1 without a query.
		/// </summary>
		private int GetNextEstLineNum(string inEstNum, byte inSubNum)
		{
			int maxLineNum = 0;

			//see if we have database line
			if (!string.IsNullOrWhiteSpace(inEstNum))
			{
				using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
				{
					// WITH(NOLOCK) reads without shared locks, so uncommitted rows from other
					// transactions are included in the max.
					command.CommandText = "SELECT MAX([LineNum])+1 FROM [dbo].[JeDtlWin] WITH(NOLOCK) WHERE [EstNum]=@EstNum AND [SubNum]=@SubNum";

					SqlHelper.AddWithValue(command, "@EstNum", inEstNum);
					SqlHelper.AddWithValue(command, "@SubNum", inSubNum);

					maxLineNum = SqlHelper.ExecuteScalar<Int32>(command, 1); //hasnt been any lines in this estimate
				}
			}
			else
			{
				maxLineNum = 1;
			}

			foreach (var itr in this.Lines)
			{
				if (itr.LineNumber >= maxLineNum)
				{
					maxLineNum = itr.LineNumber + 1; // give it a number
				}
			}

			return maxLineNum;
		}

		/// <summary>
		/// Only stored headers are counted, unlike GetNextEstLineNum, which also checks the
		/// in-memory lines; a blank estimate number gives 1.
		/// </summary>
		private byte GetNextSubNum(string inEstNum)
		{
			byte maxSubNum = 0;

			//see if we have database line
			if (!string.IsNullOrWhiteSpace(inEstNum))
			{
				using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
				{
					command.CommandText = "SELECT MAX([SubNum])+1 FROM [dbo].[JeHdrWin] WITH(NOLOCK) WHERE EstNum = @EstNum";

					SqlHelper.AddWithValue(command, "@EstNum", inEstNum);

					maxSubNum = SqlHelper.ExecuteScalar<byte>(command, 1); //hasnt been any lines in this estimate
				}
			}
			else
			{
				maxSubNum = 1;
			}

			return maxSubNum;
		}

		/// <summary>
		/// Checks every line, selected for export or not, and stops at the first unreferenced one;
		/// an empty list gives false.
		/// </summary>
		public bool WillCreateUnrefOrderLines()
		{
			bool hasUnreferenced = false;
			foreach (var line in this.Lines)
			{
				if (line.IsUnreferenced)
				{
					hasUnreferenced = true;
					break;
				}
			}
			return hasUnreferenced;
		}

		/// <summary>
		/// Stops at the first labor line; an empty list gives false.
		/// </summary>
		public bool HasLaborLines()
		{
			bool has = false;
			foreach (var line in this.Lines)
			{
				if (line.IsLaborLine)
				{
					has = true;
					break;
				}
			}
			return has;
		}

		/// <summary>
		/// Stops at the first service line; an empty list gives false.
		/// </summary>
		public bool HasServiceLines()
		{
			bool has = false;
			foreach (var line in this.Lines)
			{
				if (line.IsServiceLine)
				{
					has = true;
					break;
				}
			}
			return has;
		}

		/// <summary>
		/// Stops at the first material line; an empty list gives false.
		/// </summary>
		public bool HasMaterialLines()
		{
			bool has = false;
			foreach (var line in this.Lines)
			{
				if (line.IsMaterialLine)
				{
					has = true;
					break;
				}
			}
			return has;
		}
		#endregion

		#region Base Class Methods

		public override string ToString()
		{
			return _header.ToString();
		}

		/// <summary>
		/// Equality and the hash code are delegated to the header, so two estimates match according
		/// to their headers' own Equals and GetHashCode. Comparing against another BidProEstimate
		/// compares the two headers.
		/// </summary>
		public override bool Equals(object obj)
		{
			// For any other object, the header is compared with it directly, so an estimate can
			// equal its own header object.
			if (obj is BidProEstimate other)
			{
				return _header.Equals(other._header);
			}
			return _header.Equals(obj);
		}

		public override int GetHashCode()
		{
			// Matches Equals, which also goes through the header.
			return _header.GetHashCode();
		}
		#endregion

		#region Static methods

		/// <summary>
		/// Unlike the constructor, which builds an empty header, a null header here gives a null
		/// estimate.
		/// </summary>
		public static BidProEstimate Get(JeHdrWin header, bool loadAttachments, bool loadNotes)
		{
			BidProEstimate estimate = null;
			if (header != null)
			{
				estimate = new BidProEstimate(header, loadAttachments, loadNotes);
			}

			return estimate;
		}

		/// <summary>
		/// Loads the estimate with the given number and sub number; the overload above returns null
		/// when no header is found.
		/// </summary>
		public static BidProEstimate Get(string estimateNumber, byte subNumber, bool loadAttachments, bool loadNotes)
		{
			var header = JeHdrWin.Get(estimateNumber, subNumber);
			return BidProEstimate.Get(header, loadAttachments, loadNotes);
		}

		/// <summary>
		/// Filters by search term, export state, date range and visible stores, and returns
		/// estimates fully loaded. Any exception gives an empty list, so a failure looks the same
		/// as no matches.
		/// </summary>
		public static List<BidProEstimate> LegacyQuery(QueryParameters queryParameters)
		{
			List<BidProEstimate> list = new List<BidProEstimate>();
			try
			{
				String searchTerm = queryParameters.QueryString;
				// A null or empty QueryString falls back to the NAME parameter, and then to an
				// empty string.
				if (searchTerm == null || searchTerm.Length == 0)
				{
					searchTerm = queryParameters.GetParameter<String>(ParameterNames.NAME, "");
				}

				Zenlavo.Model.Flags.Exported exported = queryParameters.GetParameter<Zenlavo.Model.Flags.Exported>(ParameterNames.EXPORTED, Zenlavo.Model.Flags.Exported.Both);
				Zenlavo.Model.Types.Date dateFrom = queryParameters.GetParameter<Zenlavo.Model.Types.Date>(ParameterNames.DATE_FROM, null);
				Zenlavo.Model.Types.Date dateTo = queryParameters.GetParameter<Zenlavo.Model.Types.Date>(ParameterNames.DATE_TO, null);

				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = JeHdrWin.BASE_QUERY
						+ "JOIN [dbo].[rf_fv_JeHdrWin] V WITH(NOLOCK) ON V.[Seqnum]=[JeHdrWin].[SeqNum] WHERE V.[FindCol] LIKE @Term ";
					// The term is matched with LIKE against FindCol of the joined view, after
					// AddLikeToTerm prepares it.
					SqlHelper.AddWithValue(cmd, "@Term", SqlHelper.AddLikeToTerm(searchTerm));

					// Exported.Both adds no filter on Number_Times_Exported.
					if (exported == Zenlavo.Model.Flags.Exported.Exported)
					{
						cmd.CommandText += " AND [JeHdrWin].[Number_Times_Exported]>0 ";
					}
					else if (exported == Zenlavo.Model.Flags.Exported.NotExported)
					{
						cmd.CommandText += " AND [JeHdrWin].[Number_Times_Exported]=0 ";
					}

					if (dateFrom != null)
					{
						cmd.CommandText += " AND [JeHdrWin].[EstDate]>=@DateFrom ";
						// Date bounds are passed as the strings their Date.ToString produces, and
						// both bounds are inclusive.
						cmd.Parameters.AddWithValue("@DateFrom", dateFrom.ToString());
					}

					if (dateTo != null)
					{
						cmd.CommandText += " AND [JeHdrWin].[EstDate]<=@DateTo ";
						cmd.Parameters.AddWithValue("@DateTo", dateTo.ToString());
					}

					// Restricts rows to the stores visible to the current user.
					SqlHelper.AddSqlInClause(cmd, "@Vis", "[JeHdrWin].[Store_Loc]", DbLogon.SystemConfiguration.OrderEntry.OrderEntryStoresVisibleToUser(), true, false);
					cmd.CommandText += " ORDER BY [JeHdrWin].[EstNum] ASC, [JeHdrWin].[SubNum] ASC";

					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							// Every row builds a full estimate with notes and attachments, so each
							// match adds its own line, note and attachment loading.
							list.Add(new BidProEstimate(new JeHdrWin(reader), true, true));
						}
					}
				}
			}
			catch (Exception)
			{
				list = new List<BidProEstimate>();
			}
			return list;
		}
		#endregion
	}
}
