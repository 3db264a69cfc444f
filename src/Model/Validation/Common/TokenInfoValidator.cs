using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    /// <summary>
    /// Validates stored payment tokens. An insert, update or save is rejected when another
    /// record of the same customer already holds the same token.
    /// </summary>
    public class TokenInfoValidator : AbstractDataValidator
    {
        private TokenInfo _tokenInfo;

        public TokenInfoValidator(TokenInfo tokenInfo)
            : base(tokenInfo)
        {
            this._tokenInfo = tokenInfo;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            //reset results list
            ValidationResultList results = new ValidationResultList(operation, _tokenInfo);

            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update, ModelOperation.Save))
            {
                // This Validates the existence of Token before doing anything. if another record holds the token, it will fail validation.
                TokenInfo existing = TokenInfo.Get(_tokenInfo.CustSeqNum, _tokenInfo.Token);
                if (existing != null && existing.SeqNum != _tokenInfo.SeqNum)
                {
                    results.AddResult("Token", "Token already exists");
                }
                if (string.IsNullOrEmpty(_tokenInfo.Token))
                {
                    results.AddResult("Token", "Token cannot be blank");
                }
                // Slashes are removed first, so an expiry holding only separators such as "/"
                // counts as blank.
                if (string.IsNullOrEmpty(_tokenInfo.Expiry.Replace("/", "")))
                {
                    results.AddResult("Expiry", "Expiry cannot be blank");
                }
                // Zero means no customer was given.
                if (_tokenInfo.CustSeqNum == 0)
                {
                    results.AddResult("CustSeqNum", "Must provide a Customer Number");
                }
            }
            //process validation for base type
            results.AddResults(base.Validate(operation));
            return results;
        }
    }
}
