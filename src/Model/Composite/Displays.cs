/*
 * Wraps a display record (RXE_Displays) together with the slots that belong to it, so a display
 * and its slots can be loaded, validated, saved and deleted as one unit. Scalar properties read
 * and write straight through to the wrapped record. Slots are loaded from their own tables by the
 * display's SeqNum, and each slot also collects its color cross-references. List runs a filtered
 * query and builds one instance per row, loading slots for each. Save and Delete handle the
 * display and then every slot inside one transaction, and commit only when no step reported an
 * error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find.Product;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Utility;

using Newtonsoft.Json;
using NLog;
using DataTable = System.Data.DataTable;
using Zenlavo.Model.Flags;
using Zenlavo.Database;

namespace Zenlavo.Model.Composite
{
    public class Displays : AbstractCompositeModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(Displays).FullName);

        /// <summary>
        /// The reader constructor reads these columns by position, from 0 for SeqNum to 7 for
        /// DivisionCode, so adding or reordering columns means updating that constructor too. The
        /// trailing space keeps any text appended after the FROM clause from running into the table
        /// hint.
        /// </summary>
        private static readonly string BASE_QUERY = "SELECT [SeqNum], [DisplayName], [CCA], [Store], [Active], [DisplayID], [DivisionName], [DivisionCode]" +
                                                     " FROM [dbo].[RXE_Displays] WITH (nolock) ";

        /// <summary>
        /// Every scalar property below reads and writes this record, so if it is null each of them
        /// throws.
        /// </summary>
        private RXE_Displays _display;
        /// <summary>
        /// Every constructor starts this as an empty list; LoadSlots replaces it with a new list
        /// rather than filling the old one.
        /// </summary>
        private List<Slots> _slots;

        #region Properties

        public RXE_Displays Display
        {
            get { return _display; }
            set { _display = value; }
        }

        public List<Slots> Slots
        {
            get { return _slots; }
            set { _slots = value; }
        }

        /// <summary>
        /// This and the following properties pass straight through to the wrapped record; nothing
        /// is stored on this object.
        /// </summary>
        public int SeqNum
        {
            get { return _display.SeqNum; }
            set { _display.SeqNum = value; }
        }

        public string DisplayName
        {
            get { return _display.DisplayName; }
            set { _display.DisplayName = value; }
        }

        public int CCA
        {
            get { return _display.CCA; }
            set { _display.CCA = value; }
        }

        public int Store
        {
            get { return _display.Store; }
            set { _display.Store = value; }
        }

        public bool Active
        {
            get { return _display.Active; }
            set { _display.Active = value; }
        }

        public int DisplayId
        {
            get { return _display.DisplayID; }
            set { _display.DisplayID = value; }
        }

        public string DivisionName
        {
            get { return _display.DivisionName; }
            set { _display.DivisionName = value; }
        }

        public string DivisionCode
        {
            get { return _display.DivisionCode; }
            set { _display.DivisionCode = value; }
        }

        /// <summary>
        /// A zero SeqNum means the display has not been stored. For example, Displays(5) reports
        /// true and saves as an Update, while a record still holding SeqNum 0 saves as an Insert.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }
        public override string DefaultFriendlyName
        {
            get { return "Display"; }
        }
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }
        #endregion Properties

        #region Constructor
        /// <summary>
        /// Takes the given record as it is; a null record leaves every scalar property, and
        /// ExistsInDatabase, throwing on access.
        /// </summary>
        public Displays(RXE_Displays inDisplay)
        {
            Slots = new List<Slots>();
            Display = inDisplay;
        }

        public Displays()
        {
            Slots = new List<Slots>();
            Display = new RXE_Displays();
        }

        /// <summary>
        /// Only SeqNum is set and slots are not fetched here; call LoadSlots to read them.
        /// </summary>
        public Displays(int seqNum)
        {
            Slots = new List<Slots>();
            Display = new RXE_Displays
            {
                SeqNum = seqNum,
            };
        }
        
        /// <summary>
        /// Works only with a reader over BASE_QUERY, because it reads columns by position. The
        /// typed Get calls do not accept DBNull, so a NULL in any of these columns throws. Active
        /// is stored as a byte: 0 becomes false and any other value becomes true. Slots are then
        /// loaded with separate queries for this row.
        /// </summary>
        private Displays(SqlDataReader rs)
        {
            this.Slots = new List<Slots>();
            Display = new RXE_Displays
            {
                SeqNum = rs.GetInt32(0),
                DisplayName = rs.GetString(1),
                CCA = rs.GetInt32(2),
                Store = rs.GetInt32(3),
                Active = Convert.ToBoolean(rs.GetByte(4)),
                DisplayID = rs.GetInt32(5),
                DivisionName = rs.GetString(6),
                DivisionCode = rs.GetString(7)
            };

            Slots = GetSlotData();
        }
        #endregion Constructor

        /// <summary>
        /// The composite validator covers the display as a whole and also runs the record-level
        /// validator on the wrapped record.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            DisplaysValidator validator = new DisplaysValidator(this);
            validator.AddValidator(new RXE_DisplaysValidator(_display));

            return validator;
        }

        /// <summary>
        /// Does nothing when SeqNum is 0, which leaves Slots as it was. Otherwise it fetches the
        /// display's slot rows, wraps each one in a Slots model, attaches each color
        /// cross-reference to its slot, and then replaces Slots with the result.
        /// </summary>
        public void LoadSlots()
        {
            if (this.SeqNum != 0)
            {
                // Keyed by slot SeqNum so that color rows can be matched to their slot; a repeated
                // slot SeqNum makes Add throw.
                Dictionary<int, Slots> slots = new Dictionary<int, Slots>();

                List<RXE_Slots> slotList = RXE_Slots.GetList(this.SeqNum);
                // A null result is treated as a display with no slots.
                if (slotList == null)
                {
                    slotList = new List<RXE_Slots>();
                }

                foreach (RXE_Slots aSlot in slotList)
                {
                    slots.Add(aSlot.SeqNum, new Slots(aSlot.SeqNum)
                    {
                        CCA = aSlot.CCA,
                        DisplayId = aSlot.DisplayID,
                        DisplaySeqNum = aSlot.RXE_DisplaySeqNum,
                        SeqNum = aSlot.SeqNum, 
                        SlotId = aSlot.SlotID, SlotName = aSlot.SlotName
                    });
                }

                // Colors for all loaded slots are fetched in a single call, using the dictionary
                // keys.
                List<RXE_Slot_Color_XRef> colorList = RXE_Slot_Color_XRef.GetList(new List<int>(slots.Keys));
                foreach (RXE_Slot_Color_XRef aColor in colorList)
                {
                    // Each color row must name one of the slot SeqNums loaded above, because the
                    // dictionary indexer throws for any other key.
                    slots[aColor.RXE_SlotSeqNum].SlotColors.Add(aColor);
                }

                this.Slots = new List<Slots>(slots.Values);
            }
        }

        /// <summary>
        /// The operation is fixed from ExistsInDatabase before anything is written. When validation
        /// is skipped or passes, the display and then each slot are saved with their own validation
        /// skipped, all in one transaction.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            ModelOperation operation = this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert;
            OperationResponseList results = new OperationResponseList(operation, skipValidation, this);

            if (!skipValidation)
            {
                IDataValidator validator = GetDataValidator();
                results.Validation = validator.Validate(operation);
            }

            if (!results.IsError)
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    DbLogon.BeginTransation(sqlCommand);
                    try
                    {
                        // The display is saved first so that its SeqNum is current before the
                        // slots copy it.
                        results.AddResults(Display.Save(true));

                        if (!results.IsError)
                        {
                            // Slots are saved only when the display save reported no error.
                            foreach (Slots aSlot in Slots)
                            {
                                // Each slot takes the display's SeqNum as it stands after the
                                // display save.
                                aSlot.DisplaySeqNum = this.SeqNum;
                                results.AddResults(aSlot.Save(true));
                            }
                        }

                        // An error from the display or from any slot rolls back the whole unit.
                        if (!results.IsError)
                        {
                            DbLogon.Commit(sqlCommand);
                        }
                        else
                        {
                            DbLogon.RollBack(sqlCommand);
                        }
                    }
                    catch (Exception saveException)
                    {
                        // An exception is logged, recorded in the results as a Save failure, and
                        // the transaction is rolled back; the exception is not rethrown.
                        LOG.Error(saveException, "Save Slots");
                        results.AddResult("Save", saveException);
                        DbLogon.RollBack(sqlCommand);
                    }
                }

            }
            return results;
        }

        /// <summary>
        /// Deletes the display record and then each slot in one transaction, and does not reach the
        /// slots if the display delete reports an error. The Delete validation runs unless skipped,
        /// but the display and slots are then deleted with their own validation on.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList results = new OperationResponseList(ModelOperation.Delete, false, this);

            if (!skipValidation)
            {
                IDataValidator validator = GetDataValidator();
                results.Validation = validator.Validate(ModelOperation.Delete);
            }
            
            if (!results.IsError)
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    DbLogon.BeginTransation(sqlCommand);

                    try
                    {
                        results.AddResults(Display.Delete(false));

                        if (!results.IsError)
                        {
                            // Iterates the same list as Slots, so slots that were never loaded are
                            // not deleted here.
                            foreach (Slots aSlot in _slots)
                            {
                                results.AddResults(aSlot.Delete(false));
                            }
                        }

                        if (!results.IsError)
                        {
                            DbLogon.Commit(sqlCommand);
                        }
                        else
                        {
                            DbLogon.RollBack(sqlCommand);
                        }
                    }
                    catch (Exception saveException)
                    {
                        // Exceptions are logged and recorded as a Delete failure, and the
                        // transaction is rolled back instead of rethrowing.
                        LOG.Error(saveException, "Delete Displays");
                        results.AddResult("Delete", saveException);
                        DbLogon.RollBack(sqlCommand);
                    }
                }

            }
            return results;
        }

        /// <summary>
        /// Reloads nothing and always reports success.
        /// </summary>
        public override bool Refresh()
        {
            return true;
        }

        /// <summary>
        /// Runs BASE_QUERY with the find object's filter and builds one Displays per row; each
        /// row's constructor also loads that display's slots. The find object keeps a reference to
        /// the command, which is disposed when this method returns. Exceptions reach the caller
        /// unchanged.
        /// </summary>
        public static List<Displays> List(DisplaysFind inDisplaysFind)
        {
            List<Displays> retval = new List<Displays>();          
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // The find object is given the command before BuildFilter, so the filter it
                    // builds goes onto this command.
                    inDisplaysFind.SqlCommand = sqlCommand;
                    inDisplaysFind.SqlCommand.CommandText = Displays.BASE_QUERY;
                    inDisplaysFind.BuildFilter(false);
                    // The command is dumped only after the filter has been built.
                    SqlHelper.DumpSqlCommand(inDisplaysFind.SqlCommand);
                    using (SqlDataReader rs = inDisplaysFind.SqlCommand.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            retval.Add(new Displays(rs));
                        }
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
            return retval;
        }

        /// <summary>
        /// Returns the list LoadSlots just set, or the existing Slots unchanged when SeqNum is 0.
        /// </summary>
        public List<Slots> GetSlotData()
        {
            LoadSlots();
            return Slots;
        }
    }
}
