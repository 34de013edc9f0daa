/*
 * Makes OfficeIntegration available as an out-of-process COM server for Office presence.
 * RegisterForPresence(true) registers the class factory, keeps its cookie in s_RegisterCookie and
 * writes HKCU "IM Providers" values that name this process. RegisterForPresence(false) sets
 * UpAndRunning back to 0 and revokes the factory with the saved cookie. Each OfficeIntegration
 * instance owns one client and one automation object, which GetInterface hands out by interface
 * type.
 */
using Microsoft.Office.Uc;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using UCClient;
using Microsoft.VisualBasic;
using My = UCClientUI.My;

namespace UCClientUI
{
    [ComVisible(true)]
  [ComSourceInterfaces(typeof (_IUCOfficeIntegrationEvents))]
  [GuidAttribute("C0885DF8-0B6E-4805-B2FA-B902AD59816B")]
  public class OfficeIntegration : IUCOfficeIntegration
  {
    private MyIMClient m_ImClient = new MyIMClient();
    private MyIMAutomation m_ImAutomation = new MyIMAutomation();

    public OfficeIntegration()
    {
            modOfficePresence.DiagUc("OfficeIntegration created");
        }

    // register our office integration object for COM clients
    // and set the necessary registry keys.
    public static void RegisterForPresence(bool bRegister)
    {
      try
      {
        var oRegistry = new RegistrationServices();
        if (bRegister)
        {
          // The returned cookie is stored so the unregister branch can revoke this registration.
          // MultipleUse lets the one factory serve more than one client.
          s_RegisterCookie = oRegistry.RegisterTypeForComClients(typeof(OfficeIntegration),
            RegistrationClassContext.LocalServer, RegistrationConnectionType.MultipleUse);

          My.Computer.Registry.SetValue("HKEY_CURRENT_USER\\software\\IM Providers",
            "DefaultIMApp", Process.GetCurrentProcess().ProcessName + ".exe");
          My.Computer.Registry.SetValue(
            "HKEY_CURRENT_USER\\software\\IM Providers\\" + Process.GetCurrentProcess().ProcessName + ".exe",
            "ProcessId", Process.GetCurrentProcess().Id);
          My.Computer.Registry.SetValue(
            "HKEY_CURRENT_USER\\software\\IM Providers\\" + Process.GetCurrentProcess().ProcessName + ".exe",
            "UpAndRunning", 2);
        }
        else
        {
          My.Computer.Registry.SetValue(
            "HKEY_CURRENT_USER\\software\\IM Providers\\" + Process.GetCurrentProcess().ProcessName + ".exe",
            "UpAndRunning", 0);
          // A value of -1 means no registration happened, so unregistering before any registration
          // only updates the registry value.
          if (s_RegisterCookie != -1)
            oRegistry.UnregisterTypeForComClients(s_RegisterCookie);
        }
      }
      catch (Exception e)
      {
        // Errors are passed to Common.DealError and not rethrown, so the caller cannot tell that
        // registration failed.
        Common.DealError(e.Message + "  @  modOfficePresence.RegisterForPresence");
      }
    }


    public string GetAuthenticationInfo(string _version)
    {
      if (Strings.InStr("14.0.0.0,15.0.0.0", _version) > 0)
        return "<authenticationinfo>";
      return null;
    }

    public object GetInterface(string _version, OIInterface _interface)
    {
      switch (_interface)
      {
        case OIInterface.oiInterfaceILyncClient:
          return m_ImClient;
        case OIInterface.oiInterfaceIAutomation:
          return m_ImAutomation;
        default:
          return null;
      }
    }

    public OIFeature GetSupportedFeatures(string _version)
    {
            modOfficePresence.DiagUc("GetSupportedFeatures(" + _version + ")");
            // all feature flags
            return (OIFeature)0xFFFF;
    }

        /// <summary>
        /// Starts at -1 until a registration succeeds; it is shared by every caller because it is
        /// static.
        /// </summary>
        private static int s_RegisterCookie = -1;
    }
}
