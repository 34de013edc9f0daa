/*
 * Drives external busy-light devices from the phone state. Two drivers are loaded by class name
 * from DLLs in the application folder, and the same command goes to both. SetBusyLight loads them
 * lazily on first use and records whether each connected. It then maps the call state, and for
 * on-hook and off-hook also the message, do-not-disturb and forward flags, to a steady colour, a
 * pulse pattern or lamp off.
 */
using System;
using System.Drawing;
using UCClient;

using static Microsoft.VisualBasic.Strings;

namespace UCClientUI
{
    public static class modBusyLight
    {
        /// <summary>
        /// Both flags start true unless the command line contains "-nobusylight" in any letter
        /// case, since InStr returns 0 when nothing is found. The same switch controls both flags.
        /// </summary>
        internal static bool bBusyLight = InStr(System.Environment.CommandLine, "-nobusylight", Microsoft.VisualBasic.CompareMethod.Text) == 0;
        internal static bool bBlyncLight = InStr(System.Environment.CommandLine, "-nobusylight", Microsoft.VisualBasic.CompareMethod.Text) == 0;
        private static UCClient.Interfaces.IBusyLight oBusyLight = null;
        private static UCClient.Interfaces.IBusyLight oBlyncLight = null;

        public static void SetBusyLight(string sState, string sAvail, string sForward, string sDnd, string sMsgState)
        {
            // A "WEBINAR" availability is treated as off-hook whatever state was passed in.
            if (sAvail == "WEBINAR")
                sState = "OFFHOOK";
            // The flags are only ever set true at startup. Once both become false, every later
            // call does nothing.
            if (bBusyLight || bBlyncLight)
            {
                // The drivers are loaded only while both driver objects are null. If neither
                // loads, both are loaded again on the next call.
                if (oBusyLight is null && oBlyncLight is null)
                {
                    // Each driver is created from its DLL by full type name and cast to
                    // IBusyLight. A null result marks that device as unavailable.
                    oBlyncLight = (UCClient.Interfaces.IBusyLight)Common.CreateNetObjectFrom((UCClientUI.My.Application.Info.DirectoryPath + (("\\" + "BlyncLightDriver") + ".dll")), "BlyncLightDriver.BlyncLight");
                    oBusyLight = (UCClient.Interfaces.IBusyLight)Common.CreateNetObjectFrom((UCClientUI.My.Application.Info.DirectoryPath + (("\\" + "BusyLightDriver") + ".dll")), "BusyLightDriver.BusyLight");
                    if (oBlyncLight is object)
                    {
                        // The flag is replaced by the result of Connect. A driver object that
                        // fails to connect stays non-null and still receives the commands below.
                        bBlyncLight = oBlyncLight.Connect();
                    }
                    else
                        bBlyncLight = false;
                    if (oBusyLight is object)
                    {
                        bBusyLight = oBusyLight.Connect();
                    }
                    else
                        bBusyLight = false;
                    if (!bBusyLight && !bBlyncLight)
                    {
                        return;
                    }
                }

                // Commands go to every non-null driver object through null-conditional calls, so a
                // missing driver is simply skipped.
                switch (global::Microsoft.VisualBasic.Strings.UCase(sState))
                {
                    case "HELD":
                        {
                            oBlyncLight?.Pulse(System.Drawing.Color.Yellow, System.Drawing.Color.Black);
                            oBusyLight?.Pulse(System.Drawing.Color.Yellow, System.Drawing.Color.Black);
                            break;
                        }

                    case "MISSING":
                        {
                            oBlyncLight?.LampOff();
                            oBusyLight?.LampOff();
                            break;
                        }

                    case "OFFHOOK":
                        {
                            // When a message is waiting, the steady red becomes a pulse of red,
                            // red, red and magenta.
                            if (Common.IsTrue(sMsgState))
                            {
                                oBlyncLight?.Pulse(System.Drawing.Color.Red, System.Drawing.Color.Red, System.Drawing.Color.Red, System.Drawing.Color.Magenta);
                                oBusyLight?.Pulse(System.Drawing.Color.Red, System.Drawing.Color.Red, System.Drawing.Color.Red, System.Drawing.Color.Magenta);
                            }
                            else
                            {
                                oBlyncLight?.SetColor(System.Drawing.Color.Red);
                                oBusyLight?.SetColor(System.Drawing.Color.Red);
                            }

                            break;
                        }

                    case "ONHOOK":
                        {
                            // The checks run in priority order: a waiting message combined with
                            // do-not-disturb or forward gives a blue and magenta pulse. For
                            // example, with the message and do-not-disturb flags true, the first
                            // branch is taken. The non-short-circuit & and | evaluate every IsTrue
                            // call but give the same result as && and ||.
                            if (Common.IsTrue(sMsgState) & (Common.IsTrue(sDnd) | Common.IsTrue(sForward)))
                            {
                                oBlyncLight?.Pulse(System.Drawing.Color.Blue, System.Drawing.Color.Blue, System.Drawing.Color.Blue, System.Drawing.Color.Magenta);
                                oBusyLight?.Pulse(System.Drawing.Color.Blue, System.Drawing.Color.Blue, System.Drawing.Color.Blue, System.Drawing.Color.Magenta);
                            }
                            else if (Common.IsTrue(sMsgState))
                            {
                                // A waiting message alone gives a pulse of green and magenta
                                // separated by black.
                                oBlyncLight?.Pulse(System.Drawing.Color.Green, System.Drawing.Color.Black, System.Drawing.Color.Magenta, System.Drawing.Color.Black);
                                oBusyLight?.Pulse(System.Drawing.Color.Green, System.Drawing.Color.Black, System.Drawing.Color.Magenta, System.Drawing.Color.Black);
                            }
                            else if (Common.IsTrue(sDnd) | Common.IsTrue(sForward))
                            {
                                // Do-not-disturb or forward alone gives steady blue. With no flags
                                // set, the lamp is steady green.
                                oBlyncLight?.SetColor(System.Drawing.Color.Blue);
                                oBusyLight?.SetColor(System.Drawing.Color.Blue);
                            }
                            else
                            {
                                oBlyncLight?.SetColor(System.Drawing.Color.Green);
                                oBusyLight?.SetColor(System.Drawing.Color.Green);
                            }

                            break;
                        }

                    case "RINGING":
                        {
                            // Ringing pulses red twice, then black twice.
                            oBlyncLight?.Pulse(System.Drawing.Color.Red, System.Drawing.Color.Red, System.Drawing.Color.Black, System.Drawing.Color.Black);
                            oBusyLight?.Pulse(System.Drawing.Color.Red, System.Drawing.Color.Red, System.Drawing.Color.Black, System.Drawing.Color.Black);
                            break;
                        }

                    // Unknown states turn both lamps off, the same as "MISSING".
                    default:
                        {
                            oBlyncLight?.LampOff();
                            oBusyLight?.LampOff();
                            break;
                        }
                }
            }
        }
    }
}
