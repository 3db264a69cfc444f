/*
 * Moves one stored token record between Zenlavo.Model.Common.OauthTokens and JSON. The public
 * constructor copies from a model, and Json.NET creates instances through the private constructor.
 * GenerateModel writes the values back onto the record found by SeqNum, or onto a new one.
 * Equality and hashing use SeqNum only.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class OauthTokensJsonModel
    {
        /// <summary>
        /// Token defaults to null while the other strings default to "". So JSON without a Token
        /// key leaves Token null, and JSON without Scope leaves Scope empty.
        /// </summary>
        [JsonConstructor]
        private OauthTokensJsonModel()
        {
            SeqNum = 0;
            User = "";
            TokenProvider = "";
            Application = "";
            Scope = "";
            Token = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        #region Constructors

        /// <summary>
        /// With a null model only the defaults from this() remain; otherwise each property takes
        /// the model's value as is.
        /// </summary>
        public OauthTokensJsonModel(Zenlavo.Model.Common.OauthTokens oauthtokens)
            : this()
        {
            if (oauthtokens != null)
            {
                SeqNum = oauthtokens.SeqNum;
                User = oauthtokens.User;
                TokenProvider = oauthtokens.TokenProvider;
                Application = oauthtokens.Application;
                Scope = oauthtokens.Scope;
                Token = oauthtokens.Token;
                InsertedBy = oauthtokens.InsertedBy;
                InsertedDateTime = oauthtokens.InsertedDateTime;
                LastChangedBy = oauthtokens.LastChangedBy;
                LastChangedDateTime = oauthtokens.LastChangedDateTime;
            }
        }

        #endregion //Constructors

        #region Properties

        [JsonProperty]
        public int SeqNum
        {
            get;
            set;
        }

        [JsonProperty]
        public string User
        {
            get;
            set;
        }

        [JsonProperty]
        public string TokenProvider
        {
            get;
            set;
        }

        [JsonProperty]
        public string Application
        {
            get;
            set;
        }

        [JsonProperty]
        public string Scope
        {
            get;
            set;
        }

        [JsonProperty]
        public string Token
        {
            get;
            set;
        }

        [JsonProperty]
        public string InsertedBy
        {
            get;
            set;
        }

        [JsonProperty]
        public System.Nullable<System.DateTime> InsertedDateTime
        {
            get;
            set;
        }

        [JsonProperty]
        public string LastChangedBy
        {
            get;
            set;
        }

        [JsonProperty]
        public System.Nullable<System.DateTime> LastChangedDateTime
        {
            get;
            set;
        }


        #endregion //Properties

        #region Methods

        /// <summary>
        /// All ten properties are assigned, so the target ends up matching this object exactly.
        /// That includes InsertedBy, InsertedDateTime and a Token that may be null.
        /// </summary>
        public Zenlavo.Model.Common.OauthTokens GenerateModel()
        {
            Zenlavo.Model.Common.OauthTokens oauthtokens = Zenlavo.Model.Common.OauthTokens.Get(SeqNum);

            // A missing record for this SeqNum leads to a new OauthTokens filled with the same
            // values, so the method does not return null.
            if (oauthtokens == null)
                oauthtokens = new Zenlavo.Model.Common.OauthTokens();

            oauthtokens.SeqNum = SeqNum;
            oauthtokens.User = User;
            oauthtokens.TokenProvider = TokenProvider;
            oauthtokens.Application = Application;
            oauthtokens.Scope = Scope;
            oauthtokens.Token = Token;
            oauthtokens.InsertedBy = InsertedBy;
            oauthtokens.InsertedDateTime = InsertedDateTime;
            oauthtokens.LastChangedBy = LastChangedBy;
            oauthtokens.LastChangedDateTime = LastChangedDateTime;

            return oauthtokens;
        }

        /// <summary>
        /// Returns only the type name, so none of the property values, Token included, appear in
        /// the string.
        /// </summary>
        public override string ToString()
        {
            return "OauthTokensJsonModel";
        }

        /// <summary>
        /// Define equality for object OR((SeqNum = otherSeqNum))
        /// </summary>
        public override bool Equals(object obj)
        {
            // Records with the same SeqNum are equal even if User or Token differ.
            return (obj != null && obj is OauthTokensJsonModel && ((OauthTokensJsonModel)obj).SeqNum == SeqNum);
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing SeqNum alone.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Convert a list of OauthTokens Models to a list of OauthTokens JsonModels
        /// </summary>
        /// <param name="models">List of OauthTokens Models to convert</param>
        public static List<OauthTokensJsonModel> ToJsonModel(List<Zenlavo.Model.Common.OauthTokens> models)
        {
            List<OauthTokensJsonModel> jsonModels = new List<OauthTokensJsonModel>();

            // A null list gives an empty result. Each element, even a null one, yields one entry
            // in the same order.
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.OauthTokens model in models)
                {
                    jsonModels.Add(new OauthTokensJsonModel(model));
                }
            }

            return jsonModels;
        }

        #endregion //Methods

    }
}
