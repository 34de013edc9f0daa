/*
 * Tracks subscribed contact URIs in one comma-delimited string and writes it to the diagnostic log
 * when Subscribe finds it changed since the last logged list. AddContact and RemoveContact only
 * edit the string, and nothing is logged until Subscribe runs.
 */
using System;
using System.Runtime.InteropServices;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Office.Uc;

namespace UCClientUI
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class MyIMClientContactSubscription
        : Microsoft.Office.Uc.ContactSubscription
            , Microsoft.Office.Uc.IContactSubscription
    {

        /// <summary>
        /// Starts and ends with a comma, so every URI is matched as ",uri," and one URI cannot
        /// match inside another.
        /// </summary>
        private string m_Subscribed = ",";

        private string static_Subscribe_lastSubscribed = ",";

             
        public void AddContact(Microsoft.Office.Uc.Contact _contact)
         
        {
            // Removes any earlier copy first, matching case-insensitively, so a URI is never
            // listed twice. From ",a,b," adding "A" leaves ",b," before the append gives ",b,A,".
            m_Subscribed = Strings.Replace(m_Subscribed, "," + _contact.Uri + ",", ",", 1, -1, CompareMethod.Text);

            m_Subscribed = m_Subscribed + _contact.Uri + ",";

            
        }

             
        public void RemoveContact(Microsoft.Office.Uc.Contact _contact)
         
        {

            m_Subscribed = Strings.Replace(m_Subscribed, "," + _contact.Uri + ",", ",", 1, -1, CompareMethod.Text);

        }

             
        public void Subscribe(ContactSubscriptionRefreshRate _subscriptionFreshness, ContactInformationType[] _contactInformationTypes)
         
        {
            // Logs only on a change, so repeated Subscribe calls with the same contacts write one
            // line.
            if ((static_Subscribe_lastSubscribed ?? "") != (m_Subscribed ?? ""))
            {
                static_Subscribe_lastSubscribed = m_Subscribed;
                modOfficePresence.DiagUc("Subscription: " + m_Subscribed);
            }
        }
    }
}
