// Stand-in for Microsoft.Office.Uc.dll, the interop assembly through which Office talks to the
// default IM application (the program is the IM provider; Office is the caller). It declares only
// the interfaces, enums and delegates that src/ implements or calls (OfficeIntegration.cs,
// IMIntegrationClient.cs, MyIMContactMgr.cs, MyIMContact.cs, MyIMClientSelf.cs,
// MyIMClientContactSubscription.cs, MyAsynchronousOperation.cs,
// IMClientContactInformationDictionary.cs, modOfficePresence.cs), written from those callers.
// As in a COM interop assembly, a class-like name (Contact, ContactManager, Self, ...) is an
// interface that joins the I-interface and its event interface; src/ classes implement both.
// Enum values are plain sequence numbers: nothing here reaches a real Office.
using System;
using System.Runtime.CompilerServices;

namespace Microsoft.Office.Uc
{
    // ---- provider entry object (OfficeIntegration) ----

    public interface IUCOfficeIntegration
    {
        string GetAuthenticationInfo(string _version);
        object GetInterface(string _version, OIInterface _interface);
        OIFeature GetSupportedFeatures(string _version);
    }

    public interface _IUCOfficeIntegrationEvents { }

    public enum OIInterface
    {
        oiInterfaceILyncClient = 1,
        oiInterfaceIAutomation = 2
    }

    [Flags]
    public enum OIFeature { }

    // ---- client (MyIMClient) ----

    public interface IClient
    {
        ClientState State { get; }
    }

    public interface ILyncClient : IClient
    {
        string Uri { get; }
        ConferenceScheduler ConferenceScheduler { get; }
        ContactManager ContactManager { get; }
        ConversationManager ConversationManager { get; }
        ClientType Type { get; }
        LyncClientCapabilityTypes Capabilities { get; }
        ApplicationRegistration CreateApplicationRegistration(string _appGuid, string _appName);
        DelegatorClient[] DelegatorClients { get; }
        DeviceManager DeviceManager { get; }
        AsynchronousOperation Initialize(string _clientName, string _version = "0", string _clientShortName = "0",
            string _clientNameAbbreviation = "0", string _clientLongName = "0",
            SupportedFeatures _supportedFeatures = SupportedFeatures.ucAllFeatures,
            object _CommunicatorClientCallback = null, object _state = null);
        bool InSuppressedMode { get; }
        AsynchronousOperation Shutdown(object _CommunicatorClientCallback = null, object _state = null);
        AsynchronousOperation SignIn(string _userUri = "0", string _domainAndUsername = "0", string _password = "0",
            object _CommunicatorClientCallback = null, object _state = null);
        SignInConfiguration SignInConfiguration { get; }
        AsynchronousOperation SignOut(object _CommunicatorClientCallback = null, object _state = null);
        Utilities Utilities { get; }
        Self Self { get; }
    }

    public interface _ILyncClientEvents { }
    public interface _IClientEvents { }

    public enum ClientState
    {
        ucClientStateSignedIn = 1
    }

    [Flags]
    public enum SupportedFeatures
    {
        ucAllFeatures = -1
    }

    public enum ClientType { }
    [Flags]
    public enum LyncClientCapabilityTypes { }

    public interface ConferenceScheduler { }
    public interface ConversationManager { }
    public interface ApplicationRegistration { }
    public interface DelegatorClient { }
    public interface DeviceManager { }
    public interface SignInConfiguration { }
    public interface Utilities { }

    // ---- automation (MyIMAutomation, modOfficePresence.StartConversation) ----

    public interface IAutomation
    {
        ConversationWindow StartConversation(AutomationModalities _conversationModes, string[] _participantUris,
            AutomationModalitySettings[] _contextTypes, object[] _contextDatas);
        ConversationWindow GetConversationWindow(Conversation _conversation);
        ConversationWindow JoinConference(string _conferenceUrl);
        void LaunchAddContactWizard(string _contactEmail = "0");
        AsynchronousOperation StartConversationEx(AutomationModalities _conversationModes, string[] _participantUris,
            AutomationModalitySettings[] _contextTypes, object[] _contextDatas, object _callback = null,
            object _state = null);
        AsynchronousOperation JoinConferenceEx(string _conferenceUrl, int _parentHWND = 0,
            [IUnknownConstant] object _callback = null, object _state = null);
    }

    [Flags]
    public enum AutomationModalities
    {
        uiaConversationModeInstantMessage = 1,
        uiaConversationModeAudio = 2
    }

    // The member name itself is used: its ToString() is a dbPacket key (modOfficePresence.cs).
    public enum AutomationModalitySettings
    {
        uiaConversationContextRemoteEndpointUri = 1
    }

    public interface ConversationWindow { }
    public interface Conversation { }

    // ---- self (MyIMClientSelf) ----

    public interface ISelf { }

    public interface _ISelfEvents_Event
    {
        event _ISelfEvents_OnPhonesChangedEventHandler OnPhonesChanged;
        event _ISelfEvents_OnResiliencyModeChangedEventHandler OnResiliencyModeChanged;
    }

    public interface Self : ISelf, _ISelfEvents_Event { }
    public interface _ISelfEvents { }

    public delegate void _ISelfEvents_OnPhonesChangedEventHandler(Self _eventSource, PhonesChangedEventData _eventData);
    public delegate void _ISelfEvents_OnResiliencyModeChangedEventHandler(Self _eventSource, ResiliencyModeChangedEventData _eventData);

    public interface PhonesChangedEventData { }
    public interface ResiliencyModeChangedEventData { }

    // ---- contact manager (MyIMContactMgr) ----

    public interface IContactManager
    {
        ContactSubscription CreateSubscription();
        AsynchronousOperation Lookup(string _lookupString, object _contactsAndGroupsCallback = null, object _state = null);
        Contact GetContactByUri(string _contactUri);
    }

    public interface _IContactManagerEvents_Event
    {
        event _IContactManagerEvents_OnGroupAddedEventHandler OnGroupAdded;
        event _IContactManagerEvents_OnGroupRemovedEventHandler OnGroupRemoved;
        event _IContactManagerEvents_OnSearchProviderStateChangedEventHandler OnSearchProviderStateChanged;
    }

    public interface ContactManager : IContactManager, _IContactManagerEvents_Event { }
    public interface _IContactManagerEvents { }

    public delegate void _IContactManagerEvents_OnGroupAddedEventHandler(ContactManager _eventSource, GroupCollectionChangedEventData _eventData);
    public delegate void _IContactManagerEvents_OnGroupRemovedEventHandler(ContactManager _eventSource, GroupCollectionChangedEventData _eventData);
    public delegate void _IContactManagerEvents_OnSearchProviderStateChangedEventHandler(ContactManager _eventSource, SearchProviderStateChangedEventData _eventData);

    public interface GroupCollectionChangedEventData { }
    public interface SearchProviderStateChangedEventData { }

    // Implemented by Office: the provider calls it back when a Lookup completes.
    public interface _IContactsAndGroupsCallback
    {
        void OnLookup(ContactManager _source, string _lookupString, AsynchronousOperation _asyncOperation);
    }

    // ---- contact (MyIMContact) ----

    public interface IContact
    {
        string Uri { get; }
        object GetContactInformation(ContactInformationType _contactInformationType);
        ContactInformationDictionary BatchGetContactInformation(ContactInformationType[] _contactInformationTypes);
        ContactInformationDictionary GetMultipleContactInformation(ContactInformationType[] _contactInformationTypes);
        ContactSettingDictionary Settings { get; }
        bool CanChangeSetting(ContactSetting _contactSetting);
        AsynchronousOperation ChangeSetting(ContactSetting _contactSettingType, object _contactSettingValue, object _contactCallback, object _state);
        bool CanMoveToGroup(Group _targetGroup, Group _sourceGroup);
        AsynchronousOperation MoveToGroup(Group _targetGroup, Group _sourceGroup, object _contactCallback, object _state);
        bool CanStart(ModalityTypes _modalityTypes);
        ContactManager ContactManager { get; }
        ContactEndpoint CreateContactEndpoint(string _telephoneUri);
        GroupCollection CustomGroups { get; }
        AsynchronousOperation GetOrganizationInformation(OrganizationStructureTypes _orgInfoTypes, object _contactCallback, object _state);
        UnifiedCommunicationType UnifiedCommunicationType { get; }
    }

    public interface _IContactEvents_Event
    {
        event _IContactEvents_OnContactInformationChangedEventHandler OnContactInformationChanged;
        event _IContactEvents_OnSettingChangedEventHandler OnSettingChanged;
        event _IContactEvents_OnUriChangedEventHandler OnUriChanged;
    }

    public interface Contact : IContact, _IContactEvents_Event { }
    public interface _IContactEvents { }

    public delegate void _IContactEvents_OnContactInformationChangedEventHandler(Contact _eventSource, ContactInformationChangedEventData _eventData);
    public delegate void _IContactEvents_OnSettingChangedEventHandler(Contact _eventSource, ContactSettingChangedEventData _eventData);
    public delegate void _IContactEvents_OnUriChangedEventHandler(Contact _eventSource, UriChangedEventData _eventData);

    public interface IContactInformationChangedEventData
    {
        ContactInformationType[] ChangedContactInformation { get; }
    }

    public interface ContactInformationChangedEventData : IContactInformationChangedEventData { }
    public interface ContactSettingChangedEventData { }
    public interface UriChangedEventData { }

    public interface ContactSettingDictionary { }
    public interface Group { }
    public interface GroupCollection { }
    public interface ContactEndpoint { }

    public enum ContactSetting { }
    [Flags]
    public enum ModalityTypes { }
    public enum OrganizationStructureTypes { }
    public enum ContactSubscriptionRefreshRate { }

    public enum ContactInformationType
    {
        ucPresenceAvailability,
        ucPresenceActivityId,
        ucPresenceOutOfficeNote,
        ucPresenceTitle,
        ucPresenceDepartment,
        ucPresenceAttributionString,
        ucPresenceCurrentCalendarState,
        ucPresenceNextCalendarState,
        ucPresenceNextCalendarStateStartTime,
        ucPresenceLocationName,
        ucPresencePrimaryEmailAddress,
        ucPresenceDisplayName,
        ucPresenceOffice,
        ucPresenceCompany,
        ucPresenceEmailAddresses,
        ucPresenceTimeZone,
        ucPresenceMeetingSubject,
        ucPresenceMeetingLocation,
        ucPresenceIdleStartTime,
        ucPresenceHomePageUrl,
        ucPresencePersonalNote,
        ucPresenceSourceNetwork,
        ucPresenceDescription,
        ucPresenceContactType,
        ucPresenceFirstName,
        ucPresenceLastName,
        ucPresenceInstantMessageAddresses,
        ucPresenceDefaultNoteType,
        ucPresenceCustomActivity,
        ucPresenceTimeZoneBias,
        ucPresenceContactEndpoints,
        ucPresenceCapabilityString,
        ucPresenceIconUrl,
        ucPresencePhoto
    }

    public enum ContactAvailability
    {
        /// <summary>
        /// Numbered 0 to 6 here, while the real interop uses Lync's values (Free 3500, Busy 6500,
        /// DoNotDisturb 9500), so casting these to int gives other numbers than with Office.
        /// </summary>
        ucAvailabilityNone,
        ucAvailabilityFree,
        ucAvailabilityBusy,
        ucAvailabilityBusyIdle,
        ucAvailabilityDoNotDisturb,
        ucAvailabilityTemporarilyAway,
        ucAvailabilityOffline
    }

    public enum ContactCalendarState
    {
        ucCalendarStateUnknown,
        ucCalendarStateAvailable,
        ucCalendarStateBusy,
        ucCalendarStateOutOfOffice
    }

    public enum SourceNetworkType
    {
        ucSourceNetworkEnterprise = 1
    }

    public enum ContactType
    {
        ucContactPresentityPerson = 1
    }

    public enum UnifiedCommunicationType
    {
        ucUnifiedCommunicationEnabled = 1
    }

    // ---- batch answer (IMClientContactInformationDictionary) ----

    public interface IContactInformationDictionary
    {
        ContactInformationType GetKeyAt(int _index);
        object GetValueAt(int _index);
        ContactInformationType[] Keys { get; }
        object[] Values { get; }
        int Count { get; }
        bool ContainsKey(ContactInformationType _key);
        object this[ContactInformationType _key] { get; }
        bool TryGetValue(ContactInformationType _key, out object _value);
    }

    public interface ContactInformationDictionary : IContactInformationDictionary { }

    // ---- subscription and asynchronous operation ----

    public interface IContactSubscription
    {
        void AddContact(Contact _contact);
        void RemoveContact(Contact _contact);
        void Subscribe(ContactSubscriptionRefreshRate _subscriptionFreshness, ContactInformationType[] _contactInformationTypes);
    }

    public interface ContactSubscription : IContactSubscription { }

    public interface IAsynchronousOperation
    {
        int StatusCode { get; }
    }

    public interface AsynchronousOperation : IAsynchronousOperation { }
}
