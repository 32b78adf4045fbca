/*
 * Main window of a configurator that edits device parameters, bitmap sets and RFID cards, keeps
 * them in files whose names live in application settings, and exchanges them with the device over
 * a serial port. Device work is a chain of steps: each Request method sends a ping, then pushes
 * follow-up lambdas and response handlers onto callbackQueue. Every decoded packet reaches
 * DataCompleted, which pops and runs the next entry on the UI thread. A step that sends with a
 * null response leaves the next queued entry to handle its reply, so the order of the pushes is
 * the protocol. RVDL102Command is shared by all of them: requests fill its type, parameter and
 * Data, and handlers read Status, Data and Response after a reply.
 */
using RVDL102Configurator;
using RVDL102Configurator.Common;
using RVDL102Configurator.Communication;
using RVDL102Configurator.Parameters;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using Properties = RVDL102Configurator.Properties;
using Tabs = RVDL102Configurator.Tabs;
using Parameters = RVDL102Configurator.Parameters;
using RFID = RVDL102Configurator.RFID;

namespace Bitmap2C_array
{
    public partial class Form1 : Form
    {
        #region Declarations
        /// <summary>
        /// Logger shared by all Form1 instances and named after the declaring type; it records
        /// construction, loading and tab-selection errors.
        /// </summary>
        protected readonly static log4net.ILog log =
                    log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private DeviceAccessProvider deviceAccessProvider;
        /// <summary>
        /// Created each time the open button is checked and null until the first open, which is why
        /// the closing paths test it for null.
        /// </summary>
        private ThreadSerialPort serialPort;
        /// <summary>
        /// Status bar text is built from these pieces: closed gives "Port uzavřen | Odpojeno", and
        /// open gives the port name + " otevřen" + DEVICE_CONNECTED.
        /// </summary>
        private const String PORT_CLOSED = "Port uzavřen";
        private const String DEVICE_DISCONNECTED = " | Odpojeno";
        private const String DEVICE_CONNECTED = " | Připojeno!";
        /// <summary>
        /// A single command object is reused for every request and reply and replaced on each port
        /// open, so handlers reading Status, Data or cmdParameter see the packet decoded last.
        /// </summary>
        private RVDL102ConfigCmd RVDL102Command;  // Communication protocol
        /// <summary>
        /// Holds the bitmap sectors that are written after sector 0; RequestSaveAll fills it, and
        /// WriteSectorToFlashResponse drains it one sector per reply.
        /// </summary>
        private FlashAccessProvider FlashSaveProvider = new FlashAccessProvider();
        /// <summary>
        /// Pending steps of the current device exchange; one entry is popped per decoded packet, so
        /// entries must sit in the order their replies will arrive.
        /// </summary>
        private CallbackQueue callbackQueue = new CallbackQueue();
        /// <summary>
        /// This timer is armed only while bitmap sectors are written; 2500 ms without a reply shows
        /// the timeout message, unless the command's own 1.5 s timeout has ended the write first.
        /// </summary>
        private System.Timers.Timer responseTimeout = new System.Timers.Timer(2500);
        #endregion

        #region Form1

        public Form1()
        {
            // The device type must be set before InitiateTabPages so the bitmap tab and the combo
            // selection match it.
            DeviceIdentification.SetDeviceType(Properties.Settings.Default.DeviceType);

            InitializeComponent();
            ChangeFilePath();

            // Load RFID parameters
            RFID.RFIDRecord.Deserialize(Properties.Settings.Default.RFIDParameterFile, rfidTab1.Storage.Storage);

            // False keeps the data just loaded. The combo handler isn't attached yet, so syncing
            // the combo selection here can't trigger a reset.
            InitiateTabPages(false);

            tabControl1.SelectedTab = tabPage1;
            // Hooked once here; only WriteSectorToFlashResponse starts the timer, after each
            // bitmap sector it sends.
            responseTimeout.Elapsed += responseTimeout_Elapsed;
            
            log.Info("Form1- Constructor");
        }

        /// <summary>
        /// Runs when 2500 ms pass after a bitmap sector was sent and no reply was handled;
        /// WriteSectorToFlashResponse stops the timer as soon as it starts, so a reply in time
        /// keeps this from firing.
        /// </summary>
        private void responseTimeout_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopped before the message box, which blocks, so the timer doesn't fire again.
            responseTimeout.Stop();
            CommandTimeout();
        }

        /// <summary>
        /// Brings the tabs in line with the current device type. With clear true (the display type
        /// was changed in the combo) it resets the parameter and bitmap sets and forgets their file
        /// names; with false the data stays. RFID data is not touched here. The bitmap tab is shown
        /// only when SetBitmapControlers reports that controls exist.
        /// </summary>
        private void InitiateTabPages(bool clear)
        {
            if (clear == true)
            {
                NewBitmapFile();
                NewParameterFile();
            }
            else
            {
                ChangeFilePath();
                parametersTab1.Refresh();
            }

            parametersTab1.SetParameterControlers();

            // Test if setting of Bitmap control is available so thet tab could be shown
            if (userBitmapsTab1.SetBitmapControlers())
            {
                // tabPage2 sits at index 1 only while it is present; once removed, index 1 holds
                // tabPage3. All five pages are then re-added in their fixed order, so the bitmap
                // tab is back in second place.
                if (tabControl1.Controls[1] != tabPage2)
                {
                    // rebuild tab tab controls
                    // Hidden meanwhile, since under Mono removing the page that holds the focus
                    // moves it into the half-cleared tab control, which throws.
                    tabControl1.Visible = false;
                    tabControl1.Controls.Clear();
                    tabControl1.Controls.Add(tabPage1);
                    tabControl1.Controls.Add(tabPage2);
                    tabControl1.Controls.Add(tabPage3);
                    tabControl1.Controls.Add(tabPage4);
                    tabControl1.Controls.Add(tabPage5);
                    tabControl1.Visible = true;
                }
            }
            else
            {
                // Removing a page that is already gone leaves the collection unchanged.
                tabControl1.Controls.Remove(tabPage2);
            }

            // Once Form1_Load has attached the handler, setting SelectedIndex raises
            // deviceComboBox_SelectedIndexChanged, which resets data again. The check skips that
            // when the combo already matches, e.g. combo index 2 with DeviceType 2.
            if ((Int32)DeviceIdentification.DeviceType != deviceComboBox.SelectedIndex)
                deviceComboBox.SelectedIndex = (Int32)DeviceIdentification.DeviceType;

            ManageBitmapOpenSaveMenu();
        }

        /// <summary>
        /// Device doesn't work with bitmaps
        /// </summary>
        private void ManageBitmapOpenSaveMenu()
        {
            // For the LED matrix both device bitmap menu items are disabled; for any other type
            // both are enabled, although the load item stays hidden because its Visible is false.
            if (DeviceIdentification.DeviceType == DeviceIdentification.Identification.LedMatrix)
            {
                uložitBitmapyToolStripMenuItem.Enabled = false;
                načístBitmapyToolStripMenuItem.Enabled = false;
            }
            else
            {
                uložitBitmapyToolStripMenuItem.Enabled = true;
                načístBitmapyToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Attached only in Form1_Load. Choosing another display type sets it globally and rebuilds
        /// the tabs with clear true, so parameters go back to defaults, bitmaps are emptied and
        /// both file names are dropped.
        /// </summary>
        private void deviceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            DeviceIdentification.SetDeviceType(deviceComboBox.SelectedIndex);

            InitiateTabPages(true);
        }

        /// <summary>
        /// Perform next action in stack when is it needed
        /// </summary>
        void PerformNextAction()
        {
            // A null from Pop is skipped, so a reply with no pending step does nothing.
            UserCallBack callback = callbackQueue.Pop();
            if (callback != null)
                callback();
        }

        #endregion

        #region Form1 Events
        /// <summary>
        /// Runs after the constructor, once the window handle exists, which the Invoke in
        /// ControlButtonsStateChange needs.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Starts in the offline state: offline status text, disabled device buttons, and an
            // empty queue and sector provider.
            DeviceDisconnectedIndication();
            if (Properties.Settings.Default.WindowSize != null) Size = Properties.Settings.Default.WindowSize;

            DeviceIdentification.SetDeviceType(Properties.Settings.Default.DeviceType);
            // The check mark shows the stored AutoSaving flag, which Form1_FormClosing reads.
            automaticSaveToolStripMenuItem.Checked = Properties.Settings.Default.AutoSaving;

            flashTab1.FlashFilePath = Properties.Settings.Default.FlashFilePath;
            flashTab1.FlashImageFile = Properties.Settings.Default.FlashImageFile;
            ManageBitmapOpenSaveMenu();

            // Attached only now, after the constructor's InitiateTabPages has set the combo, so
            // that first selection does not clear the loaded data.
            deviceComboBox.SelectedIndexChanged += new System.EventHandler(deviceComboBox_SelectedIndexChanged);

            // Load configuration and parameters
            DeviceParameter<Byte>.Deserialize(Properties.Settings.Default.ParameterFile, Tabs.UserParameters.GetUserParameters());
            // Same file as the card records the constructor read; this call reads the RFID
            // parameters from it.
            DeviceParameter<Byte>.Deserialize(Properties.Settings.Default.RFIDParameterFile, Parameters.UserRFIDParameters.UserRFIDParameters_);
            BitmapSerializer.Deserialize(Properties.Settings.Default.BitmapFile, Tabs.UserBitmaps.GetUserBitmapParameters());

            log.Info("Form1- Main window constructed");
        }

        /// <summary>
        /// Stores window and device settings, optionally writes the three data files, then persists
        /// the settings.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (serialPort != null)
                serialPort.Close();

            Properties.Settings.Default.FlashFilePath = flashTab1.FlashFilePath;
            Properties.Settings.Default.FlashImageFile = flashTab1.FlashImageFile;
            Properties.Settings.Default.WindowLocation = Location;
            Properties.Settings.Default.DeviceType = (Int32)DeviceIdentification.DeviceType;
            
            // While maximized or minimized, Size isn't the normal window size, so
            // RestoreBounds.Size is stored instead; Form1_Load applies it next time.
            if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.WindowSize = Size;
            }
            else
            {
                Properties.Settings.Default.WindowSize = RestoreBounds.Size;
            }

            // Starts from the stored preference, and the dialog overrides it for this closing.
            // Trace: asking is on, the user ticks "Příště se neptat" and presses OK, so AutoSaving
            // becomes true, asking is turned off and the files are saved now; later closings save
            // without a dialog. Without the tick, OK saves this time only and the question comes
            // again.
            Boolean Saving = Properties.Settings.Default.AutoSaving;
            if (Properties.Settings.Default.AutoSavingAsking == true)
            {
                CheckboxDialogResult result = CheckboxDialog.ShowDialog("!POZOR!", "Přejete si uložit všechny soubory?", "Příště se neptat");

                if (result.Checked)
                {
                    if (result.dialogResult == System.Windows.Forms.DialogResult.OK)
                        Properties.Settings.Default.AutoSaving = true;
                    else
                        Properties.Settings.Default.AutoSaving = false;
                    Properties.Settings.Default.AutoSavingAsking = false; // user don't want to be asked later
                }
                Saving = result.dialogResult == System.Windows.Forms.DialogResult.OK;
            }
            // Data without a file name (a new project) has nowhere to go and is not saved.
            if (Saving == true)
            {
                if (Properties.Settings.Default.ParameterFile != "")
                    DeviceParameter<Byte>.Serialize(Properties.Settings.Default.ParameterFile, Tabs.UserParameters.GetUserParameters());
                // Serialize bitmaps
                if (Properties.Settings.Default.BitmapFile != "")
                    BitmapSerializer.Serialize(Properties.Settings.Default.BitmapFile, Tabs.UserBitmaps.GetUserBitmapParameters());
                //Save RFID
                if (Properties.Settings.Default.RFIDParameterFile != "")
                {
                    // Both writes go to the same RFID file: the parameters first, then the card
                    // records.
                    DeviceParameter<Byte>.Serialize(Properties.Settings.Default.RFIDParameterFile, Parameters.UserRFIDParameters.UserRFIDParameters_);
                    RFID.RFIDRecord.Serialize(Properties.Settings.Default.RFIDParameterFile, rfidTab1.Storage.Storage);
                }
            }

            // Persists the window, device, flash path and auto-save values set above.
            Properties.Settings.Default.Save();

            // Ensure that GUI is not timer driven any longer to be able to close form in sequence
            timer1.Enabled = false;
            GC.Collect();
        }

        #endregion

        #region Menu events

        private void konecToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        /// <summary>
        /// Set indication to open state
        /// </summary>
        private void DeviceConnectedIndication()
        {
            // Called from PingResponse after a good reply, and needs serialPort for its name,
            // giving text such as "COM3 otevřen | Připojeno!".
            toolStripPortIndicator.Image = RVDL102Configurator.Properties.Resources.Online;
            toolStripPortIndicator.Text = serialPort.Port + " otevřen" + DEVICE_CONNECTED;
            ControlButtonsStateChange(true);

            toolStripButtonOpen.Image = RVDL102Configurator.Properties.Resources.Stop;
            toolStripButtonOpen.Text = "Zavřít port";

            testTab1.Enabled = true;
        }

        /// <summary>
        /// Set indication to connect state
        /// </summary>
        private void DeviceDisconnectedIndication()
        {
            toolStripPortIndicator.Image = RVDL102Configurator.Properties.Resources.Offline;
            toolStripPortIndicator.Text = PORT_CLOSED + DEVICE_DISCONNECTED;

            toolStripButtonOpen.Image = RVDL102Configurator.Properties.Resources.Record;
            toolStripButtonOpen.Text = "Otevřít port";

            // Disabling also unchecks the open button when it is checked. That raises
            // toolStripButtonOpen_CheckedChanged, which stops the command, calls this method again
            // (this time no uncheck happens) and closes the port, so a failed ping ends the
            // connection.
            ControlButtonsStateChange(false);

            testTab1.Enabled = false;
            // Dropping pending sectors and queued steps ends any exchange in progress, so late
            // replies find nothing to run.
            FlashSaveProvider.Clear();
            callbackQueue.Clear();
            toolStripProgressBar1.Value = 0;
        }

        /// <summary>
        /// We need th be sure that some things are needed to be don before next tab will be shown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeFilePath();

            try
            {
                // Any failure to focus the page is logged and ignored; the title has already been
                // updated.
                tabControl1.SelectedTab.Select();
            }
            catch (Exception ex)
            {
                log.Error("Form- select tab", ex);
            }
        }

        /// <summary>
        /// The timer starts enabled at 1500 ms. Each tick only sets the interval to 1000 ms, so
        /// ticks after the first come every second until an RFID write, a reboot or closing
        /// disables it.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Interval = 1000;
        }

        private void loadParametersButton_Click(object sender, EventArgs e)
        {
            RequestLoadParameters();
        }

        /// <summary>
        /// Also wired to both the "Uložit parametry" and "Uložit bitmapy" menu items; one save
        /// covers parameters, RFID parameters and bitmaps.
        /// </summary>
        private void saveParametersButton_Click(object sender, EventArgs e)
        {
            RequestSaveParameters();
        }

        private void loadRFIDButton_Click(object sender, EventArgs e)
        {
            RequestLoadRFIDs();
        }

        private void toolStripButtonSaveRFID_Click(object sender, EventArgs e)
        {
            RequestSaveRFIDs();
        }

        /// <summary>
        /// The title is reset first, then gets the file of the selected tab if that tab has one.
        /// With tabPage2 selected and BitmapFile "sada.bmpl" it reads "Konfigurátor - sada.bmpl";
        /// on the test or firmware tab, or with an empty name, it is just "Konfigurátor".
        /// </summary>
        private void ChangeFilePath()
        {
            this.Text = "Konfigurátor";
            if (tabControl1.SelectedTab == tabPage1 && Properties.Settings.Default.ParameterFile != "")
            {
                this.Text = this.Text + String.Format(" - {0}", Properties.Settings.Default.ParameterFile);
            }
            else if (tabControl1.SelectedTab == tabPage2 && Properties.Settings.Default.BitmapFile != "")
            {
                this.Text = this.Text + String.Format(" - {0}", Properties.Settings.Default.BitmapFile);
            }
            else if (tabControl1.SelectedTab == tabPage5 && Properties.Settings.Default.RFIDParameterFile != "")
            {
                this.Text = this.Text + String.Format(" - {0}", Properties.Settings.Default.RFIDParameterFile);
            }
        }

        /// <summary>
        /// Resets every user parameter to its default and forgets the file name, so a later save
        /// asks for a name and closing does not write the set.
        /// </summary>
        private void NewParameterFile()
        {
            Tabs.UserParameters.GetUserParameters().ToList().ForEach(a => a.ToDefault());
            parametersTab1.Refresh();
            Properties.Settings.Default.ParameterFile = "";
            ChangeFilePath();
        }
        /// <summary>
        /// Resets only the RFID parameters; the card records in rfidTab1's storage are not cleared
        /// here.
        /// </summary>
        private void NewRFIDParameterFile()
        {
            Parameters.UserRFIDParameters.UserRFIDParameters_.ToList().ForEach(a => a.ToDefault());
            rfidTab1.Refresh();
            Properties.Settings.Default.RFIDParameterFile = "";
            ChangeFilePath();
        }

        private void novýProjektToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewParameterFile();
        }

        /// <summary>
        /// Clears each bitmap and forgets the file name, so closing won't write the empty set
        /// anywhere.
        /// </summary>
        private void NewBitmapFile()
        {
            foreach (BitmapParameter bmp in Tabs.UserBitmaps.GetUserBitmapParameters())
                bmp.Clear();

            Properties.Settings.Default.BitmapFile = "";
            ChangeFilePath();
        }

        private void nováSadaObrázkůToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewBitmapFile();
        }

        /// <summary>
        /// This wil be used by event of menu Uložit/Ulož parametry
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void parametryToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Always asks for a name (Save As), even when one is set; a cancelled dialog leaves
            // the stored name and the disk untouched.
            if (SetUserParametersFileName() == true)
            {
                DeviceParameter<Byte>.Serialize(Properties.Settings.Default.ParameterFile, Tabs.UserParameters.GetUserParameters());
                ChangeFilePath();
            }
        }

        /// <summary>
        /// This wil be used by event of menu Uložit/Ulož sadu obrázků
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saduObrázkůToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (SetUserBitmapsFileName() == true)
            {
                // Serialize bitmaps
                BitmapSerializer.Serialize(Properties.Settings.Default.BitmapFile, Tabs.UserBitmaps.GetUserBitmapParameters());
                ChangeFilePath();
            }
        }

        /// <summary>
        /// This wil be used by event of menu Uložit/Ulož parametry RFID
        /// </summary>
        private void saveRFIDParameters_Click(object sender, EventArgs e)
        {
            // Writes both the RFID parameters and the card records into the chosen file.
            if (SetUserRFIDFileName() == true)
            {
                DeviceParameter<Byte>.Serialize(Properties.Settings.Default.RFIDParameterFile, Parameters.UserRFIDParameters.UserRFIDParameters_);
                RFID.RFIDRecord.Serialize(Properties.Settings.Default.RFIDParameterFile, rfidTab1.Storage.Storage);
                ChangeFilePath();
            }
        }

        /// <summary>
        /// This wil be used by event of menu Uložit Vše!!!
        /// </summary>
        private void uložitVšeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A file name is asked for only when none is set; a cancelled dialog leaves none, and
            // that file is skipped.
            if (Properties.Settings.Default.ParameterFile == "")
            {
                SetUserParametersFileName();
            }
            if (Properties.Settings.Default.ParameterFile != "")
                DeviceParameter<Byte>.Serialize(Properties.Settings.Default.ParameterFile, Tabs.UserParameters.GetUserParameters());

            if (Properties.Settings.Default.BitmapFile == "")
            {
                SetUserBitmapsFileName();
            }
            if (Properties.Settings.Default.BitmapFile != "")
                BitmapSerializer.Serialize(Properties.Settings.Default.BitmapFile, Tabs.UserBitmaps.GetUserBitmapParameters());

            if (Properties.Settings.Default.RFIDParameterFile == "")
            {
                SetUserRFIDFileName();
            }
            if (Properties.Settings.Default.RFIDParameterFile != "")
            {
                DeviceParameter<Byte>.Serialize(Properties.Settings.Default.RFIDParameterFile, Parameters.UserRFIDParameters.UserRFIDParameters_);
                RFID.RFIDRecord.Serialize(Properties.Settings.Default.RFIDParameterFile, rfidTab1.Storage.Storage);
            }

            ChangeFilePath();
        }

        private void parametryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // If the user cancels or picks a path that doesn't exist, nothing is loaded; the title
            // and view are refreshed either way.
            GetUserParametersFileName();
            ChangeFilePath();
            parametersTab1.Refresh();
        }

        private void saduObrázkůToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The current set is cleared and its name dropped before the dialog, so cancelling
            // leaves an empty set with no file.
            NewBitmapFile();
            GetUserBitmapsFileName();
            ChangeFilePath();
            userBitmapsTab1.Refresh();
        }

        private void rFIDParametryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // GetUserRFIDFileName refreshes rfidTab1 itself after a load.
            GetUserRFIDFileName();
            ChangeFilePath();
        }

        private void firmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts empty, and FlashImageFile changes only when CheckOrGetNewFilePath returns
            // true.
            String flashFilePath = "";
            if (Tabs.FlashTab.CheckOrGetNewFilePath(ref flashFilePath, "Chcete zadat novou cestu k souboru?", "Zadej cestu k souboru", "Hledaný soubor|*.hex"))
            {
                flashTab1.FlashImageFile = flashFilePath;
            }
        }
        
        private void newRFIDParams_Click(object sender, EventArgs e)
        {
            NewRFIDParameterFile();
        }

        private void automatickyUkládatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggling also turns off the closing question, so from then on the stored flag alone
            // decides whether closing saves.
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            Properties.Settings.Default.AutoSaving = !Properties.Settings.Default.AutoSaving;
            item.Checked = Properties.Settings.Default.AutoSaving;
            Properties.Settings.Default.AutoSavingAsking = false; // user don't want to be asked later
        }

        #region Device actions

        /// <summary>
        /// Sends a packet and, when a response is given, queues it for the reply. Pushing after
        /// Send can't miss a fast reply, because DataCompleted reaches PerformNextAction through
        /// Invoke, which waits until this UI-thread call has finished. On a closed port only the
        /// timeout message is shown and nothing is queued.
        /// </summary>
        private void SendToDevice(Byte[] data, UserCallBack response)
        {
            if (serialPort.IsOpen() == false)
            {
                this.Invoke((Action)(() => { CommandTimeout(); }));
                return;
            }
            serialPort.Send(data);

            if (response != null)
                callbackQueue.Push(response);
        }

        /// <summary>
        /// HOST request ping from RVDL102 device - Not test response
        /// </summary>
        /// <returns></returns>
        private void RequestPingNoResponse()
        {
            // Used right after opening the port. Its reply is not checked: RequestPing handles it
            // by sending a second ping, and only that ping's reply goes to PingResponse and sets
            // the connected state.
            RVDL102Command.cmdType = CmdType.PING;
            RVDL102Command.cmdParameter = 0;


            Byte[] command = RVDL102Command.Serialize();

            SendToDevice(command, RequestPing);
        }

        private void RequestPing()
        {
            SendPingRequest();
        }

        /// <summary>
        /// HOST request ping from RVDL102 device
        /// </summary>
        /// <returns></returns>
        private bool SendPingRequest()
        {
            RVDL102Command.cmdType = CmdType.PING;
            RVDL102Command.cmdParameter = 0;

            Byte[] command = RVDL102Command.Serialize();

            SendToDevice(command, PingResponse);

            // Returns true in every case, so callers always queue their follow-up steps behind
            // PingResponse.
            return true;
        }


        /// <summary>
        /// After this the queue holds PingResponse, the read step and FlashSectorReadedResponse.
        /// The ping reply runs PingResponse, whose PerformNextAction runs the read step; that sends
        /// ReadFLASH for sector 0 with no handler of its own, so its reply goes to
        /// FlashSectorReadedResponse. This relies on Pop returning entries in push order.
        /// </summary>
        private void RequestLoadParameters()
        {
            if (SendPingRequest() == true)
            {
                callbackQueue.Push(() =>
                {
                    RVDL102Command.cmdType = CmdType.ReadFLASH;
                    RVDL102Command.cmdParameter = 0;
                    Byte[] command = RVDL102Command.Serialize();
                    SendToDevice(command, null);
                });
                callbackQueue.Push(FlashSectorReadedResponse);
            }
        }

        /// <summary>
        /// Reads sector 0 first. RequestSaveAll handles that reply and builds the write in the same
        /// Data buffer, so bytes that no enabled controller writes keep the values just read from
        /// the device.
        /// </summary>
        private void RequestSaveParameters()
        {
            if (SendPingRequest() == true)
            {
                callbackQueue.Push(() =>
                {
                    RVDL102Command.cmdType = CmdType.ReadFLASH;
                    RVDL102Command.cmdParameter = 0;
                    Byte[] command = RVDL102Command.Serialize();
                    SendToDevice(command, null);
                });
                callbackQueue.Push(RequestSaveAll);
            }
        }

        /// <summary>
        /// RFID cards span sectors 1000 and 1001; this reads 1000, and RFIDSectorReadedResponse
        /// chains the read of 1001.
        /// </summary>
        private void RequestLoadRFIDs()
        {
            if (SendPingRequest() == true)
            {
                callbackQueue.Push(() =>
                {
                    RVDL102Command.cmdType = CmdType.ReadFLASH;
                    RVDL102Command.cmdParameter = 1000;
                    Byte[] command = RVDL102Command.Serialize();
                    SendToDevice(command, null);
                });
                callbackQueue.Push(RFIDSectorReadedResponse);
            }
        }

        /// <summary>
        /// Sector 1000 gets the first FLASH_SECTOR_LEN bytes of the serialized card storage;
        /// RFIDSectorWritenResponse then sends the next FLASH_SECTOR_LEN bytes to sector 1001.
        /// timer1 is disabled for the rest of the session.
        /// </summary>
        private void RequestSaveRFIDs()
        {
            if (SendPingRequest() == true)
            {
                callbackQueue.Push(() =>
                {
                    timer1.Enabled = false;
                    RVDL102Command.cmdType = CmdType.WriteFLASH;
                    RVDL102Command.cmdParameter = 1000;
                    Array.Copy(rfidTab1.Storage.Serialize(), 0, RVDL102Command.Data, 0, RVDL102ConfigCmd.FLASH_SECTOR_LEN);
                    Byte[] command = RVDL102Command.Serialize();
                    SendToDevice(command, null);
                });
                callbackQueue.Push(RFIDSectorWritenResponse);
            }
        }

        /// <summary>
        /// Same ping-then-command pattern; RebootResponse reports the device type currently known
        /// to DeviceIdentification.
        /// </summary>
        private void RequestReboot()
        {
            if (SendPingRequest() == true)
            {
                callbackQueue.Push(() =>
                {
                    timer1.Enabled = false;
                    RVDL102Command.cmdType = CmdType.Reboot;
                    RVDL102Command.cmdParameter = 0;
                    Byte[] command = RVDL102Command.Serialize();
                    SendToDevice(command, null);
                });
                callbackQueue.Push(RebootResponse);
            }
        }


        /// <summary>
        /// Save all parameters into one sector
        /// </summary>
        private void RequestSaveAll()
        {
            // Runs as the handler for the sector-0 read reply. Sector 0 gets the enabled user
            // parameters, then the enabled RFID parameters, each writing its own part of Data;
            // bitmaps go into FlashSaveProvider and follow sector 0 one at a time. Stopwatch times
            // are only printed to the console.
            Stopwatch w = new Stopwatch();

            RVDL102Command.cmdType = CmdType.WriteFLASH;
            RVDL102Command.cmdParameter = 0;

            w.Start();
            // Save parameters
            foreach (RVDL102ParameterControler pControler in Tabs.UserParameters.GetDeviceParameterControlers())
            {
                if (pControler.Enabled)
                {
                    pControler.Parameter.AddToArray(RVDL102Command.Data);
                }
            }
            w.Stop();
            Console.WriteLine("Parameters - elapsed time: {0}ms\n", w.Elapsed.TotalMilliseconds);
            w.Restart();

            // Save RFID
            foreach (RVDL102ParameterControler pControler in Parameters.UserRFIDParameters.GetDeviceParameterControlers())
            {
                if (pControler.Enabled)
                {
                    pControler.Parameter.AddToArray(RVDL102Command.Data);
                }
            }
            w.Stop();
            Console.WriteLine("RFID - elapsed time: {0}ms\n", w.Elapsed.TotalMilliseconds);
            w.Restart();

            // Save Bitmaps
            FlashSaveProvider.Clear();
            // When this gives null, no bitmap sectors are queued and only sector 0 is written.
            if (Tabs.UserBitmaps.GetBitmapParameterControlers() != null)
            {
                // Bitmaps are converted in parallel, so containers reach AddDataToFlash in no
                // fixed order. Each container carries its own BaseSector from FlashOffset, so
                // where it is written doesn't depend on that order; empty arrays add nothing.
                System.Threading.Tasks.Parallel.ForEach(Tabs.UserBitmaps.GetBitmapParameterControlers(), bPControler =>
                {
                    if (bPControler.Enabled)
                    {
                        byte[] bmp_array = bPControler.Parameter.ToArray();
                        if (bmp_array.Length > 0)
                        {
                            FlashContainer fc = new FlashContainer() { BaseSector = bPControler.Parameter.FlashOffset, Data = bmp_array };
                            FlashSaveProvider.AddDataToFlash(fc);
                        }
                    }
                });
            }

            // Called before sector 0 is sent; when that reply comes, WriteSectorToFlashResponse
            // reads TotalSectors and HasData from the provider.
            FlashSaveProvider.Start();
            w.Stop();
            Console.WriteLine("Bitmaps - elapsed time: {0}ms\n", w.Elapsed.TotalMilliseconds);
            w.Restart();

            toolStripProgressBar1.Value = 0;
            Byte[] command = RVDL102Command.Serialize();
            SendToDevice(command, null);
            // The reply to the sector-0 write starts the chain of bitmap sectors.
            callbackQueue.Push(WriteSectorToFlashResponse);
        }

        /// <summary>
        /// Called when packet is decoded so response should be returned
        /// </summary>
        private void DataCompleted()
        {
            // Invoke runs PerformNextAction on the UI thread and blocks the raising thread until
            // it returns, including while a handler's message box is open.
            this.Invoke((Action)(() => { PerformNextAction(); }));
        }

        #endregion


        #region Response handling

        /// <summary>
        /// Called when RFID sector is readed
        /// </summary>
        private void RFIDSectorReadedResponse()
        {
            // cmdParameter tells which half arrived. Sector 1000 fills StorageBuffer bytes 0 to
            // L-1 (L being FLASH_SECTOR_LEN) and requests 1001, with this handler queued again;
            // 1001 fills bytes L to 2L-1, after which the whole buffer is parsed into the card
            // storage. Any other sector number matches no case and does nothing.
            if (RVDL102Command.Status == CmdStatus.COMMAND_OK)
            {
                switch (RVDL102Command.cmdParameter)
                {
                    case 1000:
                        Array.Copy(RVDL102Command.Data, 0, rfidTab1.StorageBuffer, 0, RVDL102ConfigCmd.FLASH_SECTOR_LEN);
                        RVDL102Command.cmdType = CmdType.ReadFLASH;
                        RVDL102Command.cmdParameter = 1001;
                        Byte[] command = RVDL102Command.Serialize();
                        SendToDevice(command, null);
                        callbackQueue.Push(RFIDSectorReadedResponse);
                        break;

                    case 1001:
                        Array.Copy(RVDL102Command.Data, 0, rfidTab1.StorageBuffer, RVDL102ConfigCmd.FLASH_SECTOR_LEN, RVDL102ConfigCmd.FLASH_SECTOR_LEN);
                        System.Windows.Forms.MessageBox.Show("RFID karty byly úspěšně načteny.", "Akce dokončena", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                        rfidTab1.Storage.Deserialize(rfidTab1.StorageBuffer);
                        rfidTab1.Refresh();

                        // The final ping refreshes the connection state, and through PingResponse
                        // it runs whatever step is queued next.
                        RequestPing();
                        break;
                }
            }
            else
            {
                // On error the buffer is not parsed, so the view is refreshed from the existing
                // storage.
                System.Windows.Forms.MessageBox.Show("Došlo k chybě během čtení RFID záznamů!", "!! POZOR !!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                rfidTab1.Refresh();
                RequestPing();
            }
        }

        /// <summary>
        /// Called when RFID sector is writen
        /// </summary>
        private void RFIDSectorWritenResponse()
        {
            // Same two-step pattern as the read: the reply for 1000 sends the second half to 1001,
            // and the reply for 1001 reports success.
            if (RVDL102Command.Status == CmdStatus.COMMAND_OK)
            {
                switch (RVDL102Command.cmdParameter)
                {
                    case 1000:
                        // Serialize is called again here; bytes L to 2L-1 of its result go to
                        // sector 1001.
                        Array.Copy(rfidTab1.Storage.Serialize(), RVDL102ConfigCmd.FLASH_SECTOR_LEN, RVDL102Command.Data, 0, RVDL102ConfigCmd.FLASH_SECTOR_LEN);
                        RVDL102Command.cmdType = CmdType.WriteFLASH;
                        RVDL102Command.cmdParameter = 1001;
                        Byte[] command = RVDL102Command.Serialize();
                        SendToDevice(command, null);
                        callbackQueue.Push(RFIDSectorWritenResponse);
                        break;

                    case 1001:
                        System.Windows.Forms.MessageBox.Show("RFID karty byly úspěšně zapsány.", "Akce dokončena", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        rfidTab1.Refresh();
                        RequestPing();

                        break;
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Došlo k chybě během zápisu RFID záznamů!", "!! POZOR !!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                RequestPing();
            }
        }

        /// <summary>
        /// The first call handles the reply to the sector-0 parameter write; each later call
        /// handles the reply to the bitmap sector sent before it.
        /// </summary>
        private void WriteSectorToFlashResponse()
        {
            // Stopped first, so a reply that came in time can't also bring up the timeout message.
            responseTimeout.Stop();

            // With no bitmap sectors the sector-0 reply finishes the save; the result is shown and
            // the queue continues without a final ping.
            if (FlashSaveProvider.TotalSectors == 0)
            {// No data
                if (RVDL102Command.Status == CmdStatus.COMMAND_OK)
                {
                    System.Windows.Forms.MessageBox.Show("Parametry byly úspěšně zapsány.", "Akce dokončena", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Došlo k chybě během zápisu!", "!! POZOR !!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                PerformNextAction();
                return;
            }

            if (RVDL102Command.Status == CmdStatus.COMMAND_OK)
            {

                if (FlashSaveProvider.HasData == true)
                {
                    FlashContainer? data = FlashSaveProvider.GetActualSector();
                    // A null container ends the save the same way as an empty provider.
                    if (data != null)
                    {
                        RVDL102Command.cmdType = CmdType.WriteFLASH;
                        RVDL102Command.cmdParameter = (short)data.Value.BaseSector;
                        // Copies exactly one sector of the container's data into the command
                        // buffer; the target is the container's base sector, narrowed to short.
                        Array.Copy(data.Value.Data, RVDL102Command.Data, RVDL102ConfigCmd.FLASH_SECTOR_LEN);

                        Byte[] command = RVDL102Command.Serialize();
                        SendToDevice(command, null);
                        // Armed after each sector; the next call of this handler stops it.
                        responseTimeout.Start();
                        if (FlashSaveProvider.TotalSectors != 0)
                        {
                            // Works out to 100 × ActualSector / TotalSectors, with a floor of 2.
                            // Sector 10 of 40 gives 25; 1 of 80 gives 1.25 and is raised to 2; an
                            // ActualSector of 0 divides by zero to infinity, giving 0 and then 2.
                            double percent = (100.0 / ((double)FlashSaveProvider.TotalSectors / FlashSaveProvider.ActualSector));
                            if (percent < 2)
                                percent = 2;
                            toolStripProgressBar1.Value = (int)percent;

                            Console.WriteLine(string.Format("----> Sector: {0}", FlashSaveProvider.ActualSector));
                            // Queued again, so the reply to this sector continues the chain.
                            callbackQueue.Push(WriteSectorToFlashResponse);
                        }
                    }
                    else
                    {
                        // Everything has been sent: the provider is emptied, success is reported,
                        // and a ping checks the link and runs any queued step.
                        FlashSaveProvider.Clear();
                        System.Windows.Forms.MessageBox.Show("Data byly úspěšně zapsány.", "Akce dokončena", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        RequestPing();
                    }
                }
                else
                {
                    FlashSaveProvider.Clear();
                    System.Windows.Forms.MessageBox.Show("Data byly úspěšně zapsány.", "Akce dokončena", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    RequestPing();
                }
            }
            else
            {
                // ERROR
                System.Windows.Forms.MessageBox.Show("Došlo k chybě během zápisu!", "!! POZOR !!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                // On an error reply the remaining sectors are dropped and the bar is reset; no
                // ping follows, so nothing more is popped here.
                FlashSaveProvider.Clear();
                toolStripProgressBar1.Value = 0;
            }


        }

        private void PingResponse()
        {
            // On success the link is shown as connected and the device type is taken from the
            // first response byte; the combo box and tabs are not rebuilt here. Failure goes
            // through DeviceDisconnectedIndication, which clears the queue, so the
            // PerformNextAction below finds nothing and the planned request is dropped.
            if (RVDL102Command.Status == CmdStatus.COMMAND_OK)
            {
                DeviceConnectedIndication();
                DeviceIdentification.SetDeviceType(RVDL102Command.Response[0]);
            }
            else
            {
                DeviceDisconnectedIndication();
            }

            PerformNextAction();
        }

        private void RebootResponse()
        {
            String dev = "";
            if (RVDL102Command.Status == CmdStatus.COMMAND_OK)
            {
                // Uses the enum name of the current type, e.g. a LedMatrix device shows
                // "Zobrazovač LedMatrix"; a failed reboot shows nothing and just moves on.
                dev = String.Format("Zobrazovač {0}", Enum.GetName(typeof(DeviceIdentification.Identification), DeviceIdentification.DeviceType));

                System.Windows.Forms.MessageBox.Show(dev, "Restartováno!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            PerformNextAction();
        }

        /// <summary>
        /// When the data is readed from the device and parsed so the FormPanel should be changed to new values
        /// </summary>
        private void FlashSectorReadedResponse()
        {
            // The message comes first. Then each enabled controller, user and RFID alike, reads
            // its own part of the same sector-0 Data; disabled ones keep their current values.
            if (RVDL102Command.Status == CmdStatus.COMMAND_OK)
            {
                System.Windows.Forms.MessageBox.Show("Parametry byly úspěšně načteny.", "Akce dokončena", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                foreach (RVDL102ParameterControler pControler in Tabs.UserParameters.GetDeviceParameterControlers())
                {
                    if (pControler.Enabled)
                    {
                        pControler.Parameter.GetFromArray(RVDL102Command.Data);
                    }
                }
                parametersTab1.Refresh();

                foreach (RVDL102ParameterControler pControler in Parameters.UserRFIDParameters.GetDeviceParameterControlers())
                {
                    if (pControler.Enabled)
                    {
                        pControler.Parameter.GetFromArray(RVDL102Command.Data);
                    }
                }
                rfidTab1.Refresh();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Došlo k chybě během načítání parametrů!", "!! POZOR !!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }
            // Continues with the next queued step whatever the status was.
            PerformNextAction();
        }
        #endregion


        #region FileManagement

        /// <summary>
        /// Only OK on the Save As dialog changes the stored file name and returns true; nothing is
        /// written to disk here, and callers serialize afterwards.
        /// </summary>
        private bool SetUserBitmapsFileName()
        {
            bool FileNameGiven = false;

            // Show the Save As dialog box
            System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog1.Filter = "Soubor uživatelských bitmap|*.bmpl";
            saveFileDialog1.Title = "Ulož soubor uživatelských bitmap";
            saveFileDialog1.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Properties.Settings.Default.BitmapFile = saveFileDialog1.FileName;

                FileNameGiven = true;
            }
            return FileNameGiven;
        }

        /// <summary>
        /// Same as SetUserBitmapsFileName, for the .rfid file that holds both the RFID parameters
        /// and the card records.
        /// </summary>
        private bool SetUserRFIDFileName()
        {
            bool FileNameGiven = false;

            // Show the Save As dialog box
            System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog1.Filter = "Soubor RFID parametrů a seznam uživatelských klíčů|*.rfid";
            saveFileDialog1.Title = "Ulož soubor uživatelských bitmap";
            saveFileDialog1.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Properties.Settings.Default.RFIDParameterFile = saveFileDialog1.FileName;

                FileNameGiven = true;
            }
            return FileNameGiven;
        }

        /// <summary>
        /// Same as SetUserBitmapsFileName, for the .par parameter file.
        /// </summary>
        private bool SetUserParametersFileName()
        {
            bool FileNameGiven = false;

            // Show the Save As dialog box
            System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog1.Filter = "Soubor uživatelských parametrů|*.par";
            saveFileDialog1.Title = "Ulož soubor uživatelských parametrů";
            saveFileDialog1.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Properties.Settings.Default.ParameterFile = saveFileDialog1.FileName;

                FileNameGiven = true;
            }
            return FileNameGiven;
        }



        /// <summary>
        /// Loads at once. A cancelled dialog or a missing file leaves the name and data unchanged
        /// and returns false.
        /// </summary>
        private bool GetUserBitmapsFileName()
        {
            bool fileNameGiven = false;

            // Show the Open dialog box
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            openFileDialog1.Filter = "Soubor uživatelských bitmap|*.bmpl";
            openFileDialog1.Title = "Otevři soubor uživatelských bitmap";
            openFileDialog1.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.IO.FileInfo path = new System.IO.FileInfo(openFileDialog1.FileName);
                if (path.Exists)
                {
                    Properties.Settings.Default.BitmapFile = openFileDialog1.FileName;
                    BitmapSerializer.Deserialize(Properties.Settings.Default.BitmapFile, Tabs.UserBitmaps.GetUserBitmapParameters());
                    fileNameGiven = true;
                }
            }

            return fileNameGiven;
        }


        /// <summary>
        /// Same as GetUserBitmapsFileName, loading the .par file into the user parameters.
        /// </summary>
        private bool GetUserParametersFileName()
        {
            bool fileNameGiven = false;

            // Show the Open dialog box
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            openFileDialog1.Filter = "Soubor uživatelských parametrů|*.par";
            openFileDialog1.Title = "Otevři soubor uživatelských parametrů";
            openFileDialog1.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.IO.FileInfo path = new System.IO.FileInfo(openFileDialog1.FileName);
                if (path.Exists)
                {
                    Properties.Settings.Default.ParameterFile = openFileDialog1.FileName;
                    DeviceParameter<Byte>.Deserialize(Properties.Settings.Default.ParameterFile, Tabs.UserParameters.GetUserParameters());
                    fileNameGiven = true;
                }
            }

            return fileNameGiven;
        }

        /// <summary>
        /// Loads both parts of the .rfid file and refreshes the RFID view; a cancelled dialog or a
        /// missing file changes nothing.
        /// </summary>
        private bool GetUserRFIDFileName()
        {
            bool fileNameGiven = false;

            // Show the Open dialog box
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            openFileDialog1.Filter = "Soubor RFID parametrů a seznam uživatelských klíčů|*.rfid";
            openFileDialog1.Title = "Otevři soubor s RFID konfigurací";
            openFileDialog1.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.IO.FileInfo path = new System.IO.FileInfo(openFileDialog1.FileName);
                if (path.Exists)
                {
                    Properties.Settings.Default.RFIDParameterFile = openFileDialog1.FileName;
                    DeviceParameter<Byte>.Deserialize(Properties.Settings.Default.RFIDParameterFile, Parameters.UserRFIDParameters.UserRFIDParameters_);
                    RFID.RFIDRecord.Deserialize(Properties.Settings.Default.RFIDParameterFile, rfidTab1.Storage.Storage);

                    rfidTab1.Refresh();
                    fileNameGiven = true;
                }
            }

            return fileNameGiven;
        }
        #endregion

        private void toolStripButtonOpen_CheckedChanged(object sender, EventArgs e)
        {
            if (toolStripButtonOpen.Checked)
            {
                // Checking builds a fresh command decoder for this connection; bytes from the port
                // go to its IncomingData, and each complete packet raises DataCompleted.
                RVDL102Command = new RVDL102ConfigCmd();
                RVDL102Command.PacketDecoded += DataCompleted;
                RVDL102Command.IncommingByte = rfidTab1.Decoder.AddByte;
                // The port comes from GetAvailableCOMPort and runs at 115200 baud.
                serialPort = new ThreadSerialPort(DeviceAccessProvider.GetAvailableCOMPort(), 115200);
                serialPort.DataReceivedHandle += RVDL102Command.IncomingData;
                serialPort.Open();
                // The connected state appears only after the second ping's reply, as
                // RequestPingNoResponse sets up.
                RequestPingNoResponse();

                testTab1.serialCommAdapter = serialPort;
            }
            else
            {
                // Runs on a user uncheck or on ControlButtonsStateChange(false): it stops the
                // decoder, resets the indications, ends the simulation and closes the port.
                // DeviceDisconnectedIndication finds the button already unchecked, so this branch
                // runs only once.
                RVDL102Command.Stop();
                DeviceDisconnectedIndication();
                testTab1.DisableSimulation();

                if (serialPort != null)
                    serialPort.Close();
                testTab1.serialCommAdapter = null;
            }
        }

        /// <summary>
        /// Invoke keeps the changes on the UI thread; it needs the window handle, which exists from
        /// Form1_Load on.
        /// </summary>
        private void ControlButtonsStateChange(Boolean state)
        {
            this.Invoke((Action)(() =>
            {
                toolStripButtonSave.Enabled = state;
                toolStripButtonLoad.Enabled = state;

                toolStripButtonLoadRFID.Enabled = state;
                toolStripButtonSaveRFID.Enabled = state;
                toolStripMenuItemDevice.Enabled = state;

                // Only disabling touches the open button; unchecking it starts the close path in
                // toolStripButtonOpen_CheckedChanged, while enabling leaves the button as the user
                // set it.
                if (state == false)
                    toolStripButtonOpen.Checked = state;
            }));
            GC.Collect();
        }

        /// <summary>
        /// Shared message for a closed port in SendToDevice and for a silent device in
        /// responseTimeout_Elapsed; it only informs, and leaves the port and the queue as they are.
        /// </summary>
        private void CommandTimeout()
        {
            System.Windows.Forms.MessageBox.Show("Během komunikace došlo k výpadku. Zkuste činnost zopakovat.\nZkuste znovu otevřít spojení s modulem!", "!! POZOR !!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
        }
    }
}
