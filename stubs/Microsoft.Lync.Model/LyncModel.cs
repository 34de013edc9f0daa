// Stand-in for Microsoft.Lync.Model.dll, the client API of a running Lync / Skype for Business
// program, which src/modLync.cs drives (presence publishing, mirrored call conversations, a
// contact's phone numbers). No Lync runs here: GetClient() hands out one in-process client that is
// signed in as this machine's user. Its own contact keeps what is published to it and reads it
// back; its contact manager keeps contacts by URI and a list of groups; its Automation starts
// conversations that end (StateChanged to Terminated) on End(). Only the members modLync.cs uses
// are declared; the public lists (Self.Published, Contact.Endpoints, Automation.Conversations,
// Group.Contacts) let a test see or set up what the client holds.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;

namespace Microsoft.Lync.Model
{
    public enum ClientState
    {
        SignedIn = 1
    }

    public class ClientStateChangedEventArgs : EventArgs
    {
        public ClientStateChangedEventArgs(ClientState newState)
        {
            NewState = newState;
        }

        public ClientState NewState { get; private set; }
    }

    public sealed class LyncClient
    {
        private static readonly object s_Lock = new object();
        private static LyncClient s_Client;

        private readonly Self m_Self;
        private readonly ContactManager m_ContactManager;
        private readonly Extensibility.Automation m_Automation;

        private LyncClient()
        {
            m_ContactManager = new ContactManager();
            string sUri = "sip:" + Environment.UserName + "@" + Environment.MachineName;
            Contact me = m_ContactManager.GetContactByUri(sUri.ToLowerInvariant());
            m_ContactManager.SelfContact = me;
            m_Self = new Self(me);
            m_Automation = new Extensibility.Automation(this);
        }

        // The one client of this process, signed in from the start.
        public static LyncClient GetClient()
        {
            lock (s_Lock)
            {
                if (s_Client == null)
                    s_Client = new LyncClient();
                return s_Client;
            }
        }

        public static Extensibility.Automation GetAutomation()
        {
            return GetClient().m_Automation;
        }

        public ClientState State
        {
            get { return ClientState.SignedIn; }
        }

        public Self Self
        {
            get { return m_Self; }
        }

        public ContactManager ContactManager
        {
            get { return m_ContactManager; }
        }

        // Declared for modLync's handlers; this client never signs out or disconnects.
        public event EventHandler<ClientStateChangedEventArgs> StateChanged;
        public event EventHandler ClientDisconnected;
    }

    public class Self
    {
        private readonly Contact m_Contact;

        internal Self(Contact contact)
        {
            m_Contact = contact;
            contact.SetInformation(ContactInformationType.Availability, (int)ContactAvailability.Free);
            contact.SetInformation(ContactInformationType.Activity, "Available");
        }

        public Contact Contact
        {
            get { return m_Contact; }
        }

        // Every publication, in order, as a copy of the dictionary that was passed.
        public readonly List<Dictionary<PublishableContactInformationType, object>> Published =
            new List<Dictionary<PublishableContactInformationType, object>>();

        // Availability and ActivityId become the own contact's Availability and Activity; the
        // contact then raises ContactInformationChanged, as a client does after a publication.
        public IAsyncResult BeginPublishContactInformation(IDictionary<PublishableContactInformationType, object> contactInformation,
            AsyncCallback callback, object state)
        {
            var copy = new Dictionary<PublishableContactInformationType, object>(contactInformation);
            lock (Published)
                Published.Add(copy);
            object value;
            if (copy.TryGetValue(PublishableContactInformationType.Availability, out value))
                m_Contact.SetInformation(ContactInformationType.Availability, Convert.ToInt32(value));
            if (copy.TryGetValue(PublishableContactInformationType.ActivityId, out value))
                m_Contact.SetInformation(ContactInformationType.Activity, Convert.ToString(value));
            m_Contact.RaiseInformationChanged();
            return CompletedResult.Complete(null, callback, state);
        }
    }

    public class Contact
    {
        private readonly ContactManager m_Manager;
        private readonly string m_Uri;
        private readonly Dictionary<ContactInformationType, object> m_Information = new Dictionary<ContactInformationType, object>();

        internal Contact(ContactManager manager, string uri)
        {
            m_Manager = manager;
            m_Uri = uri;
            // A telephone contact reaches its own number.
            if (uri.StartsWith("tel:", StringComparison.OrdinalIgnoreCase))
                Endpoints.Add(new ContactEndpoint(uri, ContactEndpointType.OtherPhone));
        }

        public string Uri
        {
            get { return m_Uri; }
        }

        // The contact's phone numbers and other endpoints (a test adds the ones it needs).
        public readonly List<ContactEndpoint> Endpoints = new List<ContactEndpoint>();

        // The custom groups holding the contact; null while it is in none.
        public List<Group.Group> CustomGroups
        {
            get
            {
                var groups = new List<Group.Group>();
                foreach (Group.Group g in m_Manager.Groups)
                {
                    if (g.Type == Group.GroupType.CustomGroup && g.Contacts.Contains(this))
                        groups.Add(g);
                }
                return groups.Count == 0 ? null : groups;
            }
        }

        // Availability is a boxed int, Activity a string, ContactEndpoints a List<object> of
        // ContactEndpoint. Endpoints are known only for the own contact and for contacts in a
        // custom group; other contacts give an empty list.
        public object GetContactInformation(ContactInformationType contactInformationType)
        {
            if (contactInformationType == ContactInformationType.ContactEndpoints)
            {
                var list = new List<object>();
                if (CustomGroups != null || m_Manager.IsSelf(this))
                    list.AddRange(Endpoints);
                return list;
            }
            lock (m_Information)
            {
                object value;
                if (m_Information.TryGetValue(contactInformationType, out value))
                    return value;
            }
            if (contactInformationType == ContactInformationType.Availability)
                return (int)ContactAvailability.None;
            if (contactInformationType == ContactInformationType.Activity)
                return "";
            return null;
        }

        internal void SetInformation(ContactInformationType type, object value)
        {
            lock (m_Information)
                m_Information[type] = value;
        }

        internal void RaiseInformationChanged()
        {
            ContactInformationChanged?.Invoke(this, new ContactInformationChangedEventArgs());
        }

        public event EventHandler<ContactInformationChangedEventArgs> ContactInformationChanged;

        // Declared for modLync's handler; contact settings never change here.
        public event EventHandler<ContactSettingChangedEventArgs> SettingChanged;
    }

    public class ContactInformationChangedEventArgs : EventArgs { }

    public class ContactSettingChangedEventArgs : EventArgs
    {
        public ContactSetting Setting { get; private set; }
        public object Value { get; private set; }
    }

    public enum ContactSetting { }

    public enum ContactInformationType
    {
        Availability,
        Activity,
        ContactEndpoints
    }

    // The values modLync compares as strings and ints (its codes 3500 ... 15500).
    public enum ContactAvailability
    {
        None = 0,
        Free = 3500,
        FreeIdle = 5000,
        Busy = 6500,
        DoNotDisturb = 9500,
        Away = 15500
    }

    public enum PublishableContactInformationType
    {
        Availability,
        ActivityId,
        PersonalNote
    }

    // modLync reads the type as 0 Work, 1 Mobile, 2 Home, 3 other phone.
    public enum ContactEndpointType
    {
        WorkPhone = 0,
        MobilePhone = 1,
        HomePhone = 2,
        OtherPhone = 3
    }

    public class ContactEndpoint
    {
        public ContactEndpoint(string uri, ContactEndpointType type)
        {
            Uri = uri;
            Type = type;
        }

        public string Uri { get; private set; }
        public ContactEndpointType Type { get; private set; }
    }

    public class ContactManager
    {
        private readonly Dictionary<string, Contact> m_Contacts = new Dictionary<string, Contact>(StringComparer.OrdinalIgnoreCase);
        internal Contact SelfContact;

        internal ContactManager()
        {
            Groups.Add(new Group.Group("Nearby", Group.GroupType.NearbyGroup));
            Groups.Add(new Group.Group("Contacts", Group.GroupType.CustomGroup));
        }

        // One contact object per URI.
        public Contact GetContactByUri(string contactUri)
        {
            lock (m_Contacts)
            {
                Contact contact;
                if (!m_Contacts.TryGetValue(contactUri, out contact))
                {
                    contact = new Contact(this, contactUri);
                    m_Contacts.Add(contactUri, contact);
                }
                return contact;
            }
        }

        internal bool IsSelf(Contact contact)
        {
            return contact == SelfContact;
        }

        public readonly List<Group.Group> Groups = new List<Group.Group>();
    }

    // IAsyncResult of an operation that is done when it is begun.
    internal sealed class CompletedResult : IAsyncResult
    {
        private ManualResetEvent m_Wait;

        private CompletedResult(object result, object state)
        {
            Result = result;
            AsyncState = state;
        }

        internal static CompletedResult Complete(object result, AsyncCallback callback, object state)
        {
            var ar = new CompletedResult(result, state);
            callback?.Invoke(ar);
            return ar;
        }

        internal object Result { get; private set; }
        public object AsyncState { get; private set; }
        public bool CompletedSynchronously { get { return true; } }
        public bool IsCompleted { get { return true; } }

        public WaitHandle AsyncWaitHandle
        {
            get
            {
                lock (this)
                {
                    if (m_Wait == null)
                        m_Wait = new ManualResetEvent(true);
                    return m_Wait;
                }
            }
        }
    }
}

namespace Microsoft.Lync.Model.Group
{
    public enum GroupType
    {
        CustomGroup,
        NearbyGroup
    }

    public class Group
    {
        private readonly List<Contact> m_Contacts = new List<Contact>();

        public Group(string name, GroupType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; private set; }
        public GroupType Type { get; private set; }

        public ReadOnlyCollection<Contact> Contacts
        {
            get
            {
                lock (m_Contacts)
                    return new List<Contact>(m_Contacts).AsReadOnly();
            }
        }

        public IAsyncResult BeginAddContact(Contact contact, AsyncCallback contactCallback, object state)
        {
            lock (m_Contacts)
            {
                if (!m_Contacts.Contains(contact))
                    m_Contacts.Add(contact);
            }
            return CompletedResult.Complete(null, contactCallback, state);
        }

        public void EndAddContact(IAsyncResult asyncResult)
        {
        }

        public IAsyncResult BeginRemoveContact(Contact contact, AsyncCallback contactCallback, object state)
        {
            lock (m_Contacts)
                m_Contacts.Remove(contact);
            return CompletedResult.Complete(null, contactCallback, state);
        }
    }
}

namespace Microsoft.Lync.Model.Conversation
{
    public enum ConversationState
    {
        Active,
        Terminated
    }

    public class ConversationStateChangedEventArgs : EventArgs
    {
        public ConversationStateChangedEventArgs(ConversationState oldState, ConversationState newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        public ConversationState OldState { get; private set; }
        public ConversationState NewState { get; private set; }
    }

    public class Participant
    {
        internal Participant(Contact contact)
        {
            Contact = contact;
        }

        public Contact Contact { get; private set; }
    }

    public class Conversation
    {
        private readonly List<Participant> m_Participants = new List<Participant>();

        // The own contact is the first participant.
        internal Conversation(Contact self)
        {
            AddParticipant(self);
        }

        public ConversationState State { get; private set; }

        public ReadOnlyCollection<Participant> Participants
        {
            get
            {
                lock (m_Participants)
                    return new List<Participant>(m_Participants).AsReadOnly();
            }
        }

        // A contact already taking part is not added twice.
        public Participant AddParticipant(Contact contact)
        {
            lock (m_Participants)
            {
                foreach (Participant p in m_Participants)
                {
                    if (p.Contact == contact)
                        return p;
                }
                var participant = new Participant(contact);
                m_Participants.Add(participant);
                return participant;
            }
        }

        public bool RemoveParticipant(Participant participant)
        {
            lock (m_Participants)
                return m_Participants.Remove(participant);
        }

        public void End()
        {
            ConversationState old;
            lock (m_Participants)
            {
                if (State == ConversationState.Terminated)
                    return;
                old = State;
                State = ConversationState.Terminated;
            }
            StateChanged?.Invoke(this, new ConversationStateChangedEventArgs(old, ConversationState.Terminated));
        }

        public event EventHandler<ConversationStateChangedEventArgs> StateChanged;
    }
}

namespace Microsoft.Lync.Model.Extensibility
{
    [Flags]
    public enum AutomationModalities
    {
        InstantMessage = 1
    }

    public enum AutomationModalitySettings
    {
        Subject = 1
    }

    public class ConversationWindow
    {
        internal ConversationWindow(Microsoft.Lync.Model.Conversation.Conversation conversation)
        {
            Conversation = conversation;
        }

        public Microsoft.Lync.Model.Conversation.Conversation Conversation { get; private set; }
    }

    public class Automation
    {
        private readonly LyncClient m_Client;

        internal Automation(LyncClient client)
        {
            m_Client = client;
        }

        // Every conversation started, in order.
        public readonly List<Microsoft.Lync.Model.Conversation.Conversation> Conversations =
            new List<Microsoft.Lync.Model.Conversation.Conversation>();

        // Starts a conversation of the own contact with each participant URI; the context data
        // (e.g. the subject) is not shown anywhere here.
        public IAsyncResult BeginStartConversation(AutomationModalities conversationModes, IEnumerable<string> participantUris,
            IDictionary<AutomationModalitySettings, object> contextData, AsyncCallback conversationCallback, object state)
        {
            var conversation = new Microsoft.Lync.Model.Conversation.Conversation(m_Client.Self.Contact);
            foreach (string uri in participantUris)
                conversation.AddParticipant(m_Client.ContactManager.GetContactByUri(uri));
            lock (Conversations)
                Conversations.Add(conversation);
            return CompletedResult.Complete(new ConversationWindow(conversation), conversationCallback, state);
        }

        public ConversationWindow EndStartConversation(IAsyncResult asyncResult)
        {
            return (ConversationWindow)((CompletedResult)asyncResult).Result;
        }
    }
}
