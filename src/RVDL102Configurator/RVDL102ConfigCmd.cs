using System;
using System.Collections.Generic;
using System.Linq;
using CRC_calc;
using ArrayManagement;

namespace RVDL102Configurator
{
    /// <summary>
    /// One request/response exchange with the device. Serialize builds the frame and arms the 1.5 s
    /// timeout. IncomingData consumes the reply, and PacketDecoded reports the end through Status.
    /// Header frames are 4 bytes, and FLASH frames add 512 data bytes plus 1 checksum byte, giving
    /// 517.
    /// </summary>
    public class RVDL102ConfigCmd : ISerializable
    {
        /// <summary>
        /// Command Status
        /// </summary>
        public CmdRole Cmd { get; set; }

        /// <summary>
        /// Command Type
        /// </summary>
        public CmdType cmdType { get; set; }
        
        /// <summary>
        /// Generic command parameter
        /// </summary>
        public Int16 cmdParameter { get; set; }

        /// <summary>
        /// Data lenth
        /// </summary>
        public byte dataLength { get; set; }

        /// <summary>
        /// Status indicates the status of a response
        /// </summary>
        public CmdStatus Status { get; set; }

        /// <summary>
        /// Input/Output data buffer
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// Response data
        /// </summary>
        public byte[] Response
        {
            get
            {
                // This returns the internal 2-byte array, not a copy. Only a valid non-error
                // header overwrites it, so after an error it still holds the previous reply.
                return this.response;
            }
        }

        /// <summary>
        /// Event indicates the when all response data are FULLY received
        /// </summary>
        public DataCompletedDelegate PacketDecoded { get; set; }

        /// <summary>
        /// Event indicates the when a response byte is received
        /// </summary>
        public IncommingByteDataDelegate IncommingByte { get; set; }

        /// <summary>
        /// Event indicates the timeuot occurred
        /// </summary>
        public event TimeoutOccuredDelegate OnTimeout;


        /// <summary>
        /// Error response buffer
        /// </summary>
        private readonly byte[] ERROR_RESPONSE = new byte[] { 0xFF, 0x00 };

        /// <summary>
        /// Response of a command (2 bytes)
        /// </summary>
        private byte[] response = new byte[2];

        /// <summary>
        /// Timer for response timeout
        /// </summary>
        private System.Timers.Timer responseTimeout;

        /// <summary>
        /// FLASH sector length
        /// </summary>
        public const int FLASH_SECTOR_LEN = 512;
        private const int MinOutputStreamLength = 4;
        private const int MinInputStreamLength = 4;
        /// <summary>
        /// This is 512 sector bytes plus the trailing CRC8 byte over those 512 bytes.
        /// </summary>
        private const int FlashSectorWithCrcLength = FLASH_SECTOR_LEN + 1;

        /// <summary>
        /// Buffer used for storing a response
        /// </summary>
        private List<byte> InputBuffer = new List<byte>();

        /// <summary>
        /// Indicates if a command frame's exchange is on-going
        /// </summary>
        private bool inProgress;

        /// <summary>
        /// Default costructor
        /// </summary>
        public RVDL102ConfigCmd()
        {
            this.Cmd            = CmdRole.Request;
            this.dataLength     = 0;
            this.Status         = CmdStatus.COMMAND_OK;
            this.cmdType        = CmdType.PING;
            this.cmdParameter   = 0x00;
            // Data is sized to one sector because Serialize copies 512 bytes out of it and a
            // ReadFLASH reply writes 512 bytes into it, so a shorter array makes Array.Copy throw.
            this.Data           = new byte[RVDL102ConfigCmd.FLASH_SECTOR_LEN];

            this.IncommingByte = null;

            // Define the timer (in 1.5 sec)
            this.responseTimeout = new System.Timers.Timer(1500);
            // Elapsed is raised on a thread-pool thread, so PacketDecoded and OnTimeout handlers
            // run off the UI thread when the timeout fires.
            responseTimeout.Elapsed += ResponseElapsed;  
        }

        /// <summary>
        /// Response timeout elapsed. Tje communication ended in error
        /// </summary>
        private void ResponseElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Status is set before PacketDecoded is called so that the handler sees ERROR.
            // PacketDecoded is called without a null check and must be assigned before a frame is
            // sent.
            this.Status = CmdStatus.ERROR;

            // Clear the timeout and command in progress flags. This comes before PacketDecoded,
            // whose handler may send the next command and start the timer for it.
            this.inProgress = false;
            // Clearing the buffer lets late bytes from the expired reply start a fresh frame
            // instead of completing the old one.
            this.InputBuffer.Clear();
            this.responseTimeout.Stop();

            // Response wrong/timeout
            PacketDecoded();

            // Raise timeout notify
            if (OnTimeout != null)
            {
                OnTimeout();
            }

            Console.WriteLine("--> STOP Timer - TIMEOUT");
        }

        /// <summary>
        /// Deserialize a response message into a command frame
        /// </summary>
        /// <param name="InputStream">Incoming data from serial port</param> 
        public int Deserialize(byte[] InputStream)
        {
            return 1;
        }

        /// <summary>
        /// Serialize a command into a byte frame
        /// </summary>
        /// <returns>Output byte array</returns>
        public byte[] Serialize()
        {
            byte[] outputStream;
            int streamLength;

            if (this.cmdType == CmdType.WriteFLASH)
            {
                streamLength = RVDL102ConfigCmd.MinOutputStreamLength+RVDL102ConfigCmd.FlashSectorWithCrcLength;
            }
            else
            {
                streamLength = RVDL102ConfigCmd.MinOutputStreamLength;
            }
            
            outputStream = new byte[streamLength];
            for (int i = 0; i < streamLength; i++)
            {
                switch (i)
                {
                    // --------------------
                    // Serialize the Header
                    // --------------------
                    // CMD frame header
                    case 0:
                        outputStream[i] = (byte)cmdType;
                        break;

                    // Insert command parameter
                    case 1:
                        // The parameter goes out big-endian: 0x1234 is sent as 0x12, 0x34, and -1
                        // as 0xFF, 0xFF.
                        outputStream[i] = (byte)((this.cmdParameter>>8) & 0xFF);
                        break;
                    case 2:
                        outputStream[i] = (byte)(this.cmdParameter & 0xFF);
                        break;

                    // Insert header CheckSum
                    case 3:
                        // The CRC8 covers bytes 0 to 2 only, which the earlier cases have already
                        // filled.
                        outputStream[i] = CALCCRC8.CalcCRC8(outputStream, 3);
                        break;

                    // Insert FLASH sector data and its CheckSum
                    default:
                        // Here i is 4, so the sector fills bytes 4 to 515 and its CRC8 goes into
                        // byte 516.
                        Array.Copy(this.Data, 0, outputStream, i, RVDL102ConfigCmd.FLASH_SECTOR_LEN);
                        outputStream[streamLength - 1] = CALCCRC8.CalcCRC8(this.Data, RVDL102ConfigCmd.FLASH_SECTOR_LEN);
                        // Exit the FOR loop 
                        i = streamLength + 1;
                        // break only leaves the switch, and pushing i past streamLength is what
                        // ends the loop after this single copy.
                        break;

                }
            }

            // Indicates that a command Behavior is ON-GOING
            this.inProgress = true;

            // Start a communication timeout timer; one still running from an earlier exchange is
            // started again, so it can't expire during this one.
            this.responseTimeout.Stop();
            this.responseTimeout.Start();

            return outputStream;
        }

        /// <summary>
        /// Add input data to a Input buffer and check if a response frame is complete. If so, the Wait function is reset
        /// </summary>
        public void IncomingData(byte[] buffer)
        {
            bool findFullPacket;
            List<int> errArray;

            // Add incoming data to the Input buffer
            foreach (byte data in buffer)
            {
                // This is raised for every byte, including bytes dropped below while no frame is
                // open.
                if (this.IncommingByte != null)
                {
                    this.IncommingByte(data);
                }
                // When Buffer length is zero, discard unused bytes at the beginning 
                if (this.InputBuffer.Count == 0)
                {
                    
                    // Only these types open a frame. An ACK byte is dropped like any unknown byte.
                    switch (data)
                    {
                        // Wait for the first Uart Header bytes
                        case ResponseType.ACK:
                            break;
                        case ResponseType.ERROR:
                            this.InputBuffer.Add(data);
                            break;
                        case ResponseType.REQUEST:
                            Console.WriteLine("0x{0:X}", data);
                            this.InputBuffer.Add(data);
                            break;
                        case ResponseType.RESPONSE:
                            this.InputBuffer.Add(data);
                            break;
                        case ResponseType.DATA:
                            this.InputBuffer.Add(data);
                            break;
                        default:
                            // this is a invalid data
                            break;
                    }
                }
                else
                {
                    // Add incoming byte
                    this.InputBuffer.Add(data);
                }

                #region //
                // ---------------------------------------------
                // Check if a response is cooked
                // ---------------------------------------------
                if (this.InputBuffer.Count == RVDL102ConfigCmd.MinInputStreamLength)
                {
                    // A header is accepted only when byte 3 equals the CRC8 of bytes 0 to 2. The
                    // error bytes are looked for in bytes 1 and 2, the reply's response, so a
                    // checksum byte can't complete them. An empty errArray is taken as a valid
                    // reply, and anything else sets ERROR.
                    findFullPacket = false;

                    // Check that CMD_RESPONSE frame is OK
                    if (this.InputBuffer[3] == (CALCCRC8.CalcCRC8(this.InputBuffer.ToArray(), 3)))
                    {
                        // check if Error response arrives
                        errArray = ArrayExplorer.IndexOf(this.InputBuffer.GetRange(1, 2).ToArray(), ERROR_RESPONSE);

                        // Return Validated VALID packet
                        if (errArray.Count == 0)
                        {
                            // Wait for response got/timeout
                            this.Status = CmdStatus.COMMAND_OK;
                            // Copy the response into Response array
                            this.response[0] = this.InputBuffer[1];
                            this.response[1] = this.InputBuffer[2];
                        }
                        else
                        {
                            // Wait for response got/timeout
                            this.Status = CmdStatus.ERROR;
                        }
                        findFullPacket = true;
                    }

                    // Response packet found
                    switch (this.cmdType)
                    {
                        // For ReadFLASH a valid header does not end the exchange, and the buffer
                        // keeps growing until all 517 bytes have arrived. A header with a bad
                        // checksum is dropped, as for the other commands.
                        case CmdType.ReadFLASH:
                            if (findFullPacket == false)
                            {
                                this.InputBuffer.Clear();
                            }
                            // Error response arrived
                            else
                            {
                                if (this.Status == CmdStatus.ERROR)
                                {
                                    // Clear the timeout and command in progress flags
                                    this.inProgress = false;
                                    this.InputBuffer.Clear();
                                    this.responseTimeout.Stop();

                                    // Response wrong/timeout
                                    PacketDecoded();
                                }
                            }
                            break;

                        default:
                            // A header with a bad checksum is dropped without a PacketDecoded
                            // call. The exchange stays in progress and the timer keeps running,
                            // so it ends by timeout unless another valid header follows.
                            if (findFullPacket)
                            {
                                this.responseTimeout.Stop();
                                this.inProgress = false;
                                // Response OK got
                                PacketDecoded();
                            }
                            this.InputBuffer.Clear();
                            Console.WriteLine(">>> RESPONSE OK...", data);
                            break;
                    }


                }
                else if (this.InputBuffer.Count == RVDL102ConfigCmd.FlashSectorWithCrcLength+RVDL102ConfigCmd.MinInputStreamLength)
                {
                    // Copy 512 bytes of FLASH sector in Data Buffer
                    Array.Copy(this.InputBuffer.ToArray(), RVDL102ConfigCmd.MinInputStreamLength, this.Data, 0, RVDL102ConfigCmd.FLASH_SECTOR_LEN);

                    // Byte 516 is the CRC8 of the 512 sector bytes. Data has already been
                    // overwritten at this point, so on ERROR it holds the rejected bytes.
                    if (this.InputBuffer[RVDL102ConfigCmd.MinInputStreamLength + RVDL102ConfigCmd.FLASH_SECTOR_LEN] == (CALCCRC8.CalcCRC8(this.Data, RVDL102ConfigCmd.FLASH_SECTOR_LEN)))
                    {
                        // Wait for response got/timeout
                        this.Status = CmdStatus.COMMAND_OK;
                    }
                    else
                    {
                        this.Status = CmdStatus.ERROR;
                    }

                    // Clear the in progress flags
                    this.inProgress = false;

                    // Reset INput Buffer
                    this.InputBuffer.Clear();

                    // Stop response timeout timer, before the decoder's handler may start the
                    // next command
                    this.responseTimeout.Stop();

                    // Execute the decoder
                    PacketDecoded();
                }
                #endregion

            }
            
            
        }

        /// <summary>
        /// Returns true if transmission-response is in progress
        /// </summary>
        /// <returns>True if transmission-response is in progress</returns>
        public bool InProgress()
        {
            return this.inProgress;
        }

        /// <summary>
        /// Clear the Wait flag, Clear the Input Buffer and Stop the timeout timer
        /// </summary>
        public void Stop()
        {
            // Clear the timeout and command in progress flags
            this.inProgress = false;
            // No PacketDecoded or OnTimeout call is made, so listeners are not told that the
            // exchange was cancelled.
            this.InputBuffer.Clear();
            this.responseTimeout.Stop();
        }
    }
}
