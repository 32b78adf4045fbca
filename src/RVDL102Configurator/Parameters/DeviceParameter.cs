using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using log4net;
using log4net.Config;

namespace RVDL102Configurator.Parameters
    {
    public static class RVDL102Enums
        {
        //Logic 0 = NE / 1 = ANO
        public static readonly string[] LogicEnum = { "NE", "ANO" };
        /// <summary>
        /// An index into these lists is the stored byte value, so each parameter's Maximum should
        /// be the list length minus one. For example, BacklightEnum accepts 0 to 3.
        /// </summary>
        public static readonly string[] BacklightEnum = { "minimální jas", "poloviční jas", "3/4 jasu", "maximální jas" };
        public static readonly string[] RotateEnum = { "Standard", "Otočeno" };
        public static readonly string[] PowerSaveEnum = { "Nikdy", "Podsvícení zhasnuto", "Minimální jas" };
        public static readonly string[] CallsEnum = { "Staniční volba", "Kabinové volby" };
        public static readonly string[] FontEnum = { "Font 1", "Font 2" };
        public static readonly string[] Font2Enum = { "Font 1", "Font 2", "Font 3 - speciální vysoký" };
        public static readonly string[] GongEnum = { "GONG", "Potvrzení RFID" };
        public static readonly string[] GongTlacEnum = { "Potvrzeni volby", "Akust. signalizace RFID", "Volba + RFID" };
        }

    /// <summary>
    /// Target device of a parameter
    /// </summary>
    public enum DeviceName
        {
        RVDL102_SmallLCD
        }

    //using generic class
    [Serializable]
    public abstract class DeviceParameter<T>
        {
        #region private members and log
        /// <summary>
        /// One logger per closed generic type, shared by all derived parameter classes.
        /// </summary>
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType); //single instance in base class to be shared

        [NonSerialized]
        //target deive connected to parmeter
        private DeviceName Device_;

        [NonSerialized]
        //minimum of parameter
        protected T Minimum_,
                //maximum of parameter
                Maximum_,
                //default value
                Default_;

        [NonSerialized]
        //description
        protected string Description_;

        [NonSerialized]
        //name
        protected string Name_;

        //parameter value
        protected T[] Value_;
        #endregion

        #region contructors constructors
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="device">device</param>
        /// <param name="name">name</param>
        /// <param name="description">description</param>
        /// <param name="arrayLen">array length</param>
        /// <param name="minimum">minimum</param>
        /// <param name="maximum">maximum</param>
        /// <param name="default_">default value</param>
        /// <param name="id">ID</param>
        protected DeviceParameter(DeviceName device, String name, String description, int arrayLen, T minimum, T maximum, T default_, int id)
            {
            Device_ = device;
            Minimum_ = minimum;
            Maximum_ = maximum;
            Description_ = description;
            Default_ = default_;
            Name_ = name;
            Id = id;

            // Every slot starts at the default. arrayLen must not be negative, and 0 gives an
            // empty parameter that AddToArray and GetFromArray then only bounds-check.
            Value_ = new T[arrayLen];

            for (int i = 0; i < arrayLen; i++)
                {
                Value_[i] = Default_;
                }
            }

        #endregion

        #region udm
        /// <summary>
        /// set all values to default 
        /// </summary>
        public void ToDefault()
            {
            // Resets only the values. Limits and Id do not change.
            for (int i = 0; i < Value_.Length; i++)
                {
                Value_[i] = Default_;
                }
            }

        /// <summary>
        /// The only access to Value array - getter and setter (there is public array) this access is to singel defivices in array,
        /// should be not in use for array types!
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>value</returns>
        public T this[int index]
            {
            get
                {
                // An index out of range reads as the default rather than throwing.
                return (index < Value_.Length && index >= 0) ? Value_[index] : Default_;
                }
            set
                {
                // For an out-of-range index the else branch still writes Value_[index], so the
                // array access throws IndexOutOfRangeException. The value is never stored.
                if (index < Value_.Length && index >= 0)
                    Value_[index] = value;
                else
                    Value_[index] = Default_;
                }
            }

        /// <summary>
        /// Get Value array
        /// </summary>
        /// <returns>value array</returns>
        public T[] GetArray()
            {
            // Returns the internal array itself, so writes through it bypass the range check in
            // GetFromArray.
            return Value_;
            }

        #endregion
        #region properties
        public DeviceName Device
            {
            get
                {
                return Device_;
                }
            }

        public object Tag
            {
            get;
            set;
            }

        public int Id
            {
            get;
            set;
            }

        public string Description
            {
            get
                {
                return Description_;
                }
            }

        public string Name
            {
            get
                {
                return Name_;
                }
            }

        public T Minimum

            {
            get
                {
                return Minimum_;
                }
            }

        public T Maximum
            {
            get
                {
                return Maximum_;
                }
            }

        public T Default
            {
            get
                {
                return Default_;
                }
            }

        public int Length
            {
            get
                {
                return Value_.Length;
                }
            }

        #endregion

        #region serialization // with generic class it is impossible to use XMLeSerializer
        public static void Serialize(string fileName, DeviceParameter<T>[] parameters)
            {
            System.IO.Stream stream = null;

            log.Debug("DeviceParameter- method Serialize- START");

            try
                {
                IFormatter formatter = new BinaryFormatter();
                // FileMode.Create truncates an existing file. After an exception, a partly written
                // file remains.
                stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);

                // Only Value_, Id and Tag are written. Limits, names and device are NonSerialized
                // and come from the receiving objects when the file is loaded.
                foreach (DeviceParameter<T> value in parameters)
                    {
                    formatter.Serialize(stream, value);
                    }
                }
            catch (Exception ex)
                {
                // Errors are only logged, and the caller is not told that the save failed.
                log.Error("DeviceParameter- method Serialize - exception during stream write", ex);
                }
            finally
                {
                if (stream != null)
                    stream.Close();
                }

            }

        public static void Deserialize(string fileName, DeviceParameter<T>[] parameters)
            {
            System.IO.Stream stream = null;
            List<DeviceParameter<T>> response = new List<DeviceParameter<T>>();

            log.Debug("DeviceParameter- method Deserialize- START");

            try
                {
                IFormatter formatter = new BinaryFormatter();
                // The binder limits which types the file may create.
                formatter.Binder = new ParameterBinder();
                stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);

                // Objects are read one after another until the end of the file, matching
                // Serialize, which writes one object per parameter with no count or header.
                while (stream.CanRead && stream.Position < stream.Length)
                    {
                    // The cast fails for any object that is not a DeviceParameter<T>. That
                    // exception ends the loop and is logged below.
                    response.Add((DeviceParameter<T>)formatter.Deserialize(stream));
                    }
                }
            catch (Exception ex)
                {
                log.Error("DeviceParameter- method Deserialize - exception during stream read", ex);
                }
            finally
                {
                if (stream != null)
                    {
                    stream.Close();

                    // Values are copied by position in the array, not by Name or Id. The file must
                    // therefore list parameters in the same order as the array passed in. The copy
                    // runs even after a read error, so whatever was read before the error is still
                    // applied.
                    for (int i = 0; i < parameters.Length; i++)
                        for (int o = 0; o < parameters[i].Length; o++)
                            {
                            try
                                {
                                // If the file holds fewer parameters or shorter arrays, the
                                // exception is logged and the break leaves that parameter's
                                // remaining slots as they were. The next parameter is still tried.
                                // The stored array is read directly, since the indexer would
                                // give the default instead of throwing past its end.
                                parameters[i][o] = response[i].GetArray()[o];
                                }
                            catch (Exception ex)
                                {
                                log.Error("DeviceParameter- method Deserialize - copy readed values to parameters", ex);
                                break;
                                }
                            }
                    }
                }
            }

        /// <summary>
        /// allows only parameter types and plain values to be read from a parameter file
        /// </summary>
        private sealed class ParameterBinder : SerializationBinder
            {
            public override Type BindToType(string assemblyName, string typeName)
                {
                // Resolves the type from the names stored in the file. A name that cannot be
                // resolved goes to the exception below.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);

                if (type != null)
                    {
                    Type element = type;
                    while (element.IsArray)
                        element = element.GetElementType();

                    // Only parameter types, primitives, strings and arrays of these are accepted.
                    // Any other type recorded in the file ends the read with a
                    // SerializationException.
                    if (typeof(DeviceParameter<T>).IsAssignableFrom(type) || element.IsPrimitive || element == typeof(string))
                        return type;
                    }

                throw new SerializationException("Type not allowed in parameter file: " + typeName);
                }
            }

        #endregion
        }

    /// <summary>
    /// base abstract class of parameter of the device
    /// </summary>
    [Serializable]
    public abstract class RVDL102Parameter : DeviceParameter<byte>
        {
        #region contructors - for EEprom paramters - offset is generated
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="description">description</param>
        /// <param name="arrayLen">array length</param>
        /// <param name="minimum">minimum</param>
        /// <param name="maximum">maximum</param>
        /// <param name="default_">default value</param>
        /// <param name="clearFlashOffset">clear start address of EEProm for parameter set</param>
        protected RVDL102Parameter(String name, String description, int arrayLen, byte minimum, byte maximum, byte default_, bool clearFlashOffset, bool autoincrement, int userFlashOffset
            )
            : base(DeviceName.RVDL102_SmallLCD, name, description, arrayLen, minimum, maximum, default_, autoincrement ? FlashOffset : userFlashOffset)
            {
            // The offset counter is shared by every parameter type and advances only as
            // constructors run, so parameters must be created in memory-image order. Passing
            // clearFlashOffset resets the counter to 0 after this parameter took its Id, so the
            // next auto-offset parameter starts again at 0. Example: lengths 1, 4, 1 built after a
            // reset get Ids 0, 1, 5 and leave the counter at 6.
            if (clearFlashOffset)
                FlashOffset = 0;
            else
                FlashOffset += arrayLen;
            }

        #endregion

        /// <summary>
        /// Static and not serialized: after loading a file, the offsets come from the constructors
        /// that built the receiving parameters, never from the file.
        /// </summary>
        private static int FlashOffset = 0;     //must be only once, only one register for all

        #region udm
        /// <summary>
        /// first value of from array - as single device
        /// </summary>
        public byte Value
            {
            get
                {
                // Throws when the parameter was built with length 0.
                return Value_[0];
                }
            set
                {
                Value_[0] = value;
                }
            }

        /// <summary>
        /// adds value to input array (output from programmer)
        /// </summary>
        /// <param name="inputArray">input array</param>
        public void AddToArray(byte[] inputArray)
            {
            // Requires the image to hold Id + length bytes; a parameter ending exactly at the
            // last byte is written. An image that is too short is skipped without error.
            if (inputArray.Length >= (Value_.Length + Id))
                {
                for (int i = 0; i < Value_.Length; i++)
                    {
                    inputArray[i + Id] = Value_[i];
                    }
                }
            }

        /// <summary>
        /// get values from the input array (input into programmer) and checks it
        /// </summary>
        /// <param name="inputArray">input array</param>
        public void GetFromArray(byte[] inputArray)
            {
            // Same bound as AddToArray. When the image is too short, the current values stay
            // unchanged.
            if (inputArray.Length >= (Value_.Length + Id))
                {
                for (int i = 0; i < Value_.Length; i++)
                    {
                    // Each byte is checked against the limits on its own, so one bad byte only
                    // resets its own slot to the default.
                    if (inputArray[i + Id] <= Maximum && inputArray[i + Id] >= Minimum)
                        {
                        Value_[i] = inputArray[i + Id];
                        }
                    else //if paramter was not in range, set default value
                        {
                        Value_[i] = Default;
                        }
                    }
                }
            }
        #endregion
        }

    public abstract class ParameterControler<T>
        {
        public T Parameter
            {
            get;
            set;
            }

        public virtual Control EditControler
            {
            get;
            set;
            }

        public String[] Enumeration
            {
            get;
            set;
            }

        public bool Enabled
            {
            get;
            set;
            }
        }

    public class RVDL102ParameterControler : ParameterControler<RVDL102Parameter>
        {
        public RVDL102ParameterControler()
            {
            }

        public BitmapParameter BitmapConnector
            {
            get;
            set;
            }
        }

    /// <summary>
    /// array parameter of the device
    /// </summary>
    [Serializable]
    public class RVDL102ArrayParameter : RVDL102Parameter
        {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="description">description</param>
        /// <param name="arrayLen">array length</param>
        /// <param name="minimum">minimum</param>
        /// <param name="maximum">maximum</param>
        /// <param name="default_">default value</param>
        /// <param name="clearFlash">clear start address of EEProm for parameter set</param>
        public RVDL102ArrayParameter(String name, String description, int arrayLen, byte minimum, byte maximum, byte default_, bool clearFlash = false)
            : base(name, description, arrayLen, minimum, maximum, default_, clearFlash, true, 0)
            {
            }
        }

    /// <summary>
    /// single device paremeter
    /// </summary>
    [Serializable]
    public class RVDL102SingleParameter : RVDL102Parameter
        {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="description">description</param>
        /// <param name="minimum">minimum</param>
        /// <param name="maximum">maximum</param>
        /// <param name="default_">default value</param>
        /// <param name="clearFlash">clear start address of EEProm for parameter set</param>
        public RVDL102SingleParameter(String name, String description, byte minimum, byte maximum, byte default_, bool clearFlash = false)
            : base(name, description, 1, minimum, maximum, default_, clearFlash, true, 0)
            {
            }
        }

    /// <summary>
    /// Uses the given offset as its Id and resets the shared counter to 0 for any auto-offset
    /// parameters created afterwards.
    /// </summary>
    [Serializable]
    public class RVDL102ArrayDefinedParameter : RVDL102Parameter
        {
        public RVDL102ArrayDefinedParameter(String name, String description, int arrayLen, byte minimum, byte maximum, byte default_, int offset)
            : base(name, description, arrayLen, minimum, maximum, default_, true, false, offset)
            {
            }
        }

    [Serializable]
    public class RVDL102SingleDefinedParameter : RVDL102Parameter
        {

        /// <summary>
        /// Single-byte form of the defined-offset parameter, with the same reset of the shared
        /// counter.
        /// </summary>
        public RVDL102SingleDefinedParameter(String name, String description, byte minimum, byte maximum, byte default_, int offset)
            : base(name, description, 1, minimum, maximum, default_, true, false, offset)  //usage: Name, description, minim, maxim, default, offset
            {
            }
        }
    }
