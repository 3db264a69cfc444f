/*
 * JSON filter for schedule alert searches that moves alert types, stores, job types, salespersons,
 * four date ranges and job, customer and action text fields between JSON and an SPAlertFind.
 * Json.NET builds it through the private parameterless constructor and then sets the properties
 * present in the request. A second private constructor copies an existing SPAlertFind field by
 * field. GenerateModel copies every field back into a new SPAlertFind and adds the inherited
 * RefreshList, with JSON and model property names matching one to one.
 */
namespace Zenlavo.JsonModel.Find
{
    using Newtonsoft.Json;
    using Zenlavo.Model.Find;
    using Zenlavo.Model.Flags;
    using Zenlavo.Model.Types;
    using System;
    using System.Collections.Generic;
    
    [JsonObject]
    public class SPAlertFindJsonModel : AbstractFindFilterJsonModel
    {
        [JsonProperty()]
        public List<ScheduleProAlertType> AlertTypes { get; set; }

        [JsonProperty()]
        public List<int> Stores { get; set; }

        [JsonProperty()]
        public List<string> JobTypes { get; set; }

        [JsonProperty()]
        public List<string> Salespersons { get; set; }

        [JsonProperty()]
        public ValueRange<Date> PromiseDate { get; set; }

        [JsonProperty()]
        public ValueRange<Date> OrderDate { get; set; }

        [JsonProperty()]
        public ValueRange<Date> ActionDate { get; set; }

        [JsonProperty()]
        public ValueRange<Date> NextActionDate { get; set; }

        /// <summary>
        /// The free-text fields default to null and pass through unchanged in both directions.
        /// </summary>
        [JsonProperty()]
        public string JobNumber { get; set; }

        [JsonProperty()]
        public string OrderNumber { get; set; }

        [JsonProperty()]
        public string CustomerName { get; set; }

        [JsonProperty()]
        public string Phase { get; set; }

        [JsonProperty()]
        public string Block { get; set; }

        [JsonProperty()]
        public string Tract { get; set; }

        [JsonProperty()]
        public string Lot { get; set; }

        [JsonProperty()]
        public string Action { get; set; }

        [JsonProperty()]
        public string ActionBy { get; set; }

        [JsonProperty()]
        public string NextAction { get; set; }

        [JsonProperty()]
        public string NextActionBy { get; set; }

        [JsonConstructorAttribute]
        private SPAlertFindJsonModel()
        {
            this.AlertTypes = null;
            this.Stores = null;
            this.JobTypes = null;
            this.Salespersons = null;
            // The date ranges start as new ValueRange<Date> instances rather than null, so a
            // request that omits, say, OrderDate still gives GenerateModel a range object. The
            // lists and text fields start as null.
            this.PromiseDate = new ValueRange<Date>();
            this.OrderDate = new ValueRange<Date>();
            this.ActionDate = new ValueRange<Date>();
            this.NextActionDate = new ValueRange<Date>();
            this.JobNumber = null;
            this.OrderNumber = null;
            this.CustomerName = null;
            this.Phase = null;
            this.Block = null;
            this.Tract = null;
            this.Lot = null;
            this.Action = null;
            this.ActionBy = null;
            this.NextAction = null;
            this.NextActionBy = null;
        }

        /// <summary>
        /// Chains to this(), so a null alertFind leaves every default in place. A non-null one
        /// overwrites each field, ranges included, with whatever it holds, even null.
        /// </summary>
        private SPAlertFindJsonModel(SPAlertFind alertFind) : this()
        {
            if (alertFind != null)
            {
                this.AlertTypes = alertFind.AlertTypes;
                this.Stores = alertFind.Stores;
                this.JobTypes = alertFind.JobTypes;
                this.Salespersons = alertFind.Salespersons;
                this.PromiseDate = alertFind.PromiseDate;
                this.OrderDate = alertFind.OrderDate;
                this.ActionDate = alertFind.ActionDate;
                this.NextActionDate = alertFind.NextActionDate;
                this.JobNumber = alertFind.JobNumber;
                this.OrderNumber = alertFind.OrderNumber;
                this.CustomerName = alertFind.CustomerName;
                this.Phase = alertFind.Phase;
                this.Block = alertFind.Block;
                this.Tract = alertFind.Tract;
                this.Lot = alertFind.Lot;
                this.Action = alertFind.Action;
                this.ActionBy = alertFind.ActionBy;
                this.NextAction = alertFind.NextAction;
                this.NextActionBy = alertFind.NextActionBy;
            }
        }

        /// <summary>
        /// Builds a fresh SPAlertFind from the current property values, so calling it again after a
        /// property changes gives a model that reflects the change.
        /// </summary>
        public SPAlertFind GenerateModel()
        {
            return new SPAlertFind
            {
                AlertTypes = this.AlertTypes,
                Stores = this.Stores,
                JobTypes = this.JobTypes,
                Salespersons = this.Salespersons,
                PromiseDate = this.PromiseDate,
                OrderDate = this.OrderDate,
                ActionDate = this.ActionDate,
                NextActionDate = this.NextActionDate,
                JobNumber = this.JobNumber,
                OrderNumber = this.OrderNumber,
                CustomerName = this.CustomerName,
                Phase = this.Phase,
                Block = this.Block,
                Tract = this.Tract,
                Lot = this.Lot,
                Action = this.Action,
                ActionBy = this.ActionBy,
                NextAction = this.NextAction,
                NextActionBy = this.NextActionBy,
                RefreshList = this.RefreshList,
            };
        }
    }
}
