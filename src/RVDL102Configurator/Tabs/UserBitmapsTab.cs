/*
 * Lists the bitmap controllers of the current display type in a checked list and shows the
 * selected one's editor, bound to that controller. SetBitmapControlers replaces the list, Refresh
 * rebuilds the shown editor, and ticks set each controller's Enabled. Both handlers index
 * controlers with the list box's index, so the two must stay in the same order.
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
    /// Lists the picture and character-set slots of the display and shows the chosen one's editor.
    /// A tick says whether the slot is written to the device.
    /// </summary>
    public class UserBitmapsTab : UserControl
    {
        /// <summary>
        /// Null when the display type has no slots; otherwise kept in the order of bitmapListBox's
        /// items.
        /// </summary>
        private List<BitmapParameterControler> controlers;
        private CheckedListBox bitmapListBox;
        private Panel editPanel;
        private Label nameLabel;
        private Label descriptionLabel;

        public UserBitmapsTab()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the slots of the current display type, all ticked. False when the display has
        /// no slots.
        /// </summary>
        public bool SetBitmapControlers()
        {
            controlers = UserBitmaps.GetBitmapParameterControlers();
            bitmapListBox.Items.Clear();
            // Called after clearing, so no item is selected and the editor panel and labels are
            // emptied.
            ShowEditor();
            if (controlers == null)
                return false;

            bitmapListBox.BeginUpdate();
            foreach (BitmapParameterControler controler in controlers)
            {
                controler.Enabled = true;
                bitmapListBox.Items.Add(String.Format("{0} - {1}", controler.Parameter.Name, controler.Parameter.Description), true);
            }
            bitmapListBox.EndUpdate();
            return true;
        }

        /// <summary>
        /// Shows the chosen slot's pictures again, e.g. after a file was loaded
        /// </summary>
        public override void Refresh()
        {
            // ShowEditor runs before base.Refresh, so the rebuilt editor is the one repainted.
            ShowEditor();
            base.Refresh();
        }

        private void ShowEditor()
        {
            editPanel.Controls.Clear();
            nameLabel.Text = "";
            descriptionLabel.Text = "";
            if (bitmapListBox.SelectedIndex < 0)
                return;

            BitmapParameterControler controler = controlers[bitmapListBox.SelectedIndex];
            nameLabel.Text = controler.Parameter.Name;
            descriptionLabel.Text = controler.Parameter.Description;
            // Any editor that is not a SimpleBitmapListEdit is treated as a SimpleCharsetListEdit;
            // an editor of another type makes the cast throw.
            SimpleBitmapListEdit bitmapEdit = controler.EditControler as SimpleBitmapListEdit;
            if (bitmapEdit != null)
                bitmapEdit.parameterControler = controler;
            else
                ((SimpleCharsetListEdit)controler.EditControler).parameterControler = controler;
            editPanel.Controls.Add(controler.EditControler);
        }

        private void bitmapListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowEditor();
        }

        private void bitmapListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // NewValue is used because the box changes its check state only after this event.
            controlers[e.Index].Enabled = e.NewValue == CheckState.Checked;
        }

        /// <summary>
        /// bitmapListBox is added last, so it docks left first at 300 wide and rightPanel fills the
        /// rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.bitmapListBox = new CheckedListBox();
            this.editPanel = new Panel();
            this.nameLabel = new Label();
            this.descriptionLabel = new Label();
            Panel rightPanel = new Panel();
            this.SuspendLayout();
            this.bitmapListBox.Dock = DockStyle.Left;
            this.bitmapListBox.HorizontalScrollbar = true;
            this.bitmapListBox.Width = 300;
            this.bitmapListBox.SelectedIndexChanged += new EventHandler(bitmapListBox_SelectedIndexChanged);
            this.bitmapListBox.ItemCheck += new ItemCheckEventHandler(bitmapListBox_ItemCheck);
            this.nameLabel.Dock = DockStyle.Top;
            this.nameLabel.Font = new Font(this.Font, FontStyle.Bold);
            this.nameLabel.Height = 20;
            this.descriptionLabel.Dock = DockStyle.Top;
            this.descriptionLabel.Height = 30;
            this.editPanel.Dock = DockStyle.Fill;
            rightPanel.Dock = DockStyle.Fill;
            rightPanel.Padding = new Padding(5);
            rightPanel.Controls.Add(this.editPanel);
            rightPanel.Controls.Add(this.descriptionLabel);
            rightPanel.Controls.Add(this.nameLabel);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(rightPanel);
            this.Controls.Add(this.bitmapListBox);
            this.Name = "UserBitmapsTab";
            this.Size = new Size(878, 391);
            this.ResumeLayout(false);
        }
    }
}
