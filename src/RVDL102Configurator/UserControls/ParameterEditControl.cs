using System;
using System.Drawing;
using System.Windows.Forms;
using RVDL102Configurator.Parameters;

namespace RVDL102Configurator.UserControls
{
    /// <summary>
    /// Base of the parameter editors: setting parameterControler rebuilds the editor from the
    /// current values, and only values within the parameter's Minimum..Maximum are written back.
    /// </summary>
    public abstract class ParameterEditControl : UserControl, INumericParameterEditControl, IRefreshable
    {
        private RVDL102ParameterControler parameterControler_;

        protected ParameterEditControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the controls that show every value of the parameter
        /// </summary>
        protected abstract void GenerateControls();

        protected RVDL102Parameter Parameter
        {
            get
            {
                return parameterControler_.Parameter;
            }
        }

        /// <summary>
        /// Writes the values from index on, each only when within Minimum..Maximum, and raises
        /// ValueChanged when any was written.
        /// </summary>
        protected void Write(int index, params int[] values)
        {
            bool written = false;
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] >= Parameter.Minimum && values[i] <= Parameter.Maximum)
                {
                    Parameter[index + i] = (byte)values[i];
                    written = true;
                }
            }
            if (written && ValueChanged != null)
                ValueChanged(Parameter);
        }

        /// <summary>
        /// Adds a number showing the value at index; its range is Minimum..Maximum, widened to a
        /// value already outside it so that value can be shown.
        /// </summary>
        protected NumericUpDown AddNumber(int index, int left, int top)
        {
            NumericUpDown number = new NumericUpDown();
            number.SetBounds(left, top, 50, 20);
            number.Minimum = Math.Min(Parameter.Minimum, Parameter[index]);
            number.Maximum = Math.Max(Parameter.Maximum, Parameter[index]);
            number.Value = Parameter[index];
            // Subscribing after Value is set keeps the initial load from writing back.
            number.ValueChanged += (sender, e) => Write(index, (int)number.Value);
            this.Controls.Add(number);
            return number;
        }

        protected void AddLabel(string text, int left, int top)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Text = text;
            label.Location = new Point(left, top + 3);
            this.Controls.Add(label);
        }

        /// <summary>
        /// Adds a picture that shows BitmapConnector's picture number * step + offset, following
        /// the number; empty when the connector has no such picture.
        /// </summary>
        protected void AddPicture(NumericUpDown number, int step, int offset, int left, int top)
        {
            PictureBox picture = new PictureBox();
            picture.SetBounds(left, top, 64, 64);
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            picture.BorderStyle = BorderStyle.FixedSingle;
            EventHandler show = (sender, e) => picture.Image = parameterControler_.BitmapConnector == null ? null
                : parameterControler_.BitmapConnector.GetBitmap((int)number.Value * step + offset);
            show(null, null);
            number.ValueChanged += show;
            this.Controls.Add(picture);
        }

        #region INumericParameterEditControl Members

        public RVDL102ParameterControler parameterControler
        {
            get
            {
                return parameterControler_;
            }
            set
            {
                this.parameterControler_ = value;
                // Disposing removes each control, so the editor is rebuilt from scratch.
                while (this.Controls.Count > 0)
                    this.Controls[0].Dispose();
                GenerateControls();
            }
        }

        public ParameterValueChangedDelegate ValueChanged
        {
            get;
            set;
        }

        #endregion

        #region IRefreshable Members

        public void Reload()
        {
            if (parameterControler != null)
                parameterControler = parameterControler;
        }

        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = GetType().Name;
            this.Size = new Size(201, 250);
            this.ResumeLayout(false);
        }
    }
}
