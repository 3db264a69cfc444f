/*
 * Guards a color composite against stale writes and against deletes while stock exists. On Insert,
 * Update or Save of a color already in the database, each of three last-changed timestamps
 * (description, add and SKU tables) is compared with its backing value. Every mismatch adds its
 * own result naming both times. On Delete, a color with available inventory is refused. Base
 * results follow the color's own.
 */
using System;
using Zenlavo.Utility;
using Zenlavo.Model.Common;
using System.Data.SqlClient;
using Zenlavo.Database;

namespace Zenlavo.Model.Validation.Composite
{
    public class ColorValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Composite.Color _color;

        public ColorValidator(Zenlavo.Model.Composite.Color color) :
            base(color)
        {
            this._color = color;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList validationResults = new ValidationResultList(operation, _color);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // A new color has no stored row, so the timestamp comparison applies only once the
                // color exists in the database.
                if (_color.ExistsInDatabase)
                {
                    // The three checks are independent, so one stale table yields one result and
                    // three stale tables yield three.
                    if (_color.ColorDesc_LastChangedDateTime != _color.ColorDesc_LastChangedDateTime_Backing)
                        validationResults.AddResult("ColorDesc_LastChangedDateTime", string.Format("Color Desc table has been updated since getting the data. The Last Changed DateTime {0} does not match database {1}", _color.ColorDesc_LastChangedDateTime, _color.ColorDesc_LastChangedDateTime_Backing));

                    if(_color.ColorAdd_LastChangedDateTime != _color.ColorAdd_LastChangedDateTime_Backing)
                        validationResults.AddResult("ColorAdd_LastChangedDateTime", string.Format("Color Add table has been updated since getting the data. The Last Changed DateTime {0} does not match database {1}", _color.ColorAdd_LastChangedDateTime, _color.ColorAdd_LastChangedDateTime_Backing));


                    if (_color.SKU_LastChangedDateTime != _color.SKU_LastChangedDateTime_Backing)
                        validationResults.AddResult("SKU_LastChangedDateTime", string.Format("SKU table has been updated since getting the data. The Last Changed DateTime {0} does not match database {1}", _color.SKU_LastChangedDateTime, _color.SKU_LastChangedDateTime_Backing));
                }
            }
            else
            {
                // Operations other than Insert, Update, Save and Delete add nothing of their own
                // here.
                if (operation == ModelOperation.Delete)
                {
                    if (_color.InventoryAvailable)
                        validationResults.AddResult("Color", "Can not delete inventory available");
               }
            }

            validationResults.AddResults(base.Validate(operation));

            return validationResults;
        }
    }
}
