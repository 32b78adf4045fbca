/*
 * Shows a small modal question with a message, one checkbox and two buttons, and returns the
 * closing button together with the checkbox state. The form and the label's font are disposed
 * before returning, so only the copied values leave.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RVDL102Configurator
{
    /// <summary>
    /// The button pressed and the tick state of a CheckboxDialog
    /// </summary>
    public struct CheckboxDialogResult
    {
        public DialogResult dialogResult;
        public bool Checked;
    }

    public static class CheckboxDialog
    {
        public static CheckboxDialogResult ShowDialog(string caption, string body, string checkboxText)
        {
            Form prompt = new Form()
            {
                Width = 200,
                Height = 150,
                Text = caption,
                Icon = SystemIcons.Question,
                FormBorderStyle = FormBorderStyle.FixedSingle,
                MaximizeBox = false,
                MinimizeBox = false
            };

            FlowLayoutPanel layoutPanel = new FlowLayoutPanel();
            Label textLabel = new Label() { Text = body, AutoSize = true, Font = new Font(FontFamily.GenericSansSerif, 12) };  
            CheckBox cb = new CheckBox() { Text = checkboxText };

            Button yesBtn = new Button() { Text = "Ano" };
            // The first button yields OK and the second yields No, while closing with the title
            // bar button gives DialogResult.Cancel.
            yesBtn.Click += (sender, e) => { prompt.Close(); prompt.DialogResult = DialogResult.OK; };
            Button noBtn = new Button() { Text = "Ne" };
            noBtn.Click += (sender, e) => { prompt.Close(); prompt.DialogResult = DialogResult.No; };

            layoutPanel.Controls.Add(textLabel);
            layoutPanel.Controls.Add(cb);
            // The flow break after the checkbox puts both buttons on their own row below it.
            layoutPanel.SetFlowBreak(cb, true);
            layoutPanel.Controls.Add(yesBtn);
            layoutPanel.Controls.Add(noBtn);
            
            prompt.Controls.Add(layoutPanel);

            CheckboxDialogResult result;
            
            result.dialogResult = prompt.ShowDialog();
            // This is read before Dispose, while the checkbox still holds the user's choice.
            result.Checked = cb.Checked;
            prompt.Dispose();
            // The font was created here for the label, so it is released explicitly.
            textLabel.Font.Dispose();

            return result;
        }
    }
}
