/*
 * Shows a checked list of parameter controllers beside an editor panel: ticking an item sets that
 * controller's Enabled, and selecting one binds the controller's editor to it and puts that editor
 * in the panel. SetParameterControlers replaces the list and empties the panel. Refresh asks the
 * shown editor to reload its values. Both handlers look up parameterControlers by the list box's
 * index, so the two must stay in the same order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RVDL102Configurator.Parameters;
using RVDL102Configurator.UserControls;

namespace RVDL102Configurator.Tabs
{
    /// <summary>
    /// Lists the parameters of the current display type and shows the chosen one's editor. A tick
    /// is the controller's Enabled, which chooses what is read from and written to the device.
    /// </summary>
    public class ParametersTab : UserControl
    {
        /// <summary>
        /// Kept in the same order as parameterList's items, because both event handlers index into
        /// it with the box's index.
        /// </summary>
        private List<RVDL102ParameterControler> parameterControlers = new List<RVDL102ParameterControler>();
        private CheckedListBox parameterList;
        private Panel editPanel;
        private Panel editorPanel;
        private Label descriptionLabel;
        private Label nameLabel;

        public ParametersTab()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the controllers of the current display type, all ticked. None is chosen, so an
        /// editor is built only when chosen, from the values loaded by then.
        /// </summary>
        public void SetParameterControlers()
        {
            SetParameterControlers(UserParameters.GetDeviceParameterControlers());
        }

        /// <summary>
        /// Lists the given controllers, all ticked
        /// </summary>
        public void SetParameterControlers(List<RVDL102ParameterControler> controlers)
        {
            // The new list starts with nothing selected, so the previous editor and its labels are
            // removed first.
            editorPanel.Controls.Clear();
            nameLabel.Text = "";
            descriptionLabel.Text = "";
            // Without the update bracket Mono draws the last added item unticked.
            parameterList.BeginUpdate();
            parameterList.Items.Clear();
            // The caller's list object itself is kept, so tick changes set Enabled on the caller's
            // controllers.
            parameterControlers = controlers;
            foreach (RVDL102ParameterControler controler in parameterControlers)
            {
                // Every listed controller starts enabled, matching its item being added ticked.
                controler.Enabled = true;
                parameterList.Items.Add(controler.Parameter.Name + " - " + controler.Parameter.Description, true);
            }
            parameterList.EndUpdate();
        }

        /// <summary>
        /// Shows the current values in the shown editor
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            // Only an editor placed by SelectedIndexChanged can be here, and the cast requires
            // that it implement IRefreshable.
            if (editorPanel.Controls.Count > 0)
                ((IRefreshable)editorPanel.Controls[0]).Reload();
        }

        private void parameterList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // NewValue is used because the box changes its own check state only after ItemCheck
            // has run.
            parameterControlers[e.Index].Enabled = e.NewValue == CheckState.Checked;
        }

        private void parameterList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared or unselected list reports -1.
            if (parameterList.SelectedIndex < 0)
                return;
            RVDL102ParameterControler controler = parameterControlers[parameterList.SelectedIndex];
            nameLabel.Text = controler.Parameter.Name;
            descriptionLabel.Text = controler.Parameter.Description;
            // Removes the previous editor, so the panel never holds more than one.
            editorPanel.Controls.Clear();
            ((INumericParameterEditControl)controler.EditControler).parameterControler = controler;
            editorPanel.Controls.Add(controler.EditControler);
        }

        /// <summary>
        /// Controls later in a Controls collection dock first: parameterList takes the left side
        /// and editPanel fills the rest, and inside editPanel nameLabel sits above descriptionLabel
        /// while editorPanel fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.parameterList = new CheckedListBox();
            this.editPanel = new Panel();
            this.editorPanel = new Panel();
            this.descriptionLabel = new Label();
            this.nameLabel = new Label();
            this.editPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // parameterList
            // 
            this.parameterList.Dock = DockStyle.Left;
            this.parameterList.HorizontalScrollbar = true;
            this.parameterList.Name = "parameterList";
            this.parameterList.Size = new Size(360, 391);
            this.parameterList.ItemCheck += new ItemCheckEventHandler(this.parameterList_ItemCheck);
            this.parameterList.SelectedIndexChanged += new System.EventHandler(this.parameterList_SelectedIndexChanged);
            // 
            // editPanel
            // 
            this.editPanel.Controls.Add(this.editorPanel);
            this.editPanel.Controls.Add(this.descriptionLabel);
            this.editPanel.Controls.Add(this.nameLabel);
            this.editPanel.Dock = DockStyle.Fill;
            this.editPanel.Name = "editPanel";
            this.editPanel.Padding = new Padding(10, 0, 0, 0);
            // 
            // editorPanel
            // 
            this.editorPanel.Dock = DockStyle.Fill;
            this.editorPanel.Name = "editorPanel";
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Dock = DockStyle.Top;
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new Size(500, 30);
            // 
            // nameLabel
            // 
            this.nameLabel.Dock = DockStyle.Top;
            this.nameLabel.Font = new Font(this.Font, FontStyle.Bold);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new Size(500, 20);
            // 
            // ParametersTab
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.editPanel);
            this.Controls.Add(this.parameterList);
            this.Name = "ParametersTab";
            this.Size = new Size(878, 391);
            this.editPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
