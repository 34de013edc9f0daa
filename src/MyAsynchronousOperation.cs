/*
 * Provides the COM-visible asynchronous-operation object that MyIMContactMgr.Lookup returns at
 * once, with a status code that starts at 30.
 */
using System.Runtime.InteropServices;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Office.Uc;

namespace UCClientUI
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class MyAsynchronousOperation
        : Microsoft.Office.Uc.AsynchronousOperation
            , Microsoft.Office.Uc.IAsynchronousOperation
    {

        private int m_StatusCode = 30;


        public int StatusCode
        {
            get
            {
                return m_StatusCode;
            }
        }
    }
}
