/*
 * Collects validation failures for one model and operation, grouping them in a dictionary by
 * result key so that repeated failures on the same field share one list. Child lists are merged
 * through AddResults, which re-adds each of their results, and IsError and Messages read the
 * collected state. Equality and hashing compare ModelName only and ignore the operation and the
 * results.
 */
using System.Collections.Generic;
using System.Text;
using Zenlavo.Model.Flags;

namespace Zenlavo.Model.Validation
{
    public class ValidationResultList
    {
        public ValidationResultList(ModelOperation operation, object model)
        {
            Operation = operation;
            this.Model = model;
            if (this.Model != null)
            {
                this.ModelName = this.Model.GetType().Name;
            }
            else
            {
                // With no model, ModelName is empty, so keys built later by AddResult begin with a
                // dot, such as ".Name".
                this.ModelName = "";
            }
            this.Results = new Dictionary<string, List<ValidationResult>>();
        }

        public ValidationResultList(ModelOperation operation, string modelName)
        {
            Operation = operation;
            Model = null;
            this.ModelName = modelName;
            this.Results = new Dictionary<string, List<ValidationResult>>();
        }

        public void AddResults(ValidationResultList validationResultList)
        {
            if (validationResultList != null)
            {
                foreach (var kvPair in validationResultList.Results)
                {
                    foreach (var kv in kvPair.Value)
                    {
                        AddResult(kv);
                    }
                }
            }
        }
        
        /// <summary>
        /// Results that share a key are appended to that key's list, so adding an equal result
        /// twice keeps both entries.
        /// </summary>
        public void AddResult(ValidationResult validationResult)
        {
            if (validationResult != null)
            {
                if (!this.Results.ContainsKey(validationResult.Key))
                {
                    this.Results.Add(validationResult.Key, new List<ValidationResult>());
                }
                this.Results[validationResult.Key].Add(validationResult);
            }
        }

        public ValidationResult AddResult(string name, string message)
        {
            // The new result takes this list's Model and ModelName, not those of whatever produced
            // the message.
            var validationResult = new ValidationResult(this.Model, this.ModelName, name, message);
            AddResult(validationResult);

            return validationResult;
        }

        public ModelOperation Operation { get; private set; }

        public string ModelName { get; private set; }

        public object Model { get; private set; }

        public bool IsError 
        {
            get
            {
                // A key is added only together with a result, so any key at all means an error and
                // an empty dictionary means the model passed.
                return this.Results.Count > 0;
            }
        }

        public Dictionary<string, List<ValidationResult>> Results { get; private set; }

        public string Messages
        {
            get
            {
                var b = new StringBuilder();
                foreach (var kv in Results)
                {
                    foreach (var kv2 in kv.Value)
                    {
                        b.Append(kv2.Message + System.Environment.NewLine);
                    }
                }
                // Each message was followed by a newline; Trim removes the final one, along with
                // whitespace at the start of the first message and the end of the last.
                return b.ToString().Trim();
            }
        }

        //Overhead Methods
        public override string ToString()
        {
            return string.Format("{0}: {1}", this.ModelName, this.Operation);
        }

        public override bool Equals(object obj)
        {
            return obj != null && obj is ValidationResultList && ((ValidationResultList)obj).ModelName == this.ModelName;
        }

        public override int GetHashCode()
        {
            return this.ModelName.GetHashCode();
        }

    }
}
