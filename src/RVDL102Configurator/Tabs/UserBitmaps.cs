/*
 * Holds a fixed table of user bitmap and character-set parameters for each display type, plus a
 * matching table that pairs each parameter with an editor controller. GetUserBitmapParameters,
 * GetUserBitmapParameter and GetBitmapParameterControlers choose a table from the static
 * DeviceIdentification.DeviceType. GetSpecificUserBitmapParameter takes the type as an argument
 * instead. Every table is indexed by the BitmapParameterId value, so the entry order must match
 * the enum order. The LCD and OLED tables end at RFID; only the LCD128x64 tables also hold
 * UserCharset3_big and ArrowsBig.
 */
using System.Drawing;
using RVDL102Configurator.Parameters;
using System.Collections.Generic;
using System.Linq;
using RVDL102Configurator.UserControls;

namespace RVDL102Configurator.Tabs
{
	public class UserBitmaps
	{
		/// <summary>
		/// These values are used directly as array indices into all six tables below: 0 to 13, with
		/// RFID at 11. Inserting or reordering a member shifts every lookup unless each array is
		/// changed to match.
		/// </summary>
		public enum BitmapParameterId
		{
			NoCommunication = 0,
			Service,
			OutOfOrder,
			Overload,
			FireRide,
			Logo,
			Arrows,
			UserCharset1_big,
			UserCharset1_small,
			UserCharset2_big,
			UserCharset2_small,
			RFID,
			UserCharset3_big,
			ArrowsBig,
		}
		/// <summary>
		/// Forty characters in all: the ten digits, the letters A through Y, and five symbols
		/// including the space.
		/// </summary>
		public static readonly char[] AllowedChars = new char[]{'0','1','2','3','4','5','6','7','8','9',
		'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y',
		'?','-','+','.',' ',
		};

		/// <summary>
		/// System.Drawing.Size takes width and then height, so BmpMaxSize is 64 wide and 128 tall.
		/// Static fields are initialized in textual order. These sizes must therefore stay above
		/// the tables that use them; otherwise those tables would receive 0x0 sizes.
		/// </summary>
		private static readonly Size BmpMaxSize = new Size(64, 128);
		private static readonly Size BmpFullSize = new Size(64, 64);
		private static readonly Size BmpHalfSize = new Size(32, 64);
		private static readonly Size BmpArrowSize = new Size(38, 64);




		/// <summary>
		/// This table is used for LCD128x64 devices and is the only one with fourteen entries. Its
		/// extra two entries, the third charset and the big arrows, use BmpMaxSize. Its small
		/// arrows use BmpFullSize with 12 as the third argument, where the LCD table uses
		/// BmpArrowSize and 40. Charset entries are BitmapFontParameter objects: sets 1 and 3 use
		/// GenericMonospace and set 2 uses GenericSansSerif. Big variants pass 40 after the font
		/// family and small ones pass 20.
		/// </summary>
		private static BitmapParameter[] BitmapParametersLCD128x64 = new BitmapParameter[]{
			new BitmapParameter("Výpadek komunikace", "Obrázky, které se budou zobrazovat při výpadku komunikace", 40, BmpFullSize, 1),
			new BitmapParameter("Servis", "Obrázky, které se budou zobrazovat při aktivaci revizní/nouzové jízdy", 40, BmpFullSize, 65),
			new BitmapParameter("Mimo provoz", "Obrázky, které se budou zobrazovat, pokud je řídící systém mimo provoz", 40, BmpFullSize, 129),
			new BitmapParameter("Přetíženo", "Obrázky, které se budou zobrazovat, pokud je kabina výtahu přetížena", 40, BmpFullSize, 193),
			new BitmapParameter("Požární jízda", "Obrázky, které se budou zobrazovat, pokud je aktivní požární/evakuační jízda", 40, BmpFullSize, 257),
			new BitmapParameter("Logo", "Reklamní logo firmy. Zobrazuje se v úsporném režimu", 40, BmpFullSize, 321),
			new BitmapParameter("Směrové šipky malé", "Obrázky, které se budou zobrazovat, pokud bude aktivní signál směrových šipek", 12, BmpFullSize, 385),

			new BitmapFontParameter("Znaková sada 1", "Znaková sada 1 - velké znaky", 40, BmpFullSize, 449, FontFamily.GenericMonospace, 40, 0, 0),
			new BitmapFontParameter("Znaková sada 1", "Znaková sada 1 - malé znaky", 40, BmpHalfSize, 489, FontFamily.GenericMonospace, 20, 0, 0),
			new BitmapFontParameter("Znaková sada 2", "Znaková sada 2 - velké znaky", 40, BmpFullSize, 689, FontFamily.GenericSansSerif, 40, 0, 0),
			new BitmapFontParameter("Znaková sada 2", "Znaková sada 2 - malé znaky", 40, BmpHalfSize, 729, FontFamily.GenericSansSerif, 20, 0, 0),

			new BitmapParameter("RFID symboly", "Obrázky, které se budou zobrazovat při manipulaci s RFID čtečkou", 40, BmpFullSize, 1500),
			new BitmapFontParameter("Znaková sada 3", "Znaková sada 3 - velké znaky", 40, BmpMaxSize, 749, FontFamily.GenericMonospace, 40, 0, 0),
			new BitmapParameter("Směrové šipky velké", "Obrázky, které se budou zobrazovat, pokud bude aktivní signál směrových šipek", 12, BmpMaxSize, 400)
		};



		/// <summary>
		/// Each controller pairs one parameter with an editor: charset entries get
		/// SimpleCharsetListEdit and image entries get SimpleBitmapListEdit. The parameter array is
		/// indexed during static initialization, so it must be declared above this array. If it
		/// were moved below, it would still be null here and the type initializer would throw.
		/// </summary>
		private static BitmapParameterControler[] BitmapParameterLCD128x64Controlers = new BitmapParameterControler[]{
			new BitmapParameterControler(){Parameter = BitmapParametersLCD128x64[(int)BitmapParameterId.NoCommunication], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD128x64[(int)BitmapParameterId.Service], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD128x64[(int)BitmapParameterId.OutOfOrder], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD128x64[(int)BitmapParameterId.Overload], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD128x64[(int)BitmapParameterId.FireRide], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD128x64[(int)BitmapParameterId.Logo], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD128x64[(int)BitmapParameterId.Arrows], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD128x64[(int)BitmapParameterId.UserCharset1_big], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleCharsetListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD128x64[(int)BitmapParameterId.UserCharset1_small], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleCharsetListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD128x64[(int)BitmapParameterId.UserCharset2_big], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleCharsetListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD128x64[(int)BitmapParameterId.UserCharset2_small], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleCharsetListEdit))},

			new BitmapParameterControler(){Parameter = BitmapParametersLCD128x64[(int)BitmapParameterId.RFID], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD128x64[(int)BitmapParameterId.UserCharset3_big], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleCharsetListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD128x64[(int)BitmapParameterId.ArrowsBig], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))}
		};





		/// <summary>
		/// This table has twelve entries and ends at RFID, so ids above RFID have no entry. Its
		/// arrows use BmpArrowSize (38x64), which no other table uses.
		/// </summary>
		private static BitmapParameter[] BitmapParametersLCD = new BitmapParameter[]{
			new BitmapParameter("Výpadek komunikace", "Obrázky, které se budou zobrazovat při výpadku komunikace", 40, BmpFullSize, 1),
			new BitmapParameter("Servis", "Obrázky, které se budou zobrazovat při aktivaci revizní/nouzové jízdy", 40, BmpFullSize, 65),
			new BitmapParameter("Mimo provoz", "Obrázky, které se budou zobrazovat, pokud je řídící systém mimo provoz", 40, BmpFullSize, 129),
			new BitmapParameter("Přetíženo", "Obrázky, které se budou zobrazovat, pokud je kabina výtahu přetížena", 40, BmpFullSize, 193),
			new BitmapParameter("Požární jízda", "Obrázky, které se budou zobrazovat, pokud je aktivní požární/evakuační jízda", 40, BmpFullSize, 257),
			new BitmapParameter("Logo", "Reklamní logo firmy. Zobrazuje se v úsporném režimu", 40, BmpFullSize, 321),
			new BitmapParameter("Směrové šipky", "Obrázky, které se budou zobrazovat, pokud bude aktivní signál směrových šipek", 40, BmpArrowSize, 385),

			new BitmapFontParameter("Znaková sada 1", "Znaková sada 1 - velké znaky", 40, BmpFullSize, 449, FontFamily.GenericMonospace, 40, 0, 0),
			new BitmapFontParameter("Znaková sada 1", "Znaková sada 1 - malé znaky", 40, BmpHalfSize, 489, FontFamily.GenericMonospace, 20, 0, 0),
			new BitmapFontParameter("Znaková sada 2", "Znaková sada 2 - velké znaky", 40, BmpFullSize, 689, FontFamily.GenericSansSerif, 40, 0, 0),
			new BitmapFontParameter("Znaková sada 2", "Znaková sada 2 - malé znaky", 40, BmpHalfSize, 729, FontFamily.GenericSansSerif, 20, 0, 0),

			new BitmapParameter("RFID symboly", "Obrázky, které se budou zobrazovat při manipulaci s RFID čtečkou", 40, BmpFullSize, 1500),
		};

		/// <summary>
		/// Has the same editor pairing and order as the LCD128x64 controllers, without the last two
		/// entries, and is drawn from BitmapParametersLCD declared just above.
		/// </summary>
		private static BitmapParameterControler[] BitmapParameterLCDControlers = new BitmapParameterControler[]{
			new BitmapParameterControler(){Parameter = BitmapParametersLCD[(int)BitmapParameterId.NoCommunication], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD[(int)BitmapParameterId.Service], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD[(int)BitmapParameterId.OutOfOrder], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD[(int)BitmapParameterId.Overload], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD[(int)BitmapParameterId.FireRide], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD[(int)BitmapParameterId.Logo], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD[(int)BitmapParameterId.Arrows], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD[(int)BitmapParameterId.UserCharset1_big], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleCharsetListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD[(int)BitmapParameterId.UserCharset1_small], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleCharsetListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD[(int)BitmapParameterId.UserCharset2_big], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleCharsetListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersLCD[(int)BitmapParameterId.UserCharset2_small], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleCharsetListEdit))},

			new BitmapParameterControler(){Parameter = BitmapParametersLCD[(int)BitmapParameterId.RFID], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
		};

		/// <summary>
		/// The full and half sizes are double the LCD full and half sizes in both directions. Like
		/// the LCD sizes, they must stay above the OLED table that reads them.
		/// </summary>
		private static readonly Size OLEDFullSize = new Size(128, 128);
		private static readonly Size OLEDHalfSize = new Size(64, 128);
		private static readonly Size OLEDArrowSize = new Size(32, 128);

		/// <summary>
		/// The seven image entries pass 16 as the third argument where the LCD tables pass 40; the
		/// charset and RFID entries keep 40. The small charsets' fifth argument differs from the
		/// LCD tables: 609 and 849 here, against 489 and 729 there.
		/// </summary>
		private static BitmapParameter[] BitmapParametersOLED = new BitmapParameter[]{
			new BitmapParameter("Výpadek komunikace", "Obrázky, které se budou zobrazovat při výpadku komunikace", 16, OLEDFullSize, 1),
			new BitmapParameter("Servis", "Obrázky, které se budou zobrazovat při aktivaci revizní/nouzové jízdy", 16, OLEDFullSize, 65),
			new BitmapParameter("Mimo provoz", "Obrázky, které se budou zobrazovat, pokud je řídící systém mimo provoz", 16, OLEDFullSize, 129),
			new BitmapParameter("Přetíženo", "Obrázky, které se budou zobrazovat, pokud je kabina výtahu přetížena", 16, OLEDFullSize, 193),
			new BitmapParameter("Požární jízda", "Obrázky, které se budou zobrazovat, pokud je aktivní požární/evakuační jízda", 16, OLEDFullSize, 257),
			new BitmapParameter("Logo", "Reklamní logo firmy. Zobrazuje se v úsporném režimu", 16, OLEDFullSize, 321),
			new BitmapParameter("Směrové šipky", "Obrázky, které se budou zobrazovat, pokud bude aktivní signál směrových šipek", 16, OLEDArrowSize, 385),

			new BitmapFontParameter("Znaková sada 1", "Znaková sada 1 - velké znaky", 40, OLEDFullSize, 449, FontFamily.GenericMonospace, 40, 0, 0),
			new BitmapFontParameter("Znaková sada 1", "Znaková sada 1 - malé znaky", 40, OLEDHalfSize, 609, FontFamily.GenericMonospace, 20, 0, 0),
			new BitmapFontParameter("Znaková sada 2", "Znaková sada 2 - velké znaky", 40, OLEDFullSize, 689, FontFamily.GenericSansSerif, 40, 0, 0),
			new BitmapFontParameter("Znaková sada 2", "Znaková sada 2 - malé znaky", 40, OLEDHalfSize, 849, FontFamily.GenericSansSerif, 20, 0, 0),

			new BitmapParameter("RFID symboly", "Obrázky, které se budou zobrazovat při manipulaci s RFID čtečkou", 40, OLEDFullSize, 1500),
		};

		/// <summary>
		/// Built from BitmapParametersOLED, so it must come after that array. Its order and editor
		/// choices match the LCD controllers.
		/// </summary>
		private static BitmapParameterControler[] BitmapParameterOLEDControlers = new BitmapParameterControler[]{
			new BitmapParameterControler(){Parameter = BitmapParametersOLED[(int)BitmapParameterId.NoCommunication], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersOLED[(int)BitmapParameterId.Service], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersOLED[(int)BitmapParameterId.OutOfOrder], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersOLED[(int)BitmapParameterId.Overload], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersOLED[(int)BitmapParameterId.FireRide], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersOLED[(int)BitmapParameterId.Logo], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersOLED[(int)BitmapParameterId.Arrows], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersOLED[(int)BitmapParameterId.UserCharset1_big], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleCharsetListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersOLED[(int)BitmapParameterId.UserCharset1_small], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleCharsetListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersOLED[(int)BitmapParameterId.UserCharset2_big], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleCharsetListEdit))},
			new BitmapParameterControler(){Parameter = BitmapParametersOLED[(int)BitmapParameterId.UserCharset2_small], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleCharsetListEdit))},

			new BitmapParameterControler(){Parameter = BitmapParametersOLED[(int)BitmapParameterId.RFID], Enumeration = null, EditControler=EditControlSingletonFactory.GetUserControl(typeof(SimpleBitmapListEdit))},
		};


		/// <summary>
		/// Looks up an entry for an explicit device type rather than the detected one. Use this
		/// when the table for a type other than the current device is needed.
		/// </summary>
		public static BitmapParameter GetSpecificUserBitmapParameter(BitmapParameterId id, DeviceIdentification.Identification type)
		{
			// This redirect runs before the switch for every type, including LCD128x64. So
			// UserCharset3_big or ArrowsBig return the NoCommunication entry even though that
			// table holds them.
			if ((int)id > (int)BitmapParameterId.RFID)
				id = BitmapParameterId.NoCommunication;

			switch (type)
			{
				case DeviceIdentification.Identification.LCD:
					return BitmapParametersLCD[(int)id];
				case DeviceIdentification.Identification.LCD128x64:
					return BitmapParametersLCD128x64[(int)id];
				case DeviceIdentification.Identification.OLED:
					return BitmapParametersOLED[(int)id];
			}
			// Any device type other than the three listed gets null. GetUserBitmapParameters falls
			// back to LCD in that case instead.
			return null;
		}

		/// <summary>
		/// Reads the table for the detected device.
		/// </summary>
		public static BitmapParameter GetUserBitmapParameter(BitmapParameterId id)
		{
			BitmapParameter[] ParameterSet = GetUserBitmapParameters();
			// An id past the end of the table falls back to index 0. On an LCD device, ArrowsBig
			// (13) is not below the length 12, so the NoCommunication entry is returned. On
			// LCD128x64 the same id reaches its own entry.
			if ((int)id >= ParameterSet.Length)
				id = 0;
			return ParameterSet[(int)id];
		}

		/// <summary>
		/// Returns the shared static array itself. If a caller assigns to one of its slots, every
		/// later caller sees the change.
		/// </summary>
		public static BitmapParameter[] GetUserBitmapParameters()
		{
			BitmapParameter[] ParameterSet = null;

			switch (DeviceIdentification.DeviceType)
			{
				case DeviceIdentification.Identification.LCD:
					ParameterSet = BitmapParametersLCD;
					break;
				case DeviceIdentification.Identification.OLED:
					ParameterSet = BitmapParametersOLED;
					break;
				case DeviceIdentification.Identification.LCD128x64:
					ParameterSet = BitmapParametersLCD128x64;
					break;
				// Unrecognised device types use the LCD table, so this method never returns null.
				default:
					ParameterSet = BitmapParametersLCD;
					break;
			}
			return ParameterSet;
		}

		/// <summary>
		/// Unlike GetUserBitmapParameters, this method has no default case.
		/// </summary>
		public static List<BitmapParameterControler> GetBitmapParameterControlers()
		{
			BitmapParameterControler[] ParameterSet = null;

			switch (DeviceIdentification.DeviceType)
			{
				case DeviceIdentification.Identification.LCD:
					ParameterSet = BitmapParameterLCDControlers;
					break;
				case DeviceIdentification.Identification.OLED:
					ParameterSet = BitmapParameterOLEDControlers;
					break;
				case DeviceIdentification.Identification.LCD128x64:
					ParameterSet = BitmapParameterLCD128x64Controlers;
					break;
			}
			// An unrecognised device type leaves ParameterSet null, so callers must handle a null
			// result here.
			if (ParameterSet == null)
				return null;
			// ToList builds a new list on each call, so callers can add or remove items without
			// touching the static array. The controller objects inside are still the shared static
			// instances.
			return ParameterSet.ToList();
		}


	}
}
