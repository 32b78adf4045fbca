using System.Linq;
using System.Windows.Forms;
using RVDL102Configurator.RFID;

namespace RVDL102Configurator.UserControls
{
    /// <summary>
    /// Edits a card number parameter (4 bytes) as 8 hex digits; it is written once all 8 are
    /// typed. FFFFFFFF is no card.
    /// </summary>
    public class CardNumberEdit : ParameterEditControl
    {
        protected override void GenerateControls()
        {
            TextBox box = new TextBox();
            box.SetBounds(0, 0, 80, 20);
            box.CharacterCasing = CharacterCasing.Upper;
            box.MaxLength = 2 * RFIDRecord.Length;
            box.Text = new RFIDRecord(Parameter.GetArray()).ToString();
            box.TextChanged += (sender, e) =>
            {
                RFIDRecord card;
                if (RFIDRecord.TryParse(box.Text, out card))
                    Write(0, card.ToArray().Select(b => (int)b).ToArray());
            };
            this.Controls.Add(box);
            AddLabel("FFFFFFFF = žádná karta", 0, 25);
        }
    }
}
