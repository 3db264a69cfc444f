/*
 * Rejects a UK_Country whose Country value already exists, looked up with UK_Country.Get, on both
 * Insert and Save. The Save branch compares no sequence number, so any existing record with this
 * Country fails it. Other operations add nothing, and base validation is not called.
 */
using Zenlavo.Database;
using Zenlavo.Model.Common;
using System.Data.SqlClient;

namespace Zenlavo.Model.Validation.Common
{
    public class UK_CountryValidator : AbstractDataValidator
    {
        private UK_Country _uK_Country;

        public UK_CountryValidator(UK_Country uK_Country) : base(uK_Country)
        {
            _uK_Country = uK_Country;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList retVal = new ValidationResultList(operation, _uK_Country);

            if (operation == ModelOperation.Save || operation == ModelOperation.Insert)
            {
                UK_Country exists = UK_Country.Get(_uK_Country.Country);

                if (operation == ModelOperation.Insert && exists != null)
                {
                    retVal.AddResult("_uK_Country", "Country must be unique");
                }
                else if (operation == ModelOperation.Save && exists != null)
                {
                    retVal.AddResult("Country", "Country must be unique");
                }
            }

            return retVal;
        }
    }
}
