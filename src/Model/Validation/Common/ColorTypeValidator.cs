/*
 * Validates a ColorType. On Insert, Update or Save the Description must be non-blank and not
 * duplicated in the Color column of ColorType, and on Delete the record must not be used by
 * ColorAdd; base results come last.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
	public class ColorTypeValidator: AbstractDataValidator
	{
		private ColorType _colorType;

		public ColorTypeValidator(ColorType colorType): base(colorType)
		{
			_colorType = colorType;
		}

		public override ValidationResultList Validate(ModelOperation operation)
		{
			ValidationResultList validationResults = new ValidationResultList(operation, _colorType);

			if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
			{
				if (string.IsNullOrWhiteSpace(_colorType.Description)) validationResults.AddResult("Description", "Color cannot be blank");

				// Passes the record's own SeqNum together with the description to the duplicate
				// lookup.
				if (DuplicateHelper.IsDuplicate("ColorType", _colorType.SeqNum, "Color", _colorType.Description)) validationResults.AddResult("Description", "ColorType cannot be duplicated");
			}
			else if (operation == ModelOperation.Delete)
			{
				// The in-use message is keyed to ColorType rather than to Description.
				if (!Zenlavo.BusinessLogic.Products.SupportTableHelper.CanDeleteSupportTableRec("ColorType", "ColorAdd", _colorType.SeqNum))
					validationResults.AddResult("ColorType", "Cannot Delete: Record is in use");
			}

			validationResults.AddResults(base.Validate(operation));
			return validationResults;
		}
	}
}
