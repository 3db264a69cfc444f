using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Transactions;
using System.Data.SqlClient;
using Zenlavo.Utility;
using Zenlavo.Database;
using NLog;
using Zenlavo.Model.Common;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// The model for the ZENLAVO.NetSuiteXRef table
	/// </summary>
	public class NetSuiteXRef : AbstractModel
	{
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(NetSuiteXRef).FullName);
		internal static string BASE_QUERY = "SELECT [NetSuiteXRef].[SeqNum]," +
            "[NetSuiteXRef].[Pr_Code]," +
            "[NetSuiteXRef].[Style]," +
            "[NetSuiteXRef].[ID] " +
            "FROM [dbo].[NetSuiteXRef] WITH(NOLOCK) ";

        /// <summary>
        /// The table name for NetSuiteXRef
        /// </summary>
        public static readonly string TABLE = "NetSuiteXRef";

        /// <summary>
        /// The column name for SeqNum
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";

        /// <summary>
        /// The column name for Pr_Code
        /// </summary>
        public static readonly string CN_Pr_Code = "Pr_Code";

        /// <summary>
        /// The column name for Style
        /// </summary>
        public static readonly string CN_Style = "Style";

        /// <summary>
        /// The column name for ID
        /// </summary>
        public static readonly string CN_ID = "ID";

        /// <summary>
        /// The allowed size for Pr_Code
        /// </summary>
        public static readonly int PR_CODE_SIZE = 2;

        /// <summary>
        /// The allowed size for Style
        /// </summary>
        public static readonly int STYLE_SIZE = 80;

		private int _seqNum;
		private string _pr_Code;
		private string _style;
		private int _iD;

		/// <summary>
		/// Default Constructor
		/// New unsaved instances of NetSuiteXRef 
		/// </summary>
		public NetSuiteXRef() : base()
		{
            SeqNum = _seqNum = 0;
            Pr_Code = _pr_Code = "";
            Style = _style = "";
            ID = _iD = 0;
			AddOnInit(true);
		}

		/// <summary>
		/// Copy Constructor
		/// Clones a new unsaved instance of NetSuiteXRef based on a prototype object
		/// </summary>
		/// <param name="netsuitexref">The prototype object</param>
		/// <param name="clearPrimaryKey">Clear the primary key? (Values will be zeroed)</param>
		public NetSuiteXRef(NetSuiteXRef netsuitexref, bool clearPrimaryKey=true) : this()
		{
			if (netsuitexref != null)
			{
                if(!clearPrimaryKey)
			    {
                    // The key is copied only when the caller keeps it. With the default, the copy
                    // has SeqNum 0 and saves as a new row.
                    SeqNum = _seqNum = netsuitexref.SeqNum;
                }

                Pr_Code = _pr_Code = netsuitexref.Pr_Code;
                Style = _style = netsuitexref.Style;
                ID = _iD = netsuitexref.ID;
			    AddOnInit(false);
			}
        }
		
		/// <summary>
		/// Constructor for instances populated from the DB
		/// </summary>
		/// <param name="rs">The SqlDataReader providing DB data</param>
		internal NetSuiteXRef(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
        }
        
        /// <summary>
		/// Init/Refresh an existing instance of <c>NetSuiteXRef</c> with data from the database
		/// </summary>
		/// <param name="rs">The SqlDataReader to drain</param>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			Pr_Code = _pr_Code = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			Style = _style = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			// Ordinals 0 to 3 follow the column order of BASE_QUERY. Property and backing field
			// are set together, so a freshly loaded instance has no pending changes.
			ID = _iD = rs.GetInt32(3);
		}

		/// <summary>
        /// Copies the values of another instance to this instance. The primary key of this instance is kept.
		/// </summary>
		/// <param name="netsuitexref">The NetSuiteXRef to merge</param>
		public void Merge(NetSuiteXRef netsuitexref)
		{
			if (netsuitexref != null)
			{
                // SeqNum is not copied, so the values are written to this instance's own row. The
                // backing fields are kept, so differing values count as changes on the next Save.
                Pr_Code = netsuitexref.Pr_Code;
                Style = netsuitexref.Style;
                ID = netsuitexref.ID;
            }

            AddOnInit(false);
		}

		#region Accessors

		/// <summary>
		/// SeqNum Accessor
		/// </summary>
		public int SeqNum { get; internal set; }

		/// <summary>
		/// Pr_Code Accessor
		/// </summary>
		public string Pr_Code { get; set; }

		/// <summary>
		/// Style Accessor
		/// </summary>
		public string Style { get; set; }

		/// <summary>
		/// ID Accessor
		/// </summary>
		public int ID { get; set; }

		#endregion

		
		/// <summary>
		/// Is this Model instance an insert or an update?
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				// SeqNum is the table identity. It stays 0 until an insert succeeds and returns to
				// 0 after a successful Delete.
				return (SeqNum != 0);
			}
		}

		/// <summary>
		/// Defines if this Model instance defines an insert
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				return (!ExistsInDatabase);
			}
		}

		
		/// <summary>
		/// Save or update the instance values to the Database
		/// </summary>
		/// <param name="skipValidation">Skip validation?</param>
		/// <returns>OperationResponseList</returns>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList OperationResponseList = null;
			IDataValidator validator = null;
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						OperationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(OperationResponseList, skipValidation);

						// Check data to be saved
						if(!skipValidation)
						{
							validator = this.GetDataValidator();
							OperationResponseList.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!OperationResponseList.IsError)
						{
							// Prepare Query
							bool firstColumn = true;
							bool changesFound = false;
							sqlCommand.CommandText = "UPDATE [dbo].[NetSuiteXRef] SET ";
							if (Pr_Code != _pr_Code)
							{
								sqlCommand.CommandText += (firstColumn ? "" : ",") + "[Pr_Code]=@Pr_Code";
								SqlHelper.AddWithValue(sqlCommand, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, Pr_Code));
								changesFound = true;
								firstColumn = false;
							}
							if (Style != _style)
							{
								sqlCommand.CommandText += (firstColumn ? "" : ",") + "[Style]=@Style";
								SqlHelper.AddWithValue(sqlCommand, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, Style));
								changesFound = true;
								firstColumn = false;
							}
							if (ID != _iD)
							{
								sqlCommand.CommandText += (firstColumn ? "" : ",") + "[ID]=@ID";
								SqlHelper.AddWithValue(sqlCommand, "@ID", ID);
								changesFound = true;
								firstColumn = false;
							}

							// There is no version check on this table, so the last writer wins.
							// Only columns whose values differ from the last load are sent.
							sqlCommand.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

							// Execute the Query if there are changes
							if (changesFound)
							{
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand);
								OperationResponseList.AddResult("Save", response);
								if(!response.IsError)
								{
							        Refresh();
								}
							}

							PostSave(OperationResponseList, skipValidation);
						}
					}
					else
					{
						OperationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(OperationResponseList, skipValidation);

						// Check data to be saved
						if(!skipValidation)
						{
							validator = this.GetDataValidator();
							OperationResponseList.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!OperationResponseList.IsError)
						{
							// Prepare Query
							sqlCommand.CommandText = "INSERT INTO [dbo].[NetSuiteXRef] ([Pr_Code],[Style],[ID]) VALUES (@Pr_Code,@Style,@ID)";
							SqlHelper.AddWithValue(sqlCommand, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, Pr_Code));
							SqlHelper.AddWithValue(sqlCommand, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, Style));
							SqlHelper.AddWithValue(sqlCommand, "@ID", ID);
							
							// Execute the Query
							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
							OperationResponseList.AddResult("Save", response);
							if(!response.IsError)
							{
								// The identity produced by the insert becomes the key, and Refresh
								// must come after it, since Refresh does nothing while SeqNum is
								// 0.
								SeqNum = response.Identity;
							    Refresh();
							}
						
							PostSave(OperationResponseList, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				if (OperationResponseList == null) OperationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				OperationResponseList.AddResult("Save", e);
			}
			return OperationResponseList;
		}
		 

		/// <summary>
		/// Retrieve data from the database to this instance
		/// </summary>
		/// <returns>True if an instance was found for mapping</returns>
		public override bool Refresh()
		{
			bool success = false;
			// A zero or negative SeqNum skips the query and returns false, leaving the instance
			// untouched.
			if(SeqNum > 0)
			{
				try
				{
					using (SqlCommand sqlCommand = DbLogon.SqlCommand)
					{
						sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
						using (SqlDataReader rs = sqlCommand.ExecuteReader())
						{
							if (rs.Read())
							{
								Init(rs);
								success = true;
							}
						}
					}
				}
				catch (Exception ex)
				{
					LOG.Error(ex);
					success = false;
				}
			}
			return success;
		}


		/// <summary>
		/// Retrieve an instance of NetSuiteXRef from the database
		/// </summary>
		/// <param name="SeqNum">Primary key for NetSuiteXRef</param>
		/// <returns>An instance of NetSuiteXRef</returns>
		public static NetSuiteXRef Get(int SeqNum)
		{
			// Returns null both when no row matches and when the query fails.
			NetSuiteXRef netsuitexref = null;
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						if (rs.Read())
						{
							netsuitexref = new NetSuiteXRef(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				netsuitexref = null;
			}
			return netsuitexref;
		}

		/// <summary>
		/// Retrieve an instance of NetSuiteXRef from the database as a list
		/// </summary>
        /// <param name="SeqNum">Primary key for NetSuiteXRef</param>
		/// <returns>An instance of NetSuiteXRef</returns>
		public static List<NetSuiteXRef> Get(List<int> SeqNum)
		{
			// Returns an empty list on query failure, the same as when no keys match.
			List<NetSuiteXRef> netsuitexrefs = new List<NetSuiteXRef>();
			try
			{
				using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				{
					sqlCommand.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(sqlCommand, "@Param", "[SeqNum]", SeqNum, false, false);

					using (SqlDataReader rs = sqlCommand.ExecuteReader())
					{
						while (rs.Read())
						{
							netsuitexrefs.Add(new NetSuiteXRef(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				netsuitexrefs = new List<NetSuiteXRef>();
			}
			return netsuitexrefs;
		}

		/// <summary>
		/// Resets the properties on this instance to the values in the Database
		/// </summary>
		public void ResetFromCached()
		{
			// Discards unsaved edits by restoring the values from the last load or save.
			SeqNum = _seqNum;
			Pr_Code = _pr_Code;
			Style = _style;
			ID = _iD;
		}

		/// <summary>
		/// Delete this instance from the DB
		/// </summary>
		/// <param name="skipValidation">Skip validation?</param>
		/// <returns>OperationResponseList</returns>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList OperationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			// An unsaved instance returns a response list with no delete result, and validation is
			// not run.
			if(SeqNum != 0)
			{
			    try
			    {
				    using (SqlCommand sqlCommand = DbLogon.SqlCommand)
				    {
					    // Validate changes
					    if(!skipValidation)
					    {
						    validator = this.GetDataValidator();
						    OperationResponseList.Validation = validator.Validate(ModelOperation.Delete);
					    }

					    if (!OperationResponseList.IsError)
					    {
						    // Prepare Query
						    sqlCommand.CommandText = "DELETE FROM [dbo].[NetSuiteXRef] WHERE [SeqNum]=@SeqNum";
						    SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

						    // Execute the Query
						    SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
						    OperationResponseList.AddResult("Delete", response);

						    PostDelete(OperationResponseList);
						    if(!response.IsError)
						    {
						        // Only the key is cleared, so saving this instance again inserts a
						        // new row with the same values.
						        SeqNum = _seqNum = 0;
						    }
					    }

				    }
			    }
			    catch (Exception ex)
			    {
				    LOG.Error(ex);
				    OperationResponseList.AddResult("Delete", ex);
			    }
            }
			return OperationResponseList;
		}

		/// <summary>
		/// ToString()
		/// </summary>
		public override string ToString()
		{
			return "NetSuiteXRef";
		}

		/// <summary>
		/// Tests to see if the SeqNum values are equal.
        /// 
        /// Warning - This method might produce an unwanted result if the instance has just been initialized (and thus has a zero key)
        /// compared to other zero keyed instances, when in fact none of the instances have even been saved yet.
        /// 
        /// In this situation you should check ExistsInDatabase, and convert a Copy()'d or Clone()'d instance to a real insert 
        /// instance using new <c>NetSuiteXRef.NetSuiteXRef(netsuitexref)</c>
		/// </summary>
		/// <param name="obj">The object to compare</param>
		/// <returns>True if the SeqNum values are equal</returns>
		public override bool Equals(object obj)
		{
			// Unsaved instances all have SeqNum 0 and compare equal to each other.
			return (	obj != null && 
						(obj) is NetSuiteXRef && 
						(((NetSuiteXRef)obj).SeqNum == this.SeqNum));
		}

		/// <summary>
		/// Gets the hashcode based on the SeqNum
		/// </summary>
		public override int GetHashCode()
		{
			// The hash changes when an insert assigns SeqNum or a delete clears it, so an instance
			// in a hash-based collection should not be saved or deleted while stored there.
			return SeqNum.GetHashCode();
		}



		#region AbstractModel Required Overrides





		/// <summary>
		/// The name of this instance's model. For instance, the <b>DefaultFriendlyName</b> of InventoryChild
		/// would be <b><i>"Inventory Child"</i></b>  So the DefaultFriendlyIdentity would be something like 
		/// <b><i>Inventory Child: 123-456, CN TOP, Child 2</i></b>
		/// this is useful for logging, constructing generic data views and defining friendly names
		/// </summary>
		public override string DefaultFriendlyName
		{
			get { return NetSuiteXRef.TABLE; }
		}

		/// <summary>
        /// The name of this instance's identity attribute. This attribute will most often be the Description 
        /// of its parent record Container. 
		/// If the model doesn't have a Parent Model, then the value should be this instance's most descriptive attribute.
		/// this is useful for logging, constructing generic data views and defining friendly names.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get { return SeqNum.ToString(); }
		}


        #endregion



        /// <summary>
        /// Retrieve an instance of NetSuiteXRef from the database by Pr_Code and Style.
        /// </summary>
        /// <param name="pr_code">The instance value</param>
        /// <param name="style">The instance value</param>
        /// <returns>An instance of NetSuiteXRef (a new unsaved instance if not found)</returns>
        public static NetSuiteXRef Get(string pr_code, string style)
        {
            // Starts as a new unsaved instance, so callers always get an object. Check
            // ExistsInDatabase to tell a match from a miss or a logged query failure.
            NetSuiteXRef xref = new NetSuiteXRef();
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [Pr_Code]=@pr_code and [Style]=@style";
                    SqlHelper.AddWithValue(sqlCommand, "@pr_code", pr_code);
                    SqlHelper.AddWithValue(sqlCommand, "@style", style);

                    using (SqlDataReader rs = sqlCommand.ExecuteReader())
                    {
                        // Only the first matching row is used if several share this Pr_Code and
                        // Style; with no ORDER BY, which row comes first is not fixed.
                        if (rs.Read())
                        {
                            xref = new NetSuiteXRef(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return xref;
        }
    }
 }
