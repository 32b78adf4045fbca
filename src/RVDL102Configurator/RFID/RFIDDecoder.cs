using System.Text;

namespace RVDL102Configurator.RFID
{
    /// <summary>
    /// Raised with the card the display reported
    /// </summary>
    public delegate void CardReportedDelegate(RFIDRecord card);

    /// <summary>
    /// Picks card reports (CardReport.START, 8 upper-case hex digits, CardReport.END) out of the
    /// received bytes; any other byte drops a report begun.
    /// </summary>
    public class RFIDDecoder
    {
        private readonly StringBuilder digits = new StringBuilder();
        private bool started;

        /// <summary>
        /// Raised on the thread that calls AddByte
        /// </summary>
        public CardReportedDelegate CardReported { get; set; }

        public void AddByte(byte data)
        {
            bool digit = (data >= '0' && data <= '9') || (data >= 'A' && data <= 'F');
            if (started && digit && digits.Length < 2 * RFIDRecord.Length)
            {
                digits.Append((char)data);
                return;
            }

            RFIDRecord card;
            if (started && data == CardReport.END && RFIDRecord.TryParse(digits.ToString(), out card) && CardReported != null)
                CardReported(card);
            started = data == CardReport.START;
            digits.Clear();
        }
    }
}
