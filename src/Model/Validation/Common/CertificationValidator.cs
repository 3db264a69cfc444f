/*
 * Validates a Certification on Insert, Update or Save: it needs a known certification type, a
 * non-negative file code, an expiration date (in the future for new records), a certificate number
 * and a selected customer. Other operations rely on the base results alone.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
	public class CertificationValidator: AbstractDataValidator
	{
		private Certification _certification;

		public CertificationValidator(Certification certification): base(certification)
		{
			_certification = certification;
		}

		public override ValidationResultList Validate(ModelOperation operation)
		{
			ValidationResultList validationResults = new ValidationResultList(operation, _certification);

			if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
			{
				// A type value that CertificationType.Get cannot resolve comes back null and is
				// reported here.
				if (CertificationType.Get(_certification.CertificationType) == null) validationResults.AddResult("CertificationType", "Please provide a valid certification type");

				// Zero passes; only negative file codes are rejected.
				if (_certification.FileCode < 0) validationResults.AddResult("FileCode", "Please provide a file code");

				if (_certification.ExpirationDate == null) validationResults.AddResult("ExpirationDate", "No date provided (Tax Certification)");

				// The future-date rule applies only on Insert, so updating an existing
				// certification with a past expiration is allowed.
				if (operation == ModelOperation.Insert && _certification.ExpirationDate < Types.Date.Now) validationResults.AddResult("ExpirationDate", "Date must be greater than today");

				if (string.IsNullOrWhiteSpace(_certification.CertificateNumber)) validationResults.AddResult("CertificateNumber", "Certificate number cannot be blank");

				// Any SeqNum below 1, such as 0, means no customer was chosen.
				if (_certification.CustomerSeqNum < 1) validationResults.AddResult("CustomerSeqNum", "Please select a customer");
			}

			validationResults.AddResults(base.Validate(operation));
			return validationResults;
		}
	}
}
