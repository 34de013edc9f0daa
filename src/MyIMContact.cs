using Microsoft.Office.Uc;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UCClient;
using Microsoft.VisualBasic;

namespace UCClientUI
{
  /// <summary>
  /// COM object handed to Office as a contact; answers presence queries from the dbPacket fetched
  /// once at construction, so later changes to the user are not seen by this instance.
  /// </summary>
  [ComSourceInterfaces(typeof (_IContactEvents))]
  [ComVisible(true)]
  public class MyIMContact : Microsoft.Office.Uc.Contact, IContact, _IContactEvents_Event
  {
    public delegate void OnContactInformationChangedEventHandler(Contact _eventSource, ContactInformationChangedEventData _eventData);

    public delegate void OnSettingChangedEventHandler(Contact _eventSource, ContactSettingChangedEventData _eventData);

    public delegate void OnUriChangedEventHandler(Contact _eventSource, UriChangedEventData _eventData);

        public string Uri = "";

    /// <summary>
    /// m_Data may be null when GetUser finds nothing; every presence lookup then returns null
    /// instead of a value.
    /// </summary>
    public MyIMContact(string _uri)
    {
      Uri = _uri;
            m_Data = modOfficePresence.GetUser(_uri);
        }

        private dbPacket m_Data;


        /// <summary>
        /// Builds a packet of fixed sample values keyed like the ones read in
        /// IContact_GetContactInformation; m_Data never comes from here, it comes from GetUser.
        /// </summary>
        public dbPacket GetData()
        {
            dbPacket aData = new dbPacket();
            aData.set_Value("Name", null, "Name of " + Uri);
            aData.set_Value("State", null, "ONHOOK");

            aData.set_Value("DndState", null, "OFF");

            aData.set_Value("Availability", null, "BUSY");
            // One hour ahead of now, read back under ucPresenceNextCalendarStateStartTime.
            aData.set_Value("AvailabilityUntil", null, DateAndTime.DateAdd("h", 1, DateAndTime.Now));

            aData.set_Value("NextAvailability", null, "AWAY");

            aData.set_Value("AbsenceText", null, "Absence text");
            aData.set_Value("Role", null, "Job Title");
            aData.set_Value("Department", null, "Department");
            // Keys with a backslash are path-style names and must match the reader exactly,
            // including the escaped separator.
            aData.set_Value("Location\\DisplayName", null, "Sample Road, Sampletown");
            aData.set_Value("Equipment\\Name", null, "Sampletown");
            aData.set_Value("Email", null, Uri);
            aData.set_Value("EnterpriseName", null, "Company");
            aData.set_Value("Note", null, "Note");
            return aData;
        }

        /// <summary>
        /// Calls the single-item lookup once per requested type and keys each result by the enum's
        /// integer value; asking for the same type twice makes Add clash on that key.
        /// </summary>
        public ContactInformationDictionary IContact_BatchGetContactInformation(ContactInformationType[] _contactInformationTypes)
    {
      var oData = new IMClientContactInformationDictionary();
      foreach (ContactInformationType type in _contactInformationTypes)
      {
        // Copy of the loop variable, passed to the single-item lookup.
        var aType = type;
        oData.Add((int) type, IContact_GetContactInformation(aType));
      }

      return oData;
    }

    ContactInformationDictionary IContact.BatchGetContactInformation(ContactInformationType[] _contactInformationTypes)
    {
      return IContact_BatchGetContactInformation(_contactInformationTypes);
    }

    /// <summary>
    /// Maps one Office presence field onto the contact's dbPacket; unknown types fall to default
    /// and return null.
    /// </summary>
    public object IContact_GetContactInformation(ContactInformationType _contactInformationType)
    {
            // A missing packet answers every field with null, even availability, so Office sees no
            // data rather than offline.
            if (m_Data == null)
            {
                return null;
            }
            else
            {
                switch (_contactInformationType)
                {
                  
                    case ContactInformationType.ucPresenceAvailability:  // Represents the ContactAvailability of the specified contact.
                        {
                            // An invalid packet still exists but reports offline, which Office
                            // shows differently from no data.
                            if (!m_Data.Valid())
                            {
                                return ContactAvailability.ucAvailabilityOffline;
                            }

                            // Do-not-disturb is checked before the phone state so that it wins
                            // over any hook state.
                            if (Common.IsTrue(m_Data.get_Value("DndState", null)))
                            {
                                return ContactAvailability.ucAvailabilityDoNotDisturb;
                            }

                            // State holds hook values such as ONHOOK or OFFHOOK; GetState turns
                            // them into a ContactAvailability.
                            return GetState(_contactInformationType,Convert.ToString(m_Data.get_Value("State", null)));
                        }

                    case ContactInformationType.ucPresenceActivityId:   // Represents the short text string displayed while the user's presence is in effect, typically used as a call control state, such as "On the phone" status. For example, "In a meeting", "Out to lunch", or "Giving a presentation".
                        {
                            if (!m_Data.Valid())
                            {
                                // An empty activity string keeps the earlier text off the presence
                                // display for an invalid packet.
                                return "";
                            }

                            return GetState(_contactInformationType,Convert.ToString(m_Data.get_Value("State", null)));
                        }

                    case ContactInformationType.ucPresenceOutOfficeNote:    // Represents a short 'presence note' containing additonal information not included in the presence ContactAvailability status, for example, "This afternoon - In Conference Room C - 1/210". A string representing the presence Out of Office note with maximum 128 characters. If this is not available, the string is of zero length.
                        {
                            return m_Data.get_Value("AbsenceText", null);
                        }


                    case ContactInformationType.ucPresenceTitle:      // Represents the title that best describes the user.
                        {
                            return m_Data.get_Value("Role", null);
                        }

                    case ContactInformationType.ucPresenceDepartment:     // Represents the department in which the user works.
                        {
                            return m_Data.get_Value("Department", null);
                        }

                    case ContactInformationType.ucPresenceAttributionString:    // Represents the name of a group for which the contact must present their presence data.
                        {
                            // Shows the raw State value with Common.Proper applied; unlike the
                            // cases above it is not mapped through GetState.
                            return Common.Proper(Convert.ToString(m_Data.get_Value("State", null)),false);
                        }


                    case ContactInformationType.ucPresenceCurrentCalendarState:   // Represents a summary of the current state of the user's calendar.
                        {
                            // Availability and NextAvailability use calendar words (AVAILABLE,
                            // AWAY, BUSY), not the hook states.
                            return GetState(_contactInformationType,Convert.ToString(m_Data.get_Value("Availability", null)));
                        }

                    case ContactInformationType.ucPresenceNextCalendarState:    // Represents a summary of the individual's calendar entries for a specific time period.
                        {
                            return GetState(_contactInformationType,Convert.ToString(m_Data.get_Value("NextAvailability", null)));
                        }

                    case ContactInformationType.ucPresenceNextCalendarStateStartTime:   // Represents the date and time at which the individual's calendar state becomes active.
                        {
                            // DateTime.MinValue is passed as the fallback argument when
                            // AvailabilityUntil is missing.
                            return m_Data.get_Value("AvailabilityUntil", DateTime.MinValue);
                        }

                    case ContactInformationType.ucPresenceLocationName:       // Represents the name of the individuals's location. For example, Bldg 7, Room 7140.
                        {
                            return m_Data.get_Value("Location\\DisplayName", null);
                        }

                    case ContactInformationType.ucPresencePrimaryEmailAddress:    // Represents the primary email address.
                        {
                            return m_Data.get_Value("Email", null);
                        }

                    case ContactInformationType.ucPresenceDisplayName:            // Represents the display name of the individual.
                        {
                            return m_Data.get_Value("Name", null);
                        }

                    case ContactInformationType.ucPresenceOffice:               // Represents the physical work location of the individual.
                        {
                            // Office location is filled from the DDI key, not from
                            // Location\DisplayName.
                            return m_Data.get_Value("DDI", null);
                        }

                    case ContactInformationType.ucPresenceCompany:        // Represents the name of the company with which the individual is associated.
                        {
                            // Company is filled from Equipment\Name; EnterpriseName is set by
                            // GetData but never read here.
                            return m_Data.get_Value("Equipment\\Name", null);
                        }

                    case ContactInformationType.ucPresenceEmailAddresses:         // Represents a collection of email addresses for the individual.
                        {
                            // The contact URI doubles as the only email address and the only IM
                            // address.
                            return new List<string>() { Uri };
                        }
                    case ContactInformationType.ucPresenceTimeZone:               // Represents a time zone display name for a user's location.
                        {
                            return TimeZoneInfo.Utc.DisplayName;
                        }

                    case ContactInformationType.ucPresenceMeetingSubject:         // Represents the subject of a meeting in which the individual is participating
                        {
                            return "eeeeMeeting Subject";
                        }

                    case ContactInformationType.ucPresenceMeetingLocation:        // Represents the location of a meeting in which the individual is participating
                        {
                            return "ffffMeetingLocation";
                        }

                    case ContactInformationType.ucPresenceIdleStartTime:          // Represents the date and time at which the individual's presence changed to Idle. If the individual's presence is not Idle, the date is January 1, 1601 at 12:00 AM UTC.
                        {
                            return DateAndTime.Now;
                        }

                    case ContactInformationType.ucPresenceHomePageUrl:            // Represents the URL to the individual's website.
                        {
                            return "http://www.hhhh.com";
                        }

                    case ContactInformationType.ucPresencePersonalNote:           // Represents a customized string that may be displayed with or instead of their presence information. A string representing the presence personal note with maximum 128 characters. If this is not available, the string is of zero length.
                        {
                            return m_Data.get_Value("Note", null);
                        }

                    case ContactInformationType.ucPresenceSourceNetwork:          // Represents the source network: Enterprise, Public Instant Messaging, or Public Federated.
                        {
                            return SourceNetworkType.ucSourceNetworkEnterprise;
                        }

                    case ContactInformationType.ucPresenceDescription:            // Represents the description of the individual entered by the individual.
                        {
                            return "pppMy description";
                        }

                    case ContactInformationType.ucPresenceContactType:            // Represents the ContactType. IE a Person or a meeting room.
                        {
                            return ContactType.ucContactPresentityPerson;
                        }

                    case ContactInformationType.ucPresenceFirstName:              // Represents the contact's first name.
                        {
                            return m_Data.get_Value("Forename", null);
                        }

                    case ContactInformationType.ucPresenceLastName:               // Represents the contact's last name.
                        {
                            return m_Data.get_Value("Surname", null);
                        }

                    case ContactInformationType.ucPresenceInstantMessageAddresses:    // Represents the instant messaging addresses for the contact.
                        {
                            return new List<string>() { Uri };
                        }

                    case ContactInformationType.ucPresenceDefaultNoteType:            // Represents the implied type to the presence note of the individual's presence. e.g. On the presence button, in the OS this appears after the person's name.
                        {
                            return null;
                        }

                    case ContactInformationType.ucPresenceCustomActivity:             // Represents the type of user activity. e.g "On the phone"
                        {
                            return null;
                        }

                    case ContactInformationType.ucPresenceTimeZoneBias:           // Represents the time zone offset from Universal Time Coordinated (UTC), in minutes.
                        {
                            // Zero minutes means the contact is reported at UTC.
                            return 0;
                        }

                    case ContactInformationType.ucPresenceContactEndpoints:           // Represents the to 1 - n collection of contact endpoints for the specified contact.
                        {
                            return new Collection();
                        }

                    case ContactInformationType.ucPresenceCapabilityString:           // Represents the capability of the contact.
                        {
                            // eg. Voice and IM
                            return "Voice only";
                        }

                    case ContactInformationType.ucPresenceIconUrl:          // Represents the URL of the individual's person icon. For example, "http://microsoft.com/presenceimage/mike.gif".
                        {
                            return null;
                        }

                    case ContactInformationType.ucPresencePhoto:            // Represents the picture stream following the MIME standard
                        {
                            m_Data.Valid();

                            return null;
                        }

                    default:
                        {
                            return null;
                        }
                }
            }

    }

        /// <summary>
        /// Explicit COM interface member; forwards to the public method so both paths give the same
        /// answer.
        /// </summary>
        object  IContact.GetContactInformation(ContactInformationType _contactInformationType)
        {
            return IContact_GetContactInformation(_contactInformationType);
        }
        /// <summary>
        /// Turns a text state into the enum Office expects for the given presence type; types not
        /// handled here return null, and values not listed fall to each switch's default.
        /// </summary>
        public object GetState(ContactInformationType _contactInformationType,string sValue)
        {

            switch (_contactInformationType)
            {

                // Values match whole strings and case exactly, so "onhook" falls to
                // ucAvailabilityNone.
                case ContactInformationType.ucPresenceAvailability:
                // For custom use of ucContactPresentityPresence values

                {
                    switch (sValue)
                    {
                        case "ONHOOK":
                            {
                                return ContactAvailability.ucAvailabilityFree;
                                // FREE	Available for communication

                            }

                        case "OFFHOOK":
                            {
                                return ContactAvailability.ucAvailabilityBusy;
                            }

                        case "RINGING":
                            {
                                return ContactAvailability.ucAvailabilityBusyIdle;
                                // MAYBE	Busy as well as idle                       

                            }

                        case "HELD":
                            {
                                return ContactAvailability.ucAvailabilityTemporarilyAway;
                                // HELD	Temporarily away

                            }

                        default:
                            {
                                return ContactAvailability.ucAvailabilityNone;
                            }
                    }

                }


                case ContactInformationType.ucPresenceActivityId:           // Represents the short text string displayed while the user's presence is in effect, typically used as a call control state, such as "On the phone" status. For example, "In a meeting", "Out to lunch", or "Giving a presentation".
                {
                    // Only OFFHOOK and HELD count as on the phone; RINGING and unknown values show
                    // as Free.
                    switch (sValue)
                    {
                        case "OFFHOOK":
                            {
                                return "on-the-phone";
                            }

                        case "HELD":
                            {
                                return "on-the-phone";
                            }

                        default:
                            {
                                return "Free";
                            }
                    }
                }

                // Current and next calendar state share one table, so the same word maps the same
                // way for both.
                case ContactInformationType.ucPresenceCurrentCalendarState:
                case ContactInformationType.ucPresenceNextCalendarState          // Represents a summary of the individual's calendar entries for a specific time period.
                    :
                {
                    switch (sValue)
                    {
                        case "AVAILABLE":
                            {
                                return ContactCalendarState.ucCalendarStateAvailable;
                            }

                        case "AWAY":
                            {
                                return ContactCalendarState.ucCalendarStateOutOfOffice;
                            }

                        case "BUSY":
                            {
                                return ContactCalendarState.ucCalendarStateBusy;
                            }

                        default:
                            {
                                return ContactCalendarState.ucCalendarStateUnknown;
                            }
                    }

                }

            }

            return null;
        }

        /// <summary>
        /// Returns null, so Office gets no contact settings.
        /// </summary>
        public ContactSettingDictionary IContact_Settings
    {
      get{ return null; }
    }

    ContactSettingDictionary IContact.Settings
    {
      get
      {
        return IContact_Settings;
      }
    }

    public string IContact_Uri
    {
        get { return Uri; }
    }

    string IContact.Uri
    {
      get
      {
        return IContact_Uri;
      }
    }

    public bool IContact_CanChangeSetting(ContactSetting _contactSetting)
    {
      throw new NotImplementedException();
    }

    bool IContact.CanChangeSetting(ContactSetting _contactSetting)
    {
      return IContact_CanChangeSetting(_contactSetting);
    }

    public bool IContact_CanMoveToGroup(Group _targetGroup, Group _sourceGroup)
    {
      throw new NotImplementedException();
    }

    bool IContact.CanMoveToGroup(Group _targetGroup, Group _sourceGroup)
    {
      return IContact_CanMoveToGroup(_targetGroup, _sourceGroup);
    }

        /// <summary>
        /// Always answers true for every modality, so Office offers all actions; the request is
        /// only logged.
        /// </summary>
        public bool IContact_CanStart(ModalityTypes _modalityTypes)
        {
            modOfficePresence.DiagUc("IMContact.CanStart: " + _modalityTypes.ToString());
            return true;
        }

        bool IContact.CanStart(ModalityTypes _modalityTypes)
    {
      return IContact_CanStart(_modalityTypes);
    }

    public AsynchronousOperation IContact_ChangeSetting(ContactSetting _contactSettingType, object _contactSettingValue, object _contactCallback, object _state = null)
    {
      throw new NotImplementedException();
    }

    AsynchronousOperation IContact.ChangeSetting(ContactSetting _contactSettingType, object _contactSettingValue, object _contactCallback, object _state)
    {
      return IContact_ChangeSetting(_contactSettingType, _contactSettingValue, _contactCallback, _state);
    }

    public ContactManager IContact_ContactManager
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    ContactManager IContact.ContactManager
    {
      get
      {
        return IContact_ContactManager;
      }
    }

    public ContactEndpoint IContact_CreateContactEndpoint(string _telephoneUri)
    {
      throw new NotImplementedException();
    }

    ContactEndpoint IContact.CreateContactEndpoint(string _telephoneUri)
    {
      return IContact_CreateContactEndpoint(_telephoneUri);
    }

    public GroupCollection IContact_CustomGroups
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    GroupCollection IContact.CustomGroups
    {
      get
      {
        return IContact_CustomGroups;
      }
    }

    public ContactInformationDictionary IContact_GetMultipleContactInformation(ContactInformationType[] _contactInformationTypes)
    {
      throw new NotImplementedException();
    }

    ContactInformationDictionary IContact.GetMultipleContactInformation(ContactInformationType[] _contactInformationTypes)
    {
      return IContact_GetMultipleContactInformation(_contactInformationTypes);
    }

    public AsynchronousOperation IContact_GetOrganizationInformation(OrganizationStructureTypes _orgInfoTypes, object _contactCallback, object _state = null)
    {
      throw new NotImplementedException();
    }

    AsynchronousOperation IContact.GetOrganizationInformation(OrganizationStructureTypes _orgInfoTypes, object _contactCallback, object _state)
    {
      return IContact_GetOrganizationInformation(_orgInfoTypes, _contactCallback, _state);
    }

    public AsynchronousOperation IContact_MoveToGroup(Group _targetGroup, Group _sourceGroup, object _contactCallback, object _state)
    {
      throw new NotImplementedException();
    }

    AsynchronousOperation IContact.MoveToGroup(Group _targetGroup, Group _sourceGroup, object _contactCallback, object _state)
    {
      return IContact_MoveToGroup(_targetGroup, _sourceGroup, _contactCallback, _state);
    }

    public UnifiedCommunicationType IContact_UnifiedCommunicationType
    {
      get
      {
        return UnifiedCommunicationType.ucUnifiedCommunicationEnabled;
      }
    }

    UnifiedCommunicationType IContact.UnifiedCommunicationType
    {
      get
      {
        return IContact_UnifiedCommunicationType;
      }
    }

    public event _IContactEvents_OnContactInformationChangedEventHandler OnContactInformationChanged;

    public event _IContactEvents_OnSettingChangedEventHandler OnSettingChanged;

    public event _IContactEvents_OnUriChangedEventHandler OnUriChanged;
  }
}
