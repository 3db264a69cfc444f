/*
 * Combines a Receipt row and its optional ReceiptExtra row into one model that belongs to an
 * Order. The constructor decides whether a ReceiptExtra is attached. The property block forwards
 * reads and writes to one of the two rows. Save numbers the receipt, validates the pair through
 * one composite validator, and writes the Receipt before the ReceiptExtra. Delete removes them in
 * the reverse order. GetOrderReceipts loads every receipt and extra for an order's invoice number
 * and pairs them by reference number.
 */
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Composite
{
    public class OrderReceipt : AbstractCompositeModel
    {
        /// <summary>
        /// Create a new Order Receipt.
        /// This insures a Receipt and ReceiptExtra will exist for saving new Receipts.
        /// </summary>
        /// <param name="inReceipt"></param>
        /// <param name="inOrder"></param>
        public OrderReceipt(Common.Receipt inReceipt, Order inOrder)
        {
            // The owning order is only stored here; nothing else in this class reads it.
            OwningOrder = inOrder;

            Receipt = inReceipt;

            // After this branch ReceiptExtra is non-null for new receipts and for existing
            // payments. It stays null for an existing non-payment receipt that has no stored extra
            // row.
            if (Receipt.ExistsInDatabase)
            {
                ReceiptExtra = Common.ReceiptExtra.Get(inReceipt);

                // Only payments get an empty extra when none is stored, because Save writes an
                // extra only for the Payment type.
                if ((ReceiptExtra == null) && (inReceipt.Recp_TypeFlag == ReceiptType.Payment))
                {
                    ReceiptExtra = new ReceiptExtra();
                }
            }
            else
            {
                // A receipt that is not yet in the database always gets a fresh extra, so any
                // later Save has one ready to write.
                ReceiptExtra = new ReceiptExtra();
            }
        }

        #region Properties

        /// <summary>
        /// The setters are private; GetOrderReceipts replaces ReceiptExtra on objects it has just
        /// built.
        /// </summary>
        public Receipt Receipt { get; private set; }
        public ReceiptExtra ReceiptExtra { get; private set; }
        public Order OwningOrder { get; private set; }

        #endregion Properties

        #region DATABASE_BACKED_PROPERTIES

        /// <summary>
        /// SystemRefNum
        /// </summary>
        public int SystemRefNum
        {
            // This and each property down to Disc_Sub holds no state of its own and reads and
            // writes straight through to Receipt. Each one therefore needs Receipt to be non-null.
            get { return Receipt.SystemRefNum; }
            set { Receipt.SystemRefNum = value; }
        }

        /// <summary>
        /// SeqNum
        /// </summary>
        public int? SeqNum
        {
            get { return Receipt.SeqNum; }
            set { Receipt.SeqNum = value; }
        }

        /// <summary>
        /// Recp_Num
        /// </summary>
        public int Recp_Num
        {
            get { return Receipt.Recp_Num; }
            set { Receipt.Recp_Num = value; }
        }

        /// <summary>
        /// Inv_Date
        /// </summary>
        public Date Inv_Date
        {
            get { return Receipt.Inv_Date; }
            set { Receipt.Inv_Date = value; }
        }

        /// <summary>
        /// Del_Date
        /// </summary>
        public Date Del_Date
        {
            get { return Receipt.Del_Date; }
            set { Receipt.Del_Date = value; }
        }

        /// <summary>
        /// Pay_Date
        /// </summary>
        public Date Pay_Date
        {
            get { return Receipt.Pay_Date; }
            set { Receipt.Pay_Date = value; }
        }

        /// <summary>
        /// Inv_Num
        /// </summary>
        public string Inv_Num
        {
            get { return Receipt.Inv_Num; }
            set { Receipt.Inv_Num = value; }
        }

        /// <summary>
        /// Cust_Name
        /// </summary>
        public string Cust_Name
        {
            get { return Receipt.Cust_Name; }
            set { Receipt.Cust_Name = value; }
        }

        /// <summary>
        /// Check_Amt
        /// </summary>
        public double Check_Amt
        {
            get { return Receipt.Check_Amt; }
            set { Receipt.Check_Amt = value; }
        }

        /// <summary>
        /// Cash_Amt
        /// </summary>
        public double Cash_Amt
        {
            get { return Receipt.Cash_Amt; }
            set { Receipt.Cash_Amt = value; }
        }

        /// <summary>
        /// Card_Amt
        /// </summary>
        public double Card_Amt
        {
            get { return Receipt.Card_Amt; }
            set { Receipt.Card_Amt = value; }
        }

        /// <summary>
        /// Tot_Amt
        /// </summary>
        public double Tot_Amt
        {
            get { return Receipt.Tot_Amt; }
            set { Receipt.Tot_Amt = value; }
        }

        /// <summary>
        /// Beg_Bal
        /// </summary>
        public double Beg_Bal
        {
            get { return Receipt.Beg_Bal; }
            set { Receipt.Beg_Bal = value; }
        }

        /// <summary>
        /// Disc_Amt
        /// </summary>
        public double Disc_Amt
        {
            get { return Receipt.Disc_Amt; }
            set { Receipt.Disc_Amt = value; }
        }

        /// <summary>
        /// Balance
        /// </summary>
        public double Balance
        {
            get { return Receipt.Balance; }
            set { Receipt.Balance = value; }
        }

        /// <summary>
        /// FN_Charge
        /// </summary>
        public double FN_Charge
        {
            get { return Receipt.FN_Charge; }
            set { Receipt.FN_Charge = value; }
        }

        /// <summary>
        /// Recp_Type
        /// </summary>
        public string Recp_Type
        {
            get { return Receipt.Recp_Type; }
            set { Receipt.Recp_Type = value; }
        }

        /// <summary>
        /// Recp_Type
        /// </summary>
        public ReceiptType Recp_TypeFlag
        {
            get { return Receipt.Recp_TypeFlag; }
            set { Receipt.Recp_TypeFlag = value; }
        }

        /// <summary>
        /// Ref_No
        /// </summary>
        public string Ref_No
        {
            get { return Receipt.Ref_No; }
            set { Receipt.Ref_No = value; }
        }

        /// <summary>
        /// Disc_Act
        /// </summary>
        public string Disc_Act
        {
            get { return Receipt.Disc_Act; }
            set { Receipt.Disc_Act = value; }
        }

        /// <summary>
        /// Comments
        /// </summary>
        public string Comments
        {
            get { return Receipt.Comments; }
            set { Receipt.Comments = value; }
        }

        /// <summary>
        /// Chk_Act
        /// </summary>
        public string Chk_Act
        {
            get { return Receipt.Chk_Act; }
            set { Receipt.Chk_Act = value; }
        }

        /// <summary>
        /// Store_Loc
        /// </summary>
        public int Store_Loc
        {
            get { return Receipt.Store_Loc; }
            set { Receipt.Store_Loc = value; }
        }

        /// <summary>
        /// Token
        /// </summary>
        public string Token
        {
            get { return Receipt.Token; }
            set { Receipt.Token = value; }
        }

        /// <summary>
        /// Disc_Sub
        /// </summary>
        public int Disc_Sub
        {
            get { return Receipt.Disc_Sub; }
            set { Receipt.Disc_Sub = value; }
        }

        /// <summary>
        /// User
        /// </summary>
        public string User
        {
            // User, ApprovalCode and ChkNum go through ReceiptExtra, which can be null for an
            // existing non-payment receipt (see the constructor). For such a receipt these three
            // properties have nothing to read or write.
            get { return ReceiptExtra.User; }
            set { ReceiptExtra.User = value; }
        }

        /// <summary>
        /// ApprovalCode
        /// </summary>
        public string ApprovalCode
        {
            get { return ReceiptExtra.ApprovalCode; }
            set { ReceiptExtra.ApprovalCode = value; }
        }

        /// <summary>
        /// ChkNum
        /// </summary>
        public string ChkNum
        {
            get { return ReceiptExtra.ChkNum; }
            // The value is right-aligned to six characters: "123" is stored as "   123". A string
            // of six or more characters is stored unchanged, and a null value throws on the
            // PadLeft call.
            set { ReceiptExtra.ChkNum = value.PadLeft(6, ' '); }
        }

        /// <summary>
        /// Gives an AR-deduction view of the receipt: the total when the type is ARDeduction, and
        /// 0.0 for every other type.
        /// </summary>
        public double ARDeduction
        {
            get
            {
                if (Recp_TypeFlag == ReceiptType.ARDeduction)
                {
                    return Tot_Amt;
                }
                else
                {
                    return 0.0;
                }
            }
            set
            {
                // Setting 50.0 gives Tot_Amt 50.0, clears the card, cash, check and discount
                // amounts, and sets the type, so the getter then returns 50.0. Because the type
                // changes here, Save will later force Recp_Num to 0.
                Tot_Amt = value;
                Card_Amt = 0.0;
                Cash_Amt = 0.0;
                Check_Amt = 0.0;
                Disc_Amt = 0.0;
                Recp_TypeFlag = ReceiptType.ARDeduction;
            }
        }
        public string RetRef
        {
            get { return Receipt.RetRef; }
            set { Receipt.RetRef = value; }
        }
        public string BillingZip
        {
            get { return Receipt.BillingZip; }
            set { Receipt.BillingZip = value; }
        }
        public string Exipry
        {
            // The property name differs from the backing field; it forwards to Receipt.Expiry.
            get { return Receipt.Expiry; }
            set { Receipt.Expiry = value; }
        }
        public double CreditCardFee
        {
            get { return Receipt.CreditCardFee; }
            set { Receipt.CreditCardFee = value; }
        }


        #endregion DATABASE_BACKED_PROPERTIES

        #region DERIVED_PROPERTIES      

        /// <summary>
        /// Default text for this model.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return "Order Receipt";
            }
        }

        /// <summary>
        /// Default identify for this model.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                string returnValue = "";

                // A null invoice number gives an empty identity instead of null.
                if (Inv_Num != null)
                {
                    returnValue = Inv_Num;
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Verifies that his model is complete enough to even perform database operations.
        /// </summary>
        public override bool ExistsInDatabase
        {
            // A missing Receipt counts as not stored, so the check does not dereference null.
            get { return (Receipt != null) && Receipt.ExistsInDatabase; }
        }

        /// <summary>
        /// True if this model will perform and inset when Save() is called.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                // IsInsert is simply the negation of ExistsInDatabase, which is the same test Save
                // uses to choose between insert and update.
                if (ExistsInDatabase)
                    return false;

                return true;
            }
        }

        #endregion DERIVED_PROPERTIES

        #region METHODS

        #region SAVE

        /// <summary>
        /// Persists this model to the database.
        /// </summary>
        /// <returns></returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The operation is fixed before anything is written, so the later checks use the state
            // the receipt had on entry.
            ModelOperation save = ((ExistsInDatabase) ? (ModelOperation.Update) : (ModelOperation.Insert));

            OperationResponseList returnValue = new OperationResponseList(save, skipValidation, this);

            // Finance charges and AR deductions get receipt number 0 on both insert and update.
            // Other types are numbered only on insert, and an update keeps their current number.
            if (Recp_TypeFlag == ReceiptType.FinanceCharge
            || Recp_TypeFlag == ReceiptType.ARDeduction)
            {
                Recp_Num = 0;
            }
            else if (save == ModelOperation.Insert)
            {
                // The new number is one above the highest within the same SeqNum. For example,
                // existing numbers 1, 2 and 5 under SeqNum 7 give 6. This happens before
                // validation, so the number is assigned even if validation then fails.
                const string queryString = "SELECT MAX(Recp_Num) FROM Receipt WITH(NOLOCK) WHERE SeqNum = @P1";
                using (SqlCommand command = Database.DbLogon.SqlCommand)
                {
                    command.CommandText = queryString;
                    SqlHelper.AddWithValue(command, "@P1", SeqNum);
                    Recp_Num = SqlHelper.ExecuteScalar<int>(command, 0);
                    Recp_Num += 1;
                }
            }

            if (!skipValidation)
            {
                // The composite validator already includes the validators of Receipt and
                // ReceiptExtra, which is why the child saves below are called with skipValidation
                // set to true.
                IDataValidator dataValidator = GetDataValidator();

                returnValue.Validation = dataValidator.Validate(save);
            }

            if (!returnValue.IsError)
            {
                // The Receipt is written first. If it reports an error, the extra is not saved.
                returnValue.AddResults(Receipt.Save(true));

                if (!returnValue.IsError && (Recp_TypeFlag == ReceiptType.Payment))
                {
                    // The extra is linked through SystemRefNum as it stands after the Receipt
                    // save. GetOrderReceipts later matches the two rows on this value.
                    ReceiptExtra.ReceiptRefNum = SystemRefNum;

                    returnValue.AddResults(ReceiptExtra.Save(true));
                }
            }

            return returnValue;
        }

        #endregion SAVE

        #region DELETE

        /// <summary>
        /// Removes the extra details first, as they point at the Receipt, and then the Receipt; a
        /// receipt not yet saved has nothing to remove.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList returnValue = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            if (!skipValidation)
            {
                // Delete runs the same composite validator, asked about the Delete operation.
                returnValue.Validation = GetDataValidator().Validate(ModelOperation.Delete);
            }

            // A receipt that is not in the database produces no delete calls; the response then
            // carries only the validation result.
            if (!returnValue.IsError && ExistsInDatabase)
            {
                if (ReceiptExtra != null && ReceiptExtra.ExistsInDatabase)
                {
                    returnValue.AddResults(ReceiptExtra.Delete(true));
                }

                // If deleting the extra reports an error, the Receipt is left in place.
                if (!returnValue.IsError)
                {
                    returnValue.AddResults(Receipt.Delete(true));
                }
            }

            return returnValue;
        }

        #endregion DELETE

        #region REFRESH

        public override bool Refresh()
        {
            bool returnValue = true;

            // A compound &= evaluates its right side every time, so the extra is refreshed even
            // when the Receipt refresh fails. The result is true only if every refresh succeeds.
            returnValue &= Receipt.Refresh();

            if (ReceiptExtra != null)
            {
                returnValue &= ReceiptExtra.Refresh();
            }

            return returnValue;
        }

        #endregion REFRESH

        /// <summary>
        /// Builds a validator for the whole pair. The extra's validator is added only when an extra
        /// is attached, so an existing non-payment receipt without one is validated on its Receipt
        /// alone.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            OrderReceiptValidator returnValue = new OrderReceiptValidator(this);

            returnValue.AddValidator(Receipt.GetDataValidator());
            if (ReceiptExtra != null)
            {
                returnValue.AddValidator(ReceiptExtra.GetDataValidator());
            }

            return returnValue;
        }

        #region STATIC_METHODS

        public static List<OrderReceipt> GetOrderReceipts(Order inOrder)
        {
            List<OrderReceipt> returnValue = new List<OrderReceipt>();

            // A null order gives an empty list instead of an error.
            if (inOrder != null)
            {
                // Both lists are fetched by the order's invoice number: one query for receipts and
                // one for extras. The constructor below may also load an extra per existing
                // receipt before it is replaced here.
                List<Receipt> receipts = Receipt.GetReceipts(inOrder.Inv_Num);
                List<ReceiptExtra> receiptExtras = ReceiptExtra.GetReceiptExtras(inOrder.Inv_Num);

                Dictionary<int, ReceiptExtra> dictionary = new Dictionary<int, ReceiptExtra>();
                foreach (ReceiptExtra The in receiptExtras)
                {
                    // Extras are indexed by the receipt reference they point to. Dictionary.Add
                    // throws ArgumentException if two extras share the same ReceiptRefNum.
                    dictionary.Add(The.ReceiptRefNum, The);
                }

                foreach (Receipt receipt in receipts)
                {
                    OrderReceipt newOrderReceipt = new OrderReceipt(receipt, inOrder);

                    // Only payments take an extra from the lookup. If no match is found, the
                    // payment keeps whatever extra the constructor attached, either a loaded one
                    // or a new empty one.
                    if ((receipt.Recp_TypeFlag == ReceiptType.Payment) && dictionary.ContainsKey(newOrderReceipt.SystemRefNum))
                    {
                        newOrderReceipt.ReceiptExtra = dictionary[newOrderReceipt.SystemRefNum];
                    }

                    returnValue.Add(newOrderReceipt);
                }
            }

            return returnValue;
        }

        #endregion STATIC_METHODS

        #endregion METHODS
    }
}
