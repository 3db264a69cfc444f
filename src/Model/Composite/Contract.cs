#region Using
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using NLog;

using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
#endregion

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// Composite model to contain a management contract for a customer and the items connected to the contract.
    /// </summary>
	public class Contract : AbstractCompositeModel, ICommentRecSeqnumProvider
	{
		#region static fields

		/// <summary>Class level logger.</summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(Contract).FullName);

		#endregion

		#region static methods

		/// <summary>
		/// Load the contracts for a <see cref="CustomerComposite"/>.
		/// </summary>
		/// <param name="customer">The customer to roll up contracts for.</param>
		/// <param name="loadNotes">If true the notes for the contract will be loaded.</param>
		/// <returns>List of <see cref="Contract"/> loaded for a customer.  The list will be empty if the customer
		/// has no contracts.</returns>
		public static List<Contract> GetForCustomer(CustomerComposite customer, bool loadNotes)
		{
			List<Contract> retList = new List<Contract>();

			if (customer != null)
			{
				foreach (PM_Contract item in PM_Contract.GetForCustomer(customer))
				{
					retList.Add(new Contract(item, loadNotes));
				}
			}
			return retList;
		}

		#endregion

		#region private fields

		private PM_Contract _contract;

		#endregion


		#region ctor

		/// <summary>
		/// Trusty ctor.
		/// </summary>
		private Contract()
		{
			_contract = null;
			ContractItems = new List<PM_ContractItem>();
			Note = null;
		}

		/// <summary>
		/// Load a contract into a new <see cref="Contract"/>.
		/// </summary>
		/// <remarks>The new <see cref="Contract"/> object will contain the contract and the associated
		/// <see cref="PM_ContractItem"/>.</remarks>
		/// <param name="contract">The <see cref="PM_Contract"/> to roll up.</param>
		/// <param name="loadNotes">If true the notes for the contract will be loaded.</param>
		public Contract(PM_Contract contract, bool loadNotes) : this()
		{
			// A null contract is replaced with a new, empty PM_Contract so the delegating
			// properties do not fail on null.
			if (contract == null)
			{
				_contract = new PM_Contract();
			}
			else
			{
				_contract = contract;
			}

			// Receives the original argument, which may be null, rather than the substituted
			// _contract.
			ContractItems = PM_ContractItem.Get(contract);

			if(loadNotes)
			{
				// Notes are keyed through this object as an ICommentRecSeqnumProvider, using
				// CommentRecordSeqNum, which is the contract's SeqNum.
				Note = new CommentsBuffer(CommentType.ContractNote, this);
			}
		}
		#endregion

		#region Properties

		public int SeqNum
		{
			get { return _contract.SeqNum; }
			set { _contract.SeqNum = value; }
		}

		public int CompanySeqNum
		{
			get { return _contract.CompanySeqNum; }
			set { _contract.CompanySeqNum = value; }
		}

		public int PropertySeqNum
		{
			get { return _contract.PropertySeqNum; }
			set { _contract.PropertySeqNum = value; }
		}

		public Boolean Inactive
		{
			get { return _contract.Inactive; }
			set { _contract.Inactive = value; }
		}

		public Date StartDate
		{
			get { return _contract.StartDate; }
			set { _contract.StartDate = value; }
		}

		public Date ExpirationDate
		{
			get { return _contract.ExpirationDate; }
			set { _contract.ExpirationDate = value; }
		}

		public string Maintenance_Manager
		{
			get { return _contract.Maintenance_Manager; }
			set { _contract.Maintenance_Manager = value; }
		}

		public string Property_Manager
		{
			get { return _contract.Property_Manager; }
			set { _contract.Property_Manager = value; }
		}

		public string Regional_Manager
		{
			get { return _contract.Regional_Manager; }
			set { _contract.Regional_Manager = value; }
		}

		public string Notes
		{
			get { return _contract.Notes; }
			set { _contract.Notes = value; }
		}

		/// <summary>
		/// Getter for _contract.InsertedBy.
		/// </summary>
		public string InsertedBy
		{
			get
			{
				return( _contract.InsertedBy );
			}
		}

		/// <summary>
		/// Getter for _contract.InsertedDateTime.
		/// </summary>
		public DateTime? InsertedDateTime
		{
			get
			{
				return( _contract.InsertedDateTime );
			}
		}

		/// <summary>
		/// Getter for _contract.LastChangedBy.
		/// </summary>
		public string LastChangedBy
		{
			get
			{
				return( _contract.LastChangedBy );
			}
		}

		/// <summary>
		/// Getter for _contract.LastChangedDateTime.
		/// </summary>
		public DateTime? LastChangedDateTime
		{
			get
			{
				return( _contract.LastChangedDateTime );
			}
		}
        #endregion

        /// <summary>
        /// The contract items associated with the contract.
        /// </summary>
		public List<PM_ContractItem> ContractItems { get; private set; }

        #region | Inherited Abstract Members | Implemented Interfaces |

        /// <summary>
        /// True if <see cref="ExistsInDatabase"/> == false.
        /// </summary>
        public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		/// <summary>
		/// True if the contract exists in the database.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
                return _contract.ExistsInDatabase;
            }
		}

		/// <summary>Defined to "Contract".</summary>
		public override string DefaultFriendlyName
		{
			get
			{
				return "Contract";
			}
		}

		/// <summary>Default = Contract Number.</summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		public CommentsBuffer Note { get; private set; }

		public int CommentRecordSeqNum
		{
			// Used as the key for the note buffer, so notes for a new contract follow whatever
			// SeqNum the contract holds when the buffer saves.
			get
			{
				return this.SeqNum;
			}
		}

        #endregion

        #region | AbstractCompositeModel Methods |

        /// <summary>
        /// The overridden save method for a contract composite model.  Saves the contract, its items and notes.
        /// </summary>
		/// <param name="skipValidation"></param>
		/// <inheritdoc/>
        public override OperationResponseList Save(bool skipValidation = false)
		{
			ModelOperation op = (ExistsInDatabase == true) ? ModelOperation.Update : ModelOperation.Insert;

			OperationResponseList operations = new OperationResponseList(op, skipValidation, this);

			//The contract is always created
			operations.AddResults(_contract.Save(skipValidation));

			// No transaction is opened here, and results keep accumulating after an error, so each
			// item and the notes are saved even if an earlier save failed.
			foreach (PM_ContractItem item in ContractItems)
			{
				operations.AddResults(item.Save(skipValidation));
			}

            //Notes (comment buffer)
            if (Note != null)
            {
				operations.AddResults(Note.Save(skipValidation));
            }
			return operations;
		}
		/// <summary>
		/// Dangerous!! This will drop all of the items for a contract and will drop the contract.
		/// </summary>
		/// <returns>Operations on the dependent objects will be added to the return.</returns>
		/// <inheritdoc/>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			//Set the default for the return data.
			OperationResponseList operations = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

			if (_contract != null)
			{
				// Only the contract record is deleted by this call; items and notes get no delete
				// call here.
				operations.AddResults(_contract.Delete(skipValidation));
			}

			return operations;
		}
		/// <summary>
		/// Load the <see cref="PM_Contract"/> and <see cref="PM_ContractItem"/> for the <see cref="Contract"/>.
		/// </summary>
		/// <return>True on success of the refresh of the contract and reassignment of all objects, otherwise false.</return>
		/// <inheritdoc/>
		public override bool Refresh()
		{

			bool ret = true;
			// Every part is refreshed even after one fails; the result is true only if all
			// refreshes succeed.
			ret &= _contract.Refresh();
			foreach (PM_ContractItem item in ContractItems)
			{
				ret &= item.Refresh();
			}

			//Notes (comment buffer)
			if (Note != null)
			{
				ret &= Note.Refresh();
			}

			return ret;
		}
		#endregion
	}

}
