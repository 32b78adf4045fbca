/*
 * Packs a display state, a 5-bit position and a set of status flags, into one int and turns it
 * into a five-byte frame. Callers set Position and flags in any order and then call GetPacket.
 * ResetGongs clears the Gong and CarCallAck bits.
 */
using System;

namespace RVDL102Configurator.Communication
{
	public class MSP2
	{
		//--------------bit mask-------------
		const int PositionOffset = 0;
		const int State0Offset = 8;
		const int State1Offset = 16;

		/// <summary>
		/// Position uses bits 0–4 only, so its range is 0–31. The flag bits start above it at 0x80,
		/// so a position never overlaps a flag.
		/// </summary>
		const int MaskPosition = 0x0000001F;

		public  enum Flags
		{
			CarCallAck = 0x80,
			ArrowUp = 0x100,
			ArrowDn = 0x200,
			ArrowBlink = 0x400,
			PowerSave = 0x1000,
			Revision = 0x2000,
			OutOfOrder = (1 << (State1Offset + 0)),
			Overload = (1 << (State1Offset + 1)),
			FireRide = (1 << (State1Offset + 2)),
			Gong = (1 << (State1Offset + 3))
		}
		int Packet = 0;


		public MSP2()
		{

		}

		public int Position
		{
			set
			{
				// Clearing first stops old position bits from mixing into the new value. The mask
				// also drops higher bits, so setting 33 stores 1.
				Packet &= ~MaskPosition; //smazeme bity mask pos
				Packet |= value & MaskPosition;
			}
			get
			{
				return (Packet & MaskPosition);
			}
		}

		public void SetFlag(Flags flag, bool value)
		{
			if (value)
			{
				Packet |= (int)flag;
			}
			else
			{
				Packet &= ~(int)flag;
			}
		}

		public bool GetFlag(Flags flag)
		{
			if ((Packet & (int)flag) == 0)
				return false;
			return true;

		}

		public void ResetGongs()
		{
			if (GetFlag(Flags.Gong))
			{
				SetFlag(Flags.Gong, false);
			}
			if (GetFlag(Flags.CarCallAck))
			{
				SetFlag(Flags.CarCallAck, false);
			}

		}

		/// <summary>
		/// The frame is 0x01, then Packet bits 0–7 (position plus CarCallAck), bits 8–15, bits
		/// 16–23, then CalcCRC8 called with length 4. Bits 24–31 are never sent. Example: Position
		/// 3 with ArrowUp set gives the bytes 01 03 01 00 followed by the CRC.
		/// </summary>
		public byte[] GetPacket()
		{
			byte[] outData = new byte[5];
			outData[0] = 0x01;

			outData[1] = (byte)(Packet);
			outData[2] = (byte)(Packet >> State0Offset);
			outData[3] = (byte)(Packet >> State1Offset);
			outData[4] = CRC_calc.CALCCRC8.CalcCRC8(outData, 4);

			return outData;
		}

	}

}
