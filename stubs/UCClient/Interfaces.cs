// Part of the stand-in for the missing core library (namespaces UCClient, UCClient.Interfaces).
// Stands in for the library's device and plug-in interfaces and its event delegates, declared
// from the calls the front end makes through them.
using System;
using System.Drawing;

namespace UCClient
{
	public delegate void Delegate_DeviceEvent(dbPacket Packet);
	public delegate void Delegate_PendingEvent(dbResult Result);
	public delegate void Delegate_Event(string sCategory, string sEvent, dbPacket Packet);
}

namespace UCClient.Interfaces
{
	public interface IComponent
	{
		string Id { get; }
		object GetProperty(string sName);
		void SetProperty(string sName, object oValue);
		Image GetPicture(string sType, string sId = "");
	}

	public interface IDevice : IComponent
	{
		delegate void DeviceEventEventHandler(dbPacket Packet);
		delegate void PendingEventEventHandler(dbResult Result);

		event DeviceEventEventHandler DeviceEvent;
		event PendingEventEventHandler PendingEvent;
		string State { get; }
		dbResult Initialize(dbPacket xDevicesConfig);
		dbResult Load();
		void Unload();
		dbResult Search(string sType, dbPacket xFilter);
	}

	public interface IDeviceTelephony : IDevice
	{
		dbResult MakeCall(string sDestination, string sOptions = "");
		dbResult Answer(string sConnectionId);
		dbResult Hangup(string sConnectionId);
		dbResult Hold(string sConnectionId);
		dbResult Unhold(string sConnectionId);
		dbResult Pickup(string sDestination);
		dbResult Deflect(string sConnectionId, string sDestination);
		dbResult SetupTransfer(string sConnectionId, string sDestination);
		dbResult TransferBlind(string sConnectionId, string sDestination);
		dbResult TransferVM(string sConnectionId, string sDestination);
		dbResult TransferComplete(string sHeldConnectionId, string sConnectionId);
		dbResult TransferCancel(string sHeldConnectionId, string sConnectionId);
		dbResult SetupConference(string sConnectionId, string sDestination);
		dbResult ConferenceComplete(string sHeldConnectionId, string sConnectionId);
		dbResult SendDTMF(string sConnectionId, string sDigits);
		dbResult Feature(string sFeature, string sValue);
		string GetConnectionId(string sStateList);
	}

	public interface IDevicePeers : IDevice
	{
		delegate void PeerEventEventHandler(dbPacket Packet);

		dbPacket GetPeers(dbPacket xFilter);
	}

	public interface IDeviceChat : IDevice
	{
		dbResult CreateThread3(string sSubject, string sBody);
		dbResult CreateUserThread3(string sDestination, ref string sUserId);
		dbResult GetThread3(string sThreadId);
		dbResult GetThreads3(string sSearch, int iMax, int iPage);
		dbResult GetMessages3(string sThreadId, DateTime dBefore, int iMax);
		dbResult SendMessage3(string sThreadId, string sText, string sBody);
		dbResult InviteThread3(string sThreadId, string sUserId, bool bAdmin);
		dbResult RemoveThread3(string sThreadId, string sUserId);
		dbResult RenameThread3(string sThreadId, string sSubject, string sBody, string sPictureFile);
		void SetRead3(string sThreadId, DateTime dUtc);
		void Delete(string sType, string sId);
	}

	public interface IDeviceContacts : IDevice
	{
		dbResult DoAction(string sAction, string sId, dbPacket xData = null);
	}

	public interface IDeviceCalendar : IDevice
	{
		dbResult GetAppointments(DateTime dFrom, DateTime dTo, int iMax);
	}

	public interface IDeviceTasks : IDevice
	{
		dbResult GetTasks(DateTime dFrom, DateTime dTo, int iMax);
	}

	public interface IDeviceVideo : IDevice
	{
		void BeginVideo(string sConnectionId);
	}

	public interface IBusyLight
	{
		bool Connect();
		void Pulse(params Color[] colors);
		void SetColor(Color color);
		void LampOff();
	}

	public interface IBranding
	{
		object GetImage(string sName, object oDefault);
		Color GetColor(string sName, Color cDefault);
		int GetInteger(string sName, int iDefault);
		string GetText(string sName, string sDefault);
	}
}
