using Zenlavo.Model.Composite;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Composite
{
    /// <summary>
    /// Validates a BidPro line. Its own checks are currently empty for all operations, and only
    /// child validators contribute results.
    /// </summary>
    public class BidProLineValidator : AbstractDataValidator
    {
        private BidProLine _line;

        public BidProLineValidator(BidProLine line)
            : base(line)
        {
            this._line = line;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            var results = new ValidationResultList(operation, this._line);

            if (Utilities.Inlist(operation, new object[] 
            { 
                ModelOperation.Insert
                , ModelOperation.Update
                , ModelOperation.Save
            }))
            { 
                //This is where special case validation would occur
            }
            else
            { 
                //Other operations (Cut, Load, Delete, etc) should bypass special validation
            }

            //validate child data
            results.AddResults(base.Validate(operation));

            return results;
        }
    }
}
