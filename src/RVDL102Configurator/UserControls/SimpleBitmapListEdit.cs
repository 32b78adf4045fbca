using System;
using System.Drawing;
using System.Windows.Forms;
using RVDL102Configurator.Parameters;

namespace RVDL102Configurator.UserControls
{
    /// <summary>
    /// Shows the pictures of a slot, adds pictures from image files and removes them through
    /// each picture's context menu
    /// </summary>
    public class SimpleBitmapListEdit : UserControl
    {
        private BitmapParameterControler parameterControler_;
        private Button addButton;
        private FlowLayoutPanel picturePanel;

        public SimpleBitmapListEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The scrollable panel the editors of picture slots show the pictures in
        /// </summary>
        internal static FlowLayoutPanel NewPicturePanel()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.AutoScroll = true;
            panel.BackColor = SystemColors.ControlDark;
            panel.Dock = DockStyle.Fill;
            return panel;
        }

        /// <summary>
        /// Puts the slot's pictures into the panel again, in their order
        /// </summary>
        internal static void ShowPictures(FlowLayoutPanel panel, BitmapParameter parameter)
        {
            panel.Controls.Clear();
            // The pictures appear in the order GetPictureBox returns them.
            panel.Controls.AddRange(parameter.GetPictureBox().ToArray());
        }

        private void ShowPictures()
        {
            ShowPictures(picturePanel, parameterControler.Parameter);
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Obrázky|*.png;*.bmp";
            dialog.Title = "Přidej obrázky";
            dialog.Multiselect = true;
            // Cancelling the dialog changes nothing.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Files are added one by one; when the set fills, those added before stay and
                    // the rest are skipped.
                    foreach (string fileName in dialog.FileNames)
                    {
                        // Disposing the loaded image right after scaling releases the file lock
                        // Image.FromFile holds.
                        using (Image image = Image.FromFile(fileName))
                        {
                            // Each image is scaled to the slot's ImageSize whatever its own size;
                            // only the scaled copy is kept.
                            parameterControler.Parameter.AddImage(new Bitmap(image, parameterControler.Parameter.ImageSize));
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                    MessageBox.Show("Sada je plná, další obrázky do ní nelze přidat.", "!! POZOR !!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                catch (Exception ex) when (ex is OutOfMemoryException || ex is ArgumentException)
                {
                    // Image.FromFile tells a file it can't read this way
                    MessageBox.Show("Soubor nelze načíst jako obrázek.", "!! POZOR !!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                // Runs after a failure too, so pictures added before it are shown.
                ShowPictures();
            }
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
                // This replaces any delegate set before, so only the last editor given this
                // parameter redraws on a removal.
                parameterControler_.Parameter.RemoveDelegate = ShowPictures;
                ShowPictures();
            }
        }

        private void InitializeComponent()
        {
            this.addButton = new Button();
            this.picturePanel = NewPicturePanel();
            this.SuspendLayout();
            this.addButton.Dock = DockStyle.Top;
            this.addButton.Height = 30;
            this.addButton.Text = "Přidat obrázky ze souborů";
            this.addButton.Click += new EventHandler(addButton_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.picturePanel);
            this.Controls.Add(this.addButton);
            this.Name = "SimpleBitmapListEdit";
            this.Size = new Size(400, 300);
            this.ResumeLayout(false);
        }
    }
}
