using System;
using System.Collections.Generic;
using System.Text;

namespace Zenlavo.Model
{
    /// <summary>
    /// Collects validation results and operation results for one operation on one model. Operation
    /// results are grouped by each response's Key, so several responses can share a key.
    /// </summary>
    public class OperationResponseList
    {
        /// <summary>
        /// Used to set default values before updating with operation values.
        /// </summary>
        private OperationResponseList()
        {
            Operation = ModelOperation.Unknown;
            SkipValidation = false;
            Model = null;
            ModelName = "";
            Validation = null;
            // Results is created here, before either public constructor body runs, so every reader
            // below can enumerate it without a null check.
            Results = new Dictionary<string, List<OperationResponse>>();
        }
        /// <summary>
        /// Creates object based on values passed
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="skipValidation"></param>
        /// <param name="model"></param>
        public OperationResponseList(ModelOperation operation, bool skipValidation, object model) : this()
        {
            Operation = operation;
            SkipValidation = skipValidation;
            Model = model;
            // A null model gives an empty ModelName rather than null, so GetHashCode and ToString
            // never see a null name.
            ModelName = model != null ? model.GetType().Name : "";
        }
        /// <summary>
        /// Creates object based on values passed
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="skipValidation"></param>
        /// <param name="modelName"></param>
        public OperationResponseList(ModelOperation operation, bool skipValidation, string modelName) : this()
        {
            Operation = operation;
            SkipValidation = skipValidation;
            // No model object is kept on this path, so HasModel stays false and later AddResult
            // calls pass a null Model into each OperationResponse.
            ModelName = modelName != null ? modelName : "";
        }
        /// <summary>
        /// What type of operation was performed
        /// </summary>
        public ModelOperation Operation { get; private set; }
        /// <summary>
        /// Model that was operated on. Note that at times, the source for properties
        /// of OperationResponse objects may be different than the model. So always
        /// dig into the OperationResponse object for the details of the message. Don't
        /// reference the model generally for what failed.
        /// </summary>
        public object Model { get; private set; }
        /// <summary>
        /// Name of the model that was operated on
        /// </summary>
        public string ModelName { get; private set; }
        /// <summary>
        /// Skip running validation or not. Normally, we should do this. Only use
        /// this to support existing applications that do not have the right data to
        /// submit that will pass the new validation. Should not be true going forward.
        /// </summary>
        public bool SkipValidation { get; private set; }
        /// <summary>
        /// Has model object been evaluated for validation errors.
        /// </summary>
        public bool HasModel
        {
            get
            {
                return Model != null;
            }
        }
        /// <summary>
        /// Operation evaluated to some kind of error
        /// </summary>
        public bool IsOperationError
        {
            get
            {
                // Only operation results count here; validation errors are reported separately
                // through IsValidationError.
                return Results.Count > 0;
            }
        }
        /// <summary>
        /// Validation of properties is always done before the operation is attempted.
        /// This value lets you check the status of that validation only.
        /// </summary>
        public bool IsValidationError
        {
            get
            {
                // When SkipValidation is true, this reports false even if Validation holds errors,
                // so IsError then reflects operation results only.
                bool okay = false;
                if (!SkipValidation)
                {
                    okay = Validation != null ? Validation.IsError : false;
                }
                return okay;
            }
        }
        /// <summary>
        /// Either an operation or validation error has occurred.
        /// </summary>
        public bool IsError
        {
            get
            {
                return IsOperationError || IsValidationError;
            }
        }
        /// <summary>
        /// Checks if any result has an exception in it.
        /// </summary>
        public bool IsException
        {
            get
            {
                bool isException = false;
                // The scan does not stop at the first exception found; it visits every response
                // and keeps the flag once it is set.
                foreach (KeyValuePair<string, List<OperationResponse>> listItem in Results)
                {
                    foreach (OperationResponse opResponse in listItem.Value)
                    {
                        isException = opResponse.IsException ? true : isException;
                    }
                }
                return isException;
            }
        }
        /// <summary>
        /// List of errors that occurred during validation checks on the model
        /// </summary>
        public Validation.ValidationResultList Validation { get; internal set; }
        /// <summary>
        /// Operation results. There may also be validation errors. Especially before an
        /// operation is attempted.
        /// </summary>
        public Dictionary<string, List<OperationResponse>> Results { get; private set; }
        /// <summary>
        /// All messages ... validation and operation errors. Should always resolve to a non-null string
        /// </summary>
        public string AllMessages
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                if (Validation != null)
                {
                    // Validation messages come first, then each operation message on its own line,
                    // then the exception messages. The final Trim drops the trailing newline and
                    // gives an empty string when nothing was added.
                    sb.Append(Validation.Messages);
                }
                foreach (KeyValuePair<string, List<OperationResponse>> listItem in Results)
                {
                    foreach (OperationResponse response in listItem.Value)
                    {
                        sb.Append(response.Message + Environment.NewLine);
                    }
                }
                sb.Append(ExceptionMessages);
                return sb.ToString().Trim();
            }
        }
        /// <summary>
        /// Messages from the operation results (not validation)
        /// </summary>
        public string OperationMessages
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, List<OperationResponse>> listItem in Results)
                {
                    foreach (OperationResponse response in listItem.Value)
                    {
                        // This appends each response's Message property on its own line.
                        sb.Append(response.Message + Environment.NewLine);
                    }
                }
                return sb.ToString().Trim();
            }
        }
        /// <summary>
        /// Messages from the validation errors (not operation errors)
        /// </summary>
        public string ValidationMessages
        {
            get
            {
                return Validation != null ? Validation.Messages : "";
            }
        }
        /// <summary>
        /// From the operation (not validation)
        /// </summary>
        public string ExceptionMessages
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, List<OperationResponse>> listItem in Results)
                {
                    foreach (OperationResponse response in listItem.Value)
                    {
                        if (response.IsException)
                        {
                            // Only responses flagged IsException are read, and each of their
                            // exception messages goes on its own line.
                            foreach (var exception in response.Exceptions)
                            {
                                sb.Append(exception.Message + Environment.NewLine);
                            }
                        }
                    }
                }
                return sb.ToString().Trim();
            }
        }
        /// <summary>
        /// Adds all the validation errors and operation results
        /// </summary>
        /// <param name="operationResponseList"></param>
        public void AddResults(OperationResponseList operationResponseList)
        {
            if (operationResponseList != null)
            {
                if (operationResponseList.Validation != null)
                {
                    // The first validation list received is adopted as-is rather than copied, so
                    // later merges into it also change the other list's Validation object.
                    if (Validation is null)
                    {
                        Validation = operationResponseList.Validation;
                    }
                    else
                    {
                        Validation.AddResults(operationResponseList.Validation);
                    }
                }
                // Each response is re-added one by one so that responses sharing a key merge into
                // the existing list instead of replacing it.
                foreach (KeyValuePair<string, List<OperationResponse>> listItem in operationResponseList.Results)
                {
                    foreach (OperationResponse response in listItem.Value)
                    {
                        AddResult(response);
                    }
                }
            }
        }
        /// <summary>
        /// Adds a particular result
        /// </summary>
        /// <param name="operationResponse"></param>
        public void AddResult(OperationResponse operationResponse)
        {
            if (operationResponse != null)
            {
                // The key must not be null; Dictionary throws on a null key.
                if(!Results.ContainsKey(operationResponse.Key))
                {
                    Results.Add(operationResponse.Key, new List<OperationResponse>());
                }
                Results[operationResponse.Key].Add(operationResponse);
            }
        }
        /// <summary>
        /// Adds a message as a result with a key/name (e.g. "Invalid value for FirstName")
        /// </summary>
        /// <param name="name"></param>
        /// <param name="message"></param>
        public void AddResult(string name, string message)
        {
            OperationResponse response = new OperationResponse(Model, ModelName, name, message);
            AddResult(response);
        }
        /// <summary>
        /// Add an exception with a name (e.g. "Could not contact server.").
        /// </summary>
        /// <param name="name"></param>
        /// <param name="exception"></param>
        public void AddResult(string name, Exception exception)
        {
            OperationResponse response = new OperationResponse(Model, ModelName, name, exception);
            AddResult(response);
        }
        /// <summary>
        /// Used when taking results from one operation to add to another operation.
        /// Result will be added if the sqlResponse is in an error state.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="sqlResponse"></param>
        public void AddResult(string name, Utility.SqlResponse sqlResponse)
        {
            // A null sqlResponse, or one not in an error state, adds nothing.
            if (sqlResponse != null)
            {
                if (sqlResponse.IsError)
                {
                    OperationResponse response = new OperationResponse(Model, ModelName, name, sqlResponse);
                    AddResult(response);
                }
            }
        }
        /// <summary>
        /// Returns null, not an empty list, when no response was added under the key.
        /// </summary>
        public List<OperationResponse> Find(string key)
        {
            if (Results.ContainsKey(key))
            {
                return Results[key];
            }
            return null;
        }

        #region Object Overrides
        public override string ToString()
        {
            return string.Format("{0}: {1}", ModelName, Operation);
        }
        /// <summary>
        /// Equality and hashing use only ModelName, so two lists for the same model name compare
        /// equal whatever their results or operation.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is OperationResponseList && ((OperationResponseList)obj).ModelName == ModelName;
        }
        public override int GetHashCode()
        {
            return ModelName.GetHashCode();
        }
        #endregion
    }
}
