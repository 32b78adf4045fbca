/*
 * Describes the fifteen RFID user parameters P30 to P44 and pairs each with a controller entry
 * holding its enumeration, bitmap connector and, once added, its edit control.
 * UserRFIDParameters_, both controller arrays and RFIDParamID share one order, so an enum value
 * cast to int indexes all three. The OLED and LCD controller sets share the same parameter objects
 * and differ only in the device type used for the bitmap connectors of P34 to P40.
 * GetDeviceParameterControlers picks a set from DeviceIdentification.DeviceType, and
 * AddEditControler writes a UI control into the chosen set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RVDL102Configurator.Tabs;

namespace RVDL102Configurator.Parameters
{
    public class UserRFIDParameters
    {
        #region Parameters description

        /// <summary>
        /// Static field initializers run in textual order, so this array has to stay above the two
        /// controller arrays that index into it; placed below them it would still be null while
        /// they are built. The last argument of each entry equals the previous entry's last
        /// argument plus that previous entry's size, counting the third argument for array entries
        /// and one for single entries: P30 at 260 plus 4 gives 264, P33 at 269 plus 1 gives 270,
        /// P40 at 414 plus 24 gives 438.
        /// </summary>
        public static RVDL102Parameter[] UserRFIDParameters_ =
        {
            new RVDL102ArrayDefinedParameter("P30","MASTER karta - přidávací",4,0,255,255,260),
            new RVDL102ArrayDefinedParameter("P31","MASTER karta - mazací",4,0,255,255,264),
            new RVDL102SingleDefinedParameter("P32","Délka aktivace výstupu",0,15,5,268),
            new RVDL102SingleDefinedParameter("P33","Délka zobrazení informace na displeji",0,15,5,269),
            new RVDL102ArrayDefinedParameter("P34","Symbol - Přiložena přidávací MASTER karta",24,0,40,0,270),
            new RVDL102ArrayDefinedParameter("P35","Symbol - Přiložena mazací MASTER karta",24,0,40,0,294),
            new RVDL102ArrayDefinedParameter("P36","Symbol - Nová karta přidána",24,0,40,0,318),
            new RVDL102ArrayDefinedParameter("P37","Symbol - Karta vymazána ze seznamu",24,0,40,0,342),
            new RVDL102ArrayDefinedParameter("P38","Symbol - Přiložena známá karta",24,0,40,0,366),
            new RVDL102ArrayDefinedParameter("P39","Symbol - Přiložena neznámá karta",24,0,40,0,390),
            new RVDL102ArrayDefinedParameter("P40","Symbol - Nelze přidat další karty - plná paměť",24,0,40,0,414),
            new RVDL102SingleDefinedParameter("P41","Povolení odeslání RFID odblokování po MSP3",0,1,0,438),
            new RVDL102SingleDefinedParameter("P42","Chování výstupu GONG - O5",0,1,0,439),
            new RVDL102ArrayDefinedParameter("P43","MASTER karta - údržba",4,0,255,255,440),
            new RVDL102SingleDefinedParameter("P44","Chování výstupu GONG Tlačítka - O6",0,2,0,444)
        };

        /// <summary>
        /// OLED set: entry n wraps UserRFIDParameters_[n], and the seven bitmap connectors for P34
        /// to P40 are requested for the OLED type, one call per entry during static initialization.
        /// P41, P42 and P44 get enumerations, while P30 to P33 and P43 have neither an enumeration
        /// nor a bitmap connector. Every EditControler starts null until AddEditControler fills it.
        /// </summary>
        public static RVDL102ParameterControler[] UserRFIDParameterOLEDControlers =
        {
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P30],
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = null },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P31] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = null },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P32] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = null },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P33] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = null },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P34] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.RFID,DeviceIdentification.Identification.OLED) },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P35] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.RFID,DeviceIdentification.Identification.OLED) },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P36] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.RFID,DeviceIdentification.Identification.OLED) },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P37] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.RFID,DeviceIdentification.Identification.OLED) },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P38] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.RFID,DeviceIdentification.Identification.OLED) },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P39] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.RFID,DeviceIdentification.Identification.OLED) },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P40] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.RFID,DeviceIdentification.Identification.OLED) },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P41] ,
                                            Enumeration = RVDL102Enums.LogicEnum,
                                            EditControler = null,
                                            BitmapConnector = null },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P42] ,
                                            Enumeration = RVDL102Enums.GongEnum,
                                            EditControler = null,
                                            BitmapConnector = null },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P43] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = null },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P44] ,
                                            Enumeration = RVDL102Enums.GongTlacEnum,
                                            EditControler = null,
                                            BitmapConnector = null }
        };

        /// <summary>
        /// LCD set, identical to the OLED set except that the P34 to P40 bitmap connectors are
        /// requested for the LCD type; it also serves LedMatrix and every other type. Both sets
        /// hold the same parameter objects, so a change made to a parameter through one set is seen
        /// through the other, while the controller objects and their EditControler values stay
        /// separate.
        /// </summary>
        public static RVDL102ParameterControler[] UserRFIDParameterLCDControlers =
        {
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P30],
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = null },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P31] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = null },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P32] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = null },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P33] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = null },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P34] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.RFID,DeviceIdentification.Identification.LCD) },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P35] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.RFID,DeviceIdentification.Identification.LCD) },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P36] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.RFID,DeviceIdentification.Identification.LCD) },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P37] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.RFID,DeviceIdentification.Identification.LCD) },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P38] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.RFID,DeviceIdentification.Identification.LCD) },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P39] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.RFID,DeviceIdentification.Identification.LCD) },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P40] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.RFID,DeviceIdentification.Identification.LCD) },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P41] ,
                                            Enumeration = RVDL102Enums.LogicEnum,
                                            EditControler = null,
                                            BitmapConnector = null },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P42] ,
                                            Enumeration = RVDL102Enums.GongEnum,
                                            EditControler = null,
                                            BitmapConnector = null },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P43] ,
                                            Enumeration = null,
                                            EditControler = null,
                                            BitmapConnector = null },
            new RVDL102ParameterControler { Parameter = UserRFIDParameters_[(int)RFIDParamID.P44] ,
                                            Enumeration = RVDL102Enums.GongTlacEnum,
                                            EditControler = null,
                                            BitmapConnector = null }
        };

        /// <summary>
        /// Values run from P30 = 0 to P44 = 14 and serve as indexes into UserRFIDParameters_ and
        /// both controller arrays, so adding or reordering a member means changing all three the
        /// same way.
        /// </summary>
        public enum RFIDParamID
        {
            P30,
            P31,
            P32,
            P33,
            P34,
            P35,
            P36,
            P37,
            P38,
            P39,
            P40,
            P41,
            P42,
            P43,
            P44
        }
        #endregion Parameters description

        #region Methods

        /// <summary>
        /// The list copies only the array, not the elements, so setting EditControler on an
        /// element changes the shared controller object for the current device type.
        /// </summary>
        public static void AddEditControler(RFIDParamID id, Control controler)
        {
            // Indexes the list built for the current DeviceType, so only that set changes: with
            // DeviceType OLED, P41 (value 11) sets
            // UserRFIDParameterOLEDControlers[11].EditControler, and the LCD entry keeps whatever
            // it held.
            GetDeviceParameterControlers()[(int)id].EditControler = controler;
        }

        /// <summary>
        /// Selects the set for DeviceIdentification.DeviceType at the moment of the call; a list
        /// kept by a caller still holds the old set after SetDeviceType changes the type.
        /// </summary>
        public static List<RVDL102ParameterControler> GetDeviceParameterControlers()
        {
            // Every case of the switch assigns it, so ToList below never receives null.
            RVDL102ParameterControler[] parameterControler = null;

            switch (DeviceIdentification.DeviceType)
            {
                case DeviceIdentification.Identification.LCD:
                    parameterControler = UserRFIDParameterLCDControlers;
                    break;
                case DeviceIdentification.Identification.OLED:
                    parameterControler = UserRFIDParameterOLEDControlers;
                    break;
                // LedMatrix, LCD128x64 and any value outside the enum all get the LCD set.
                case DeviceIdentification.Identification.LedMatrix:
                default:
                    parameterControler = UserRFIDParameterLCDControlers;
                    break;
            }

            // A new list on each call, holding the same controller objects as the static array;
            // adding or removing list items leaves the array unchanged.
            return parameterControler.ToList();
        }
        #endregion Methods
    }
}
