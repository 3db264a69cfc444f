namespace Zenlavo.Model
{
    /// <summary>
    /// The root interface from which all models and pseudo-models (ie. composites) are derived.
    /// </summary>
    public interface IModel
    {
        /// <summary>
        /// Indicates whether or not the model has been committed to the data store. The interpretation of "committed" depends on the backing store (ie. The filesystem, ZENLAVO).
        /// </summary>
        bool ExistsInDatabase { get; }

        /// <summary>
        /// Whether the next Save will insert rather than update.
        /// </summary>
        bool IsInsert { get; }

        /// <summary>
        /// Saves the model. Use the ExistsInDatabase flag to determine if this will be translated into an insert/add or an update on the underlying data store.
        /// </summary>
        /// <param name="skipValidation">Indicates whether the validation heuristics should be invoked prior to saving.</param>
        /// <returns></returns>
        OperationResponseList Save(bool skipValidation);

        /// <summary>
        /// Deletes the model from the given data storage system.
        /// </summary>
        /// <param name="skipValidation">Indicates whether the validation heuristics should be invoked prior to saving.</param>
        /// <returns></returns>
        OperationResponseList Delete(bool skipValidation);

        /// <summary>
        /// This method is exclusively used when refreshing a model from the underlying data store. It is not applicable to newly constructed models.
        /// </summary>
        /// <returns></returns>
        bool Refresh();
    }

    /// <summary>
    /// Indicates that a model, which typically supports the above methods, now supports a more explicit means of merging data to and from the data storage systems, such as with JSON serialized objects.
    /// </summary>
    public interface IPartialJsonMergeable
    {
        /// <summary>
        /// This property informs the system what field in the source object should be used to uniquely identify the model to be merged.
        /// </summary>
        string MergeIdentityName { get; }

        /// <summary>
        /// This property informs the system what value should be used to uniquely identify the model to be merged in much the same one would type in a search box.
        /// </summary>
        object MergeIdentityValue { get; }

        /// <summary>
        /// This method returns the strongly typed class into which a JSON object can be deserialized to support merge functions.
        /// </summary>
        /// <returns></returns>
        object GetJsonModelInstance(Newtonsoft.Json.Linq.JObject mergeData);

        /// <summary>
        /// This method returns the actual model class post merge, which is best returned the source data store. It is to be used exactly like the Refresh() method. The difference is that where ever possible this method should be used in preference to Refresh().
        /// </summary>
        /// <param name="extraData">The merge data used to properly merge the objects. This can be returned in a variety of different objects.</param>
        /// <returns></returns>
        object GetMergedModel(object extraData = null);
    }

    /// <summary>
    /// Names used in validation messages. When an override is set, it takes the place of the
    /// matching default.
    /// </summary>
    public interface IValidationMessageInfoProvider
    {
        string DefaultFriendlyName { get; }
        string DefaultFriendlyIdentity { get; }
        string FriendlyNameOverride { get; }
        string FriendlyIdentityOverride { get; }
    }

    /// <summary>
    /// Unknown is 0, so the default operation is Unknown.
    /// </summary>
    public enum ModelOperation
    {
        Unknown,
        Insert,
        Update,
        Save,
        Delete,
        Void,
        Get,
        Refresh,
        PostJournal,
        CalculatePrices,
        Export,
        ECForceMatch,
        RangeEdit,
        Lock,
    }
}
