namespace IPPHONE4WINDOWS.Properties
{
    internal sealed partial class Settings
    {
        //индексы картинок в ilHistoryItems (HistoryForm)
        public enum EImageIndxes
        {
            /// <summary>
            /// These values are picture positions in ilHistoryItems, so reordering that list means
            /// changing these numbers.
            /// </summary>
            img_incoming_call_received = 0,
            img_outgoing_call_succeded = 1,
            img_incoming_call_missed = 2,
            img_outgoing_call_failed = 3,
            img_incoming_not_opened_sms = 4,
            img_outgoing_sms_sent = 5,
            img_outgoing_sms_failed = 6,
            /// <summary>
            /// Positions 7 to 10 have no name here.
            /// </summary>
            img_outgoing_sms_bunch_success = 11,
        }

        //тип события истории (поле function)
        public enum EEventTypes
        {
            ET_CALL = 1,
            ET_SMS = 2,
            ET_FAX = 3,
        }

        public enum EGroupResult
        {
            MAX_SMS_RECEIVER_SHOW = 1,  //при большем числе получателей исходящее SMS показывается как рассылка
        }
    }
}
