/*
 * Runs an external firmware programmer on a chosen .hex image and streams its console output into
 * a text box. The two path rows, built by AddPathRow, hold the programmer folder and the image
 * file. GetFlasherStartInfo joins these with FlashDescription's argument pieces to form the
 * process start. buttonProgram_Click starts the process with redirected output and disables the
 * button. Output lines and the exit arrive on worker threads and are passed back to the UI thread
 * with BeginInvoke, where the exit handler re-enables the button and reports the result.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RVDL102Configurator.Tabs
{
    /// <summary>
    /// Programs the display's firmware: runs the programmer (FlashDescription.flasherName) from
    /// FlashFilePath on the .hex file FlashImageFile and shows its output and result.
    /// </summary>
    public class FlashTab : UserControl
    {
        /// <summary>
        /// These two boxes are created by AddPathRow as read-only, so they change only through the
        /// pick buttons or the public properties.
        /// </summary>
        private TextBox textBoxFlashFilePath;
        private TextBox textBoxFlashImageFile;
        private TextBox textBoxOutput;
        private Button buttonFlashFilePath;
        private Button buttonFlashImageFile;
        private Button buttonProgram;

        public FlashTab()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The folder of the programmer
        /// </summary>
        public string FlashFilePath
        {
            get { return textBoxFlashFilePath.Text; }
            set { textBoxFlashFilePath.Text = value; }
        }

        /// <summary>
        /// The firmware image (.hex)
        /// </summary>
        public string FlashImageFile
        {
            get { return textBoxFlashImageFile.Text; }
            set { textBoxFlashImageFile.Text = value; }
        }

        /// <summary>
        /// Where path is already set, asks the question first (No keeps it); then lets the user pick
        /// a file and puts it in path. Returns whether a new file was picked.
        /// </summary>
        public static bool CheckOrGetNewFilePath(ref string path, string question, string title, string filter)
        {
            if (!String.IsNullOrEmpty(path) && MessageBox.Show(question, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return false;

            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = filter;
            openFileDialog1.Title = title;
            // Cancelling the dialog returns false and leaves path as it was.
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return false;
            path = openFileDialog1.FileName;
            return true;
        }

        /// <summary>
        /// The programmer's start: FlashDescription's pieces concatenated in their order, the image
        /// file quoted after loadbuffer.
        /// </summary>
        public static ProcessStartInfo GetFlasherStartInfo(string flashFilePath, string flashImageFile)
        {
            // The pieces are joined with no separator added, so any spaces between arguments must
            // already be inside FlashDescription's strings. Only the image path is quoted, which
            // keeps a path with spaces as one argument.
            return new ProcessStartInfo(Path.Combine(flashFilePath, FlashDescription.flasherName),
                FlashDescription.device + FlashDescription.BootLoaderDeviceName + FlashDescription.hardware
                + FlashDescription.startOperationMode + FlashDescription.setUserMemory
                + FlashDescription.setFlashMemory + "\"" + flashImageFile + "\"" + FlashDescription.verifyStartResetProgram);
        }

        private void buttonFlashFilePath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
            folderBrowserDialog1.Description = "Vyber složku programátoru " + FlashDescription.flasherName;
            folderBrowserDialog1.SelectedPath = FlashFilePath;
            // The browser opens at the current folder, and cancelling keeps that folder.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                FlashFilePath = folderBrowserDialog1.SelectedPath;
        }

        private void buttonFlashImageFile_Click(object sender, EventArgs e)
        {
            string path = FlashImageFile;
            if (CheckOrGetNewFilePath(ref path, "Chcete zadat novou cestu k souboru?", "Zadej cestu k souboru", "Hledaný soubor|*.hex"))
                FlashImageFile = path;
        }

        private void buttonProgram_Click(object sender, EventArgs e)
        {
            Process flasher = new Process();
            flasher.StartInfo = GetFlasherStartInfo(FlashFilePath, FlashImageFile);
            // UseShellExecute must be false for standard output and error to be redirected.
            // CreateNoWindow hides the programmer's console window.
            flasher.StartInfo.UseShellExecute = false;
            flasher.StartInfo.CreateNoWindow = true;
            flasher.StartInfo.RedirectStandardOutput = true;
            flasher.StartInfo.RedirectStandardError = true;
            flasher.OutputDataReceived += flasher_DataReceived;
            flasher.ErrorDataReceived += flasher_DataReceived;
            // Without EnableRaisingEvents, Exited is never raised, and the button would stay
            // disabled after the run.
            flasher.EnableRaisingEvents = true;
            flasher.Exited += flasher_Exited;

            textBoxOutput.Clear();
            try
            {
                flasher.Start();
            }
            catch (Win32Exception ex)
            {
                // Start throws Win32Exception when the programmer can't be started, for example
                // when it isn't in the chosen folder. The error is shown and the button stays
                // enabled.
                ShowResult(false, ex.Message);
                return;
            }
            // The button is disabled only once the process is running, so a second run can't begin
            // over the first; flasher_Exited enables it again.
            buttonProgram.Enabled = false;
            // Asynchronous reading can begin only after Start; each line then arrives in
            // flasher_DataReceived.
            flasher.BeginOutputReadLine();
            flasher.BeginErrorReadLine();
        }

        void flasher_DataReceived(object sender, DataReceivedEventArgs e)
        {
            // Null Data marks the end of a stream and is skipped. BeginInvoke moves the append
            // onto the UI thread, because this event comes from a worker thread.
            if (e.Data != null)
                BeginInvoke((Action)(() => textBoxOutput.AppendText(e.Data + Environment.NewLine)));
        }

        void flasher_Exited(object sender, EventArgs e)
        {
            Process flasher = sender as Process;
            // Waits until the redirected output has been read to its end.
            flasher.WaitForExit();
            // ExitCode is read before Dispose and captured in a local, so the UI lambda never
            // touches the disposed process.
            int exitCode = flasher.ExitCode;
            flasher.Dispose();
            BeginInvoke((Action)(() =>
            {
                buttonProgram.Enabled = true;
                // Only exit code 0 counts as success; for example, code 1 shows the error box with
                // "Návratový kód 1."
                ShowResult(exitCode == 0, "Návratový kód " + exitCode + ".");
            }));
        }

        private void ShowResult(bool success, string detail)
        {
            if (success)
                MessageBox.Show("Firmware byl úspěšně nahrán.", "Akce dokončena", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show("Došlo k chybě během programování firmwaru!\n" + detail, "!! POZOR !!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        /// <summary>
        /// Builds one row: a label on the left, a read-only box that stretches with the width, and
        /// the button anchored right. The label is offset by +3 and the button by -2 so both line
        /// up with the box at top. The box is returned so the caller can keep it in a field.
        /// </summary>
        private TextBox AddPathRow(string text, int top, Button button, EventHandler click)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(17, top + 3);
            label.Text = text;
            TextBox textBox = new TextBox();
            textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBox.Location = new Point(160, top);
            textBox.ReadOnly = true;
            textBox.Size = new Size(620, 20);
            button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            button.Location = new Point(790, top - 2);
            button.Size = new Size(80, 24);
            button.Text = "Vybrat...";
            button.Click += click;
            this.Controls.Add(label);
            this.Controls.Add(textBox);
            this.Controls.Add(button);
            return textBox;
        }

        /// <summary>
        /// The buttons are created before AddPathRow receives them, because it sets their layout
        /// and click handler. The rows sit at tops 16 and 46, the program button at 76, and the
        /// output box at 110.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonFlashFilePath = new Button();
            this.buttonFlashImageFile = new Button();
            this.buttonProgram = new Button();
            this.textBoxOutput = new TextBox();
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new Size(884, 397);
            this.textBoxFlashFilePath = AddPathRow("Složka programátoru:", 16, this.buttonFlashFilePath, this.buttonFlashFilePath_Click);
            this.textBoxFlashImageFile = AddPathRow("Soubor firmwaru (.hex):", 46, this.buttonFlashImageFile, this.buttonFlashImageFile_Click);
            this.buttonProgram.Location = new Point(160, 76);
            this.buttonProgram.Size = new Size(160, 25);
            this.buttonProgram.Text = "Naprogramovat displej";
            this.buttonProgram.Click += new EventHandler(this.buttonProgram_Click);
            this.textBoxOutput.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxOutput.Font = new Font(FontFamily.GenericMonospace, 8.25F);
            this.textBoxOutput.Location = new Point(17, 110);
            this.textBoxOutput.Multiline = true;
            this.textBoxOutput.ReadOnly = true;
            this.textBoxOutput.ScrollBars = ScrollBars.Both;
            this.textBoxOutput.Size = new Size(853, 275);
            this.textBoxOutput.WordWrap = false;
            this.Controls.Add(this.buttonProgram);
            this.Controls.Add(this.textBoxOutput);
            this.Name = "FlashTab";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
