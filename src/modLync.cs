/*
 * Keeps one connected Lync client and the signed-in user's contact, and rewires their event
 * handlers whenever either is replaced. It mirrors phone-call events into Lync in two ways. Call
 * packets become instant-message conversations, keyed by connection id in lyncConns, and when such
 * a conversation terminates a hangup action goes back to the tray menu. Phone states become
 * published presence: the user's availability and activity are saved when a call starts and
 * restored when it ends. A DND flag is layered on top of that. A background dial helper looks up a
 * contact's phone endpoints and shows them in the dial form.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;


using Microsoft.Lync.Model;
using Microsoft.VisualBasic;
using Microsoft.Lync.Model.Extensibility;
using Microsoft.Lync.Model.Conversation;

namespace UCClientUI
{
    //modLync: module to interface with the Microsoft Lync Client
    public static class modLync
    {
        /// <summary>
        /// Conversations created by SetLyncCall, keyed by the packet's connection id. It is created
        /// lazily on the first SetLyncCall, so Conversation_StateChanged relies on a SetLyncCall
        /// having run first.
        /// </summary>
        public static Dictionary<string, Conversation> lyncConns;
        private static object mrLyncSync = new object();

        /// <summary>
        /// Holds the last state, DND, note and location joined with "#", so SetLyncState can drop a
        /// call that repeats the one just before it.
        /// </summary>
        private static string static_SetLyncState_sLastState = "";
        /// <summary>
        /// Serialises the presence calculation in SetLyncStateAsync, because several thread-pool
        /// items can run at once and share the saved-state fields.
        /// </summary>
        private static object mrLync = new object();


        /// <summary>
        /// The setter unsubscribes the old client's StateChanged and ClientDisconnected before
        /// storing the new value, and subscribes only when the new value is non-null. Reassigning
        /// the client therefore never leaves duplicate handlers behind.
        /// </summary>
        private static LyncClient m_LyncClient
        {
            get
            {
                return withEventsField_m_LyncClient;
            }

            set
            {
                if (withEventsField_m_LyncClient != null)
                {
                    withEventsField_m_LyncClient.StateChanged -= m_LyncClient_StateChanged;
                    withEventsField_m_LyncClient.ClientDisconnected -= m_LyncClient_ClientDisconnected;
                }

                withEventsField_m_LyncClient = value;
                if (withEventsField_m_LyncClient != null)
                {
                    withEventsField_m_LyncClient.StateChanged += m_LyncClient_StateChanged;
                    withEventsField_m_LyncClient.ClientDisconnected += m_LyncClient_ClientDisconnected;
                }
            }
        }

        private static LyncClient withEventsField_m_LyncClient = null;

        /// <summary>
        /// Returns the cached client only while it is signed in; otherwise it fetches the client
        /// again and hooks the self contact. On any exception it logs, reports through
        /// Common.DealError and returns null, so callers must check for null.
        /// </summary>
        public static LyncClient GetLyncClient()
        {
            try
            {
                if (m_LyncClient != null && m_LyncClient.State == ClientState.SignedIn)
                    return m_LyncClient;

                // Assigning through the property moves the event handlers from the old client
                // object to the new one.
                m_LyncClient = LyncClient.GetClient();

                if (m_LyncClient != null)
                {
                    // Setting the contact property attaches the presence handlers that keep
                    // bLyncInactive current.
                    m_LyncContact = m_LyncClient.Self.Contact;
                }

                return m_LyncClient;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                Common.DealError("Exception in  GetLyncClient");
                return null;
            }
        }

        private static void m_LyncClient_StateChanged(object sender, ClientStateChangedEventArgs e)
        {
            Console.WriteLine("NewLyncState: " + e.NewState.ToString());
        }

        /// <summary>
        /// Clearing the cache detaches the client's handlers and forces the next GetLyncClient to
        /// fetch the client again.
        /// </summary>
        private static void m_LyncClient_ClientDisconnected(object sender, EventArgs e)
        {
            m_LyncClient = null;
        }


        private static bool bLyncInactive = false;
        /// <summary>
        /// Same detach-then-attach pattern as m_LyncClient, for ContactInformationChanged and
        /// SettingChanged on the user's own contact.
        /// </summary>
        private static Microsoft.Lync.Model.Contact m_LyncContact
        {
            get
            {
                return withEventsField_m_LyncContact;
            }

            set
            {
                if (withEventsField_m_LyncContact != null)
                {
                    withEventsField_m_LyncContact.ContactInformationChanged -= m_LyncContact_ContactInformationChanged;
                    withEventsField_m_LyncContact.SettingChanged -= m_LyncContact_SettingChanged;
                }

                withEventsField_m_LyncContact = value;
                if (withEventsField_m_LyncContact != null)
                {
                    withEventsField_m_LyncContact.ContactInformationChanged += m_LyncContact_ContactInformationChanged;
                    withEventsField_m_LyncContact.SettingChanged += m_LyncContact_SettingChanged;
                }
            }
        }

        private static Microsoft.Lync.Model.Contact withEventsField_m_LyncContact = null;

        /// <summary>
        /// Derives bLyncInactive from the numeric availability, read as a string; the idle variants
        /// set it to true. It is ignored unless the client is signed in. SetLyncStateAsync reads
        /// the flag to decide whether an Away availability counts as Free.
        /// </summary>
        private static void m_LyncContact_ContactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
            if (m_LyncClient == null || m_LyncClient.State != ClientState.SignedIn)
                return;

            switch (m_LyncContact.GetContactInformation(ContactInformationType.Availability).ToString())
            {
                case "3500": // Free
                    {
                        bLyncInactive = false;
                        break;
                    }

                case "5000": // FreeIdle
                    {
                        bLyncInactive = true;
                        break;
                    }

                case "6500": // Busy
                    {
                        // While the activity is on-the-phone, Busy leaves the flag as it was, so a
                        // call-driven Busy does not clear an idle state.
                        if (m_LyncContact.GetContactInformation(ContactInformationType.Activity).ToString().ToUpper() != "ON-THE-PHONE")
                            bLyncInactive = false;
                        break;
                    }

                case "7500": // BusyIdle
                    {
                        bLyncInactive = true;
                        break;
                    }

                case "9500": // DoNotDisturb
                    {
                        bLyncInactive = false;
                        break;
                    }

                case "12500": // TemporarilyAway
                    {
                        bLyncInactive = false;
                        break;
                    }

                // Away keeps whatever value the flag already had.
                case "15500": // Away
                    {
                        break;
                    }

                default:
                    {
                        bLyncInactive = false;
                        break;
                    }
            }
        }

        private static void m_LyncContact_SettingChanged(object sender, ContactSettingChangedEventArgs e)
        {
            Console.WriteLine(e.Setting.ToString() + "=" + e.Value.ToString());
        }

        /// <summary>
        /// Only Terminated is handled. The sender is mapped back to its connection id by position,
        /// and a Hangup action is raised for that id.
        /// </summary>
        private static void Conversation_StateChanged(object sender, ConversationStateChangedEventArgs e)
        {
            if (e == null || e.NewState != ConversationState.Terminated)
                return;
            int iPos = 0;
            // Counts the values before the sender. If the sender is not in the dictionary, iPos
            // ends equal to the count and the key loop below raises nothing.
            foreach (Conversation cv in lyncConns.Values)
            {
                if (cv == sender)
                {
                    break;
                }

                iPos += 1;
            }

            // Dictionary Keys and Values enumerate in matching order, so the key at the same
            // position belongs to the terminated conversation.
            foreach (string str in lyncConns.Keys)
            {
                if (iPos == 0)
                {
                    if (UCClientUi.gTrayMenu3 != null)
                        UCClientUi.gTrayMenu3.RaiseAction("Hangup(ConnectionId=" + str);
                    break;
                }

                iPos -= 1;
            }
        }

        /// <summary>
        /// Works only when UpdateLync2 is on and Lync automation is available. CONNECTIONUPDATE
        /// starts or extends a conversation with the remote number. CONNECTIONREMOVE ends the
        /// conversation stored for the connection. Other events do nothing.
        /// </summary>
        public static void SetLyncCall(UCClient.dbPacket xConn)
        {
            if (UCClientUi.UpdateLync2 == false)
                return;


            Automation oAutomation = null;
            try
            {
                oAutomation = LyncClient.GetAutomation();
            }
            catch (Exception ex)
            {
            }

            if (oAutomation == null)
                return;
            // The remote party is the called number, or the caller's number when Direction is "I"
            // (incoming).
            string sDial = Convert.ToString(xConn.get_Value(@"Call\CalledContact\Tel"));
            if (xConn.get_Value("Call\\Direction").ToString() == "I")
                sDial = Convert.ToString(xConn.get_Value(@"Call\CallerContact\Tel"));
            Conversation await;
            if (lyncConns == null)
                lyncConns = new Dictionary<string, Conversation>();
            // await stays null when this connection has no conversation yet.
            lyncConns.TryGetValue(xConn.Id, out await);
            switch (Strings.UCase(xConn.get_Value("Event").ToString()))
            {
                case "CONNECTIONUPDATE":
                    {
                        if (await == null)
                        {
                            // An empty number is replaced by "0" so the conversation can still be
                            // started; that participant is removed just below.
                            List<string> pars = new List<string>
                            {
                                Convert.ToString((Strings.Len(sDial) == 0 ? "0" : sDial))
                            };
                            var dics = new Dictionary<AutomationModalitySettings, object>
                            {
                                {
                                    AutomationModalitySettings.Subject,
                                    UCClientUi.QT("Call")
                                }
                            };
                            // Begin and End are called back to back, so the conversation is
                            // started synchronously on the caller's thread.
                            await = oAutomation.EndStartConversation(oAutomation.BeginStartConversation(AutomationModalities.InstantMessage, pars, dics, null, xConn.Id)).Conversation;
                            if (await == null)
                                return;
                            lyncConns.Add(xConn.Id, await);

                            await.StateChanged += Conversation_StateChanged;
                            // The placeholder from an empty number is taken to be the second
                            // participant; it is removed and nothing more is added.
                            if (Strings.Len(sDial) == 0 && (await.Participants.Count >= 2))
                            {
                                await.RemoveParticipant(await.Participants[1]);
                                return;
                            }
                        }

                        // A participant whose URI already contains "tel:<number>;"
                        // (case-insensitive) means the number is present, so no duplicate is
                        // added.
                        foreach (Participant pe in await.Participants)
                        {
                            if (Strings.InStr(pe.Contact.Uri, "tel:" + sDial + ";", CompareMethod.Text) > 0)
                                return;
                        }

                        var oClient = GetLyncClient();
                        if (oClient == null)
                            return;
                        // Adds the number as a tel: URI contact.
                        var oContact = oClient.ContactManager.GetContactByUri("tel:" + sDial);
                        await.AddParticipant(oContact);
                        break;
                    }

                case "CONNECTIONREMOVE":
                    {
                        {
                            // Ending the conversation does not remove it from lyncConns here.
                            if (await != null)
                                await.End();
                            break;
                        }
                    }
            }
        }

        /// <summary>
        /// Skips the update when Lync updating is off or the four values equal the previous call.
        /// For example, ("OFFHOOK","1","x","") joins to "OFFHOOK#1#x#" and a second identical call
        /// is dropped. Otherwise the work runs on the thread pool.
        /// </summary>
        public static void SetLyncState(string sState, string sDnd, string sNote, string sLocation)
        {
            if (UCClientUi.UpdateLync == false)
                return;
            if (static_SetLyncState_sLastState == sState + "#" + sDnd + "#" + sNote + "#" + sLocation)
                return;
            {
                static_SetLyncState_sLastState = sState + "#" + sDnd + "#" + sNote + "#" + sLocation;
                ThreadPool.QueueUserWorkItem(SetLyncStateAsync, new string[] { sState, sDnd, sNote, sLocation });
            }
        }

        /// <summary>
        /// Availability and activity saved before a call or DND changed them, restored at ONHOOK; 0
        /// means nothing is saved.
        /// </summary>
        private static int static_SetLyncStateAsync_iLastLyncState = 0;
        private static string static_SetLyncStateAsync_sLastLyncActivity = "";
        /// <summary>
        /// True when this module itself set DoNotDisturb, as opposed to a DND the user chose in
        /// Lync.
        /// </summary>
        private static bool bMyDnd = false;
        /// <summary>
        /// Expects a four-element string array from SetLyncState. It computes the availability and
        /// activity to publish under the lock, then publishes them outside it only if the client is
        /// signed in. State values other than ONHOOK, RINGING, HELD or OFFHOOK leave both at zero
        /// or empty.
        /// </summary>
        public static void SetLyncStateAsync(object state)
        {
            var fullstate = state as string[];
            string sLync = fullstate[0];
            string sDnd = fullstate[1];
            string sNote = fullstate[2];
            string sLocation = fullstate[3];
            var oClient = default(LyncClient);
            try
            {
                oClient = modLync.GetLyncClient();
            }
            catch (Exception ex)
            {
            }

            if (oClient == null)
                return;
            int iActivity = 0;
            string sActivity = "";

            var props = new Dictionary<PublishableContactInformationType, object>();
            if (oClient.Self.Contact == null)
                return;
            lock (mrLync)
            {
                switch (sLync)
                {
                    case "ONHOOK":
                        {
                            // After a call (activity on-the-phone) or a DoNotDisturb, the saved
                            // values are restored, but only if something was saved.
                            if (Convert.ToString(oClient.Self.Contact.GetContactInformation(ContactInformationType.Activity)) == "on-the-phone")
                            {
                                if (static_SetLyncStateAsync_iLastLyncState != 0)
                                {
                                    iActivity = static_SetLyncStateAsync_iLastLyncState;
                                    sActivity = static_SetLyncStateAsync_sLastLyncActivity;
                                }
                            }
                            else if (Convert.ToString(oClient.Self.Contact.GetContactInformation(ContactInformationType.Activity)) == "DoNotDisturb" && static_SetLyncStateAsync_iLastLyncState != 0)
                            {
                                iActivity = static_SetLyncStateAsync_iLastLyncState;
                                sActivity = static_SetLyncStateAsync_sLastLyncActivity;
                            }

                            // invalidate
                            if (iActivity == (int)ContactAvailability.DoNotDisturb && bMyDnd)
                            {
                                iActivity = (int)ContactAvailability.Free;
                            }

                            // A saved on-the-phone activity is turned into Available so that
                            // hanging up never republishes a call state.
                            if (sActivity == "on-the-phone")
                            {
                                sActivity = "Available";
                            }

                            break;
                        }

                    case "RINGING":
                    case "HELD":
                    case "OFFHOOK":
                        {
                            // Just do this once
                            if (Convert.ToString(oClient.Self.Contact.GetContactInformation(ContactInformationType.Activity)) != "on-the-phone")
                            {
                                // Runs only on the first call event, because later ones already
                                // see on-the-phone, so the pre-call state is not overwritten.
                                // FreeIdle, and Away while inactive, are saved as Free/Available.
                                static_SetLyncStateAsync_iLastLyncState = Common.ConvertToInt32(oClient.Self.Contact.GetContactInformation(ContactInformationType.Availability));
                                static_SetLyncStateAsync_sLastLyncActivity = oClient.Self.Contact.GetContactInformation(ContactInformationType.Activity).ToString();
                                // if idle then just use free
                                if (static_SetLyncStateAsync_iLastLyncState == (int)ContactAvailability.FreeIdle)
                                {
                                    static_SetLyncStateAsync_iLastLyncState = (int)ContactAvailability.Free;
                                    static_SetLyncStateAsync_sLastLyncActivity = "Available";
                                }
                                else if (bLyncInactive && static_SetLyncStateAsync_iLastLyncState == (int)ContactAvailability.Away)
                                {
                                    static_SetLyncStateAsync_iLastLyncState = (int)ContactAvailability.Free;
                                    static_SetLyncStateAsync_sLastLyncActivity = "Available";
                                }
                            }

                            // An active call publishes Busy, unless the saved state was
                            // DoNotDisturb, which is kept.
                            iActivity = static_SetLyncStateAsync_iLastLyncState == (int)ContactAvailability.DoNotDisturb ? (int)ContactAvailability.DoNotDisturb : (int)ContactAvailability.Busy;
                            sActivity = "on-the-phone";
                            break;
                        }
                }

                // With DND requested, ONHOOK first snapshots the current presence as the state to
                // restore.
                if (Common.IsTrue(sDnd))
                {
                    if (sLync == "ONHOOK")
                    {
                        static_SetLyncStateAsync_iLastLyncState = Common.ConvertToInt32(oClient.Self.Contact.GetContactInformation(ContactInformationType.Availability));
                        static_SetLyncStateAsync_sLastLyncActivity = Convert.ToString(oClient.Self.Contact.GetContactInformation(ContactInformationType.Activity));
                    }

                    // When this module's DND is already in force and the phone is on hook, the
                    // restored availability is left as computed instead of forcing DND again.
                    if (!bMyDnd || sLync != "ONHOOK")
                    {
                        iActivity = (int)ContactAvailability.DoNotDisturb;
                    }

                    // The flag is only claimed when the saved state was not already the user's own
                    // DoNotDisturb.
                    if (static_SetLyncStateAsync_iLastLyncState != (int)ContactAvailability.DoNotDisturb)
                    {
                        bMyDnd = true;
                    }
                }
                else if (sLync == "ONHOOK" && bMyDnd)
                {
                    // DND turned off after this module set it: publish Free, then re-save the
                    // current presence.
                    bMyDnd = false;
                    iActivity = (int)ContactAvailability.Free;
                    // put back the saved value
                    static_SetLyncStateAsync_iLastLyncState = Common.ConvertToInt32(oClient.Self.Contact.GetContactInformation(ContactInformationType.Availability));
                    static_SetLyncStateAsync_sLastLyncActivity = Convert.ToString(oClient.Self.Contact.GetContactInformation(ContactInformationType.Activity));
                }

                // While idle or away, availability is also published on its own, ahead of the
                // combined publish below.
                if (bLyncInactive)
                {
                    {
                        var withBlock = new Dictionary<PublishableContactInformationType, object>();
                        withBlock.Add(PublishableContactInformationType.Availability, iActivity);
                        oClient.Self.BeginPublishContactInformation(withBlock, null, null);
                    }
                }

                // A zero availability or an empty activity is left out, so those fields stay
                // unchanged; a non-null note is always sent, even when empty.
                if (iActivity > 0)
                {
                    props.Add(PublishableContactInformationType.Availability, iActivity);
                }

                if (Strings.Len(sActivity) > 0)
                {
                    props.Add(PublishableContactInformationType.ActivityId, sActivity);
                }

                if (sNote != null)
                {
                    props.Add(PublishableContactInformationType.PersonalNote, sNote);
                }
            }


            if (oClient.State == ClientState.SignedIn)
            {
                oClient.Self.BeginPublishContactInformation(props, null, null);
            }

            oClient = null;
        }

        /// <summary>
        /// Runs on a background thread with a contact URI as its state. It shows a loading entry in
        /// the dial form, then replaces it with the contact's phone numbers or an error message.
        /// After 10 seconds it sends -1, -1 and null to the form. All form updates go through
        /// BeginInvoke.
        /// </summary>
        public static void LyncDial_Async(object state)
        {
            string sNumber = Convert.ToString(state);
            if (Strings.Len(sNumber) == 0)
                return;
            string sResults = UCClientUi.QT("Loading") + "...";

            UCClientUi.gfrmDial.BeginInvoke(
            new modDialing.Delegate_DialFromArray(modDialing.DialFromArray),
            new object[] { Cursor.Position.X, Cursor.Position.Y, sResults.Split(';') });
            try
            {
                var oClient = modLync.GetLyncClient();
                if (oClient == null)
                    return;
                var oCM = oClient.ContactManager;
                var oContact = oCM.GetContactByUri(sNumber);
                Microsoft.Lync.Model.Group.Group oTempGroup = null;
                {
                    // A contact in no custom group is briefly added to the first non-Nearby group.
                    // The method then waits 2.5 seconds before the endpoints are read, and removes
                    // the contact from that group afterwards.
                    bool withBlock = oContact.CustomGroups == null;
                    if (withBlock)
                    {
                        foreach (Microsoft.Lync.Model.Group.Group oG in oCM.Groups)
                        {
                            if (oG.Type != Microsoft.Lync.Model.Group.GroupType.NearbyGroup)
                            {
                                oTempGroup = oG;
                                break;
                            }
                        }

                        if (oTempGroup != null)
                        {
                            oTempGroup.EndAddContact(oTempGroup.BeginAddContact(oContact, null, null));
                        }

                        Thread.Sleep(2500);
                    }
                }

                // The endpoint list is read once the contact is in a group; the removal from the
                // group below is started asynchronously and not awaited.
                var cs = (List<object>)oContact.GetContactInformation(ContactInformationType.ContactEndpoints);
                if (oTempGroup != null)
                {
                    oTempGroup.BeginRemoveContact(oContact, null, null);
                }

                sResults = "";
                foreach (ContactEndpoint c in cs.ToArray())
                {
                    // Keeps only tel: URIs (case-insensitive) whose endpoint type is not above
                    // OtherPhone.
                    if (!(Strings.UCase(Strings.Left(c.Uri, 4)) != "TEL:" | c.Type > ContactEndpointType.OtherPhone))
                    {
                        // Choose is one-based, so type value 0 gives Work, 1 Mobile, 2 Home and 3
                        // Phone. The number runs from after "tel:" to the first ";":
                        // "tel:+123;ext=4" gives "+123", and "tel:555" gives "555" because a ";"
                        // is appended before the search.
                        sResults += ";" + UCClientUi.QT(Convert.ToString( Interaction.Choose((double)c.Type + 1d,
                              "Work",
                              "Mobile",
                              "Home",
                              "Phone")
                          ) )+ ": " + Strings.Mid(c.Uri, 5, Strings.InStr(c.Uri + ";", ";", Microsoft.VisualBasic.CompareMethod.Binary) - 5);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure replaces the list with the exception message, which is shown in the
                // form instead.
                sResults = ex.Message;
            }

            UCClientUi.gfrmDial.BeginInvoke(
            new modDialing.Delegate_DialFromArray(modDialing.DialFromArray),
            new object[] { Cursor.Position.X, Cursor.Position.Y, sResults.Split(';') });
            // Results stay visible for 10 seconds before the final update with -1 and null is
            // sent.
            Thread.Sleep(10000);
            UCClientUi.gfrmDial.BeginInvoke(
            new modDialing.Delegate_DialFromArray(modDialing.DialFromArray),
            new object[] { -1, -1, null });
        }

    }
}
