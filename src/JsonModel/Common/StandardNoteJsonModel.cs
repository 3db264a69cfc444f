/*
 * Converts StandardNote records to and from a Json.NET object. Unlike the sibling models, this one
 * is keyed by SequenceNumber. The constructor and ToJsonModel copy model fields outward.
 * GenerateModel writes JSON values back onto the note that StandardNote.Get returns for
 * SequenceNumber, or onto a new note. That same SequenceNumber is the only value Equals and
 * GetHashCode look at.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
#pragma warning disable IDE0060 // Remove unused parameter
#pragma warning disable IDE0040 // Add accessibility modifiers

    /// <summary>
    /// JSON model class for the StandardNote table.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class StandardNoteJsonModel
    {
        #region Constructors
        /// <summary>
        /// Json.NET builds objects through this constructor. TheNote defaults to null while the
        /// other strings default to "", so JSON without TheNote produces a null note, not an empty
        /// one.
        /// </summary>
        [JsonConstructor]
        private StandardNoteJsonModel()
        {
            this.Description = "";
            this.DescriptionNumber = 0;
            this.SequenceNumber = 0;
            this.TheNote = null;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// Create a StandardNoteJsonModel from a StandardNote.
        /// </summary>
        /// <param name="standardnote">StandardNote</param>
        public StandardNoteJsonModel(StandardNote standardnote)
            : this()
        {
            // A null StandardNote keeps the defaults, including a null TheNote.
            if (standardnote != null)
            {
                this.Description = standardnote.Description;
                this.DescriptionNumber = standardnote.DescriptionNumber;
                this.SequenceNumber = standardnote.SequenceNumber;
                this.TheNote = standardnote.TheNote;
                this.InsertedBy = standardnote.InsertedBy;
                this.InsertedDateTime = standardnote.InsertedDateTime;
                this.LastChangedBy = standardnote.LastChangedBy;
                this.LastChangedDateTime = standardnote.LastChangedDateTime;
            }

        }
        #endregion




        #region Properties

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public int DescriptionNumber { get; set; }

        [JsonProperty]
        public int SequenceNumber { get; set; }

        [JsonProperty]
        public string TheNote { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        #region METHODS
        /// <summary>
        /// Convert JSON object to ZENLAVO Model object. 
        /// GenerateModel() should create a new model object if not found.
        /// </summary>
        /// <returns>StandardNote</returns>
        public StandardNote GenerateModel()
        {

            // The lookup uses SequenceNumber, not DescriptionNumber, so two notes sharing a
            // description number still resolve separately. A missing record gives a new
            // StandardNote, and nothing is saved here.
            StandardNote model = StandardNote.Get(this.SequenceNumber);
            if (model == null)
            {
                model = new StandardNote();
            }

            // All fields are written, so a missing TheNote in the JSON sets the stored note to
            // null.
            model.Description = this.Description;
            model.DescriptionNumber = this.DescriptionNumber;
            model.SequenceNumber = this.SequenceNumber;
            model.TheNote = this.TheNote;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "StandardNoteJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Only SequenceNumber decides equality; Description and the note text are ignored.
            return obj != null && obj is StandardNoteJsonModel && ((StandardNoteJsonModel)obj).SequenceNumber == this.SequenceNumber;
        }

        public override int GetHashCode()
        {
            // The hash comes from SequenceNumber, so objects that are equal under Equals hash the
            // same.
            return this.SequenceNumber.GetHashCode();
        }

        /// <summary>
        /// Convert a list of ZENLAVO Model objects to a list of JSON objects.
        /// </summary>
        public static List<StandardNoteJsonModel> ToJsonModel(List<StandardNote> models)
        {
            List<StandardNoteJsonModel> jsonmodels = new List<StandardNoteJsonModel>();
            // Null input returns an empty list. Each element maps in order, and a null element
            // yields a default note.
            if (models != null)
            {
                foreach (StandardNote obj in models)
                {
                    jsonmodels.Add(new StandardNoteJsonModel(obj));
                }
            }

            return jsonmodels;
        }
        #endregion
    }
}
