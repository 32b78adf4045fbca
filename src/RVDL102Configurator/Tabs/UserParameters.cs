/*
 * Holds the user parameter definitions for four display variants (LCD, LCD128x64, OLED and
 * matrix). For each variant it also keeps a parallel array of controllers, which attach every
 * parameter to an editor control, an optional value list and an optional bitmap source. The static
 * constructor builds all four sets once, before any member is first used, whatever device is
 * connected. At lookup time GetUserParameters and GetDeviceParameterControlers read
 * DeviceIdentification.DeviceType and pick the LCD, OLED or LCD128x64 set, or the matrix set for
 * any other value. GetUserParameter searches the chosen set by name, because a parameter's
 * position differs between sets while UserParameterId values are fixed.
 */
using System.Collections.Generic;
using System.Linq;
using RVDL102Configurator.Parameters;
using RVDL102Configurator.UserControls;
using log4net;

namespace RVDL102Configurator.Tabs
{
    /// <summary>
    /// Because the class is static, every caller gets the same parameter and controller objects.
    /// Nothing here builds a per-caller copy of a parameter, so state held by a returned parameter
    /// is shared with every later lookup.
    /// </summary>
    public static class UserParameters
    {
        #region private parameters
        /// <summary>
        /// LCD set: P01 to P25 followed by P50 to P53, 29 entries at indices 0 to 28.
        /// </summary>
        private static RVDL102Parameter[] UserLCDParameters_;
        /// <summary>
        /// Controllers for the LCD set. Entry i refers to UserLCDParameters_[i], so the two arrays
        /// must keep the same length and order.
        /// </summary>
        private static RVDL102ParameterControler[] RVDL102UserLCDParameterControlers;

        /// <summary>
        /// LCD128x64 set: P01 to P27 followed by P50 to P53, 31 entries at indices 0 to 30.
        /// </summary>
        private static RVDL102Parameter[] UserLCD128X64Parameters_;
        /// <summary>
        /// Controllers for the LCD128x64 set, paired by index with UserLCD128X64Parameters_ in the
        /// same way as the LCD pair.
        /// </summary>
        private static RVDL102ParameterControler[] RVDL102UserLCD128X64ParameterControlers;

        /// <summary>
        /// OLED set: P01 to P29 followed by P50 to P54, 34 entries at indices 0 to 33. It is the
        /// only set in which each entry's index equals the integer value of its UserParameterId
        /// member.
        /// </summary>
        private static RVDL102Parameter[] UserOLEDParameters_;
        /// <summary>
        /// Controllers for the OLED set, paired by index with UserOLEDParameters_.
        /// </summary>
        private static RVDL102ParameterControler[] RVDL102UserOLEDParameterControlers;

        /// <summary>
        /// Matrix set: P01 to P24 only, 24 entries at indices 0 to 23. Both lookup switches also
        /// fall back to this set for any device type they don't name.
        /// </summary>
        private static RVDL102Parameter[] UserMatrixParameters_;
        /// <summary>
        /// Controllers for the matrix set, paired by index with UserMatrixParameters_.
        /// </summary>
        private static RVDL102ParameterControler[] RVDL102UserMatrixParameterControlers;
        #endregion

        #region properties
        /// <summary>
        /// Builds a new list on every call from the controller array of the current device type.
        /// Callers may add to or remove from the list without touching the stored array, though the
        /// controller objects inside are shared. Its order matches the array GetUserParameters
        /// returns for the same device type: item i controls parameter i.
        /// </summary>
        public static List<RVDL102ParameterControler> GetDeviceParameterControlers()
        {
            // Every branch of the switch below assigns this variable, so the null start value
            // never reaches ToList.
            RVDL102ParameterControler[] parameterControlers = null;
            // DeviceType is read on each call rather than cached here. A change of device type
            // therefore takes effect on the next call, with no rebuilding, because all four
            // controller arrays already exist.
            switch (DeviceIdentification.DeviceType)
            {
                // Each case must return the array of its own device type. The cases mirror those
                // in GetUserParameters, so that parameters and controllers for one device type
                // always come from the same pair.
                case DeviceIdentification.Identification.LCD:
                    parameterControlers = RVDL102UserLCDParameterControlers;
                    break;

                case DeviceIdentification.Identification.OLED:
                    parameterControlers = RVDL102UserOLEDParameterControlers;
                    break;

                // The LCD128x64 controllers are the only ones that use TwoBitmapValueEdit and
                // Font2Enum.
                case DeviceIdentification.Identification.LCD128x64:
                    parameterControlers = RVDL102UserLCD128X64ParameterControlers;
                    break;

                // Every value other than LCD, OLED and LCD128x64 lands here and gets the 24 matrix
                // controllers.
                default:
                    parameterControlers = RVDL102UserMatrixParameterControlers;
                    break;
            }            
            // ToList copies the references into a fresh List. For example, it yields 29 items for
            // LCD, 31 for LCD128x64, 34 for OLED and 24 otherwise.
            return parameterControlers.ToList();
        }

        /// <summary>
        /// Looks up one parameter of the current device type by its name, which is the enum's name:
        /// the sets skip different numbers, so a position would name another parameter.
        /// </summary>
        public static RVDL102Parameter GetUserParameter(UserParameterId id)
        {
            //Need temporary pointer to array for cases, where the size of array differ
            RVDL102Parameter[] parameters = GetUserParameters();
            // A parameter the current set doesn't have returns P01 rather than throwing. For
            // example, on the matrix set (P01 to P24), P25 comes back as P01.
            RVDL102Parameter parameter = parameters.FirstOrDefault(p => p.Name == id.ToString());
            // (int)UserParameterId.P01 is 0, and every set puts P01 first, so the fallback is the
            // element at index 0. A lookup by position would go wrong on LCD: P50 has enum value
            // 29, but LCD holds P50 at index 25 and has no index 29 at all, so that access would
            // throw.
            return parameter ?? parameters[(int)UserParameterId.P01];


        }

        /// <summary>
        /// Returns the stored array of the current device type itself, not a copy. Assigning into
        /// one of its slots would therefore change the set that every later caller sees. Lengths
        /// differ by type: 29 for LCD, 31 for LCD128x64, 34 for OLED and 24 otherwise, so callers
        /// must not assume a fixed size or fixed positions beyond P01 to P24.
        /// </summary>
        public static RVDL102Parameter[] GetUserParameters()
        {
            //Need temporary pointer to array for cases, where the size of array differ
            RVDL102Parameter[] parameters = null;
            // Uses the same selection rule as GetDeviceParameterControlers. The two switches must
            // keep identical cases, or a caller could pair an LCD parameter array with matrix
            // controllers and index past the end.
            switch (DeviceIdentification.DeviceType)
            {
                // The LCD array ends with the defined parameters P50 to P53 at indices 25 to 28.
                case DeviceIdentification.Identification.LCD:
                    parameters = UserLCDParameters_;
                    break;

                // The OLED array is the longest, with 34 entries.
                case DeviceIdentification.Identification.OLED:
                    parameters = UserOLEDParameters_;
                    break;

                // The LCD128x64 array adds the array parameters P26 and P27 before P50.
                case DeviceIdentification.Identification.LCD128x64:
                    parameters = UserLCD128X64Parameters_;
                    break;

                // Every value other than the three named types gets the matrix parameters, the
                // shortest set.
                default:
                    parameters = UserMatrixParameters_;
                    break;
            }
            // Never null, because each branch reads a field that the static constructor has
            // already assigned.
            return parameters;

        }

        #endregion

        #region constructor
        /// <summary>
        /// Runs once, before the first use of any member of this class. If it throws, the error
        /// surfaces as a TypeInitializationException and the class stays unusable for the rest of
        /// the process. Each parameter array is built immediately before its controller array,
        /// because the controller rows index into it and would meet a null array if the order were
        /// swapped.
        /// </summary>
        static UserParameters()
        {
            // P01 to P25 are plain single or array parameters. P50 to P53 use the
            // defined-parameter type, which takes one more trailing number; that number is 493 to
            // 496 in every set that has these entries. Among the plain entries, only P25 passes
            // the extra trailing true argument. P01 to P24 carry the same numbers as in the matrix
            // set.
            UserLCDParameters_ = new RVDL102Parameter[] {
                
                new RVDL102SingleParameter("P01","Jas displeje", 0, 3, 3), //P01
                new RVDL102SingleParameter("P02","Rychlost rolování pater", 0, 15, 1), //P02
                new RVDL102ArrayParameter("P03","Symboly jednotlivých stanic", 64, 0, 40, 0), //P03
                new RVDL102ArrayParameter("P04","Povolení aktivace GONGu v jednotlivých stanicích", 31, 0, 1, 1), //P04
                new RVDL102SingleParameter("P05","Typ směrových šipek", 0, 4, 1), //P05
                new RVDL102SingleParameter("P06","Rychlost rolování symbolu - Ztráty komunikace", 0, 20, 0), //P06
                new RVDL102ArrayParameter("P07","Symbol - Ztráta komunikace", 24, 0, 40, 0), //P07
                new RVDL102SingleParameter("P08","Povolení akustické signalizace (GONG) při stavu Přetíženo", 0, 1, 1), //P08
                new RVDL102SingleParameter("P09","Rychlost rolování symbolu - Přetíženo", 0, 20, 0), //P09
                new RVDL102ArrayParameter("P10","Symbol - Přetíženo", 24, 0, 40, 0), //P10
                new RVDL102SingleParameter("P11","Rychlost rolování symbolu - Mimo provoz", 0, 20, 0), //P11
                new RVDL102ArrayParameter("P12","Symbol - Mimo provoz", 24, 0, 40, 0), //P12
                new RVDL102SingleParameter("P13","Rychlost rolování symbolu - Požární/evakuační jízda", 0, 20, 0), //P13
                new RVDL102ArrayParameter("P14","Symbol - Pořární/evakuační jízda", 24, 0, 40, 0), //P14
                new RVDL102SingleParameter("P15","Rychlost rolování symbolu - Revizní/nouzová jízda", 0, 20, 0), //P15
                new RVDL102ArrayParameter("P16","Symbol - Revizní/nouzová jízda", 24, 0, 40, 0), //P16
                new RVDL102SingleParameter("P17","Rychlost rolování symbolu - Logo/Reklama", 0, 20, 0), //P17
                new RVDL102ArrayParameter("P18","Symbol - Logo/Reklama", 24, 0, 40, 0), //P18
                new RVDL102SingleParameter("P19","Orientace LCD displeje", 0, 1, 0), //P19
                new RVDL102SingleParameter("P20","Úsporný režim", 0, 2, 0), //P20
                new RVDL102SingleParameter("P21","Délka aktivace výstupu GONG", 2, 50, 10), //P21
                new RVDL102SingleParameter("P22","Adresa volby", 0, 31, 0), //P22
                new RVDL102SingleParameter("P23","Typ volby", 0, 1, 0), //P23
                new RVDL102SingleParameter("P24","Výběr fontu", 0, 1, 0), //P24
                new RVDL102SingleParameter("P25","Kontrast LCD", 0, 32, 15, true), //P25
                new RVDL102SingleDefinedParameter("P50", "Povolení rolování směrových šipek", 0, 1, 0, 493), //P50
                new RVDL102SingleDefinedParameter("P51", "Zobraz rámeček kolem směrových šipek", 0, 1, 0, 494), //P51
                new RVDL102SingleDefinedParameter("P52", "Zobraz rámeček kolem polohy", 0, 1, 0, 495), //P52
                new RVDL102SingleDefinedParameter("P53", "Zobraz rámeček kolem ostatních znaků", 0, 1, 0, 496), //P53
                };



            // One controller per parameter, in the same order. The trailing //Pxx comments record
            // which parameter each index holds. Inserting a parameter above shifts every later
            // index, and each later controller row must then be renumbered to match. Bitmap
            // connectors for P05, P07, P10, P12, P14, P16 and P18 are requested for
            // DeviceIdentification.Identification.LCD explicitly, not for the current device type.
            // This is why building all sets up front at construction time works.
            RVDL102UserLCDParameterControlers = new RVDL102ParameterControler[]
            {
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[0], Enumeration = RVDL102Enums.BacklightEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P01
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[1], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P02
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[2], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(FloorArrayBitmapEdit)), BitmapConnector = null }, //P03
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[3], Enumeration = RVDL102Enums.LogicEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(ArrayBoolEdit)), BitmapConnector = null }, //P04
            
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[4], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(DirectionArraysBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.Arrows, DeviceIdentification.Identification.LCD) }, //P05
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[5], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P06
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[6], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.NoCommunication, DeviceIdentification.Identification.LCD) }, //P07
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[7], Enumeration = RVDL102Enums.LogicEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P08
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[8], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P09
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[9], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.Overload, DeviceIdentification.Identification.LCD) }, //P10
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[10], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P11
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[11], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.OutOfOrder, DeviceIdentification.Identification.LCD) }, //P12
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[12], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P13
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[13], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.FireRide, DeviceIdentification.Identification.LCD) }, //P14
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[14], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P15
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[15], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.Service, DeviceIdentification.Identification.LCD) }, //P16
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[16], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P17
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[17], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.Logo, DeviceIdentification.Identification.LCD) }, //P18
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[18], Enumeration = RVDL102Enums.RotateEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P19
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[19], Enumeration = RVDL102Enums.PowerSaveEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P20
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[20], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P21
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[21], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P22
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[22], Enumeration = RVDL102Enums.CallsEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P23
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[23], Enumeration = RVDL102Enums.FontEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P24
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[24], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P25
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[25], Enumeration = RVDL102Enums.LogicEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P50
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[26], Enumeration = RVDL102Enums.LogicEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P51
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[27], Enumeration = RVDL102Enums.LogicEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P52
                new RVDL102ParameterControler() { Parameter = UserLCDParameters_[28], Enumeration = RVDL102Enums.LogicEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P53
            };

            // Identical to the LCD set except in three places. P24 passes 0, 2, 0 instead of 0, 1,
            // 0. P26 and P27 are array defined-parameters with trailing numbers 445 and 469,
            // placed between P25 and P50. P25 still carries the trailing true, even though it is
            // no longer the last numbered entry before P50.
            UserLCD128X64Parameters_ = new RVDL102Parameter[] {
                
                new RVDL102SingleParameter("P01","Jas displeje", 0, 3, 3), //P01
                new RVDL102SingleParameter("P02","Rychlost rolování pater", 0, 15, 1), //P02
                new RVDL102ArrayParameter("P03","Symboly jednotlivých stanic", 64, 0, 40, 0), //P03
                new RVDL102ArrayParameter("P04","Povolení aktivace GONGu v jednotlivých stanicích", 31, 0, 1, 1), //P04
                new RVDL102SingleParameter("P05","Typ směrových šipek", 0, 4, 1), //P05
                new RVDL102SingleParameter("P06","Rychlost rolování symbolu - Ztráty komunikace", 0, 20, 0), //P06
                new RVDL102ArrayParameter("P07","Symbol - Ztráta komunikace", 24, 0, 40, 0), //P07
                new RVDL102SingleParameter("P08","Povolení akustické signalizace (GONG) při stavu Přetíženo", 0, 1, 1), //P08
                new RVDL102SingleParameter("P09","Rychlost rolování symbolu - Přetíženo", 0, 20, 0), //P09
                new RVDL102ArrayParameter("P10","Symbol - Přetíženo", 24, 0, 40, 0), //P10
                new RVDL102SingleParameter("P11","Rychlost rolování symbolu - Mimo provoz", 0, 20, 0), //P11
                new RVDL102ArrayParameter("P12","Symbol - Mimo provoz", 24, 0, 40, 0), //P12
                new RVDL102SingleParameter("P13","Rychlost rolování symbolu - Požární/evakuační jízda", 0, 20, 0), //P13
                new RVDL102ArrayParameter("P14","Symbol - Pořární/evakuační jízda", 24, 0, 40, 0), //P14
                new RVDL102SingleParameter("P15","Rychlost rolování symbolu - Revizní/nouzová jízda", 0, 20, 0), //P15
                new RVDL102ArrayParameter("P16","Symbol - Revizní/nouzová jízda", 24, 0, 40, 0), //P16
                new RVDL102SingleParameter("P17","Rychlost rolování symbolu - Logo/Reklama", 0, 20, 0), //P17
                new RVDL102ArrayParameter("P18","Symbol - Logo/Reklama", 24, 0, 40, 0), //P18
                new RVDL102SingleParameter("P19","Orientace LCD displeje", 0, 1, 0), //P19
                new RVDL102SingleParameter("P20","Úsporný režim", 0, 2, 0), //P20
                new RVDL102SingleParameter("P21","Délka aktivace výstupu GONG", 2, 50, 10), //P21
                new RVDL102SingleParameter("P22","Adresa volby", 0, 31, 0), //P22
                new RVDL102SingleParameter("P23","Typ volby", 0, 1, 0), //P23
                new RVDL102SingleParameter("P24","Výběr fontu", 0, 2, 0), //P24
                new RVDL102SingleParameter("P25","Kontrast LCD", 0, 32, 15, true), //P25
                new RVDL102ArrayDefinedParameter("P26","Zobrazení loga místo směrových šipek", 24, 0, 40, 0, 445), //P26
                new RVDL102ArrayDefinedParameter("P27","Text při stavu MIMO PROVOZ", 24, 0, 127, 0, 469), //P27
                new RVDL102SingleDefinedParameter("P50", "Povolení rolování směrových šipek", 0, 1, 0, 493), //P50
                new RVDL102SingleDefinedParameter("P51", "Zobraz rámeček kolem směrových šipek", 0, 1, 0, 494), //P51
                new RVDL102SingleDefinedParameter("P52", "Zobraz rámeček kolem polohy", 0, 1, 0, 495), //P52
                new RVDL102SingleDefinedParameter("P53", "Zobraz rámeček kolem ostatních znaků", 0, 1, 0, 496), //P53
                };



            // Differs from the LCD controllers in four ways. Symbol rows P07 to P18 use
            // TwoBitmapValueEdit instead of SingleBitmapValueEdit. P24 uses Font2Enum where the
            // other sets use FontEnum. P26 takes the same Logo bitmap connector as P18. P27 is
            // edited with SingleTextEdit. All bitmap connectors are requested for LCD128x64
            // explicitly, so index 25 here is P26, whereas in the LCD controllers index 25 is P50.
            RVDL102UserLCD128X64ParameterControlers = new RVDL102ParameterControler[]
            {
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[0], Enumeration = RVDL102Enums.BacklightEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P01
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[1], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P02
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[2], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(FloorArrayBitmapEdit)), BitmapConnector = null }, //P03
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[3], Enumeration = RVDL102Enums.LogicEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(ArrayBoolEdit)), BitmapConnector = null }, //P04
            
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[4], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(DirectionArraysBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.Arrows, DeviceIdentification.Identification.LCD128x64) }, //P05
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[5], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P06
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[6], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(TwoBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.NoCommunication, DeviceIdentification.Identification.LCD128x64) }, //P07
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[7], Enumeration = RVDL102Enums.LogicEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P08
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[8], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P09
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[9], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(TwoBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.Overload, DeviceIdentification.Identification.LCD128x64) }, //P10
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[10], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P11
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[11], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(TwoBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.OutOfOrder, DeviceIdentification.Identification.LCD128x64) }, //P12
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[12], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P13
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[13], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(TwoBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.FireRide, DeviceIdentification.Identification.LCD128x64) }, //P14
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[14], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P15
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[15], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(TwoBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.Service, DeviceIdentification.Identification.LCD128x64) }, //P16
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[16], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P17
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[17], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(TwoBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.Logo, DeviceIdentification.Identification.LCD128x64) }, //P18
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[18], Enumeration = RVDL102Enums.RotateEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P19
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[19], Enumeration = RVDL102Enums.PowerSaveEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P20
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[20], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P21
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[21], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P22
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[22], Enumeration = RVDL102Enums.CallsEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P23
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[23], Enumeration = RVDL102Enums.Font2Enum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P24
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[24], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P25
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[25], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.Logo, DeviceIdentification.Identification.LCD128x64) }, //P26
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[26], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleTextEdit)), BitmapConnector = null }, //P27
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[27], Enumeration = RVDL102Enums.LogicEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P50
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[28], Enumeration = RVDL102Enums.LogicEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P51
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[29], Enumeration = RVDL102Enums.LogicEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P52
                new RVDL102ParameterControler() { Parameter = UserLCD128X64Parameters_[30], Enumeration = RVDL102Enums.LogicEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P53
            };

            // The symbol arrays P07 to P18 pass 16 as their third numeric argument, where every
            // other set passes 40. P25 has no trailing true here; the true appears on P29 instead.
            // P26 to P29 are single parameters in this set, not arrays as in LCD128x64. P54
            // appears only here, and it is the one defined parameter whose third numeric argument
            // is 1 rather than 0.
            UserOLEDParameters_ = new RVDL102Parameter[] {
                
                new RVDL102SingleParameter("P01","Jas displeje", 0, 3, 3), //P01
                new RVDL102SingleParameter("P02","Rychlost rolování pater", 0, 15, 1), //P02
                new RVDL102ArrayParameter("P03","Symboly jednotlivých stanic", 64, 0, 40, 0), //P03
                new RVDL102ArrayParameter("P04","Povolení aktivace GONGu v jednotlivých stanicích", 31, 0, 1, 1), //P04
                new RVDL102SingleParameter("P05","Typ směrových šipek", 0, 4, 1), //P05
                new RVDL102SingleParameter("P06","Rychlost rolování symbolu - Ztráty komunikace", 0, 20, 0), //P06
                new RVDL102ArrayParameter("P07","Symbol - Ztráta komunikace", 24, 0, 16, 0), //P07
                new RVDL102SingleParameter("P08","Povolení akustické signalizace (GONG) při stavu Přetíženo", 0, 1, 1), //P08
                new RVDL102SingleParameter("P09","Rychlost rolování symbolu - Přetíženo", 0, 20, 0), //P09
                new RVDL102ArrayParameter("P10","Symbol - Přetíženo", 24, 0, 16, 0), //P10
                new RVDL102SingleParameter("P11","Rychlost rolování symbolu - Mimo provoz", 0, 20, 0), //P11
                new RVDL102ArrayParameter("P12","Symbol - Mimo provoz", 24, 0, 16, 0), //P12
                new RVDL102SingleParameter("P13","Rychlost rolování symbolu - Požární/evakuační jízda", 0, 20, 0), //P13
                new RVDL102ArrayParameter("P14","Symbol - Pořární/evakuační jízda", 24, 0, 16, 0), //P14
                new RVDL102SingleParameter("P15","Rychlost rolování symbolu - Revizní/nouzová jízda", 0, 20, 0), //P15
                new RVDL102ArrayParameter("P16","Symbol - Revizní/nouzová jízda", 24, 0, 16, 0), //P16
                new RVDL102SingleParameter("P17","Rychlost rolování symbolu - Logo/Reklama", 0, 20, 0), //P17
                new RVDL102ArrayParameter("P18","Symbol - Logo/Reklama", 24, 0, 16, 0), //P18
                new RVDL102SingleParameter("P19","Orientace LCD displeje", 0, 1, 0), //P19
                new RVDL102SingleParameter("P20","Úsporný režim", 0, 2, 0), //P20
                new RVDL102SingleParameter("P21","Délka aktivace výstupu GONG", 2, 50, 10), //P21
                new RVDL102SingleParameter("P22","Adresa volby", 0, 31, 0), //P22
                new RVDL102SingleParameter("P23","Typ volby", 0, 1, 0), //P23
                new RVDL102SingleParameter("P24","Výběr fontu", 0, 1, 0), //P24
                new RVDL102SingleParameter("P25","Kontrast LCD", 0, 32, 15), //P25
                new RVDL102SingleParameter("P26","Barva pozadí", 0, 15, 0), //P26
                new RVDL102SingleParameter("P27","Barva symbolů polohy", 0, 15, 15), //P27
                new RVDL102SingleParameter("P28","Barva směrových šipek", 0, 15, 15), //P28
                new RVDL102SingleParameter("P29","Barva stavových symbolů", 0, 15, 15, true), //P29
                new RVDL102SingleDefinedParameter("P50", "Povolení rolování směrových šipek", 0, 1, 0, 493), //P50
                new RVDL102SingleDefinedParameter("P51", "Zobraz rámeček kolem směrových šipek", 0, 1, 0, 494), //P51
                new RVDL102SingleDefinedParameter("P52", "Zobraz rámeček kolem polohy", 0, 1, 0, 495), //P52
                new RVDL102SingleDefinedParameter("P53", "Zobraz rámeček kolem ostatních znaků", 0, 1, 0, 496), //P53
                new RVDL102SingleDefinedParameter("P54", "Povolení spořiče displeje", 0, 1, 1, 497), //P54
                };



            // P26 to P29 are edited with SingleColorEdit and no value list, matching their 0 to 15
            // arguments. P50 to P54 all use LogicEnum with SingleEnumEdit. Bitmap connectors are
            // requested for the OLED variant explicitly, and P24 uses FontEnum as in the LCD set.
            RVDL102UserOLEDParameterControlers = new RVDL102ParameterControler[]
            {
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[0], Enumeration = RVDL102Enums.BacklightEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P01
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[1], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P02
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[2], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(FloorArrayBitmapEdit)), BitmapConnector = null }, //P03
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[3], Enumeration = RVDL102Enums.LogicEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(ArrayBoolEdit)), BitmapConnector = null }, //P04
            
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[4], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(DirectionArraysBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.Arrows, DeviceIdentification.Identification.OLED) }, //P05
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[5], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P06
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[6], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.NoCommunication, DeviceIdentification.Identification.OLED) }, //P07
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[7], Enumeration = RVDL102Enums.LogicEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P08
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[8], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P09
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[9], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.Overload, DeviceIdentification.Identification.OLED) }, //P10
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[10], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P11
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[11], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.OutOfOrder, DeviceIdentification.Identification.OLED) }, //P12
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[12], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P13
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[13], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.FireRide, DeviceIdentification.Identification.OLED) }, //P14
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[14], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P15
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[15], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.Service, DeviceIdentification.Identification.OLED) }, //P16
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[16], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P17
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[17], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleBitmapValueEdit)), BitmapConnector = UserBitmaps.GetSpecificUserBitmapParameter(UserBitmaps.BitmapParameterId.Logo, DeviceIdentification.Identification.OLED) }, //P18
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[18], Enumeration = RVDL102Enums.RotateEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P19
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[19], Enumeration = RVDL102Enums.PowerSaveEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P20
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[20], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P21
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[21], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P22
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[22], Enumeration = RVDL102Enums.CallsEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P23
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[23], Enumeration = RVDL102Enums.FontEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P24
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[24], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P25
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[25], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleColorEdit)), BitmapConnector = null }, //P26
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[26], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleColorEdit)), BitmapConnector = null }, //P27
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[27], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleColorEdit)), BitmapConnector = null }, //P28
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[28], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleColorEdit)), BitmapConnector = null }, //P29
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[29], Enumeration = RVDL102Enums.LogicEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P50
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[30], Enumeration = RVDL102Enums.LogicEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P51
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[31], Enumeration = RVDL102Enums.LogicEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P52
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[32], Enumeration = RVDL102Enums.LogicEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P53
                new RVDL102ParameterControler() { Parameter = UserOLEDParameters_[33], Enumeration = RVDL102Enums.LogicEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P54
            };
            // Twenty-four plain entries, ending at P24, which carries the trailing true. The array
            // literal closes on the same line as P24, so any new entry must be placed before the
            // closing brace on that line. A new entry also needs a matching controller row at the
            // same index.
            UserMatrixParameters_ = new RVDL102Parameter[] {
                
                new RVDL102SingleParameter("P01","Jas displeje", 0, 3, 3), //P01
                new RVDL102SingleParameter("P02","Rychlost rolování pater", 0, 15, 1), //P02
                new RVDL102ArrayParameter("P03","Symboly jednotlivých stanic", 64, 0, 40, 0), //P03
                new RVDL102ArrayParameter("P04","Povolení aktivace GONGu v jednotlivých stanicích", 31, 0, 1, 1), //P04
                new RVDL102SingleParameter("P05","Typ směrových šipek", 0, 4, 1), //P05
                new RVDL102SingleParameter("P06","Rychlost rolování symbolu - Ztráty komunikace", 0, 20, 0), //P06
                new RVDL102ArrayParameter("P07","Symbol - Ztráta komunikace", 24, 0, 40, 0), //P07
                new RVDL102SingleParameter("P08","Povolení akustické signalizace (GONG) při stavu Přetíženo", 0, 1, 1), //P08
                new RVDL102SingleParameter("P09","Rychlost rolování symbolu - Přetíženo", 0, 20, 0), //P09
                new RVDL102ArrayParameter("P10","Symbol - Přetíženo", 24, 0, 40, 0), //P10
                new RVDL102SingleParameter("P11","Rychlost rolování symbolu - Mimo provoz", 0, 20, 0), //P11
                new RVDL102ArrayParameter("P12","Symbol - Mimo provoz", 24, 0, 40, 0), //P12
                new RVDL102SingleParameter("P13","Rychlost rolování symbolu - Požární/evakuační jízda", 0, 20, 0), //P13
                new RVDL102ArrayParameter("P14","Symbol - Pořární/evakuační jízda", 24, 0, 40, 0), //P14
                new RVDL102SingleParameter("P15","Rychlost rolování symbolu - Revizní/nouzová jízda", 0, 20, 0), //P15
                new RVDL102ArrayParameter("P16","Symbol - Revizní/nouzová jízda", 24, 0, 40, 0), //P16
                new RVDL102SingleParameter("P17","Rychlost rolování symbolu - Logo/Reklama", 0, 20, 0), //P17
                new RVDL102ArrayParameter("P18","Symbol - Logo/Reklama", 24, 0, 40, 0), //P18
                new RVDL102SingleParameter("P19","Orientace LCD displeje", 0, 1, 0), //P19
                new RVDL102SingleParameter("P20","Úsporný režim", 0, 2, 0), //P20
                new RVDL102SingleParameter("P21","Délka aktivace výstupu GONG", 2, 50, 10), //P21
                new RVDL102SingleParameter("P22","Adresa volby", 0, 31, 0), //P22
                new RVDL102SingleParameter("P23","Typ volby", 0, 1, 0), //P23
                new RVDL102SingleParameter("P24","Výběr fontu", 0, 1, 0, true)}; //P24



            // Text editors replace the bitmap editors used by the graphical sets:
            // FloorArrayTextEdit for P03 and SingleTextEdit for the symbol arrays P07 to P18. No
            // row has a bitmap connector. P05 is edited as a plain value with SingleValueEdit, not
            // with DirectionArraysBitmapValueEdit. The enum-backed rows P01, P04, P08, P19, P20,
            // P23 and P24 use the same value lists as the LCD set.
            RVDL102UserMatrixParameterControlers = new RVDL102ParameterControler[]
            {
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[0], Enumeration = RVDL102Enums.BacklightEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P01
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[1], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P02
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[2], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(FloorArrayTextEdit)), BitmapConnector = null }, //P03
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[3], Enumeration = RVDL102Enums.LogicEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(ArrayBoolEdit)), BitmapConnector = null }, //P04
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[4], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P05
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[5], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P06
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[6], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleTextEdit)), BitmapConnector = null }, //P07
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[7], Enumeration = RVDL102Enums.LogicEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P08
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[8], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P09
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[9], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleTextEdit)), BitmapConnector = null }, //P10
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[10], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P11
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[11], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleTextEdit)), BitmapConnector = null }, //P12
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[12], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P13
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[13], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleTextEdit)), BitmapConnector = null }, //P14
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[14], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P15
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[15], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleTextEdit)), BitmapConnector = null }, //P16
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[16], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P17
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[17], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleTextEdit)), BitmapConnector = null }, //P18
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[18], Enumeration = RVDL102Enums.RotateEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P19
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[19], Enumeration = RVDL102Enums.PowerSaveEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P20
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[20], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P21
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[21], Enumeration = null, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleValueEdit)), BitmapConnector = null }, //P22
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[22], Enumeration = RVDL102Enums.CallsEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P23
                new RVDL102ParameterControler() { Parameter = UserMatrixParameters_[23], Enumeration = RVDL102Enums.FontEnum, EditControler = EditControlSingletonFactory.GetUserControl(typeof(SingleEnumEdit)), BitmapConnector = null }, //P24
                
                
            };

        }
       


        #endregion

        #region enums
        /// <summary>
        /// No member has an explicit value, so P01 to P29 take 0 to 28 and P50 to P54 take 29 to
        /// 33. These values match array positions only in the OLED set. GetUserParameter therefore
        /// compares the member's ToString name, such as "P50", with each parameter's Name, not its
        /// position.
        /// </summary>
        public enum UserParameterId
        {
            /// <summary>
            /// Value 0. Every set puts P01 at index 0, which makes it the fallback in
            /// GetUserParameter. It uses BacklightEnum in all four sets.
            /// </summary>
            P01,
            P02,
            /// <summary>
            /// Value 2. In every set P03 is an array parameter with 64 as its first numeric
            /// argument. It is edited as bitmaps everywhere except the matrix set, which uses text.
            /// </summary>
            P03,
            /// <summary>
            /// Value 3. Uses ArrayBoolEdit with LogicEnum in all four sets.
            /// </summary>
            P04,
            /// <summary>
            /// Value 4. In the matrix set this is a plain value with no Arrows bitmap connector.
            /// </summary>
            P05,
            P06,
            /// <summary>
            /// P07, P10, P12, P14, P16 and P18 are the symbol arrays. Each is linked to its own
            /// bitmap id (NoCommunication, Overload, OutOfOrder, FireRide, Service and Logo, in
            /// that order) in every set except the matrix set.
            /// </summary>
            P07,
            P08,
            P09,
            P10,
            P11,
            P12,
            P13,
            P14,
            P15,
            P16,
            P17,
            P18,
            P19,
            P20,
            P21,
            P22,
            P23,
            /// <summary>
            /// Value 23. P24 is the last parameter present in all four sets, so any member after it
            /// can fall back to P01 in GetUserParameter when the matrix set is active.
            /// </summary>
            P24,
            /// <summary>
            /// Value 24. Exists in the LCD, LCD128x64 and OLED sets and is edited with
            /// SingleValueEdit in each.
            /// </summary>
            P25,
            /// <summary>
            /// P26 and P27 exist in LCD128x64, as array defined-parameters, and in OLED, as single
            /// color parameters. They are absent from LCD and matrix.
            /// </summary>
            P26,
            P27,
            /// <summary>
            /// P28 and P29 exist only in the OLED set.
            /// </summary>
            P28,
            P29,
            /// <summary>
            /// Follows P29 directly, so its value is 29, not 49 or 50. A parameter named P50 sits
            /// at index 25 in LCD, at index 27 in LCD128x64 and at index 29 in OLED, and is absent
            /// from the matrix set.
            /// </summary>
            P50,
            P51,
            P52,
            P53,
            /// <summary>
            /// Value 33. P54 exists only in the OLED set, at index 33, its last entry.
            /// </summary>
            P54,
        }
        #endregion


    }
}
