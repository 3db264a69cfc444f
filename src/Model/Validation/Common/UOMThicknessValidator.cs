/*
 * Validates a thickness unit of measure. On insert, update or save, Unit and Description must both
 * be non-blank, and each must be unique in the UOMThickness table. On delete, the unit code must
 * not be in use. Base validation results are appended for every operation.
 */
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    public class UOMThicknessValidator : AbstractDataValidator
    {
        private UOMThickness _uomThickness;

        public UOMThicknessValidator(UOMThickness uomThickness)
            : base(uomThickness)
        {
            this._uomThickness = uomThickness;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            //reset results list
            ValidationResultList results = new ValidationResultList(operation, _uomThickness);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                if (string.IsNullOrWhiteSpace(_uomThickness.Unit))
                {
                    results.AddResult("Unit", "Unit code cannot be blank");
                }
                if (string.IsNullOrWhiteSpace(_uomThickness.Description))
                {
                    results.AddResult("Description", "Description cannot be blank");
                }
                // Unit and Description are checked for duplicates separately, so one record can
                // report both errors. These errors use the keys UnitOfMeasure and UOMThickness
                // rather than the field names.
                if (DuplicateHelper.IsDuplicate("UOMThickness", _uomThickness.Seqnum, "Unit", _uomThickness.Unit))
                {
                    results.AddResult("UnitOfMeasure", "Thickness Unit of Measure Unit cannot be duplicated");
                }
                if (DuplicateHelper.IsDuplicate("UOMThickness", _uomThickness.Seqnum, "Description", _uomThickness.Description))
                {
                    results.AddResult("UOMThickness", "Description cannot be duplicated");
                }
            }
            else if (operation == ModelOperation.Delete)
            {
                // The delete check uses the string variant of the helper and passes the Unit code
                // with "ThicknessUOM" and "ProdAdd". The other support-table validators pass a
                // SeqNum instead.
                if (!Zenlavo.BusinessLogic.Products.SupportTableHelper.CanDeleteSupportTableRecForStrings("ThicknessUOM", "ProdAdd", _uomThickness.Unit))
                {
                    results.AddResult("UOMThickness", "Cannot Delete: Record is in use");
                }
            }
            //process validation for base type
            results.AddResults(base.Validate(operation));
            return results;
        }
    }
}
