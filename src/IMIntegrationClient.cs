/*
 * Provides the COM objects that an Office unified-communications host talks to: MyIMClient always
 * reports a signed-in state, takes its URI from the current directory user's UPN, and hands out
 * one fixed self object and one fixed contact manager. MyIMAutomation passes conversation requests
 * on to modOfficePresence. Most other host-facing members throw NotImplementedException, so a host
 * that calls them gets an exception rather than a default value.
 */
using System;
using Microsoft.Office.Uc;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using My = UCClientUI.My;
using Microsoft.VisualBasic;

namespace UCClientUI
{
    /// <summary>
    /// The ComSourceInterfaces attribute lets COM hosts connect to this class through the two
    /// client event interfaces, even though no events are raised here.
    /// </summary>
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(_ILyncClientEvents), typeof(_IClientEvents))]
    public class MyIMClient : ILyncClient, IClient
    {

        /// <summary>
        /// Both helpers are created once per client, so repeated calls to Self and ContactManager
        /// return the same instances.
        /// </summary>
        MyIMClientSelf m_ImSelf = new MyIMClientSelf();
        MyIMContactMgr m_ImContactMgr = new MyIMContactMgr();

        public ClientState State
        {
            get
            {
                modOfficePresence.DiagUc("IMClient.GetState");
                // Returns signed-in without checking any connection, so the host always treats
                // this provider as online.
                return ClientState.ucClientStateSignedIn;
            }
        }




    #region ILyncClient Members

    public string Uri
    {
      get
      {
        modOfficePresence.DiagUc("IMClient.Uri");
                // gADUser is created here if it is still null, so get_Value always has an object
                // to read; a freshly created packet is then used for every later call.
                if (UCClientUi.gADUser == null)
                {
                    UCClientUi.gADUser = new UCClient.dbPacket();
                }
                // The second argument is passed to get_Value as a fallback alongside the UPN key.
                return Convert.ToString(UCClientUi.gADUser.get_Value("UPN", "unknown@unknown"));
      }
    }

    public ConferenceScheduler ConferenceScheduler
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    public ContactManager ContactManager
    {
      get {
                return m_ImContactMgr;
            }
    }

    public ConversationManager ConversationManager
    {
            get
            {
                modOfficePresence.DiagUc("#IMClient.ConversationManager");
                // Logs before throwing, so the diagnostic trace records that the host asked for a
                // conversation manager.
                throw new NotImplementedException();
            }
    }

    public ClientType Type
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    public LyncClientCapabilityTypes Capabilities
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    public ApplicationRegistration CreateApplicationRegistration(string _appGuid, string _appName)
    {
      throw new NotImplementedException();
    }

    public DelegatorClient[] DelegatorClients
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    public DeviceManager DeviceManager
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    /// <summary>
    /// Initialize, SignIn, SignOut and Shutdown all throw, so the host cannot drive this client's
    /// lifecycle; State is what reports it as signed in.
    /// </summary>
    public AsynchronousOperation Initialize(string _clientName, string _version = "0", string _clientShortName = "0",
      string _clientNameAbbreviation = "0", string _clientLongName = "0",
      SupportedFeatures _supportedFeatures = SupportedFeatures.ucAllFeatures,
      object _CommunicatorClientCallback = null, object _state = null)
    {
      throw new NotImplementedException();
    }

    public bool InSuppressedMode
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    public AsynchronousOperation Shutdown(object _CommunicatorClientCallback = null, object _state = null)
    {
      throw new NotImplementedException();
    }

    public AsynchronousOperation SignIn(string _userUri = "0", string _domainAndUsername = "0", string _password = "0",
      object _CommunicatorClientCallback = null, object _state = null)
    {
      throw new NotImplementedException();
    }

    public SignInConfiguration SignInConfiguration
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    public AsynchronousOperation SignOut(object _CommunicatorClientCallback = null, object _state = null)
    {
      throw new NotImplementedException();
    }

    public Utilities Utilities
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    public Self Self
    {
      get
      {
        modOfficePresence.DiagUc("IMClient.GetSelf");
        return m_ImSelf;
      }
    }

    #endregion
  }

    /// <summary>
    /// Event payload whose ChangedContactInformation property hands back a new one-element array on
    /// each read.
    /// </summary>
    internal class MyContactInformationChangedEventData : ContactInformationChangedEventData,
        IContactInformationChangedEventData
    {
        #region IContactInformationChangedEventData Members

        public ContactInformationType[] ChangedContactInformation
        {
            get
            {
                // The single element holds the enum's default value, because the array is never
                // filled.
                return new ContactInformationType[1];
            }
        }

        #endregion
    }


    





        /// <summary>
        /// With ClassInterfaceType.None, COM callers see only the IAutomation interface and not a
        /// generated class interface.
        /// </summary>
        [ComVisible(true)]
        [ClassInterface(ClassInterfaceType.None)]
        public class MyIMAutomation : IAutomation
        {

            
            public ConversationWindow StartConversation(AutomationModalities _conversationModes, string[] _participantUris, AutomationModalitySettings[] _contextTypes, object[] _contextDatas)
            {
                // Reads _participantUris[0], so the array must hold at least one URI, or the call
                // throws before anything is logged or forwarded.
                modOfficePresence.DiagUc("StartConv: " + _participantUris[0] + " " + _conversationModes.ToString());
                string sContext = "";
                foreach (var context in _contextTypes)
                {
                    // Each context type is prefixed with ", ". For example, types A and B build ",
                    // A, B".
                    sContext = sContext + ", " + context.ToString();
                }
                // Strings.Mid starting at position 3 drops the leading ", ", so ", A, B" becomes
                // "A, B"; with no context types the result is empty.
                modOfficePresence.DiagUc("StartConv2: " + Strings.Mid(sContext, 3));

                modOfficePresence.StartConversation(_conversationModes, _participantUris, _contextTypes, _contextDatas);

                // No window object is returned, so callers get null even after the request has
                // been forwarded.
                return null;
            }

            public ConversationWindow GetConversationWindow(Conversation _conversation)
            {
                throw new NotImplementedException();
            }

            public ConversationWindow JoinConference(string _conferenceUrl)
            {
                throw new NotImplementedException();
            }

            public void LaunchAddContactWizard(string _contactEmail = "0")
            {
                throw new NotImplementedException();
            }

            public AsynchronousOperation StartConversationEx(AutomationModalities _conversationModes, string[] _participantUris,
                AutomationModalitySettings[] _contextTypes, object[] _contextDatas, object _callback = null,
                object _state = null)
            {
                throw new NotImplementedException();
            }

            public AsynchronousOperation JoinConferenceEx(string _conferenceUrl, long _parentHWND = 0,
                object _callback = null, object _state = null)
            {
                throw new NotImplementedException();
            }

            /// <summary>
            /// Overload that takes the parent window handle as int, alongside the long version
            /// above.
            /// </summary>
            public AsynchronousOperation JoinConferenceEx(string _conferenceUrl, int _parentHWND = 0,
                [IUnknownConstant] object _callback = null, object _state = null)
            {
                throw new NotImplementedException();
            }
        }

    }
