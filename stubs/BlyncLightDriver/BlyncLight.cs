// Stand-in for BlyncLightDriver.dll, the driver of a USB presence lamp that src/modBusyLight.cs
// loads from the program's folder (class BlyncLightDriver.BlyncLight, an IBusyLight). It is the
// same lamp stand-in as BusyLightDriver.BusyLight (see there): a lamp that is nothing but its
// state, kept in the public members and in
// AppDomain.CurrentDomain.GetData("BlyncLightDriver.BlyncLight").
namespace BlyncLightDriver
{
    public class BlyncLight : BusyLightDriver.BusyLight
    {
    }
}
