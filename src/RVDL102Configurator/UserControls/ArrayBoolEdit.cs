/*
 * Shows a byte array parameter as a column of check boxes, one per element, and writes each toggle
 * back into that array. Assigning parameterControler rebuilds the boxes from the array's current
 * values, and Reload does the same by reassigning the existing controller. Each box change stores
 * 1 or 0 at its index, then passes the whole array to ValueChanged if one is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RVDL102Configurator.Parameters;

namespace RVDL102Configurator.UserControls
{
    public class ArrayBoolEdit : UserControl, INumericParameterEditControl, IRefreshable
    {
        private RVDL102ParameterControler parameterControler_;
        private IContainer components;

        public ArrayBoolEdit()
        {
            InitializeComponent();
        }

        private void GenerateControls()
        {
            // The old boxes are disposed; disposing removes each one, as in ParameterEditControl.
            while (this.Controls.Count > 0)
                this.Controls[0].Dispose();
            GC.Collect();
            for (int i = 0; i < parameterControler.Parameter.Length; i++)
            {
                CheckBox box = new CheckBox();
                box.Text = "Stanice " + (i+1) .ToString();
                // Any nonzero element shows as checked; only 0 is unchecked.
                box.Checked = parameterControler.Parameter[i] != 0;
                // Boxes stack 20 pixels apart, so i = 4 sits at Top 80; AutoScroll lets long
                // arrays scroll.
                box.Top = i * 20;
                box.CheckedChanged += new EventHandler(box_CheckedChanged);
                // The handler reads this index to know which array element to update.
                box.Tag = i;
                this.Controls.Add(box);
            }
        }

        void box_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox box = sender as CheckBox;
            parameterControler_.Parameter[(int)box.Tag] = box.Checked ? (byte)1 : (byte)0;
            if (ValueChanged != null)
                ValueChanged(parameterControler.Parameter);
        }

        #region INumericParameterEditControl Members

        public RVDL102Configurator.Parameters.RVDL102ParameterControler parameterControler
        {
            get
            {
                return parameterControler_;
            }
            set
            {
                this.parameterControler_ = value;
                // Every assignment, even of the same controller, discards and recreates all boxes.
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

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "ArrayBoolEdit";
            this.Size = new Size(201, 250);
            this.ResumeLayout(false);
        }
    }
}
