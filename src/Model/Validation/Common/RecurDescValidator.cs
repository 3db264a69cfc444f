/*
 * Keeps RecurDesc descriptions unique. RecurDesc.Get looks up the description, and a match fails
 * an Insert outright. On Save, a match fails only when it has a different SeqNum, so re-saving the
 * same record passes. Other operations return the list with no results, and base validation is not
 * called.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    public class RecurDescValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Common.RecurDesc _recurDesc;

        public RecurDescValidator(Zenlavo.Model.Common.RecurDesc recurDesc) : base(recurDesc)
        {
            _recurDesc = recurDesc;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList retVal = new ValidationResultList(operation, _recurDesc);

            if (operation == ModelOperation.Save || operation == ModelOperation.Insert)
            {
                RecurDesc exists = RecurDesc.Get(_recurDesc.Description);

                if (operation == ModelOperation.Insert && exists != null)
                {
                    retVal.AddResult("Description", "Description must be unique");
                }
                else if (operation == ModelOperation.Save && exists != null && exists.SeqNum != _recurDesc.SeqNum)
                {
                    retVal.AddResult("Description", "Description must be unique");
                }
            }

            return retVal;
        }
    }
}
