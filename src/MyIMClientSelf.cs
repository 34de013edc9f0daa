/*
 * Exposes a COM-visible self object that sources the UC _ISelfEvents interface, raising phone and
 * resiliency-mode change events to COM subscribers. The events are typed with the interop handler
 * types. The nested delegates declared beside them have matching signatures but do not type those
 * events.
 */
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Office.Uc;

namespace UCClientUI
{
    [ComSourceInterfaces(typeof(Microsoft.Office.Uc._ISelfEvents))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public partial class MyIMClientSelf
        : Microsoft.Office.Uc.Self
            , Microsoft.Office.Uc.ISelf
            , Microsoft.Office.Uc._ISelfEvents_Event
    {

        public delegate void OnPhonesChangedEventHandler(Self _eventSource, PhonesChangedEventData _eventData);

        public event Microsoft.Office.Uc._ISelfEvents_OnPhonesChangedEventHandler OnPhonesChanged;

        public delegate void OnResiliencyModeChangedEventHandler(Self _eventSource, ResiliencyModeChangedEventData _eventData);


        public event Microsoft.Office.Uc._ISelfEvents_OnResiliencyModeChangedEventHandler OnResiliencyModeChanged;

    }
}
