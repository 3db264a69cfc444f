/*
 * Moves a Roles record between the domain model and JSON, keyed by Level rather than by a sequence
 * number. The public constructor copies the model in, GenerateModel updates or creates the
 * matching model, and ToJsonModel maps lists. Equality and hashing use Level alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Zenlavo.Model.Flags;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class RolesJsonModel
	{
		/// <summary>
		/// Used by Json.NET on deserialization and chained from the public constructor. Level
		/// starts at zero and the strings start empty, so a null model or a missing JSON property
		/// keeps these values.
		/// </summary>
		[JsonConstructor]
		private RolesJsonModel()
		{
			this.Level = default(int);
			this.RoleDesc = "";
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		}

		public RolesJsonModel(Model.Common.Roles roles) : this()
		{
			if(roles != null)
			{
				this.Level = roles.Level;
				this.RoleDesc = roles.RoleDesc;
				this.InsertedBy = roles.InsertedBy;
				this.InsertedDateTime = roles.InsertedDateTime;
				this.LastChangedBy = roles.LastChangedBy;
				this.LastChangedDateTime = roles.LastChangedDateTime;
			}
		}
		#region Serialized Properties
		[JsonProperty]
		public int Level { get; set; }

		[JsonProperty]
		public string RoleDesc { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
		#endregion


		/// <summary>
		/// Finds the role whose Level matches, so editing a role's description updates that record.
		/// A new Roles instance is made only when none is found. Changing Level in JSON therefore
		/// targets a different role rather than renumbering this one.
		/// </summary>
		public Model.Common.Roles GenerateModel()
		{
			Model.Common.Roles returnRoles = Model.Common.Roles.Get(this.Level);
			if(returnRoles == null)
				returnRoles = new Model.Common.Roles();

			returnRoles.Level = this.Level;
			returnRoles.RoleDesc = this.RoleDesc;
			returnRoles.InsertedBy = this.InsertedBy;
			returnRoles.InsertedDateTime = this.InsertedDateTime;
			returnRoles.LastChangedBy = this.LastChangedBy;
			returnRoles.LastChangedDateTime = this.LastChangedDateTime;
			return returnRoles;
		}

		public override string ToString()
		{
			return "RolesJsonModel";
		}

		/// <summary>
		/// Roles compare equal when their Level matches, whatever RoleDesc holds. The hash uses
		/// Level too.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null
				&& obj is RolesJsonModel
				&& ((RolesJsonModel)obj).Level == this.Level;
		}

		public override int GetHashCode()
		{
			return this.Level.GetHashCode();
		}

		/// <summary>
		/// A null list returns an empty list, and a null element still produces a default-filled
		/// entry.
		/// </summary>
		public static List<RolesJsonModel> ToJsonModel(List<Model.Common.Roles> models)
		{
			List<RolesJsonModel> retJsonModels = new List<RolesJsonModel>();
			if(models != null)
			{
				foreach(Model.Common.Roles model in models) {
					retJsonModels.Add(new RolesJsonModel(model));
				}
			}
			return retJsonModels;
		}
	}
}
