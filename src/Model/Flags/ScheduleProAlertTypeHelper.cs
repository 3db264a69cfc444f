/*
 * Converts between ScheduleProAlertType and separate boolean alert flags, either read from an
 * XBCOE record or passed in one by one. Both Get overloads apply the same precedence: RecordType
 * returns TrackingNote at once, and otherwise each later flag that is true overwrites the earlier
 * choice, so NewOrder outranks OrderVoided, which outranks the line flags. SetAlert goes the other
 * way by setting the one flag for a type, and ListContainsAll checks whether a list names every
 * alert type.
 */
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.Model.Flags
{
    public static class ScheduleProAlertTypeHelper
    {
        /// <summary>
        /// A null record throws on the first property read; a record with no flag set gives
        /// Unknown.
        /// </summary>
        public static ScheduleProAlertType Get(XBCOE inAlert)
        {
            ScheduleProAlertType alertType = ScheduleProAlertType.Unknown;

            // TrackingNote is returned before any other flag is read, so a record marked with
            // RecordType is never reported as a line or order alert.
            if (inAlert.RecordType == true)
            {
                alertType = ScheduleProAlertType.TrackingNote;
                return alertType;
            }

            // These checks are not else-if, so the last true flag wins. With LineAdded,
            // LineEditQty and OrderVoided all true, the result is OrderVoided; with only LineAdded
            // and LineDeleted true, it is LineDeleted.
            if (inAlert.LineAdded == true)
            {
                alertType = ScheduleProAlertType.LineAdded;
            }

            if (inAlert.LineDeleted == true)
            {
                alertType = ScheduleProAlertType.LineDeleted;
            }

            if (inAlert.LineEdit == true)
            {
                alertType = ScheduleProAlertType.LineEdited;
            }

            if (inAlert.LineEditQty == true)
            {
                alertType = ScheduleProAlertType.LineEditedQuantity;
            }

            if (inAlert.LineEditStatus == true)
            {
                alertType = ScheduleProAlertType.LineEditedStatus;
            }

            if (inAlert.OrderVoided == true)
            {
                alertType = ScheduleProAlertType.OrderVoided;
            }

            // NewOrder is checked last, so it takes priority over every flag except RecordType.
            if (inAlert.NewOrder == true)
            {
                alertType = ScheduleProAlertType.ToBeScheduled;
            }

            return alertType;
        }

        /// <summary>
        /// Applies the same order as the XBCOE overload to plain booleans, so the two overloads
        /// must be changed together to keep their results in agreement. For example, (false, true,
        /// false, false, false, false, false, true) gives ToBeScheduled.
        /// </summary>
        public static ScheduleProAlertType Get(bool inRecordType, bool inLineAdded, bool inLineDeleted,
                                                bool inLineEdit, bool inLineEditQty, bool inLineEditStatus,
                                                bool inOrderVoided, bool inNewOrder)
        {
            ScheduleProAlertType alertType = ScheduleProAlertType.Unknown;
            
            if (inRecordType == true)
            {
                alertType = ScheduleProAlertType.TrackingNote;
                return alertType;
            }

            if (inLineAdded == true)
            {
                alertType = ScheduleProAlertType.LineAdded;
            }

            if (inLineDeleted == true)
            {
                alertType = ScheduleProAlertType.LineDeleted;
            }

            if (inLineEdit == true)
            {
                alertType = ScheduleProAlertType.LineEdited;
            }

            if (inLineEditQty == true)
            {
                alertType = ScheduleProAlertType.LineEditedQuantity;
            }

            if (inLineEditStatus == true)
            {
                alertType = ScheduleProAlertType.LineEditedStatus;
            }

            if (inOrderVoided == true)
            {
                alertType = ScheduleProAlertType.OrderVoided;
            }

            if (inNewOrder == true)
            {
                alertType = ScheduleProAlertType.ToBeScheduled;
            }

            return alertType;
        }

        /// <summary>
        /// Sets only the flag matching inAlertType and clears none. Calling it with LineAdded and
        /// then OrderVoided leaves both set, and Get on that record then returns OrderVoided.
        /// </summary>
        public static void SetAlert(XBCOE inAlert, ScheduleProAlertType inAlertType)
        {
            switch (inAlertType)
            {
                case ScheduleProAlertType.LineAdded:
                    inAlert.LineAdded = true;
                    break;
                case ScheduleProAlertType.LineDeleted:
                    inAlert.LineDeleted = true;
                    break;
                case ScheduleProAlertType.LineEdited:
                    inAlert.LineEdit = true;
                    break;
                case ScheduleProAlertType.LineEditedQuantity:
                    inAlert.LineEditQty = true;
                    break;
                case ScheduleProAlertType.LineEditedStatus:
                    inAlert.LineEditStatus = true;
                    break;
                case ScheduleProAlertType.OrderVoided:
                    inAlert.OrderVoided = true;
                    break;
                case ScheduleProAlertType.ToBeScheduled:
                    inAlert.NewOrder = true;
                    break;
                case ScheduleProAlertType.TrackingNote:
                    inAlert.RecordType = true;
                    break;
                // Unknown and unlisted values change nothing on the record.
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns true only when the list holds each of the eight types tested in the switch at
        /// least once; order, duplicates and Unknown entries make no difference.
        /// </summary>
        public static bool ListContainsAll(List<ScheduleProAlertType> inList)
        {
            bool reVal = false;

            bool t_LineAdded = false;
            bool t_LineDeleted = false;
            bool t_LineEdited = false; ;
            bool t_LineEditedQuantity = false; ;
            bool t_LineEditedStatus = false; ;
            bool t_OrderVoided = false;
            bool t_ToBeScheduled = false; ;
            bool t_TrackingNote = false; ;

            // A null or empty list returns false without entering the loop.
            if (inList != null)
            {
                if (inList.Count > 0)
                {
                    foreach (ScheduleProAlertType at in inList)
                    {
                        switch (at)
                        {
                            case ScheduleProAlertType.LineAdded:
                                t_LineAdded = true;
                                break;
                            case ScheduleProAlertType.LineDeleted:
                                t_LineDeleted = true;
                                break;
                            case ScheduleProAlertType.LineEdited:
                                t_LineEdited = true;
                                break;
                            case ScheduleProAlertType.LineEditedQuantity:
                                t_LineEditedQuantity = true;
                                break;
                            case ScheduleProAlertType.LineEditedStatus:
                                t_LineEditedStatus = true;
                                break;
                            case ScheduleProAlertType.OrderVoided:
                                t_OrderVoided = true;
                                break;
                            case ScheduleProAlertType.ToBeScheduled:
                                t_ToBeScheduled = true;
                                break;
                            case ScheduleProAlertType.TrackingNote:
                                t_TrackingNote = true;
                                break;
                            default:
                                break;
                        }
                    }

                    // Seven of the eight types present still gives false; for example, a list with
                    // everything except TrackingNote returns false.
                    if (t_LineAdded == true && t_LineDeleted == true && t_LineEdited == true && t_LineEditedQuantity == true
                        && t_LineEditedStatus == true && t_OrderVoided == true && t_ToBeScheduled == true && t_TrackingNote == true)
                    {
                        reVal = true;
                    }
                }
            }

            return reVal;
        }


    }
}
