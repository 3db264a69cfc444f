/*
 * Presents one accounts payable line through a single set of properties, whether that line is a
 * regular APDetail or a RecurAPDetail. Each public constructor leaves exactly one backing object
 * set, and IsRecurring picks that object. Every property get and set is then routed to the
 * matching backing field. Save, Delete, Refresh and ExistsInDatabase pass through to the backing
 * line, with Save first validating through a composite validator. GetPayableDetails loads the
 * lines of one payable and wraps each one. Equals and GetHashCode compare a chosen set of line
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Utility;
using Zenlavo.Database;
using NLog;

namespace Zenlavo.Model.Composite
{
    public class PayableDetail : AbstractBaseModel
    {
        /// <summary>
        /// Backing line for a regular payable; it is null whenever this wrapper holds a recurring
        /// line.
        /// </summary>
        private APDetail _apDetail = null;
        /// <summary>
        /// Backing line for a recurring payable; whether it is null is the only thing that decides
        /// the recurring mode.
        /// </summary>
        private RecurAPDetail _recurAPDetail = null;
        /// <summary>
        /// Upper-cased text from the last GSTCode assignment. The GSTCode getter returns it only
        /// while GSTCodeSeqNum is 0.
        /// </summary>
        private string _gstCode;
        private static Logger LOG = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Only _recurAPDetail is checked, so if both backing fields were ever set, every accessor
        /// would use the recurring line.
        /// </summary>
        public bool IsRecurring
        {
            get
            {
                if (_recurAPDetail != null)
                {
                    return true;
                }
                return false;
            }
        }

        public APDetail APDetail
        {
            get { return this._apDetail; }
        }

        public RecurAPDetail RecurAPDetail
        {
            get { return this._recurAPDetail; }

        }

        /// <summary>
        /// Every pass-through property below follows the same pattern: IsRecurring chooses the
        /// backing object, and the value is read from or written to that object's field of the same
        /// meaning.
        /// </summary>
        public int SeqNum
        {
            get => IsRecurring == false ?
                _apDetail.SeqNum : _recurAPDetail.SeqNum;
            set
            {
                if (IsRecurring == false)
                {
                    _apDetail.SeqNum = value;
                }
                else
                {
                    _recurAPDetail.SeqNum = value;
                }
            }
        }

        public int APSeqNum
        {
            get => IsRecurring == false ?
                _apDetail.APSeqNum : _recurAPDetail.APSeqNum;
            set
            {
                if (IsRecurring == false)
                {
                    _apDetail.APSeqNum = value;
                }
                else
                {
                    _recurAPDetail.APSeqNum = value;
                }
            }
        }

        public string Act
        {
            get => IsRecurring == false ?
                 _apDetail.Act : _recurAPDetail.Act;
            set
            {
                if (IsRecurring == false)
                {
                    _apDetail.Act = value;
                }
                else
                {
                    _recurAPDetail.Act = value;
                }
            }
        }

        public int Sub
        {
            get => IsRecurring == false ?
                _apDetail.Sub : _recurAPDetail.Sub;
            set
            {
                if (IsRecurring == false)
                {
                    _apDetail.Sub = value;
                }
                else
                {
                    _recurAPDetail.Sub = value;
                }
            }
        }

        /// <summary>
        /// Maps to the backing Amt field. When built from a data reader, this already includes the
        /// GST amount.
        /// </summary>
        public double Amount
        {
            get => IsRecurring == false ?
                _apDetail.Amt : _recurAPDetail.Amt;
            set
            {
                if (IsRecurring == false)
                {
                    _apDetail.Amt = value;
                }
                else
                {
                    _recurAPDetail.Amt = value;
                }
            }
        }

        /// <summary>
        /// Maps to the backing Store_Loc field.
        /// </summary>
        public int Store
        {
            get => IsRecurring == false ?
                _apDetail.Store_Loc : _recurAPDetail.Store_Loc;
            set
            {
                if (IsRecurring == false)
                {
                    _apDetail.Store_Loc = value;
                }
                else
                {
                    _recurAPDetail.Store_Loc = value;
                }
            }
        }

        public string APDetailComment
        {
            get => IsRecurring == false ?
                _apDetail.APDetailComment : _recurAPDetail.APDetailComment;
            set
            {
                if (IsRecurring == false)
                {
                    _apDetail.APDetailComment = value;
                }
                else
                {
                    _recurAPDetail.APDetailComment = value;
                }
            }
        }

        public int GSTCodeSeqNum
        {
            get => IsRecurring == false ?
                _apDetail.GSTCodeSeqNum : _recurAPDetail.GSTCodeSeqNum;
            set
            {
                if (IsRecurring == false)
                {
                    _apDetail.GSTCodeSeqNum = value;
                }
                else
                {
                    _recurAPDetail.GSTCodeSeqNum = value;
                }
            }
        }

        /// <summary>
        /// Returns the code resolved from GSTCodeSeqNum when that number is non-zero. Otherwise it
        /// falls back to the text cached by the setter, which is "" for a line that was never given
        /// a code by text.
        /// </summary>
        public string GSTCode
        {
            get 
            {
                string returnData = _gstCode;
                // A sequence number of 0 means no stored code, so the cached text is the only
                // source.
                if (GSTCodeSeqNum == 0)
                {
                    return returnData;
                }
                else
                {
                    returnData = IsRecurring == false ?
                     GSTCodes.ResolveGSTCode(_apDetail.GSTCodeSeqNum) : GSTCodes.ResolveGSTCode(_recurAPDetail.GSTCodeSeqNum);
                }
                return returnData;
                
            }
            set 
            {
                // The value must not be null, because ToUpper is called on it before anything else
                // happens.
                _gstCode = value.ToUpper();
                if (IsRecurring == false)
                {
                    // The sequence number is resolved from the value as passed, not from the
                    // upper-cased copy kept in _gstCode.
                    _apDetail.GSTCodeSeqNum = GSTCodes.ResolveGSTCode(value);
                }
                else
                {
                    _recurAPDetail.GSTCodeSeqNum = GSTCodes.ResolveGSTCode(value);
                }

            }
        }

        public string InsertedBy
        {
            get => IsRecurring == false ?
                _apDetail.InsertedBy : _recurAPDetail.InsertedBy;
            set
            {
                if (IsRecurring == false)
                {
                    _apDetail.InsertedBy = value;
                }
                else
                {
                    _recurAPDetail.InsertedBy = value;
                }
            }
        }

        public DateTime? InsertedDateTime
        {
            get => IsRecurring == false ?
                _apDetail.InsertedDateTime : _recurAPDetail.InsertedDateTime;
            set
            {
                if (IsRecurring == false)
                {
                    _apDetail.InsertedDateTime = value;
                }
                else
                {
                    _recurAPDetail.InsertedDateTime = value;
                }
            }
        }

        public string LastChangedBy
        {
            get => IsRecurring == false ?
                _apDetail.LastChangedBy : _recurAPDetail.LastChangedBy;
            set
            {
                if (IsRecurring == false)
                {
                    _apDetail.LastChangedBy = value;
                }
                else
                {
                    _recurAPDetail.LastChangedBy = value;
                }
            }
        }

        public DateTime? LastChangedDateTime
        {
            get => IsRecurring == false ?
                _apDetail.LastChangedDateTime : _recurAPDetail.LastChangedDateTime;
            set
            {
                if (IsRecurring == false)
                {
                    _apDetail.LastChangedDateTime = value;
                }
                else
                {
                    _recurAPDetail.LastChangedDateTime = value;
                }
            }
        }

        /// <summary>
        /// A missing stored GST amount reads as 0, so callers never see null. The setter always
        /// stores a non-null value.
        /// </summary>
        public double GSTAmt
        {
            get
            {
                double returnData = 0;
                if (IsRecurring == false)
                {
                    returnData = _apDetail.GSTAmt.HasValue ? 
                        _apDetail.GSTAmt.Value : 0;
                }
                else
                {
                    returnData = _recurAPDetail.GSTAmt.HasValue ?
                        _recurAPDetail.GSTAmt.Value : 0;
                }

                return returnData;
            }
            set
            {
                if (IsRecurring == false)
                {
                    _apDetail.GSTAmt = value;
                }
                else
                {
                    _recurAPDetail.GSTAmt = value;
                }
            }
        }

        /// <summary>
        /// Auto-property with no backing line behind it. The copy constructor and Merge do not
        /// carry it over, and Equals ignores it.
        /// </summary>
        public Boolean IsCodedInventory { get; set; }


        /// <summary>
        /// Returns "Payable Detail" (no logic)
        /// </summary>
        public override String DefaultFriendlyName
        {
            get
            {
                return "Payable Detail";
            }
        }

        /// <summary>
        /// Returns the account of this payable detail
        /// </summary>
        public override String DefaultFriendlyIdentity
        {
            // Returns the account, or "" when the account is null, so the identity is never null.
            get
            {
                string returnData = "";
                if (Act != null) returnData = Act; ;
                return returnData;
            }
        }


        /// <summary>
        /// Used only through this() by the other constructors, which then fill in exactly one
        /// backing field.
        /// </summary>
        private PayableDetail()
        {
            //set all defaults
            _apDetail = null;
            _recurAPDetail = null;
            _gstCode = "";
        }

        public PayableDetail(APDetail line, Boolean loadComments = true, Boolean loadAttachments = true) : this()
        {
            // A null line is swapped for an empty APDetail, so the wrapper always has a regular
            // backing object to route to.
            if (line != null)
            {
                _apDetail = line;
            }
            else
            {
                this._apDetail = new APDetail();
            }
   
        }

        public PayableDetail(RecurAPDetail line, Boolean loadComments = true, Boolean loadAttachments = true) : this()
        {
            // A null line is swapped for an empty RecurAPDetail, so the wrapper stays in recurring
            // mode and always has a backing object.
            if (line != null)
            {
                _recurAPDetail = line;
            }
            else
            {
                this._recurAPDetail = new RecurAPDetail();
            }
        }

        /// <summary>
        /// Constructor that accepts an active sql data reader
        /// </summary>
        /// <param name="rs"></param>
        public PayableDetail(SqlDataReader rs, Boolean isRecurring = false, Boolean loadComments = true, Boolean loadAttachments = true) : this()
        {
            // The backing object has to exist before the property setters below run, because each
            // setter decides between the two fields by checking IsRecurring.
            if (isRecurring)
            {
                _recurAPDetail = new RecurAPDetail();

            }
            else
            {
                _apDetail = new APDetail();
            }

            // Column positions are fixed, so the query feeding this reader must return columns in
            // this order: 0 account, 1 sub, 2 amount, 3 comment, 4 GST code number, 5 seq num, 6
            // payable seq num, 7 store, 8 GST amount.
            SeqNum = rs.GetInt32(5);
            APSeqNum = rs.GetInt32(6);
            Act = rs.GetString(0);
            Sub = rs.GetInt32(1);
            // Column 8 is added into Amount and also stored as GSTAmt, so Amount includes the tax.
            // For example, 100.00 in column 2 and 5.00 in column 8 give Amount 105.00 and GSTAmt
            // 5.00.
            Amount = rs.GetDouble(2) + rs.GetDouble(8);
            Store = rs.GetInt32(7);
            APDetailComment = rs.GetString(3);
            // The number is set directly and _gstCode stays "", so GSTCode later resolves its text
            // from this number.
            GSTCodeSeqNum = rs.GetInt32(4);
            GSTAmt = rs.GetDouble(8);
        }

        /// <summary>
        /// Copy constructor of a payable detail
        /// </summary>
        /// <param name="inDetailToCopy"></param>
        public PayableDetail(PayableDetail inDetailToCopy, bool IsRecurring)
        {
            // This constructor does not chain to this(). The mode comes from the argument, not
            // from the source, so a recurring line can be copied into a regular one or the other
            // way round.
            if (IsRecurring)
            {
                _recurAPDetail = new RecurAPDetail();
            }
            else
            {
                _apDetail = new APDetail();
            }            
            // Line content is copied from the source, while identity and audit fields are reset to
            // 0, "" or null. The copy therefore keeps no row numbers or change history from the
            // source.
            this.Act = inDetailToCopy.Act;
            this.Amount = inDetailToCopy.Amount;
            this.APDetailComment = inDetailToCopy.APDetailComment;
            this.APSeqNum = 0;
            this.GSTAmt = inDetailToCopy.GSTAmt;
            // The code is copied as text and re-resolved by the setter, which sets both _gstCode
            // and GSTCodeSeqNum on the new backing line.
            this.GSTCode = inDetailToCopy.GSTCode;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            this.SeqNum = 0;
            this.Store = inDetailToCopy.Store;
            this.Sub = inDetailToCopy.Sub;
        }

        /// <summary>
        /// Override abstract method
        /// </summary>
        /// <returns></returns>
        public override IDataValidator GetDataValidator()
        {
            // Builds a validator for the wrapper and adds the backing line's own validator to it,
            // so one Validate call covers both.
            PayableDetailValidator validator = new PayableDetailValidator(this);
            if (IsRecurring)
            {
                validator.AddValidator(_recurAPDetail.GetDataValidator());
            }
            else
            {
                validator.AddValidator(_apDetail.GetDataValidator());
            }

            return validator;
        }

        /// <summary>
        /// Returns true if this object already exists in the database
        /// </summary>
        public override Boolean ExistsInDatabase
        {
            get
            {
                if (IsRecurring)
                {
                    return _recurAPDetail.ExistsInDatabase;
                }
                else
                {
                    return _apDetail.ExistsInDatabase;
                }
            }
        }

        /// <summary>
        /// Returns true if we are adding (inserting) this object to the database since it does not yet exist in the database, 
        /// returns false if we are updating this object in the database since it exists in the database
        /// </summary>
        public override Boolean IsInsert
        {
            get
            {
                // An insert is simply any line whose backing object does not yet exist in the
                // database.
                return ExistsInDatabase == false;
            }
        }

        /// <summary>
        /// Abstract method for deleting this generic line item
        /// </summary>
        /// <param name="skipValidation"></param>
        /// <returns></returns>
        public override OperationResponseList Delete(Boolean skipValidation)
        {
            // Returns whatever response the backing line's Delete gives, with skipValidation
            // passed through unchanged.
            OperationResponseList response = null;
            if (IsRecurring)
            {
                response = _recurAPDetail.Delete(skipValidation);
            }
            else
            {
                response = _apDetail.Delete(skipValidation);
            }

            return response;
            
        }


        /// <summary>
        /// Abstract method for refreshing your local data with the data in the database
        /// </summary>
        public override bool Refresh()
        {
            // Reloads only the backing line. The cached _gstCode and IsCodedInventory are not
            // touched.
            bool returnData = false;
            if (IsRecurring)
            {
                returnData = _recurAPDetail.Refresh();
            }
            else
            {
                returnData = _apDetail.Refresh();
            }

            return returnData;
        }

        /// <summary>
        /// Abstract method that inserts or updates information in the database
        /// about this generic line item depending on the values set
        /// </summary>
        /// <param name="skipValidation"></param>
        /// <returns></returns>
        public override OperationResponseList Save(Boolean skipValidation)
        {

            // The operation is fixed before validation, so the validator and the response both see
            // the same insert-or-update choice.
            ModelOperation op = this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert;

            OperationResponseList response = new OperationResponseList(op, skipValidation, this);
            // Validation runs once here through the composite validator, and that validator
            // already includes the backing line's rules.
            if (skipValidation == false)
            {
                IDataValidator dataValidator = GetDataValidator();
                response.Validation = dataValidator.Validate(op);
            }

            // When validation reports an error, nothing is written and the response carries only
            // the validation result.
            if (response.IsError == false)
            {
                if (IsRecurring)
                {
                    // true is passed so the backing line does not validate a second time after the
                    // composite check above.
                    response.AddResults(_recurAPDetail.Save(true));
                }
                else
                {
                    response.AddResults(_apDetail.Save(true));
                }
            }

            return response;
        }

        /// <summary>
        /// Returns the payable details that belong to the given payable
        /// </summary>
        /// <param name="inSeqNum"></param>
        /// <param name="isRecurring"></param>
        /// <returns></returns>
        public static List<PayableDetail> GetPayableDetails(int inSeqNum, Boolean isRecurring = false)
        {
            // Each backing line read for the given payable number is wrapped one to one. The
            // comments and attachments flags keep their defaults.
            List<PayableDetail> lines = new List<PayableDetail>();
            try
            {

                if (isRecurring)
                {
                    List<RecurAPDetail> recurLines = RecurAPDetail.GetRecurAPDetails(inSeqNum);
                    foreach (var recurLine in recurLines)
                    {
                        lines.Add(new PayableDetail(recurLine));
                    }
                }
                else
                {
                    List<APDetail> apLines = APDetail.GetAPDetails(inSeqNum);
                    foreach (var apLine in apLines)
                    {
                        lines.Add(new PayableDetail(apLine));
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown. Lines wrapped before the failure stay in the
                // returned list, so the result can be partial or empty.
                LOG.Error(ex);
            }
            return lines;
        }


        /// <summary>
        /// Takes over both backing references from the other detail, which switches this wrapper to
        /// that detail's mode. Both wrappers then share the same backing objects. A null argument
        /// leaves this one unchanged, and _gstCode and IsCodedInventory are not taken over.
        /// </summary>
        public void Merge(PayableDetail changedDetail)
        {
            if (changedDetail != null)
            {
                _apDetail = changedDetail._apDetail;
                _recurAPDetail = changedDetail._recurAPDetail;
            }
        }

        public override bool Equals(object other)
        {
            bool isEqual = false;
            // Any other type, including a subclass, compares unequal.
            if (other == null || this.GetType() != other.GetType())
            {
                isEqual = false;
            }
            else
            {
                PayableDetail otherDetail = (PayableDetail)other;
                // Audit fields, APSeqNum and the recurring mode are left out, so a recurring and a
                // regular line with the same content compare equal. Amount is compared after
                // rounding to two places, while GSTAmt is compared exactly.
                if (this.SeqNum == otherDetail.SeqNum 
                    && this.Store == otherDetail.Store 
                    && this.Act == otherDetail.Act
                    && this.Sub == otherDetail.Sub
                    && this.GSTCodeSeqNum == otherDetail.GSTCodeSeqNum
                    && this.GSTAmt == otherDetail.GSTAmt
                    && this.APDetailComment == otherDetail.APDetailComment
                    && MathHelper.Round(this.Amount, 2) == MathHelper.Round(otherDetail.Amount, 2))
                {
                    isEqual = true;
                }
            }
                   

            return isEqual;
        }

        /// <summary>
        /// Joins the compared fields with "|" and hashes the resulting string. For example, SeqNum
        /// 3, Store 1 and Act "4000" give a string that starts with "3|1|4000|".
        /// </summary>
        public override int GetHashCode()
        {
            string concatenatedData = "|";
            return (this.SeqNum.ToString() + concatenatedData
                + this.Store.ToString() + concatenatedData                
                + this.Act + concatenatedData
                + this.Sub.ToString() + concatenatedData
                + this.GSTCodeSeqNum.ToString() + concatenatedData
                + this.APDetailComment + concatenatedData
                + MathHelper.Round(this.Amount, 2).ToString() + concatenatedData
                + MathHelper.Round(this.GSTAmt, 2).ToString()).GetHashCode();
        }
    }
}
