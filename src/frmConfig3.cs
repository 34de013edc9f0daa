/*
 * Sets up and drives a settings dialog, declared as a partial Form whose fields are mostly its
 * child controls plus a few pieces of state. AttemptConfigure is the entry point: it stores the
 * caller's callback, configuration packet and caption, then picks a device type from branding or a
 * command-line switch. It chooses which login panel is visible from the packet's Operator flag and
 * the branding values. If the packet's Silent flag is set, it runs the load and save handlers
 * directly with no window; otherwise it calls Show, which is non-modal, so AttemptConfigure
 * returns while the dialog stays open. Closing the form releases the device references and forces
 * a garbage collection.
 */
using System;
using System.ComponentModel;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UCClient;
using UCClient.Interfaces;
using UCClientUI.Controls;
using LabelHighlight = UCClientUI.Controls.LabelHighlight;

namespace UCClientUI
{
    public partial class frmConfig3 : Form
    {
        private Control m_DevControl;
        /// <summary>
        /// Device reference that the FormClosed handler sets to null; that handler releases only
        /// this form's hold on it and calls nothing on the object.
        /// </summary>
        private IDevice m_Device;
        private bool m_Mobility;
        private ctlSection3 m_secCrm;
        private ctlSection3 m_secNet;
        private bool m_Translated;
        private bool m_CrmReady;
        /// <summary>
        /// Handle for an asynchronous load; an IAsyncResult exposes IsCompleted for polling and
        /// AsyncWaitHandle for blocking until the work ends.
        /// </summary>
        private IAsyncResult crmInfoLoadAsync;
        private bool m_FirstParty;
        private bool m_Loading;
        private bool m_Beta;
        private bool m_CrmPlus;
        private ctlSection3 m_GeneralSection;
        private ctlSection3 m_EventsSection;
        private int m_Brandnumber;
        /// <summary>
        /// Internal rather than private, so other types in the same assembly can read or set it
        /// directly.
        /// </summary>
        internal bool m_Apply;
        /// <summary>
        /// Packet paired with GotAddinsFromWeb below: the event can tell a waiting thread when this
        /// value has been filled.
        /// </summary>
        private dbPacket AddinsFromWeb;
        /// <summary>
        /// Public and unset here, so it stays 0 until a caller or another part of the class assigns
        /// it.
        /// </summary>
        public int HelpId;
        /// <summary>
        /// Assigned from the callbackMethod argument in AttemptConfigure; nothing here checks it
        /// for null, so a caller that passes null leaves it null.
        /// </summary>
        private Action<dbResult> ConfigCallback;
        private ctlItem3 CurrentSelectedItem;
        /// <summary>
        /// A UdpClient owns an open socket until it is closed or disposed.
        /// </summary>
        private UdpClient udp;
        /// <summary>
        /// A ManualResetEvent stays signalled once Set is called and releases every waiting thread
        /// until Reset is called. A second wait after one completed fetch therefore returns at once
        /// unless the event is reset first.
        /// </summary>
        private ManualResetEvent GotAddinsFromWeb;
        /// <summary>
        /// A relative name: any file API given it resolves it against the process's current working
        /// directory, not the folder of the executable.
        /// </summary>
        private const string PathToAddinInfoXml = "addins.xml";
        /// <summary>
        /// Composite format template with two numbered placeholders, so formatting it needs two
        /// arguments in that order; unescaped braces in those values are inserted as they are.
        /// </summary>
        private const string UnlockAddinsUrl = "https://apps.example/addins/unlock?code={0}&clientid={1}";
        private string sTest;
        /// <summary>
        /// Checked for null and unloaded in the FormClosed handler, so whatever assigns it relies
        /// on closing the form to call Unload.
        /// </summary>
        private IDeviceContacts devTest;
        private int lozengeWidth;
        /// <summary>
        /// Designer-style container for non-control components, held apart from the child controls
        /// declared below.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The fields from here on are the form's child controls and grid columns; internal ones
        /// can be reached by other types in the assembly, private ones only through this class.
        /// </summary>
        internal SplitContainer SplitContainer1;
        internal Panel NavPanel;
        private Label lblheader;
        internal Panel PagePanel;
        internal Panel pnlTelephony;
        internal Panel pnlUserMode;
        internal Label Label9;
        internal Panel Panel1;
        internal RadioButton setDeviceMode2;
        internal RadioButton setDeviceMode1;
        internal Label Label20;
        internal Panel pnlOperator;
        internal ComboBox setKbLayout;
        internal ComboBox setKbActive;
        internal Label Label74;
        internal Label Label73;
        internal Label Label72;
        internal TextBox setRingingExts;
        internal Label Label66;
        internal Label Label64;
        internal Label Label65;
        internal Panel pnlDevUC;
        internal Panel pnlEmailDdi;
        internal Label setSurnameWarn;
        internal Label Label125;
        internal TextBox setSurname;
        internal Label setForenameWarn;
        internal Label Label115;
        internal TextBox setForename;
        internal Label setDdiWarn;
        internal Label Label98;
        internal TextBox setDdi;
        internal Label setEmailWarn;
        internal Label Label95;
        internal Label Label96;
        internal TextBox setEmail;
        internal Panel pnlPassword;
        internal TextBox setDevicePassword;
        internal Label Label86;
        internal CheckBox setSoftphone;
        internal TextBox setDeviceAddress;
        internal Label Label30;
        internal Button setServerDetect;
        internal TextBox setServer;
        internal Label Label4;
        internal Label Label5;
        internal Panel pnlLogin;
        internal Panel Panel2;
        internal RadioButton setUserMode3;
        internal RadioButton setUserMode2;
        internal TableLayoutPanel TableLayoutPanel1;
        internal Label Label10;
        internal TextBox setUserPassword;
        internal TextBox setUserName;
        internal Label Label7;
        internal RadioButton setUserMode1;
        internal Label Label8;
        internal Label Label11;
        internal Panel pnldevOther;
        internal Panel pnlAudio;
        internal GroupBox GroupBox2;
        internal CheckedListBox LstCodecs;
        internal GroupBox GroupBox1;
        internal ComboBox cmbNR;
        internal ComboBox cmbAGC;
        internal ComboBox cmbEcho;
        internal Label Label38;
        internal Label Label88;
        internal Label Label89;
        internal Panel Panel13;
        internal ComboBox setNetwork;
        internal Label Label114;
        internal Button btnCamera;
        internal TextBox setCamera;
        internal Label Label94;
        internal Button btnRinger;
        internal Button btnSpeaker;
        internal Button btnMicrophone;
        internal TextBox setRinger;
        internal TextBox setSpeaker;
        internal TextBox setMicrophone;
        internal Label Label93;
        internal Label Label91;
        internal Label Label92;
        internal Label Label90;
        internal Panel pnlAvailability;
        internal Panel pnlAvailability2;
        internal Label Label108;
        internal DataGridView grdAvailability;
        internal DataGridViewImageColumn DataGridViewImageColumn9;
        internal DataGridViewTextBoxColumn colAvailableState;
        internal DataGridViewTextBoxColumn colAvailableEnter;
        internal DataGridViewButtonColumn colButtonEnter;
        internal DataGridViewTextBoxColumn colAvailableExit;
        internal DataGridViewButtonColumn colButtonExit;
        internal Panel pnlAvailOptions;
        internal Panel pnlHandset;
        internal Label Label119;
        internal CheckBox setPbxAvailability;
        internal Label Label120;
        internal Label Label121;
        internal Panel pnlBusylight;
        internal Label lBusyLight;
        internal Label Label104;
        internal Label Label100;
        internal Label Label101;
        internal Panel pnlLync;
        internal Label Label102;
        internal CheckBox SetLyncExperimental;
        internal CheckBox setLync;
        internal Label Label24;
        internal Label Label63;
        internal Panel pnlTriggers;
        internal Panel pnlTriggers2;
        internal Panel pnlOfficePresence;
        internal Label Label122;
        internal CheckBox setOfficePresence;
        internal Label Label123;
        internal Label Label124;
        internal Panel pnlCalendar;
        internal CheckBox setCalendarSubject;
        internal Label picCalendar;
        internal CheckBox setCalendarAvailability;
        internal Label lCalendar;
        internal Label Label129;
        internal Panel Panel16;
        internal ComboBox setLockedState;
        internal Label picLocked;
        internal Label lLocked;
        internal Label Label116;
        internal Label Label118;
        internal Panel Panel15;
        internal ComboBox setInactivityTime;
        internal Label Label117;
        internal Label picInactivity;
        internal Label lInactivity;
        internal Label Label113;
        internal Panel pnlMeeting;
        internal ComboBox setMeetingState;
        internal Label picMeeting;
        internal CheckBox setMeetingDetect;
        internal Label lMeeting;
        internal Label Label99;
        internal Label lsetMeetingState;
        internal Panel pnlCommPilot;
        internal Panel Panel9;
        internal Label Label97;
        internal Panel pnlInterface;
        internal Panel pnlInterfacePhone;
        internal CheckBox setHomePageTasks;
        internal CheckBox setHomePageAppointments;
        internal Label Label103;
        internal Button btnHomePagePhotos;
        internal TextBox setHomePagePhotos;
        internal Label Label110;
        internal Panel pnlInterface2;
        internal TableLayoutPanel TableLayoutPanel3;
        internal Button btnClearHistory;
        internal Button btnClearRecent;
        internal Button btnClearHints;
        internal Label Label75;
        internal Label Label80;
        internal ComboBox setHotKeyHold;
        internal ComboBox setHotKeyHangup;
        internal ComboBox setHotKeyAnswer;
        internal Label Label78;
        internal ComboBox setHotKeyDial;
        internal Label Label77;
        internal Label Label34;
        internal Label Label35;
        internal Label lsetHotKeyAnswer;
        internal Label Label81;
        /// <summary>
        /// The only control field declared public, so code outside the assembly can also reach this
        /// combo box.
        /// </summary>
        public ComboBox cmbMode;
        internal Label lMode;
        internal ComboBox cmbLanguage;
        internal CheckBox setSysStartup;
        internal Label lcmbLanguage;
        internal Label Label13;
        internal Panel pnlPreview;
        internal Label Label17;
        internal CheckBox setPreviewMsg;
        internal Label Label37;
        internal CheckBox setPreviewCall;
        internal Panel pnlMobility;
        internal Panel Panel8;
        internal CheckBox mobEnable2;
        internal Label Label67;
        internal TextBox mobDevice2;
        internal Label Label68;
        internal Label Label69;
        internal Panel Panel12;
        internal Panel pnlPassword2;
        internal TextBox mobPassword;
        internal Label Label87;
        internal Label Label70;
        internal CheckBox mobSoftphone;
        internal CheckBox mobEnable;
        internal TextBox mobDevice;
        internal Label Label71;
        internal Panel pnlLog;
        internal Button logSIP;
        internal Label Label29;
        internal DataGridView logDevices;
        private DataGridViewImageColumn Column19;
        private DataGridViewTextBoxColumn Column20;
        private DataGridViewTextBoxColumn Column21;
        private DataGridViewTextBoxColumn Column22;
        internal Button logCopy;
        internal DataGridView logGrid;
        private DataGridViewImageColumn Column15;
        private DataGridViewTextBoxColumn Column16;
        private DataGridViewTextBoxColumn Column17;
        private DataGridViewTextBoxColumn Column18;
        internal Panel pnlEvents;
        internal Label Label105;
        internal Panel pnlEventsMessage;
        internal Label Label36;
        internal Button btnMessagePlay;
        internal Button btnMessageLoad;
        internal TextBox setMessageSound;
        internal Label Label58;
        internal Panel pnlEventsCall;
        internal Label Label15;
        internal Label Label76;
        internal Label Label40;
        internal TextBox setRingingSound;
        internal Button btnRingingLoad;
        internal Label Label41;
        internal TextBox setWaitingSound;
        internal Button btnWaitingLoad;
        internal CheckBox setSoundMute;
        internal Button btnRingingPlay;
        internal Button btnWaitingPlay;
        internal Panel pnlEvents2;
        internal Button setEventExport;
        internal Label Label48;
        internal Label Label62;
        internal DataGridView grdEvents;
        internal Button setEventImport;
        internal Button setEventEdit;
        internal Button setEventDelete;
        internal Button setEventAdd;
        internal ComboBox setRingingAction;
        internal ComboBox setAnswerAction;
        internal ComboBox setOutboundAction;
        internal Label Label6;
        internal Label Label33;
        internal Label Label32;
        internal Label Label14;
        internal Panel pnlRecording;
        internal Button setRecExport;
        internal Label Label49;
        internal Label Label50;
        internal TextBox setRecResumeDelay;
        internal Label Label51;
        internal Label Label52;
        internal Label Label53;
        internal Label Label57;
        internal DataGridView grdRecording;
        internal Button setRecImport;
        internal Button setRecEdit;
        internal Button setRecDelete;
        internal Button setRecAdd;
        internal CheckBox setRecEnable;
        internal CheckBox setRecMute;
        /// <summary>
        /// Common file dialogs; ShowDialog returns DialogResult.OK only when the user confirms a
        /// path, and any other result means the user cancelled.
        /// </summary>
        internal SaveFileDialog dlgExport;
        internal OpenFileDialog dlgImport;
        internal Panel pnlVersions;
        internal LinkLabel PrivacyUrl;
        internal Button btnEula;
        internal Panel Panel5;
        internal Label lSubversion;
        internal Label lUpdate;
        internal Button btnVerUpdate;
        internal LinkLabel verUrl;
        internal Label lCopyright;
        internal PictureBox AboutLogo_NORTL;
        internal Label lVersion;
        internal Label lProduct;
        internal Label Label42;
        internal Label Label16;
        internal Button verCopy;
        internal DataGridView verGrid;
        internal DataGridViewTextBoxColumn DataGridViewTextBoxColumn8;
        internal DataGridViewTextBoxColumn DataGridViewTextBoxColumn9;
        internal DataGridViewImageColumn DataGridViewImageColumn8;
        internal DataGridViewTextBoxColumn DataGridViewTextBoxColumn20;
        internal DataGridViewTextBoxColumn DataGridViewTextBoxColumn21;
        internal Panel pnlCRM;
        internal Panel pnlCRMMode;
        internal Label Label85;
        internal Label Label84;
        internal TextBox setAppFrequency;
        internal Label Label83;
        internal CheckBox setAppCache;
        internal Label Label39;
        internal TextBox setAppName;
        internal Label LabelAppName;
        internal Panel pnlCRMOptions;
        internal Panel pnlCRMTest;
        internal TextBox setAppTestResult;
        internal Label Label106;
        internal Label Label25;
        internal Button setAppTestShow;
        internal Label Label26;
        internal Label Label109;
        internal Button setAppTestSearch;
        internal TextBox setAppTestTel;
        internal Label Label112;
        internal Label Label27;
        internal Button setAppEnable;
        internal Label Label107;
        internal Button btnDelete;
        internal Button btnSave;
        internal Button btnCancel;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        internal Button btnNotice;
        private Panel pnlCRMInfo;
        private Label picCRMInfoStatus;
        private Label labelCRMInfoClass;
        private Label label46;
        private Label labelCRMInfoMarket;
        private Label labelCRMInfoApp;
        private Label labelCRMInfoMfg;
        private Label labelCRMInfoMarket1;
        private Label label43;
        private Label labelCRMInfoMfg1;
        private ToolTip toolTip1;
        private Label picCRMInfoDial;
        private Label picCRMInfoCache;
        private Label picCRMInfoLive;
        private Label label45;
        private Label label54;
        private Label label55;
        private Label label56;
        private DataGridViewImageColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column7;
        private ComboBoxEx setAppType;
        private DataGridViewImageColumn Column11;
        private DataGridViewTextBoxColumn Column12;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewTextBoxColumn Column14;
        private DataGridViewTextBoxColumn Column23;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private Panel panelCrmUnlock;
        private LabelHighlight labelHighlightCrmUnlockTip;
        internal Button buttonCrmUnlock;
        private TextBox textBoxCrmUnlock;
        private Label label12;
        private Label lblHelp;
        internal Button buttonOfflineUnlock;
        private TextBox textBoxOfflineUnlock;
        private Label labelOfflineUnlock;
        internal Panel pnlDialing;
        internal Button setDialAdvanced;
        internal CheckBox setDialFocus;
        internal Button setDialAppExport;
        internal Label Label1;
        internal TextBox setDialValidStart;
        internal Label Label2;
        internal TextBox setDialValidMax;
        internal Label Label3;
        internal TextBox setDialValidMin;
        internal Label Label22;
        internal Label Label23;
        internal Label Label21;
        internal Label Label18;
        internal Label Label19;
        internal CheckBox setDialWebLink;
        internal CheckBox setDialApp;
        internal Button setDialAppImport;
        internal Button setDialAppEdit;
        internal Button setDialAppDelete;
        internal Button setDialAppAdd;
        internal CheckBox setDialClipboard;
        internal Button btnDialHelper;
        internal DataGridView grdDialing;
        internal DataGridViewImageColumn Column10;
        internal DataGridViewTextBoxColumn Column2;
        internal DataGridViewTextBoxColumn Column1;
        internal DataGridViewTextBoxColumn Column8;
        internal DataGridViewTextBoxColumn Column9;
        private BaseFormCaptionLabel baseFormCaptionLabel1;
        private Label label28;
        private Label picCRMInfoActivity;
        internal CheckBox setAppActivityCreate;
        internal CheckBox setAppActivityShow;
        internal Panel pnlInterfaceToolbar;
        internal CheckBox setToolbarStartup;
        internal Label label31;
        internal CheckBox setAcdTel;
        internal CheckBox setShortDdi;
        internal CheckBox setFullTel;
        internal CheckBox setPopDdi;
        internal Label label44;
        internal Panel pnlInterfaceAdvanced;
        internal Label label47;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private DataGridViewImageColumn VerGridCol0;
        private DataGridViewTextBoxColumn VerGridCol1;
        private DataGridViewTextBoxColumn VerGridCol2;
        private DataGridViewTextBoxColumn VerGridCol3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        internal CheckBox setToolbarTopmost;
        internal Panel pnlInterfacePresence;
        internal CheckBox setPresenceTopmost;
        internal Label label59;
        internal Label label60;
        internal ComboBox setPreviewHideDelay;
        /// <summary>
        /// Entry point that configures the dialog from a packet and then either shows it or applies
        /// it silently. The three arguments are stored before any branch runs, so they are in place
        /// whether the window opens or the silent path calls the load and save handlers at once.
        /// Because Show does not block, the method usually returns while the dialog is still open.
        /// </summary>
        public void AttemptConfigure(string sCaption, dbPacket xConfig, Action<dbResult> callbackMethod)
        {
            ConfigCallback = callbackMethod;
            m_Config = xConfig;
            m_Caption = sCaption;
            // Device type starts as the branding text read with the keys "Device" and "devUC". The
            // demo switch on the next line can replace it.
            m_DevType = libBranding.GetBrandingText("Device", "devUC");
            // Strings.InStr is 1-based and returns 0 when the text is absent, and
            // CompareMethod.Text ignores case. Any occurrence anywhere in the full command line
            // counts: "-demo1" matches, and so does "-Demo12", where InStr returns the position of
            // the match, which is greater than 0.
            if (Strings.InStr(Environment.CommandLine, "-Demo1", CompareMethod.Text) > 0)
                m_DevType = "devEquipment";
            // Uses the non-short-circuit & operator, so both sides are always evaluated, including
            // the branding lookup, even when Operator is not true. The operator panel is chosen
            // only when the packet's Operator value is true and the BasicOperator branding
            // integer, converted to text, counts as false. For example, Operator true with
            // BasicOperator false shows the operator panel; Operator true with BasicOperator true
            // falls through to the DeviceUser test.
            if (Common.IsTrue(Convert.ToString(xConfig.get_Value("Operator"))) &
                Common.IsFalse(Convert.ToString(libBranding.GetBrandingInteger("BasicOperator"))))
            {
                // Operator case: the operator panel replaces the user-mode panel, so exactly one
                // of the two is visible.
                pnlOperator.Visible = true;
                pnlUserMode.Visible = false;
                // Moves the operator panel up to the user-mode panel's position, so it fills the
                // slot left by the hidden panel instead of leaving a gap.
                pnlOperator.Top = pnlUserMode.Top;
            }
            else if (Common.IsTrue(libBranding.GetBrandingInteger("DeviceUser")))
            {
                // DeviceUser branding case: both the operator and user-mode panels are hidden, so
                // neither login choice is offered in this branch.
                pnlOperator.Visible = false;
                pnlUserMode.Visible = false;
            }
            else
            {
                // Default case: only the user-mode panel is visible. Its position is left
                // unchanged because the operator panel is not shown.
                pnlOperator.Visible = false;
                pnlUserMode.Visible = true;
            }

            // A true Silent value skips the window entirely. The settings are loaded and saved in
            // place, and Show is never called.
            if (Common.IsTrue(Convert.ToString(xConfig.get_Value("Silent"))))
            {
                // Writes "USER" to the machine-level DeviceMode setting before loading, so the
                // load handler that follows runs with that mode already stored.
                Common.xMachineSettings.set_Value("DeviceMode", null, "USER");
                // Calls the form's load handler by hand with a null sender and null event
                // arguments. That handler must therefore work without either, since the form's
                // Load event never fires on this path.
                frmConfig_Load(null, null);
                // Saves straight after loading, with the same null sender and arguments. Whatever
                // the save handler reports through the stored callback is the only outcome a
                // silent caller sees.
                btnSave_Click(null, null);
            }
            else
                Show();
        }

        /// <summary>
        /// Runs after the form has closed and drops the references that were held while it was
        /// open.
        /// </summary>
        private void frmConfig_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears only this form's reference; the device object itself stays alive if anything
            // else still refers to it.
            m_Device = null;
            // The null check covers the case where the test contacts object was never assigned
            // during the session; Unload is called only when it was.
            if (devTest != null) devTest.Unload();

            // Forces an immediate full garbage collection, so the objects released above can be
            // reclaimed now instead of at the next automatic collection. The collection blocks the
            // UI thread while it runs.
            GC.Collect();
        }
    }
}
