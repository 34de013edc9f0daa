/*
 * Acts as the COM-visible contact manager. It hands out one shared subscription object, creates a
 * new contact for each URI request, and answers lookups on a thread-pool thread. Lookup returns
 * its operation object right away. The queued work then builds a contact from the lookup string
 * and reports that contact's URI, with the same operation object, to the caller's callback. The
 * group and search events are declared for the COM event interface.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Office.Uc;
using System.Runtime.InteropServices;

namespace UCClientUI
{
    [ComSourceInterfaces(typeof(Microsoft.Office.Uc._IContactManagerEvents))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public partial class MyIMContactMgr
        : Microsoft.Office.Uc.ContactManager
            , Microsoft.Office.Uc.IContactManager
            , Microsoft.Office.Uc._IContactManagerEvents_Event
    {

        public delegate void OnGroupAddedEventHandler(ContactManager _eventSource, GroupCollectionChangedEventData _eventData);


        public event Microsoft.Office.Uc._IContactManagerEvents_OnGroupAddedEventHandler OnGroupAdded;

        public delegate void OnGroupRemovedEventHandler(ContactManager _eventSource, GroupCollectionChangedEventData _eventData);


        public event Microsoft.Office.Uc._IContactManagerEvents_OnGroupRemovedEventHandler OnGroupRemoved;

        public delegate void OnSearchProviderStateChangedEventHandler(ContactManager _eventSource, SearchProviderStateChangedEventData _eventData);


        public event Microsoft.Office.Uc._IContactManagerEvents_OnSearchProviderStateChangedEventHandler OnSearchProviderStateChanged;

        /// <summary>
        /// Created with the manager and returned by every CreateSubscription call, so all callers
        /// add contacts to the same list.
        /// </summary>
        private MyIMClientContactSubscription m_Subscription = new MyIMClientContactSubscription();

        public MyIMContactMgr()
         
        {
            modOfficePresence.DiagUc("Created IMContactManager");

        }

        public Microsoft.Office.Uc.ContactSubscription CreateSubscription()
         
        {
            return m_Subscription;
        }

        /// <summary>
        /// Returns before the lookup runs; callers learn the result only through the callback.
        /// </summary>
        public AsynchronousOperation Lookup(string _lookupString, object _contactsAndGroupsCallback = null, object _state = null)
         
        {
            modOfficePresence.DiagUc("IMContactMgr.Lookup: " + _lookupString);
            MyAsynchronousOperation oper = new MyAsynchronousOperation();

            // Packs the string, callback and operation into one array, because the thread-pool
            // callback takes a single state object; Lookup_Async unpacks them by the same indexes.
            ThreadPool.QueueUserWorkItem(Lookup_Async, new object[] { _lookupString, _contactsAndGroupsCallback, oper });

            return oper;
        }

        private void Lookup_Async(object state)
        {
            object[] args = (object[])state;
            string lookupString = args[0].ToString();
            // The callback may be null when the default argument was used; OnLookup is then skipped.
            Microsoft.Office.Uc._IContactsAndGroupsCallback _contactsAndGroupsCallback = (Microsoft.Office.Uc._IContactsAndGroupsCallback)args[1];
            MyAsynchronousOperation oper = (MyAsynchronousOperation)args[2];

            // The contact is built from the raw lookup string, and its Uri is what the callback
            // receives.
            var contact = new MyIMContact(lookupString);
            if (_contactsAndGroupsCallback != null)
                _contactsAndGroupsCallback.OnLookup(this, contact.Uri, oper);
        }
             
        /// <summary>
        /// Returns a new contact object on every call, even for the same URI.
        /// </summary>
        public Microsoft.Office.Uc.Contact GetContactByUri(string _contactUri)
         
        {
            return new MyIMContact(_contactUri);
        }
    }
}
