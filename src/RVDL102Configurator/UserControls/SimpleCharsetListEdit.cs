using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using RVDL102Configurator.Graphic;
using RVDL102Configurator.Parameters;
using RVDL102Configurator.Tabs;

namespace RVDL102Configurator.UserControls
{
    /// <summary>
    /// Draws a character set from a font into its slot; the font, height, shifts and scale are
    /// kept in the slot's BitmapFontParameter
    /// </summary>
    public class SimpleCharsetListEdit : UserControl
    {
        private BitmapParameterControler parameterControler_;
        private Panel settingsPanel;
        private ComboBox fontComboBox;
        private NumericUpDown heightUpDown;
        private NumericUpDown horisontalShiftUpDown;
        private NumericUpDown verticalShiftUpDown;
        private NumericUpDown scaleUpDown;
        private CheckBox userEditCheckBox;
        private Button generateButton;
        private FlowLayoutPanel picturePanel;

        public SimpleCharsetListEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Throws InvalidCastException for a slot whose parameter is not a BitmapFontParameter.
        /// </summary>
        private BitmapFontParameter FontParameter
        {
            get
            {
                return (BitmapFontParameter)parameterControler.Parameter;
            }
        }

        private void ShowPictures()
        {
            SimpleBitmapListEdit.ShowPictures(picturePanel, FontParameter);
        }

        private void generateButton_Click(object sender, EventArgs e)
        {
            BitmapFontParameter parameter = FontParameter;
            // The list holds 10 pt fonts; only the family is kept, and the size comes from Height.
            parameter.UserFont = ((FontContainer)fontComboBox.SelectedItem).StoredFont.FontFamily;
            parameter.Height = (int)heightUpDown.Value;
            parameter.HorisontalShift = (int)horisontalShiftUpDown.Value;
            parameter.VerticalShift = (int)verticalShiftUpDown.Value;
            parameter.HorisontalScale = (float)scaleUpDown.Value;
            // The settings are stored before drawing, so the editor shows them again when the slot
            // is reopened.
            parameter.UserEditEnabled = userEditCheckBox.Checked;

            // Without the own placement the characters are centred and the shifts and scale are
            // not used.
            parameter.Clear();
            // One picture per allowed character in AllowedChars order, so a picture's index is
            // that character's place in the list.
            foreach (char c in UserBitmaps.AllowedChars)
            {
                parameter.AddImage(CharsetBitmapGenerator.GenerateChar(parameter.UserFont, parameter.Height, parameter.ImageSize, c,
                    new Point(parameter.HorisontalShift, parameter.VerticalShift), parameter.UserEditEnabled, parameter.HorisontalScale));
            }
            ShowPictures();
        }

        public BitmapParameterControler parameterControler
        {
            get
            {
                return parameterControler_;
            }
            set
            {
                parameterControler_ = value;
                BitmapFontParameter parameter = FontParameter;
                // Index 0 is the fallback when the stored family is not installed; with no fonts
                // listed this throws.
                fontComboBox.SelectedIndex = 0;
                foreach (FontContainer font in fontComboBox.Items)
                {
                    // Matched by name against the stored family.
                    if (font.ToString() == parameter.UserFont.Name)
                        fontComboBox.SelectedItem = font;
                }
                // Values outside the range show at the nearest bound, e.g. height 250 shows as
                // 200, and the next draw uses the shown value.
                SetValue(heightUpDown, parameter.Height);
                SetValue(horisontalShiftUpDown, parameter.HorisontalShift);
                SetValue(verticalShiftUpDown, parameter.VerticalShift);
                // A set that was never drawn keeps scale 0, shown as 1.
                SetValue(scaleUpDown, parameter.HorisontalScale > 0 ? (decimal)parameter.HorisontalScale : 1);
                userEditCheckBox.Checked = parameter.UserEditEnabled;
                // Replaces any delegate set before, so removing a picture redraws this panel.
                parameter.RemoveDelegate = ShowPictures;
                ShowPictures();
            }
        }

        private static void SetValue(NumericUpDown upDown, decimal value)
        {
            // Clamped because setting Value outside Minimum..Maximum throws.
            upDown.Value = Math.Max(upDown.Minimum, Math.Min(upDown.Maximum, value));
        }

        private NumericUpDown AddNumericUpDown(string text, int left, int top, decimal minimum, decimal maximum, int decimalPlaces)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(left, top + 3);
            label.Text = text;
            NumericUpDown upDown = new NumericUpDown();
            upDown.DecimalPlaces = decimalPlaces;
            // Two decimal places step by 0.1, whole numbers by 1.
            upDown.Increment = decimalPlaces > 0 ? 0.1M : 1;
            upDown.Minimum = minimum;
            upDown.Maximum = maximum;
            upDown.Location = new Point(left + 70, top);
            upDown.Width = 60;
            this.settingsPanel.Controls.Add(label);
            this.settingsPanel.Controls.Add(upDown);
            return upDown;
        }

        /// <summary>
        /// Only families with a regular style are listed, because new Font(family, 10) asks for the
        /// regular style and throws without it.
        /// </summary>
        private void InitializeComponent()
        {
            this.settingsPanel = new Panel();
            this.fontComboBox = new ComboBox();
            this.userEditCheckBox = new CheckBox();
            this.generateButton = new Button();
            this.picturePanel = SimpleBitmapListEdit.NewPicturePanel();
            this.SuspendLayout();
            this.settingsPanel.Dock = DockStyle.Top;
            this.settingsPanel.Height = 100;
            this.fontComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.fontComboBox.Location = new Point(80, 5);
            this.fontComboBox.Width = 260;
            foreach (FontFamily family in new InstalledFontCollection().Families)
            {
                if (family.IsStyleAvailable(FontStyle.Regular))
                    this.fontComboBox.Items.Add(new FontContainer(new Font(family, 10)));
            }
            Label fontLabel = new Label();
            fontLabel.AutoSize = true;
            fontLabel.Location = new Point(10, 8);
            fontLabel.Text = "Písmo:";
            this.settingsPanel.Controls.Add(fontLabel);
            this.settingsPanel.Controls.Add(this.fontComboBox);
            this.heightUpDown = AddNumericUpDown("Výška:", 350, 5, 1, 200, 0);
            this.horisontalShiftUpDown = AddNumericUpDown("Posun X:", 10, 37, -128, 128, 0);
            this.verticalShiftUpDown = AddNumericUpDown("Posun Y:", 150, 37, -128, 128, 0);
            this.scaleUpDown = AddNumericUpDown("Měřítko Y:", 290, 37, 0.1M, 10, 2);
            this.userEditCheckBox.AutoSize = true;
            this.userEditCheckBox.Location = new Point(10, 70);
            this.userEditCheckBox.Text = "Vlastní umístění (posun a měřítko)";
            this.generateButton.Location = new Point(290, 66);
            this.generateButton.Size = new Size(200, 26);
            this.generateButton.Text = "Vytvořit znakovou sadu";
            this.generateButton.Click += new EventHandler(generateButton_Click);
            this.settingsPanel.Controls.Add(this.userEditCheckBox);
            this.settingsPanel.Controls.Add(this.generateButton);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.picturePanel);
            this.Controls.Add(this.settingsPanel);
            this.Name = "SimpleCharsetListEdit";
            this.Size = new Size(500, 300);
            this.ResumeLayout(false);
        }
    }
}
