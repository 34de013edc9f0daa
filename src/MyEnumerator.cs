/*
 * Enumerates nothing: MoveNext returns false at once, and Current gives null.
 */
using System.Collections;

namespace UCClientUI
{
    class MyEnumerator : IEnumerator
    {
        public object Current
        {
            get
            {
                return null;
            }
        }

        public bool MoveNext()
        {
            return false;
        }

        public void Reset()
        {
            
        }
    }
}
