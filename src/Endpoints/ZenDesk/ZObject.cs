using System;
using Newtonsoft.Json;

namespace Zenlavo.Endpoints.ZenDesk {
	/// <summary>
	/// Generic ZenDesk Object that allows us to use parent/child relationships to instantiate the various types.
	/// </summary>
	[JsonObject]
	public abstract class ZObject {
		private long _id = 0;
		private DateTime? _createdAt = null;
		private DateTime? _updatedAt = null;

		/// <summary>
		/// Basic object that exposes safe parameters
		/// </summary>
		[JsonConstructor]
		protected ZObject() {

		}

		/// <summary>
		/// Automatically assigned Id by ZenDesk (unable to set for new Objects)
		/// </summary>
		[JsonProperty(PropertyName = "id", NullValueHandling = NullValueHandling.Ignore)]
		public long Id {
			get {
				return this._id;
			}
			private set {
				this._id = value;
			}
		}

		/// <summary>
		/// When the Object was created (unable to set for new Objects)
		/// </summary>
		[JsonProperty(PropertyName = "created_at", NullValueHandling = NullValueHandling.Ignore)]
		public DateTime? CreatedAt {
			get {
				return this._createdAt;
			}
			private set {
				this._createdAt = value;
			}
		}

		/// <summary>
		/// When the Object was last updated (unable to set for new Objects)
		/// </summary>
		[JsonProperty(PropertyName = "updated_at", NullValueHandling = NullValueHandling.Ignore)]
		public DateTime? UpdatedAt {
			get {
				return this._updatedAt;
			}
			private set {
				this._updatedAt = value;
			}
		}

		/// <summary>
		/// Summarized object information
		/// </summary>
		/// <returns>ZenDesk ID</returns>
		public override string ToString() {
			return this._id.ToString();
		}

		/// <summary>
		/// Object Compare
		/// </summary>
		/// <param name="obj">Object from Which to base the hasher</param>
		/// <returns>True if Equal</returns>
		public override bool Equals(Object obj) {
			// Equality requires the same runtime type and the same Id. Unsaved objects all have Id
			// 0, so two unsaved objects of one type compare equal.
			return ((obj != null) &&
					(obj.GetType() == this.GetType()) &&
					(((ZObject)obj).Id == this._id)
					);
		}

		/// <summary>
		/// Object Hashcode
		/// </summary>
		/// <returns>Hashcode</returns>
		public override int GetHashCode() {
			return this._id.GetHashCode();
		}
	}
}
