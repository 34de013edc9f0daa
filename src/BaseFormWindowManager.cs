/*
 * Keeps one static list of forms, each paired with a ManagedWindowPosition, and restacks every
 * listed form through Win32 calls whenever AddWindow or RemoveWindow runs. Both methods look the
 * form up by reference, update the list and then call ReorderWindows, which visits the forms
 * sorted by descending Position and skips disposed ones.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace UCClientUI
{
    public class ManagedWindow
    {
        public Form WindowControl;
        public ManagedWindowPosition Position;
    }

    public static class WindowManager
    {
        private static List<ManagedWindow> WindowList = new List<ManagedWindow>();

        public static void AddWindow(Form _Form, ManagedWindowPosition Position)
        {
            // A form already in the list keeps its first Position; calling again with another
            // value changes nothing, but it still triggers a restack.
            ManagedWindow W = WindowList.Find(x => x.WindowControl == _Form);
            if (W == null)
            {
                W = new ManagedWindow();
                W.WindowControl = _Form;
                W.Position = Position;
                WindowList.Add(W);
            }
            ReorderWindows();
        }

        public static void RemoveWindow(Form _Form)
        {
            ManagedWindow W = WindowList.Find(x => x.WindowControl == _Form);
            if (W != null)
            {
                WindowList.Remove(W);
            }
            ReorderWindows();
        }

        private static void ReorderWindows()
        {
            // Higher Position values are visited first, so forms with lower values get their calls
            // later; equal values keep insertion order because OrderByDescending is stable.
            List<ManagedWindow> OrderedList = WindowList.OrderByDescending(x => x.Position).ToList();
            if (OrderedList.Count > 0)
            {
                for (int i = 0; i <= OrderedList.Count - 1; i++)
                {
                    // Disposed forms are skipped because reading Handle would fail, but they stay
                    // in WindowList until RemoveWindow is called for them.
                    if (OrderedList[i].WindowControl.IsDisposed == false)
                    {
                        if (OrderedList[i].Position == ManagedWindowPosition.VeryTopMost)
                        {
                            Win32.SetWindowPos(Common.ConvertToInt32(OrderedList[i].WindowControl.Handle), -1, 0, 0, 0, 0, 19);
                            Win32.ShowWindow(OrderedList[i].WindowControl.Handle, 4);
                        }
                        else
                        {
                            // This is the same first call as the VeryTopMost branch, followed by a
                            // second SetWindowPos with 0 as the insert-after value.
                            Win32.SetWindowPos(Common.ConvertToInt32(OrderedList[i].WindowControl.Handle), -1, 0, 0, 0, 0, 19);
                            Win32.SetWindowPos(Common.ConvertToInt32(OrderedList[i].WindowControl.Handle), 0, 0, 0, 0, 0, 19);
                            Win32.ShowWindow(OrderedList[i].WindowControl.Handle, 4);
                        }
                    }
                }
            }
        }
    }
}
