/*
 * Creates or removes the link between a supplier payable and an order, each time inside one
 * database transaction that commits only when every step reports no error. LinkToOrder first runs
 * Validate for the Apply action. It then saves an APTOINS row carrying a new rate sequence number
 * and, if that succeeds, a subcontractor payment row for the order whose MiscEarn is built from
 * the payable's details. RemoveLinkToOrder validates for UnApply, deletes that payment row when it
 * carries the markers set on creation, then deletes the APTOINS row. Both methods work on the
 * payable and order given to the constructor.
 */
using System;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;

namespace Zenlavo.BusinessLogic.Accounting.Payables
{
    /// <summary>
    /// Business logic for Payable to Order
    /// </summary>
    public class LinkPayableToOrder
    {
        /// <summary>
        /// Payable object
        /// </summary>
        private Payable _payable;

        /// <summary>
        /// Order object
        /// </summary>
        private Order _order;

        /// <summary>
        /// Constructor
        /// </summary>
        public LinkPayableToOrder(Payable inPayable, Order inOrder)
        {
            this._payable = inPayable;
            this._order = inOrder;
        }

        /// <summary>
        /// Apply a payable to an order
        /// </summary>
        /// <returns></returns>
        public OperationResponseList LinkToOrder()
        {
            // The response collects validation and save results; its IsError is checked after each
            // step, so later steps and the commit are skipped once anything fails.
            OperationResponseList response = new OperationResponseList(ModelOperation.Save, false, "LinkPayableToOrder");

            // Validation runs before a command is opened, so a missing payable or order, an order
            // that is booked, jobcosted or voided, or a payable already applied stops the call
            // with no database work.
            response.Validation = this.Validate(PayableToOrderAction.Apply, "");

            // no need to validate dependent model because we are not setting properties here
            if (!response.IsError)
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    try
                    {
                        DbLogon.BeginTransation(command);

                        APTOINS apins = new APTOINS();
                        apins.Supplier = this._payable.Supplier;
                        apins.APInv_Num = this._payable.InvoiceNumber;
                        apins.OEInv_Num = this._order.Inv_Num;
                        // The same rate sequence number is copied to the payment row's Rate below;
                        // RemoveLinkToOrder later finds that payment row by this number, so the
                        // two must stay equal.
                        apins.Rate_SeqNum = APTOINS.GetNextRate();
                        apins.InstallDate = Date.Now;
                        response.AddResults(apins.Save(false));

                        if (!response.IsError)
                        {
                            // The in-memory link is set as soon as the link row saves;
                            // RemoveLinkToOrder's LinkExist check and its lookups read ApToIns.
                            this._payable.ApToIns = apins;
                            // build the payment
                            Provider installer = new Provider(this._order, new Installer());
                            installer.LastName = this._payable.Supplier;
                            installer.FirstName = "";
                            installer.Inv_Num = this._order.Inv_Num;
                            installer.Pay_TypeFlag = EmployeePayType.Subcontractor;
                            installer.Inv_Date = this._order.Inv_Date;
                            installer.Install_Date = this._payable.InvoiceDate;
                            installer.Store_Loc = this._order.Store;
                            // add up the payable detail for the order
                            foreach (PayableDetail d in this._payable.PayableDetails)
                            {
                                // Details whose GST code is TAXPD, in any letter case, are left
                                // out of the payment. Example: details of 100, 50 (TAXPD) and 25
                                // add 125 to MiscEarn.
                                if (d.GSTCode.ToUpper() != "TAXPD")
                                {
                                    installer.MiscEarn += d.Amount;
                                }
                            }
                            installer.Date_Paid = this._payable.DueDate;
                            installer.WorkOrderNum = "";
                            installer.Rate = apins.Rate_SeqNum;
                            // Pr_Code "00" together with the Payable pay cycle are the markers
                            // RemoveLinkToOrder checks before deleting this row, so changing them
                            // here needs the same change there.
                            installer.Pr_Code = "00";
                            installer.Pay_CycleFlag = PayCycle.Payable;
                            installer.DoNotAccrue = true;
                            response.AddResults(installer.Save(false));
                        }

                        if (!response.IsError)
                        {
                            DbLogon.Commit(command);
                        }
                        else
                        {
                            // An error result from either save rolls back both rows, so a link row
                            // is never committed without its payment row.
                            DbLogon.RollBack(command);
                        }
                    }
                    catch (Exception error)
                    {
                        // The transaction is rolled back and the exception is reported in the
                        // response.
                        DbLogon.RollBack(command);
                        // Exceptions are not rethrown; the caller sees them only as an error entry
                        // in the returned response.
                        response.AddResult("LinkPayableToOrder", error);
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Unapply a payable from an order
        /// </summary>
        /// <returns>OperationResponse</returns>
        public OperationResponseList RemoveLinkToOrder()
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Save, false, "LinkPayableToOrder");

            response.Validation = this.Validate(PayableToOrderAction.UnApply, "");

            if (!response.IsError)
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The LinkExist validation has already ensured ApToIns is set before the
                    // lookup below reads its rate sequence number.
                    DbLogon.BeginTransation(command);
                    // step 1: delete the installer if necessary
                    Installer installer = Installer.GetForPayable(this._payable.ApToIns.Rate_SeqNum);
                    // The payment row is found through the rate sequence number stored on the link
                    // row. It is deleted only when it carries both markers set by LinkToOrder;
                    // otherwise it stays in place and the link row is still deleted.
                    if ((installer.Pr_Code == "00") && (installer.Pay_CycleFlag == PayCycle.Payable))
                    {
                        response.AddResults(installer.Delete(false));
                    }
                    if (!response.IsError)
                    {
                        // step 2: Remove the ActsPayOESO
                        response.AddResults(this._payable.ApToIns.Delete(false));
                        if (!response.IsError)
                        {
                            // The in-memory link is cleared only after the delete reports no
                            // error, so a failed removal leaves the payable still linked for
                            // another attempt.
                            this._payable.ApToIns = null;
                        }
                    }

                    if (!response.IsError)
                    {
                        DbLogon.Commit(command);
                    }
                    else
                    {
                        DbLogon.RollBack(command);
                    }
                }
            }
            return response;
        }

        #region Validation

        /// <summary>
        /// With a blank property name every check for the action runs, and the checks that read the
        /// payable or order run only when both are present, since they dereference them. With a
        /// name, only that one check runs, with no such guard, so the caller must have set both
        /// first. An unknown name adds no result.
        /// </summary>
        public ValidationResultList Validate(PayableToOrderAction inAction, string propertyName)
        {
            ValidationResultList vrl = new ValidationResultList(ModelOperation.Unknown, this);
            if (String.IsNullOrWhiteSpace(propertyName))
            {
                if (inAction == PayableToOrderAction.Apply)
                {
                    this.ValidateProperty(vrl, inAction, "_payable");
                    this.ValidateProperty(vrl, inAction, "_order");
                    if ((this._payable != null) && (this._order != null))
                    {
                        this.ValidateProperty(vrl, inAction, "OrderAppliedTo");
                        this.ValidateProperty(vrl, inAction, "Del_Date");
                        this.ValidateProperty(vrl, inAction, "Voided");
                    }
                }
                else if (inAction == PayableToOrderAction.UnApply)
                {
                    this.ValidateProperty(vrl, inAction, "_payable");
                    this.ValidateProperty(vrl, inAction, "_order");
                    if ((this._payable != null) && (this._order != null))
                    {
                        this.ValidateProperty(vrl, inAction, "OrderStatus");
                        this.ValidateProperty(vrl, inAction, "LinkExist");
                        this.ValidateProperty(vrl, inAction, "Del_Date");
                    }
                }
            }
            else
            {
                this.ValidateProperty(vrl, inAction, propertyName);
            }
            return vrl;
        }
        private void ValidateProperty(ValidationResultList vrl, PayableToOrderAction inAction, string propertyName)
        {
            switch (propertyName)
            {
                case "_payable":
                    if (this._payable == null)
                    {
                        vrl.AddResult("LinkPayableToOrder", "Must provide Payable");
                    }
                    break;

                case "_order":
                    if (this._order == null)
                    {
                        vrl.AddResult("LinkPayableToOrder", "Must provide Order");
                    }
                    break;

                case "Del_Date":
                    // Both actions run this check: linking or unlinking is refused while the order
                    // is booked or jobcosted, and the message shows its billing status.
                    if (this._order.IsBookedOrJobcosted)
                    {
                        vrl.AddResult("LinkPayableToOrder", "Order cannot be " + this._order.BillingStatus);
                    }
                    break;

                case "OrderAppliedTo":
                    if (!String.IsNullOrWhiteSpace(this._payable.OrderAppliedTo))
                    {
                        vrl.AddResult("LinkPayableToOrder", "Payable already applied to " + this._payable.OrderAppliedTo);
                    }
                    break;

                case "OrderStatus":
                    // Only unlinking checks for a closed order; linking does not.
                    if (this._order.IsClosed)
                    {
                        vrl.AddResult("LinkPayableToOrder", "Order cannot be " + this._order.BillingStatus);
                    }
                    break;

                case "LinkExist":
                    if (this._payable.ApToIns == null)
                    {
                        vrl.AddResult("LinkPayableToOrder", "Payable not applied to an Order");
                    }
                    break;

                case "Voided":
                    if (this._order.Voided)
                    {
                        vrl.AddResult("LinkPayableToOrder", "Payable not applied to a voided Order");
                    }
                    break;
            }
        }
        #endregion
    }   //  Class LinkPayableToOrder
}   //  Namespace Zenlavo.BusinessLogic.Accounting.Payables
