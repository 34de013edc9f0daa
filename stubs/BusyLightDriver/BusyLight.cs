// Stand-in for BusyLightDriver.dll, the driver of a USB presence lamp that src/modBusyLight.cs
// loads from the program's folder (class BusyLightDriver.BusyLight, an IBusyLight). No lamp is
// plugged in here: the stand-in connects to a lamp that is nothing but its state, and keeps the
// colour or pulse it was last set to. A test reads that state from the public members or, since
// the program loads the driver on its own (Assembly.LoadFile), from the process-wide
// AppDomain.CurrentDomain.GetData("BusyLightDriver.BusyLight"): "Off", a colour name such as
// "Red", or "Pulse " and the pulse's colour names, e.g. "Pulse Yellow,Black".
using System;
using System.Drawing;
using System.Linq;
using UCClient.Interfaces;

namespace BusyLightDriver
{
    public class BusyLight : IBusyLight
    {
        public bool Connected { get; private set; }
        // The colour shown, or the colours pulsed in turn; empty while the lamp is off.
        public Color[] Colors { get; private set; } = new Color[0];
        public bool Pulsing { get; private set; }

        public bool Connect()
        {
            Connected = true;
            Show(new Color[0], false);
            return true;
        }

        public void SetColor(Color color)
        {
            Show(new[] { color }, false);
        }

        public void Pulse(params Color[] colors)
        {
            Show((Color[])colors.Clone(), true);
        }

        public void LampOff()
        {
            Show(new Color[0], false);
        }

        private void Show(Color[] colors, bool pulsing)
        {
            Colors = colors;
            Pulsing = pulsing;
            string state = colors.Length == 0 ? "Off" : string.Join(",", colors.Select(c => c.Name));
            AppDomain.CurrentDomain.SetData(GetType().FullName, pulsing ? "Pulse " + state : state);
        }
    }
}
