/*
 * Converts customer ship-to composites and EC communication setups between domain objects and
 * Json.NET-serializable models, in both directions. The ship-to model copies a CustShipComposite
 * into its properties and rebuilds a domain object in one of three ways: GetMergedModel starts
 * from a new CustShip, GenerateModel starts from the record fetched by SeqNum, and Merge writes
 * into a caller's instance. Its IPartialJsonMergeable members use SeqNum as the merge key, and
 * GetJsonModelInstance reads that key from incoming JSON to pick a starting model. Tax
 * certificates travel with every step through CertificationJsonModel. The setup model flattens an
 * ECCommunicationSetup and its EComm2 entries, and GenerateModel builds a setup back from them.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Zenlavo.JsonModel.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenlavo.JsonModel.Composite {
	/// <summary>
	/// CustShip Composite JsonModel
	/// </summary>
	[JsonObject]
	public class CustShipCompositeJsonModel : IPartialJsonMergeable {
		#region Constructors
		/// <summary>
		/// Json.NET calls this private constructor when deserializing. Every string starts empty,
		/// each timestamp starts null and the certificate list is created, so properties missing
		/// from the JSON keep these defaults and the certificate loops start from an empty list.
		/// </summary>
		[JsonConstructor]
		private CustShipCompositeJsonModel() {
			SeqNum = 0;
			Delete = false;
			CustomerSeqNum = 0;
			Salutation = "";
			ShipFirstname = "";
			ShipLastname = "";
			BusinessName = "";
			Address1 = "";
			Address2 = "";
			City = "";
			State = "";
			Zip = "";
			County = "";
			ShipVia = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;

			ShipToTaxCertificates = new List<CertificationJsonModel>();
		}
		/// <summary>
		/// Chains to the default constructor first, so a null argument yields a model holding only
		/// defaults. Delete is not copied and stays false unless JSON later supplies it.
		/// </summary>
		public CustShipCompositeJsonModel(CustShipComposite custShip) : this() {
			if(custShip != null) {
				SeqNum = custShip.SeqNum;
				CustomerSeqNum = custShip.CustomerSeqNum;
				Salutation = custShip.Salutation;
				ShipFirstname = custShip.ShipFirstname;
				ShipLastname = custShip.ShipLastname;
				BusinessName = custShip.BusinessName;
				Address1 = custShip.Address1;
				Address2 = custShip.Address2;
				City = custShip.City;
				State = custShip.State;
				Zip = custShip.Zip;
				County = custShip.County;
				ShipVia = custShip.ShipVia;
				InsertedBy = custShip.InsertedBy;
				InsertedDateTime = custShip.InsertedDateTime;
				LastChangedBy = custShip.LastChangedBy;
				LastChangedDateTime = custShip.LastChangedDateTime;

				// Each domain certificate is wrapped in its own JSON model, in the same order as
				// the source list.
				foreach(Certification cert in custShip.ShipToTaxCertificates) {
					ShipToTaxCertificates.Add(new CertificationJsonModel(cert));
				}
			}
		}
		#endregion

		#region JSON Serialized Properties
		/// <summary>
		/// The setters are private, so values come only from the constructors or from Json.NET,
		/// which can set private setters on members marked JsonProperty.
		/// </summary>
		[JsonProperty]
		public int SeqNum { get; private set; }

		/// <summary>
		/// Carried into DeleteFlag on the domain object by GetMergedModel, GenerateModel and Merge.
		/// </summary>
		[JsonProperty]
		public bool Delete { get; private set; }

		[JsonProperty]
		public int CustomerSeqNum { get; private set; }

		[JsonProperty]
		public string Salutation { get; private set; }

		[JsonProperty]
		public string ShipFirstname { get; private set; }

		[JsonProperty]
		public string ShipLastname { get; private set; }

		[JsonProperty]
		public string BusinessName { get; private set; }

		[JsonProperty]
		public string Address1 { get; private set; }

		[JsonProperty]
		public string Address2 { get; private set; }

		[JsonProperty]
		public string City { get; private set; }

		[JsonProperty]
		public string State { get; private set; }

		[JsonProperty]
		public string Zip { get; private set; }

		[JsonProperty]
		public string County { get; private set; }

		[JsonProperty]
		public string ShipVia { get; private set; }

		[JsonProperty]
		public string InsertedBy { get; private set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; private set; }

		[JsonProperty]
		public string LastChangedBy { get; private set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; private set; }

		[JsonProperty]
		public List<CertificationJsonModel> ShipToTaxCertificates { get; private set; }
		#endregion

		#region IPartialJsonMergeable Implementation
		/// <summary>
		/// Primary key name in the JSON data, to be used for merging.
		/// </summary>
		[JsonIgnore]
		public string MergeIdentityName {
			// This literal must match the serialized property name of SeqNum, because
			// JsonHelper.GetToken uses it to find the key in incoming data.
			get { return "SeqNum"; }
		}

		/// <summary>
		/// The primary key value for merging.
		/// </summary>
		[JsonIgnore]
		public object MergeIdentityValue {
			// Returns the int SeqNum boxed as object, matching the interface signature.
			get { return SeqNum; }
		}

		/// <summary>
		/// Returns a new instance of the IJsonModel implementation for the corresponding domain object type, with all
		/// values populated from that instance.
		/// </summary>
		public object GetJsonModelInstance(JObject mergeData) {
			// Stays null when there is no merge data or the data has no SeqNum token, so the
			// caller receives null in both cases.
			CustShipCompositeJsonModel result = null;

			if (mergeData != null) {
				JToken mergeIdentityValueToken = JsonHelper.GetToken(mergeData, MergeIdentityName);

				if (mergeIdentityValueToken != null) {
					// Value<int>() converts the token to an int; a token that cannot convert
					// raises an exception here. For example, {"SeqNum": 42} looks up record 42.
					CustShip existingCustShip = CustShip.Get(mergeIdentityValueToken.Value<int>());

					if (existingCustShip != null) {
						result = new CustShipCompositeJsonModel(new CustShipComposite(existingCustShip)); // Existing instance
					}
					else {
						// When no stored record matches the key (for instance a new entry sent
						// with SeqNum 0), the model starts from the constructor defaults instead.
						result = new CustShipCompositeJsonModel(); // New instance
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the domain model instance with all of the corresponding properties of this instance merged into it.
		/// </summary>
		public object GetMergedModel(object extraData = null) {
			// Builds on a new CustShip rather than a fetched record, so the result carries only
			// the values held by this model, unlike GenerateModel.
			CustShipComposite custShip = new CustShipComposite(new CustShip());

			custShip.SeqNum = SeqNum;
			custShip.DeleteFlag = Delete;
			custShip.CustomerSeqNum = CustomerSeqNum;
			custShip.Salutation = Salutation;
			custShip.ShipFirstname = ShipFirstname;
			custShip.ShipLastname = ShipLastname;
			custShip.BusinessName = BusinessName;
			custShip.Address1 = Address1;
			custShip.Address2 = Address2;
			custShip.City = City;
			custShip.State = State;
			custShip.Zip = Zip;
			custShip.County = County;
			custShip.ShipVia = ShipVia;
			custShip.InsertedBy = InsertedBy;
			custShip.InsertedDateTime = InsertedDateTime;
			custShip.LastChangedBy = LastChangedBy;
			custShip.LastChangedDateTime = LastChangedDateTime;

			foreach (CertificationJsonModel cert in ShipToTaxCertificates) {
				// Each certificate's GetMergedModel returns object, so the result is cast to
				// Certification; the cast throws if a different type comes back.
				custShip.ShipToTaxCertificates.Add((Certification)cert.GetMergedModel());
			}

			return custShip;
		}

		/// <summary>
		/// Returns a new CustShip object based upon the data present in this JsonModel instance.
		/// </summary>
		public CustShipComposite GenerateModel() {
			// Fetches the stored record by SeqNum, overwrites every listed field with this model's
			// values, and then appends the certificates to the composite's existing certificate
			// list.
			CustShipComposite custShip = new CustShipComposite(CustShip.Get(SeqNum));

			custShip.SeqNum = SeqNum;
			custShip.DeleteFlag = Delete;
			custShip.CustomerSeqNum = CustomerSeqNum;
			custShip.Salutation = Salutation;
			custShip.ShipFirstname = ShipFirstname;
			custShip.ShipLastname = ShipLastname;
			custShip.BusinessName = BusinessName;
			custShip.Address1 = Address1;
			custShip.Address2 = Address2;
			custShip.City = City;
			custShip.State = State;
			custShip.Zip = Zip;
			custShip.County = County;
			custShip.ShipVia = ShipVia;
			custShip.InsertedBy = InsertedBy;
			custShip.InsertedDateTime = InsertedDateTime;
			custShip.LastChangedBy = LastChangedBy;
			custShip.LastChangedDateTime = LastChangedDateTime;

			foreach (CertificationJsonModel cert in ShipToTaxCertificates) {
				// Each certificate builds its own domain object, so the certificate-level logic in
				// CertificationJsonModel decides how it is created.
				custShip.ShipToTaxCertificates.Add(cert.GenerateModel());
			}

			return custShip;
		}

		/// <summary>
		/// Merge this JSON model with the corresponding domain model instance.
		/// </summary>
		/// <param name="custShip"></param>
		public void Merge(CustShipComposite custShip) {
			// A null target is ignored without error, and nothing is changed.
			if(custShip != null) {
				custShip.SeqNum = SeqNum;
				custShip.DeleteFlag = Delete;
				custShip.CustomerSeqNum = CustomerSeqNum;
				custShip.Salutation = Salutation;
				custShip.ShipFirstname = ShipFirstname;
				custShip.ShipLastname = ShipLastname;
				custShip.BusinessName = BusinessName;
				custShip.Address1 = Address1;
				custShip.Address2 = Address2;
				custShip.City = City;
				custShip.State = State;
				custShip.Zip = Zip;
				custShip.County = County;
				custShip.ShipVia = ShipVia;
				custShip.InsertedBy = InsertedBy;
				custShip.InsertedDateTime = InsertedDateTime;
				custShip.LastChangedBy = LastChangedBy;
				custShip.LastChangedDateTime = LastChangedDateTime;
				// Records whether the current JSON certificate matched any certificate already on
				// the domain object.
				bool foundEnt = false;

				// Certificates are matched on SeqNum. Example: the JSON holds 5 and 0 and the
				// domain holds 5 and 7; 5 is merged, 0 is added as new, and 7 stays untouched,
				// because domain certificates missing from the JSON are never removed.
				foreach (CertificationJsonModel cert in ShipToTaxCertificates) {
					// Reset for each JSON certificate, so a match found for the previous one does
					// not stop an unmatched one from being added.
					foundEnt = false;
					foreach(Certification cert2 in custShip.ShipToTaxCertificates) {
						// The inner loop does not stop at the first match, so every domain
						// certificate with the same SeqNum receives the merge.
						if (cert.SeqNum == cert2.SeqNum) {
							foundEnt = true;
							cert.Merge(cert2);
						}
					}
					// Only a certificate that matched nothing is generated and appended to the
					// domain list.
					if (!foundEnt) {
						custShip.ShipToTaxCertificates.Add(cert.GenerateModel());
					}
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Unlike the ship-to model, every property here has a public setter and the class does not
	/// implement IPartialJsonMergeable. Callers convert explicitly through the constructor and
	/// GenerateModel.
	/// </summary>
	[Newtonsoft.Json.JsonObject]
	public class ECCommunicationSetupJsonModel {
		[Newtonsoft.Json.JsonProperty]
		public int SeqNum { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string Supplier { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string Server { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string UserName { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string Password { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string DownloadPath { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string UploadPath { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public bool Invoice { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public bool ProductCatalog { get; set; }
		/// <summary>
		/// Json.NET passes ECommPurchaseOrder.Off to the ZenlavoEnumConverter constructor as its
		/// argument when it reads or writes this property.
		/// </summary>
		[Newtonsoft.Json.JsonProperty]
		[Newtonsoft.Json.JsonConverter(typeof(ZenlavoEnumConverter), ECommPurchaseOrder.Off)]
		public ECommPurchaseOrder PurchaseOrder { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public bool Active { get; set; }
		/// <summary>
		/// Excluded from JSON, so it holds a value only on instances built from a domain object;
		/// GenerateModel does not assign it.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		public int Seq_Num { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public int FtpPort { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string SCAC { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string ShipVia { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public bool AdvancedShipNotice { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public bool SFTP { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string SFTPSshHostKeyFingerprint { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string SFTPServerName { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public int SFTPPort { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string SFTPUserName { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string SFTPPassword { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string SFTPDownloadPath { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string SFTPUploadPath { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string InsertedBy { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string LastChangedBy { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
		/// <summary>
		/// Also excluded from JSON; it is filled only by the domain constructor.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		public string POEDISupplier { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string AccountNumberWithVendor { get; set; }
		[Newtonsoft.Json.JsonProperty( )]
		public bool POEDISuppliersIsActive { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public int POEDISuppliersSeqNum { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public List<EComm2JsonModel> EComm2s { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public int ECommSeqNum { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string DUNSNumber { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string DirectoryPath { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string ReceiverIDQualifier { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string ReceiverID { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string SenderIDQualifier { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string SenderID { get; set; }		
		[Newtonsoft.Json.JsonProperty]
		public string POEDISuppliersInsertedBy { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public DateTime? POEDISuppliersInsertedDateTime { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public string POEDISuppliersLastChangedBy { get; set; }
		[Newtonsoft.Json.JsonProperty]
		public DateTime? POEDISuppliersLastChangedDateTime { get; set; }

		#region Constructors

		/// <summary>
		/// Json.NET can use this internal constructor because of JsonConstructor. It sets every
		/// string to empty, PurchaseOrder to Off, numbers to zero and timestamps to null, and it
		/// creates an empty EComm2s list.
		/// </summary>
		[JsonConstructor( )]
		internal ECCommunicationSetupJsonModel( ) {
			SeqNum = 0;
			Supplier = "";
			Server = "";
			UserName = "";
			Password = "";
			DownloadPath = "";
			UploadPath = "";
			Invoice = false;
			ProductCatalog = false;
			PurchaseOrder = ECommPurchaseOrder.Off;
			Active = false;
			Seq_Num = 0;
			FtpPort = 0;
			SCAC = "";
			ShipVia = "";
			AdvancedShipNotice = false;
			SFTP = false;
			SFTPSshHostKeyFingerprint = "";
			SFTPServerName = "";
			SFTPPort = 0;
			SFTPUserName = "";
			SFTPPassword = "";
			SFTPDownloadPath = "";
			SFTPUploadPath = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
			POEDISuppliersSeqNum = 0;
			POEDISupplier = "";
			AccountNumberWithVendor = "";
			POEDISuppliersIsActive = false;
			ECommSeqNum = 0;
			DUNSNumber = "";
			DirectoryPath = "";
			ReceiverIDQualifier = "";
			ReceiverID = "";
			SenderIDQualifier = "";
			SenderID = "";
			POEDISuppliersInsertedBy = "";
			POEDISuppliersInsertedDateTime = null;
			POEDISuppliersLastChangedBy = "";
			POEDISuppliersLastChangedDateTime = null;

			EComm2s = new List<EComm2JsonModel>( );
		}

		/// <summary>
		/// Chains to the default constructor, so a null setup leaves every default in place.
		/// </summary>
		public ECCommunicationSetupJsonModel( ECCommunicationSetup inCommSetup )
			: this( ) {
			if (inCommSetup != null) {
				SeqNum = inCommSetup.SeqNum;
				Supplier = inCommSetup.Supplier;
				Server = inCommSetup.Server;
				UserName = inCommSetup.UserName;
				Password = inCommSetup.Password;
				DownloadPath = inCommSetup.DownloadPath;
				UploadPath = inCommSetup.UploadPath;
				Invoice = inCommSetup.Invoice;
				ProductCatalog = inCommSetup.ProductCatalog;
				PurchaseOrder = inCommSetup.PurchaseOrder;
				Active = inCommSetup.Active;
				Seq_Num = inCommSetup.Seq_Num;
				FtpPort = inCommSetup.FtpPort;
				SCAC = inCommSetup.SCAC;
				ShipVia = inCommSetup.ShipVia;
				AdvancedShipNotice = inCommSetup.AdvancedShipNotice;
				SFTP = inCommSetup.SFTP;
				SFTPSshHostKeyFingerprint = inCommSetup.SFTPSshHostKeyFingerprint;
				SFTPServerName = inCommSetup.SFTPServerName;
				SFTPPort = inCommSetup.SFTPPort;
				SFTPUserName = inCommSetup.SFTPUserName;
				SFTPPassword = inCommSetup.SFTPPassword;
				SFTPDownloadPath = inCommSetup.SFTPDownloadPath;
				SFTPUploadPath = inCommSetup.SFTPUploadPath;
				// The unprefixed audit properties take the ECommInsertedBy and ECommLastChanged
				// values, while the POEDISuppliers audit properties take the EDI values, so the
				// model keeps two separate audit sets.
				InsertedBy = inCommSetup.ECommInsertedBy;
				InsertedDateTime = inCommSetup.ECommInsertedDateTime;
				LastChangedBy = inCommSetup.ECommLastChangedBy;
				LastChangedDateTime = inCommSetup.ECommLastChangedDateTime;
				POEDISuppliersSeqNum = inCommSetup.POEDISuppliersSeqNum;
				POEDISupplier = inCommSetup.POEDISupplier;
				AccountNumberWithVendor = inCommSetup.AccountNumberWithVendor;
				// The JSON name POEDISuppliersIsActive maps to EDIActive on the domain object;
				// GenerateModel reverses this mapping.
				POEDISuppliersIsActive = inCommSetup.EDIActive;
				ECommSeqNum = inCommSetup.ECommSeqNum;
				DUNSNumber = inCommSetup.DUNSNumber;
				DirectoryPath = inCommSetup.DirectoryPath;
				ReceiverIDQualifier = inCommSetup.ReceiverIDQualifier;
				ReceiverID = inCommSetup.ReceiverID;
				SenderIDQualifier = inCommSetup.SenderIDQualifier;
				SenderID = inCommSetup.SenderID;
				POEDISuppliersInsertedBy = inCommSetup.EDIInsertedBy;
				POEDISuppliersInsertedDateTime = inCommSetup.EDIInsertedDateTime;
				POEDISuppliersLastChangedBy = inCommSetup.EDILastChangedBy;
				POEDISuppliersLastChangedDateTime = inCommSetup.EDILastChangedDateTime;
				// When the source list is null or empty, EComm2s stays the empty list from the
				// default constructor rather than becoming null.
				if (inCommSetup.EComm2s != null && inCommSetup.EComm2s.Count > 0) {
					foreach (EComm2 ecmusr in inCommSetup.EComm2s)
					{
						EComm2s.Add( new EComm2JsonModel( ecmusr ) );

					}
				}
			}

		}

		#endregion

		/// <summary>
		/// The value of SeqNum chooses the constructor. SeqNum 12 calls new
		/// ECCommunicationSetup(12); SeqNum 0 wraps a new EComm instead.
		/// </summary>
		public ECCommunicationSetup GenerateModel() {
			ECCommunicationSetup  inECComm;
				if (SeqNum != 0) {
					inECComm = new ECCommunicationSetup(SeqNum);
				}
				else {
					inECComm = new ECCommunicationSetup(new EComm( ));
				}


				// The properties are then assigned over whatever the chosen constructor produced,
				// so this model's values win for each assigned field.
				inECComm.SeqNum = SeqNum;
				inECComm.Supplier = Supplier;
				inECComm.Server = Server;
				inECComm.UserName = UserName;
				inECComm.Password = Password;
				inECComm.DownloadPath = DownloadPath;
				inECComm.UploadPath = UploadPath;
				inECComm.Invoice = Invoice;
				inECComm.ProductCatalog = ProductCatalog;
				inECComm.PurchaseOrder = PurchaseOrder;
				inECComm.Active = Active;
				inECComm.FtpPort = FtpPort;
				inECComm.SCAC = SCAC;
				inECComm.ShipVia = ShipVia;
				inECComm.AdvancedShipNotice = AdvancedShipNotice;
				inECComm.SFTP = SFTP;
				inECComm.SFTPSshHostKeyFingerprint = SFTPSshHostKeyFingerprint;
				inECComm.SFTPServerName = SFTPServerName;
				inECComm.SFTPPort = SFTPPort;
				inECComm.SFTPUserName = SFTPUserName;
				inECComm.SFTPPassword = SFTPPassword;
				inECComm.SFTPDownloadPath = SFTPDownloadPath;
				inECComm.SFTPUploadPath = SFTPUploadPath;
				inECComm.POEDISuppliersSeqNum = POEDISuppliersSeqNum;
				inECComm.POEDISupplier = Supplier;
				inECComm.AccountNumberWithVendor = AccountNumberWithVendor;
				inECComm.EDIActive = POEDISuppliersIsActive;
				inECComm.ECommSeqNum = ECommSeqNum;
				inECComm.DUNSNumber = DUNSNumber;
				inECComm.DirectoryPath = DirectoryPath;
				inECComm.ReceiverIDQualifier = ReceiverIDQualifier;
				inECComm.ReceiverID = ReceiverID;
				inECComm.SenderIDQualifier = SenderIDQualifier;
				inECComm.SenderID = SenderID;
				// The guard covers JSON that sets EComm2s to null. Each entry is converted and
				// appended to the setup's EComm2s list, keeping the JSON order.
				if (EComm2s != null && EComm2s.Count > 0) {
					foreach (EComm2JsonModel ecmusr in EComm2s) {
						inECComm.EComm2s.Add(ecmusr.GenerateModel());
					}
				}

				return inECComm;
			}
		}
}
