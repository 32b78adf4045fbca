/*
 * Combines a ParametersTab, fed with the RFID controllers of the current display type, with a card
 * list kept in Storage. Each Refresh first checks whether the display type's controller set has
 * changed; only then does it register an editor for every parameter and relist. It then reloads
 * the shown editor and redraws the cards. Card reports from Decoder arrive on another thread and
 * are marshalled onto the UI thread to fill the entry box. Add and Remove change Storage.Storage
 * directly and redraw the list, and Add refuses cards once Capacity is reached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RVDL102Configurator.Parameters;
using RVDL102Configurator.RFID;
using RVDL102Configurator.UserControls;

namespace RVDL102Configurator.Tabs
{
    /// <summary>
    /// Edits the RFID parameters P30..P44 of the current display type's controller set and the
    /// card list, and shows the card the display reported last, ready to add.
    /// </summary>
    public class RFIDTab : UserControl
    {
        /// <summary>
        /// One editor of each kind is shared by all parameters that use it; ParametersTab rebinds
        /// it to whichever controller is chosen.
        /// </summary>
        private readonly Control cardEdit = new CardNumberEdit(), valueEdit = new SingleValueEdit(),
            enumEdit = new SingleEnumEdit(), bitmapEdit = new SingleBitmapValueEdit();
        /// <summary>
        /// The first controller of the set listed, to know when the display type chose another
        /// </summary>
        private RVDL102ParameterControler listedSet;
        /// <summary>
        /// Lists the RFID controllers and hosts their editors. Docked Fill, it takes the space that
        /// cardPanel, docked right, leaves.
        /// </summary>
        private ParametersTab parametersTab;
        private Panel cardPanel;
        private Label cardsLabel;
        private ListBox cardList;
        private Panel addPanel;
        private Label reportLabel;
        private TextBox cardBox;
        private Button addButton;
        private Button removeButton;

        public RFIDTab()
        {
            InitializeComponent();
            // Fill lets each shared editor take the whole editor panel it is placed in.
            foreach (Control editor in new[] { cardEdit, valueEdit, enumEdit, bitmapEdit })
                editor.Dock = DockStyle.Fill;
            // Form1 reads and writes sector 0 with the ticks of either set, shown here or not.
            foreach (RVDL102ParameterControler controler in UserRFIDParameters.UserRFIDParameterLCDControlers.Concat(UserRFIDParameters.UserRFIDParameterOLEDControlers))
                controler.Enabled = true;
            // On first use listedSet is still null, so the comparison fails and the current set is
            // listed before the tab is ever shown.
            FollowDeviceType();
            // Reports come on the serial reading thread.
            Decoder.CardReported = card => BeginInvoke((Action)(() =>
            {
                reportLabel.Text = "Přiložená karta: " + card;
                // Filling the entry box lets Add take the reported card without typing.
                cardBox.Text = card.ToString();
            }));
            // Becoming visible refreshes the tab, so values loaded while another tab was shown
            // appear here.
            VisibleChanged += (sender, e) =>
            {
                if (Visible)
                    Refresh();
            };
        }

        /// <summary>
        /// The cards listed and edited here; addButton_Click keeps their count at or below
        /// Capacity.
        /// </summary>
        public RFIDStorage Storage { get; } = new RFIDStorage();

        /// <summary>
        /// Takes sectors 1000 and 1001 as they are read from the device
        /// </summary>
        public byte[] StorageBuffer { get; } = new byte[RFIDStorage.Capacity * RFIDRecord.Length];

        public RFIDDecoder Decoder { get; } = new RFIDDecoder();

        /// <summary>
        /// Shows the current parameters, of the current display type's set, and cards
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            // Runs before parametersTab.Refresh, so a changed set is relisted before any editor
            // reloads.
            FollowDeviceType();
            parametersTab.Refresh();
            ShowCards();
        }

        /// <summary>
        /// Lists the current display type's set, with this tab's editors, when another set is listed
        /// </summary>
        private void FollowDeviceType()
        {
            List<RVDL102ParameterControler> controlers = UserRFIDParameters.GetDeviceParameterControlers();
            // Compares the first controller by reference: the same set yields the same first
            // element, so relisting, which clears the selection and re-ticks every item, happens
            // only when the display type's set changed.
            if (controlers[0] == listedSet)
                return;
            listedSet = controlers[0];
            // Each RFIDParamID is given its editor through UserRFIDParameters.AddEditControler
            // before the set is listed.
            foreach (UserRFIDParameters.RFIDParamID id in Enum.GetValues(typeof(UserRFIDParameters.RFIDParamID)))
                UserRFIDParameters.AddEditControler(id, EditorOf(id));
            parametersTab.SetParameterControlers(controlers);
        }

        /// <summary>
        /// Maps an ID to one of the four shared editors: card numbers, single values and
        /// enumerations for the IDs named in the cases, and the bitmap editor for every other ID.
        /// </summary>
        private Control EditorOf(UserRFIDParameters.RFIDParamID id)
        {
            switch (id)
            {
                case UserRFIDParameters.RFIDParamID.P30:
                case UserRFIDParameters.RFIDParamID.P31:
                case UserRFIDParameters.RFIDParamID.P43:
                    return cardEdit;
                case UserRFIDParameters.RFIDParamID.P32:
                case UserRFIDParameters.RFIDParamID.P33:
                    return valueEdit;
                case UserRFIDParameters.RFIDParamID.P41:
                case UserRFIDParameters.RFIDParamID.P42:
                case UserRFIDParameters.RFIDParamID.P44:
                    return enumEdit;
                default:
                    return bitmapEdit;
            }
        }

        private void ShowCards()
        {
            cardList.BeginUpdate();
            cardList.Items.Clear();
            // Rebuilt from Storage.Storage on every call, so list indexes equal storage indexes,
            // which removeButton_Click relies on.
            cardList.Items.AddRange(Storage.Storage.ToArray());
            cardList.EndUpdate();
            // For example, 3 stored cards with a capacity of 50 give "Karty (3/50)".
            cardsLabel.Text = String.Format("Karty ({0}/{1})", Storage.Storage.Count, RFIDStorage.Capacity);
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            RFIDRecord card;
            // The capacity check comes first, so a full list refuses even a valid number.
            if (Storage.Storage.Count >= RFIDStorage.Capacity)
            {
                MessageBox.Show("Seznam karet je plný, další kartu nelze přidat.", "!! POZOR !!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else if (!RFIDRecord.TryParse(cardBox.Text, out card) || card.IsEmpty)
            {
                // Shown both when the text does not parse and when it parses to the empty record.
                MessageBox.Show("Zadejte číslo karty jako 8 šestnáctkových číslic.", "!! POZOR !!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                // A card already in the list is added again as another entry.
                Storage.Storage.Add(card);
                ShowCards();
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            // With nothing selected the index is -1, and nothing is removed.
            if (cardList.SelectedIndex < 0)
                return;
            Storage.Storage.RemoveAt(cardList.SelectedIndex);
            ShowCards();
        }

        /// <summary>
        /// cardPanel is added last, so it docks right first and parametersTab fills the rest.
        /// Inside addPanel, fixed bounds put the report label above the box and the two buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.parametersTab = new ParametersTab();
            this.cardPanel = new Panel();
            this.cardsLabel = new Label();
            this.cardList = new ListBox();
            this.addPanel = new Panel();
            this.reportLabel = new Label();
            this.cardBox = new TextBox();
            this.addButton = new Button();
            this.removeButton = new Button();
            this.cardPanel.SuspendLayout();
            this.addPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // parametersTab
            // 
            this.parametersTab.Dock = DockStyle.Fill;
            this.parametersTab.Name = "parametersTab";
            // 
            // cardPanel
            // 
            this.cardPanel.Controls.Add(this.cardList);
            this.cardPanel.Controls.Add(this.addPanel);
            this.cardPanel.Controls.Add(this.cardsLabel);
            this.cardPanel.Dock = DockStyle.Right;
            this.cardPanel.Name = "cardPanel";
            this.cardPanel.Padding = new Padding(10, 0, 0, 0);
            this.cardPanel.Size = new Size(200, 391);
            // 
            // cardsLabel
            // 
            this.cardsLabel.Dock = DockStyle.Top;
            this.cardsLabel.Font = new Font(this.Font, FontStyle.Bold);
            this.cardsLabel.Name = "cardsLabel";
            this.cardsLabel.Size = new Size(190, 20);
            // 
            // cardList
            // 
            this.cardList.Dock = DockStyle.Fill;
            this.cardList.Name = "cardList";
            // 
            // addPanel
            // 
            this.addPanel.Controls.Add(this.reportLabel);
            this.addPanel.Controls.Add(this.cardBox);
            this.addPanel.Controls.Add(this.addButton);
            this.addPanel.Controls.Add(this.removeButton);
            this.addPanel.Dock = DockStyle.Bottom;
            this.addPanel.Name = "addPanel";
            this.addPanel.Size = new Size(190, 60);
            // 
            // reportLabel
            // 
            this.reportLabel.Name = "reportLabel";
            this.reportLabel.SetBounds(0, 8, 190, 20);
            // 
            // cardBox
            // 
            this.cardBox.CharacterCasing = CharacterCasing.Upper;
            this.cardBox.MaxLength = 2 * RFIDRecord.Length;
            this.cardBox.Name = "cardBox";
            this.cardBox.SetBounds(0, 32, 70, 20);
            // 
            // addButton
            // 
            this.addButton.Name = "addButton";
            this.addButton.SetBounds(74, 30, 55, 24);
            this.addButton.Text = "Přidat";
            this.addButton.Click += new EventHandler(this.addButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Name = "removeButton";
            this.removeButton.SetBounds(133, 30, 57, 24);
            this.removeButton.Text = "Odebrat";
            this.removeButton.Click += new EventHandler(this.removeButton_Click);
            // 
            // RFIDTab
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.parametersTab);
            this.Controls.Add(this.cardPanel);
            this.Name = "RFIDTab";
            this.Size = new Size(878, 391);
            this.addPanel.ResumeLayout(false);
            this.cardPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
