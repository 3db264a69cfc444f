/*
 * Validates a Customer record. On Insert, Update or Save it looks for another customer with the
 * same name and phone and checks the salespeople, the store, the tax ID for exempt or resale
 * status, and the exported name. When the SolraTec setting is in use it also enforces salesperson
 * and phone rules. On Delete it lists where the customer is used and adds an error for each
 * non-zero usage, and base results are appended after.
 */
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;

namespace Zenlavo.Model.Validation.Common
{
	public class CustomerValidator: AbstractDataValidator
	{
		private Customer _customer;

		public CustomerValidator(Customer customer): base(customer)
		{
			_customer = customer;
		}

		public override ValidationResultList Validate(ModelOperation operation)
		{
			ValidationResultList validationResults = new ValidationResultList(operation, _customer);

			if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
			{
				// existingSeqNum keeps the match found by CustomerExists so it can be handed back
				// with the error; 0 means no match.
				int existingSeqNum = 0;
				bool foundIt = false;
				if (operation == ModelOperation.Insert)
				{
					existingSeqNum = Customer.CustomerExists(_customer.Cust_Name, _customer.Telephone1);
					if (existingSeqNum != 0)
					{
						foundIt = true;
					}
				}

				// On Update a match with this record's own SeqNum is the record itself and is
				// ignored; Save runs neither lookup, so it gets no name-and-phone check.
				if (operation == ModelOperation.Update)
				{
					existingSeqNum = Customer.CustomerExists(_customer.Cust_Name, _customer.Telephone1);
					if (existingSeqNum != 0)
					{
						if (existingSeqNum != _customer.SeqNum)
						{
							foundIt = true;
						}
					}
				}

				if (foundIt)
				{
					// The matching SeqNum is attached to the result's Data under ExistingSeqNum so
					// a caller can reach the existing record.
					validationResults.AddResult("_customer", "A Sales Lead, Prospect or Customer record with this name and phone number already exists.").
						Data.Add("ExistingSeqNum", existingSeqNum);
				}

				// Salespeople are optional here; only a non-blank code that fails the salesman
				// lookup is reported.
				if (!string.IsNullOrWhiteSpace(_customer.Salesman1) && !SlmnMast.IsValidSalesman(_customer.Salesman1)) validationResults.AddResult("Salesman1", "Invalid sales person 1");

				if (!string.IsNullOrWhiteSpace(_customer.Salesman2) && !SlmnMast.IsValidSalesman(_customer.Salesman2)) validationResults.AddResult("Salesman2", "Invalid sales person 2");

				if (!Store.ValidateStore(_customer.StoreCode)) validationResults.AddResult("StoreCode", "Invalid store");

				TaxStatus taxStatus = TaxStatusHelper.GetTaxStatus(_customer.TaxType);
				if (taxStatus == TaxStatus.Exempt || taxStatus == TaxStatus.Resale)
				{
					if (string.IsNullOrWhiteSpace(_customer.Tax_ID)) validationResults.AddResult("TaxID", "An Exempt or Resale customer must have a Tax ID");
				}

				if (_customer.UseSoldBusinessName == CustomerNameExport.Business)
				{
					if (string.IsNullOrWhiteSpace(_customer.Bus_Sold)) validationResults.AddResult("Bus_Sold", "Business sold name cannot be blank");
				}
				else
				{
					// Commas are stripped first, so a name such as " , " counts as blank.
					if (string.IsNullOrWhiteSpace(_customer.Cust_Name.Replace(",", ""))) validationResults.AddResult("Cust_Name", "Name cannot be blank");
				}

				// With SolraTec in use, an End_User needs a valid first salesperson and every
				// customer needs Telephone1.
				if (DbLogon.SystemConfiguration.CommonSettings.UseSolraTec != SolraTec.DoNotUse)
				{
					if(_customer.MemberType == MemberType.End_User && !SlmnMast.IsValidSalesman(_customer.Salesman1))
						validationResults.AddResult("Salesman1", "Salesperson 1 is required.");

					if (string.IsNullOrWhiteSpace(_customer.Telephone1))
						validationResults.AddResult("Telephone1", "Phone number 1 is required.");
				}
			}

			if (operation == ModelOperation.Delete)
			{
				if (operation == ModelOperation.Delete)
				{
					// Each entry pairs a place of use with a count; for example A = 3 and B = 0
					// yield one message naming A, and a null result adds nothing.
					Dictionary<string, int> customerUsed = CustomerComposite.ListCustomerUsed(_customer.SeqNum);
					if (customerUsed != null)
					{
						foreach (KeyValuePair<string, int> item in customerUsed)
						{
							if (item.Value > 0) validationResults.AddResult("SeqNum", string.Format("This customer is used in {0}", item.Key));
						}
					}
				}
			}

			validationResults.AddResults(base.Validate(operation));
			return validationResults;
		}

	}
}
