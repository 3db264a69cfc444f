/*
 * Describes one validation failure, keyed as ModelName.Name from the model's type name and the
 * field name. Equality and hashing use only that key, so failures on the same field of two models
 * of the same type compare equal. When the model implements IValidationMessageInfoProvider, the
 * message gets a friendly name and identity as a prefix.
 */
using System.Collections.Generic;
using Zenlavo.Model.Flags;

namespace Zenlavo.Model.Validation
{
    public class ValidationResult
    {
        public ValidationResult(object model, string modelName, string name, string message)
        {
            this.Model = model;
            this.ModelName = modelName;
            this.Name = name;
            this.Key = this.ModelName + "." + name;

            if (model !=  null && model is IValidationMessageInfoProvider)
            {
                var typed = (IValidationMessageInfoProvider)model;

                var friendlyName = typed.DefaultFriendlyName;
                if (!string.IsNullOrWhiteSpace(typed.FriendlyNameOverride))
                {
                    friendlyName = typed.FriendlyNameOverride.Trim();
                }

                var friendlyId = typed.DefaultFriendlyIdentity;
                if (!string.IsNullOrWhiteSpace(typed.FriendlyIdentityOverride))
                {
                    friendlyId = typed.FriendlyIdentityOverride.Trim();
                }

                // An override is used only when it is not blank, and it is trimmed; defaults are
                // used as given. For example, name Invoice, identity 1234 and message X give
                // "Invoice  1234: X", with two spaces between name and identity.
                this.Message = friendlyName + "  " + friendlyId + ": " + message;
            }
            else
            {
                this.Message = message;
            }
            

            this.Data = new Dictionary<string, object>();
        }

        public object Model { get; private set; }

        public string ModelName { get; private set; }

        public string Name { get; private set; }

        public string Key { get; private set; }

        public string Message { get; private set; }

        public Dictionary<string, object> Data { get; private set; }

        public override string ToString()
        {
            return this.Key;
        }

        public override bool Equals(object obj)
        {
            return obj != null && obj is ValidationResult && ((ValidationResult)obj).Key == this.Key;
        }

        public override int GetHashCode()
        {
            return this.Key.GetHashCode();
        }
    }
}
