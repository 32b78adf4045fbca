/*
 * Builds a test panel whose floor list and flag check boxes write into one MSP2 object. While the
 * simulation runs, a timer sends that object's packet through serialCommAdapter every 100 ms.
 * After each send the gong flags are reset, and every check box is set again from the MSP2 state,
 * so boxes whose flags ResetGongs cleared untick themselves. The flag boxes are created in code
 * after InitializeComponent and carry their flag in Tag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RVDL102Configurator.Communication;

namespace RVDL102Configurator.Tabs
{
    /// <summary>
    /// Drives the display for a test: the floor position and the MSP2 flags set here go out as
    /// MSP2 packets at a steady rate while the simulation runs.
    /// </summary>
    public class TestTab : UserControl
    {
        /// <summary>
        /// Owns the timer, so Dispose also disposes it.
        /// </summary>
        private IContainer components;
        private Timer timerSimulation;
        private ComboBox comboBoxPosition;
        private Button buttonSimulation;
        /// <summary>
        /// Holds the position and flags between ticks; each packet is built from its state at that
        /// moment.
        /// </summary>
        private readonly MSP2 msp2 = new MSP2();

        public TestTab()
        {
            InitializeComponent();
            GenerateFlagBoxes();
        }

        public ICommAdapter serialCommAdapter { get; set; }

        /// <summary>
        /// Lets other code stop the simulation while keeping the button text in step with the
        /// timer.
        /// </summary>
        public void DisableSimulation()
        {
            SetSimulation(false);
        }

        private void SetSimulation(bool running)
        {
            timerSimulation.Enabled = running;
            buttonSimulation.Text = running ? "Zastavit simulaci" : "Spustit simulaci";
        }

        private void GenerateFlagBoxes()
        {
            // Each row pairs a flag with its caption. Row i is placed at y = 50 + 24i, so the
            // tenth box sits at 266.
            object[,] flags =
            {
                { MSP2.Flags.ArrowUp, "Šipka nahoru" },
                { MSP2.Flags.ArrowDn, "Šipka dolů" },
                { MSP2.Flags.ArrowBlink, "Blikání šipek" },
                { MSP2.Flags.CarCallAck, "Potvrzení volby z kabiny" },
                { MSP2.Flags.PowerSave, "Úsporný režim" },
                { MSP2.Flags.Revision, "Revize" },
                { MSP2.Flags.OutOfOrder, "Mimo provoz" },
                { MSP2.Flags.Overload, "Přetížení" },
                { MSP2.Flags.FireRide, "Požární jízda" },
                { MSP2.Flags.Gong, "Gong" },
            };
            for (int i = 0; i < flags.GetLength(0); i++)
            {
                CheckBox box = new CheckBox();
                // The flag is carried in Tag, so one handler serves every box.
                box.Tag = flags[i, 0];
                box.Text = (string)flags[i, 1];
                box.AutoSize = true;
                box.Location = new Point(20, 50 + i * 24);
                box.CheckedChanged += new EventHandler(box_CheckedChanged);
                this.Controls.Add(box);
            }
        }

        void box_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox box = sender as CheckBox;
            msp2.SetFlag((MSP2.Flags)box.Tag, box.Checked);
        }

        private void comboBoxPosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list holds 0 to 31 in order, so the selected index equals the floor number.
            msp2.Position = comboBoxPosition.SelectedIndex;
        }

        private void buttonSimulation_Click(object sender, EventArgs e)
        {
            // Toggles: a running timer stops and a stopped one starts.
            SetSimulation(!timerSimulation.Enabled);
        }

        private void timerSimulation_Tick(object sender, EventArgs e)
        {
            // With no adapter set nothing is sent, but the flag reset and box update below still
            // run.
            serialCommAdapter?.Send(msp2.GetPacket());
            // A gong and a car call acknowledgement go out once; their boxes clear with them.
            msp2.ResetGongs();
            // Setting Checked raises CheckedChanged only on a change, and that handler then writes
            // back the same value read from msp2.
            foreach (Control control in this.Controls)
            {
                if (control is CheckBox box)
                    box.Checked = msp2.GetFlag((MSP2.Flags)box.Tag);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// An interval of 100 ms gives ten packets a second while running. SelectedIndex is set to
        /// 0 before its handler is attached, so setup writes nothing to msp2.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.timerSimulation = new Timer(this.components);
            this.comboBoxPosition = new ComboBox();
            this.buttonSimulation = new Button();
            Label labelPosition = new Label();
            this.SuspendLayout();
            this.timerSimulation.Interval = 100;
            this.timerSimulation.Tick += new EventHandler(this.timerSimulation_Tick);
            labelPosition.AutoSize = true;
            labelPosition.Location = new Point(17, 18);
            labelPosition.Text = "Poloha (patro 0 až 31):";
            this.comboBoxPosition.DropDownStyle = ComboBoxStyle.DropDownList;
            for (int position = 0; position <= 31; position++)
                this.comboBoxPosition.Items.Add(position);
            this.comboBoxPosition.Location = new Point(150, 15);
            this.comboBoxPosition.SelectedIndex = 0;
            this.comboBoxPosition.Size = new Size(60, 21);
            this.comboBoxPosition.SelectedIndexChanged += new EventHandler(this.comboBoxPosition_SelectedIndexChanged);
            this.buttonSimulation.Location = new Point(260, 13);
            this.buttonSimulation.Size = new Size(140, 25);
            this.buttonSimulation.Text = "Spustit simulaci";
            this.buttonSimulation.Click += new EventHandler(this.buttonSimulation_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(labelPosition);
            this.Controls.Add(this.comboBoxPosition);
            this.Controls.Add(this.buttonSimulation);
            this.Name = "TestTab";
            this.Size = new Size(884, 397);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
