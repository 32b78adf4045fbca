namespace CRC_calc
{
    /// <summary>
    /// Bitwise CRC8, reflected form, polynomial 0x31 (the 24 = 0x18 below is that polynomial
    /// shifted right one bit to match the right-shift loop), initial value 0.
    /// </summary>
    public class CALCCRC8
    {

        int CRC8;                      //CRC8 checksum word
        readonly int polynom;              //polynom of CRC8 task
        int vstup;



        //constructor - only initialize value of CRC8 checksum and polynom
        public CALCCRC8()
        {
            this.CRC8 = 0;
            //polynom = x^8 + x^5 + x^4 + 1 = 100 11000
            polynom = 24;
        }



        /*
         * VAR CRC8
         */
        public int CRC
        {
            get { return CRC8; }
            // Assigning 0 here starts a new checksum; otherwise every Vstup keeps accumulating
            // into the current value.
            set { CRC8 = value; }
        }



        /*
         * SET Vstup
         */
        public int Vstup
        {
            set
            {
                vstup = value;
                // Each assignment feeds one byte into the running CRC, so the order of assignments
                // is the byte order.
                Calc();
            }
        }



        /*
         * Calc the next input byte into the actual value of CRC8 checksum
         */
        private void Calc()
        {
            // The low bit of CRC8 ^ vstup picks the feedback; vstup is rotated right one bit each
            // round so that, after eight rounds, every input bit has been used and vstup is back
            // to its original value.
            int datasave = vstup;

            for (int i = 0; i < 8; i++)
            {
                //DA XOR CRCStara
                datasave = CRC8 ^ vstup;
                if ((datasave & 1) == 1) //Least significant bit is set
                {
                    CRC8 = CRC8 ^ polynom;
                    CRC8 = CRC8 >> 1;  //Shift right
                    // XOR with 0x18 then shift then OR 0x80 is the usual shift-and-XOR-with-0x8C
                    // step, folded so the set low bit becomes the new top bit.
                    CRC8 = CRC8 | 128; //Or with 1000 0000
                }
                else
                {
                    CRC8 = CRC8 >> 1;  //Shift right
                }
                if ((vstup & 1) == 1) //Least significant bit is set
                {
                    vstup = vstup >> 1;  //Shift right
                    vstup = vstup | 128; //Or with 1000 0000
                }
                else
                {

                    vstup = vstup >> 1;  //Shift right
                }
            }
        }

        /*
         * Calculate CRC8 of the first dataLen bytes and return it
         */
        public static byte CalcCRC8(byte[] data, int dataLen)
        {
            byte CRC8 = 0;
            int save;

            for (int i = 0; i < dataLen; i++)
            {
                save = data[i];
                for (int y = 0; y < 8; y++)
                {
                    //save byte to save variable and xor it with old CRC8
                    save = CRC8 ^ data[i];
                    if ((save & 1) == 1) //Least significant bit is set
                    {
                        CRC8 = (byte)(CRC8 ^ 24);
                        CRC8 = (byte)(CRC8 >> 1);




                        CRC8 = (byte)(CRC8 | 128);
                    }
                    else
                    {
                        CRC8 = (byte)(CRC8 >> 1);
                    }
                    if ((data[i] & 1) == 1)
                    {
                        data[i] = (byte)(data[i] >> 1);
                        data[i] = (byte)(data[i] | 128);
                    }
                    else
                    {

                        data[i] = (byte)(data[i] >> 1);
                    }
                }
            }
            return CRC8;
        }
    }

}
