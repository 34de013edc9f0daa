/*
 * Looks up user records from the session's USER entity list by email or UPN, reloading the list
 * whenever the session id changes. It also maps conversation requests from Office UC automation
 * onto this client: an instant-message request raises a NewMessage tray action, and an audio
 * request places a call through the telephony device.
 */
using System;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using UCClient;

namespace UCClientUI
{
    static class modOfficePresence
    {
        private static UCClient.Entities withEventsField_entUsers;

        /// <summary>
        /// The setter subscribes entUsers_Updated on each non-null value assigned.
        /// </summary>
        public static UCClient.Entities entUsers
        {
            get
            {
                return withEventsField_entUsers;
            }

            set
            {
                withEventsField_entUsers = value;
                if (withEventsField_entUsers != null)
                {
                    withEventsField_entUsers.Updated += entUsers_Updated;
                }
            }
        }

        /// <summary>
        /// Never returns null: a disconnected session, a missing list or no match all give an empty
        /// dbPacket. The domain rewrite runs case-insensitively on every occurrence, and before the
        /// session check.
        /// </summary>
        public static dbPacket GetUser(string sEmail)
        {
            // remove @Galnotec.local from any email as we need to search from external Galnotec.com too
            // this will still work on internal domains
            sEmail = Strings.Replace(sEmail, "@galnotec.local", "@galnotec.com", 1, -1, CompareMethod.Text);
            if (UCClientUi.gSession == null || UCClientUi.gSession.Connected == false)
                return new dbPacket();
            // The list is loaded on first use and again after a reconnect gives a new session id.
            if (entUsers == null || m_sessionId != UCClientUi.gSession.Id)
            {
                m_sessionId = UCClientUi.gSession.Id;
                entUsers = UCClientUi.gSession.dbGetEntities("USER", null, null, true);
            }

            if (entUsers == null)
                return new dbPacket();
            // Returns the first user whose Email or UPN matches, ignoring case.
            foreach (dbPacket dp in entUsers)
            {
                if (string.Compare(dp.get_Value("Email").ToString(), sEmail, true) == 0 | string.Compare(dp.get_Value("UPN").ToString(), sEmail, true) == 0)
                {
                    return dp;
                }
            }

            return new dbPacket();
        }
        private static string m_sessionId = "";

        private static void entUsers_Updated(string sEntityId, Entity _Entity, string sChanges)
        {
            int iLen = Strings.Len(Convert.ToString(_Entity.get_Value("Upn")));
        }


        /// <summary>
        /// Only instant-message and audio modes are handled. IM uses just the first participant URI
        /// as the destination. Audio copies each context type name with the context value at the
        /// same index, then dials the value stored under uiaConversationContextRemoteEndpointUri.
        /// </summary>
        public static void StartConversation(Microsoft.Office.Uc.AutomationModalities _conversationModes, string[] _participantUris, Microsoft.Office.Uc.AutomationModalitySettings[] _contextTypes, object[] _contextDatas)
        {
            var props = new dbPacket();
            switch (_conversationModes)
            {
                case Microsoft.Office.Uc.AutomationModalities.uiaConversationModeInstantMessage:
                    {
                        if (_participantUris.Length < 1)
                            return;
                        props.set_Value("Destination", null, _participantUris[0]);
                        UCClientUi.gTrayMenu3.RaiseAction("NewMessage", props);
                        break;
                    }

                case Microsoft.Office.Uc.AutomationModalities.uiaConversationModeAudio:
                    {
                        if (_contextDatas.Length < 1)
                            return;
                        // Indexes _contextDatas by _contextTypes, so the two arrays are expected
                        // to be parallel and of equal length.
                        for (int i = 0; i <= _contextTypes.Length - 1; i++)
                        {
                            props.set_Value(_contextTypes[i].ToString(), null, _contextDatas[i]);
                        }

                        ((UCClient.Interfaces.IDeviceTelephony)UCClientUi.gDevice).MakeCall(Convert.ToString(props.get_Value("uiaConversationContextRemoteEndpointUri")), "");
                        break;
                    }
            }
        }

        public static void DiagUc(string sText)
        {
        }
    }
}
