/*
 * Wraps a Dictionary keyed by int so the UC contact-information interface can read it with
 * ContactInformationType keys. Each typed accessor casts the enum to int to reach the base
 * storage, and casts stored ints back when listing keys. Positional reads start the walk from the
 * beginning on every call.
 */
using System;
using System.Collections.Generic;

using Microsoft.Office.Uc;

namespace UCClientUI
{

    class IMClientContactInformationDictionary
        : Dictionary<int, object>
            , ContactInformationDictionary
            , Microsoft.Office.Uc.IContactInformationDictionary
    {


        /// <summary>
        /// Counts _index down while walking keys in enumeration order, so zero or any negative
        /// index gives the first key. Past the end, including on an empty dictionary, it returns
        /// the enum value -1 instead of throwing. With three keys, index 1 gives the second key and
        /// index 5 gives -1.
        /// </summary>
        public ContactInformationType GetKeyAt(int _index)
         
        {
            foreach (ContactInformationType vKey in this.Keys)
            {
                int eKey = (int)vKey;

                if (_index <= 0)
                    return (ContactInformationType)eKey;
                _index--;
            }

            return (ContactInformationType)Enum.ToObject(typeof(ContactInformationType), -1);
        }
             
        /// <summary>
        /// Past the end it returns null, which cannot be told apart from a stored null value.
        /// </summary>
        public object GetValueAt(int _index)
         
        {
            foreach (object vValue in this.Values)
            {
                if (_index <= 0)
                    return vValue;
                _index--;
            }

            return null;
        }

        /// <summary>
        /// Hides the base Keys and builds a fresh array on every read, so each GetKeyAt call first
        /// copies all keys.
        /// </summary>
        public ContactInformationType[] Keys
         
        {
            get
            {
                ContactInformationType[] _keys = new ContactInformationType[this.Count];
                int index = 0;
                foreach (int key in base.Keys)
                {
                    _keys[index] = (ContactInformationType)key;
                    index = index + 1;
                }

                return _keys;
            }
        }

        object[] Microsoft.Office.Uc.IContactInformationDictionary.Values
         
        {
            get
            {
                return Values1;
            }
        }

        public object[] Values1
         
        {
            get
            {
                object[] _values = new object[base.Count];
                int index = 0;
                foreach (object value in this.Values)
                {
                    _values[index] = value;
                    index = index + 1;
                }

                return _values;
            }
        }
             
        public bool ContainsKey(ContactInformationType _key)
         
        {
            return base.ContainsKey((int)_key);
        }

        public int Count
         
        {
            get
            {
                return base.Count;
            }
        }

        /// <summary>
        /// Only a getter; a missing key throws from the base indexer, unlike TryGetValue.
        /// </summary>
        public object this[ContactInformationType _key]
         
        {
            get
            {
                return base[(int)_key];
            }
        }
             
        public bool TryGetValue(ContactInformationType _key, out object _value)
         
        {
            return base.TryGetValue((int)_key, out _value);
        }
    }
}
