/*
 * Validates a Supplier. Insert, Update or Save require a non-blank description not used by another
 * supplier, a Pay To value, and for each of four license or policy date pairs an end date no
 * earlier than its begin date. Delete is refused while ActsPay or RecurAP rows name the supplier,
 * and base results are appended last.
 */
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using System.Data.SqlClient;

namespace Zenlavo.Model.Validation.Common
{
	public class SupplierValidator: AbstractDataValidator
	{
		private Supplier _supplier;

		public SupplierValidator(Supplier supplier): base(supplier)
		{
			_supplier = supplier;
		}

		public override ValidationResultList Validate(ModelOperation operation)
		{
			ValidationResultList validationResults = new ValidationResultList(operation, _supplier);

			if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
			{
				if (string.IsNullOrWhiteSpace(_supplier.Description)) validationResults.AddResult("Description", "Description cannot be blank");
				// The lookup is by Description; a hit with a different SeqNum is another supplier
				// with the same name, while a hit with this SeqNum is this record.
				Supplier checkForExist = Supplier.Get(_supplier.Description);

				if (checkForExist != null && checkForExist.SeqNum != _supplier.SeqNum)
					validationResults.AddResult("Supplier", "Supplier cannot be duplicated");

				if (string.IsNullOrWhiteSpace(_supplier.Pay_To)) validationResults.AddResult("Pay_To", "Pay To cannot be blank");

				// Each date pair is compared only when both ends are set, so an open-ended range
				// passes.
				if (_supplier.ContractorLicBegin != null && _supplier.ContractorLicEnd != null && _supplier.ContractorLicEnd < _supplier.ContractorLicBegin) validationResults.AddResult("ContractorLic", "Contractor License End Date Cannot be earlier than Begin Date");

				if (_supplier.SpecialtyLicBegin != null && _supplier.SpecialtyLicEnd != null && _supplier.SpecialtyLicEnd < _supplier.SpecialtyLicBegin) validationResults.AddResult("SpecialtyLic", "Specialty License End Date Cannot be earlier than Begin Date");

				if (_supplier.SelfInsCertBegin != null && _supplier.SelfInsCertEnd != null && _supplier.SelfInsCertEnd < _supplier.SelfInsCertBegin) validationResults.AddResult("SelfInsCert", "Self Insurance Certificate End Date Cannot be earlier than Begin Date");

				if (_supplier.WorkCompPolicyBegin != null && _supplier.WorkCompPolicyEnd != null && _supplier.WorkCompPolicyEnd < _supplier.WorkCompPolicyBegin) validationResults.AddResult("WorkCompPolicy", "Workmans Compensation Policy End Date Cannot be earlier than Begin Date");
			}
			else if (operation == ModelOperation.Delete)
			{
				// The query returns one count per table; UNION drops identical rows, so equal
				// counts arrive as a single row, which is still enough for the check.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					//SQL
					cmd.CommandText = @"Select Count(*) From ActsPay Where [Supplier] = @Supplier
										Union Select Count(*) From RecurAP Where [Supplier] = @Supplier";
					// Payables are matched on the supplier's Description, the same value used as
					// the supplier key above.
					SqlHelper.AddWithValue(cmd, "@Supplier", _supplier.Description);

					//Execute
					using (SqlDataReader dr = cmd.ExecuteReader())
					{
						while (dr.Read())
						{
							// The first positive count adds one message and stops reading, so at
							// most one delete error is produced.
							if (dr.GetInt32(0) > 0)
							{
								validationResults.AddResult("Description", "Cannot delete a supplier with an associated account payable or recurring payable");
								break;
							}
						}
					}
				}
			}

			validationResults.AddResults(base.Validate(operation));
			return validationResults;
		}
	}
}
