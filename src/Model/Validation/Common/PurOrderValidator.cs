/*
 * Validates a purchase order line for Insert, Update or Save. Required text fields must be
 * non-blank, and PoLine, QuotedPrice, AmtOrdered and Width must be positive. Both dates must be
 * present and in order, and Store_Loc and Pr_Code must resolve through the Store and ProdCode
 * lookups. Roll-goods product codes also need a positive PoLength. Each failed check adds a
 * result, so one call can report many problems, and base results are appended for every operation.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    public class PurOrderValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Common.PurOrder _purOrder;

        public PurOrderValidator(Zenlavo.Model.Common.PurOrder purOrder) : base(purOrder)
        {
            _purOrder = purOrder;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList retVal = new ValidationResultList(operation, _purOrder);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                #region "Model Validation"

                if (string.IsNullOrWhiteSpace(_purOrder.PoNum))
                {
                    retVal.AddResult("PoNum", "PoNum cannot be blank");
                }

                // Zero and negative line numbers both fail, so 1 is the smallest accepted value.
                if (_purOrder.PoLine <= 0)
                {
                    retVal.AddResult("PoLine", "PoLine must be greater than 0");
                }

                // OrderDate and PromiseDate are compared with null, so either may be missing, and
                // each missing date is reported separately.
                if (_purOrder.OrderDate == null)
                {
                    retVal.AddResult("OrderDate", "An Order Date date must be supplied");
                }

                if (_purOrder.PromiseDate == null)
                {
                    retVal.AddResult("PromiseDate", "A promise date must be supplied");
                }

                // The ordering check runs only while retVal.IsError is false, so it is skipped
                // when an error is already recorded. Example: ordered on the 10th and promised on
                // the 8th fails, while promised on the 10th passes because equal dates are
                // allowed.
                if (!retVal.IsError && (_purOrder.PromiseDate < _purOrder.OrderDate))
                {
                    retVal.AddResult("PromiseDate", "Promise Date cannot be before Order Date");
                }

                // A store or product code that the lookup cannot find is reported the same way as
                // one that is missing.
                if (Store.GetByStoreNumber(_purOrder.Store_Loc) == null)
                {
                    retVal.AddResult("Store_Loc", "A valid store must be supplied");
                }

                if (ProdCode.Get(_purOrder.Pr_Code) == null)
                {
                    retVal.AddResult("Pr_Code", "Product Code is not valid");
                }

                if (string.IsNullOrWhiteSpace(_purOrder.Supplier))
                {
                    retVal.AddResult("Supplier", "Supplier cannot be blank");
                }

                if (string.IsNullOrWhiteSpace(_purOrder.StyleItem))
                {
                    retVal.AddResult("StyleItem", "StyleItem cannot be blank");
                }

                if (string.IsNullOrWhiteSpace(_purOrder.ColorDesc))
                {
                    retVal.AddResult("ColorDesc", "ColorDesc cannot be blank");
                }

                if (string.IsNullOrWhiteSpace(_purOrder.Units))
                {
                    retVal.AddResult("Units", "Units cannot be blank");
                }

                // For codes that ProdCode.IsRollGoods accepts, width and length must both be above
                // zero.
                if (Zenlavo.Model.Common.ProdCode.IsRollGoods(_purOrder.Pr_Code))
                {
                    if (_purOrder.Width <= 0)
                    {
                        retVal.AddResult("Width", "Width must be greater than 0");
                    }

                    if (_purOrder.PoLength <= 0)
                    {
                        retVal.AddResult("PoLength", "PO Length must be greater than 0");
                    }
                }

                // Price and quantity must be above zero, so a zero-priced line is rejected.
                if (_purOrder.QuotedPrice <= 0)
                {
                    retVal.AddResult("QuotedPrice", "Quoted Price must be greater than 0");
                }

                if (_purOrder.AmtOrdered <= 0)
                {
                    retVal.AddResult("AmtOrdered", "Amount Ordered must be greater than 0");
                }

                if (_purOrder.Width <= 0)
                {
                    retVal.AddResult("Width", "Width must be greater than 0");
                }

                if (string.IsNullOrWhiteSpace(_purOrder.OrderedBy))
                {
                    retVal.AddResult("OrderedBy", "Ordered By cannot be blank");
                }

                #endregion "Model Validation"
            }
            else
            {
                
            }

            retVal.AddResults(base.Validate(operation));

            return retVal;
        }
    }
}
