/*
 * Describes the signal on an input plug as read from JSON: format, sizes, color, sync and
 * frequency figures, plus an isValid flag with a 0/1 ushort copy. InputPlugStatusValue.deserialize
 * parses a string into its value field and returns 1 on success, 0 otherwise.
 */
using System;

using Newtonsoft.Json;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace libEvnenix.json.inputs
{
    /// <summary>
    /// Json.NET fills each public property from the JSON key of the same name; keys absent from the
    /// JSON leave the defaults 0, 0.0, false or null.
    /// </summary>
    public class InputPlugStatus
    {
        int _aspectHeight;
        int _aspectWidth;
        string _capacityViolation;
        string _colorDepth;
        string _colorSpace;
        string _currentFormat;
        /// <summary>
        /// fieldFrequency is the only double here, so it can hold a fractional rate such as 59.94;
        /// lineFrequency and the size fields are ints.
        /// </summary>
        double _fieldFrequency;
        int _formatHeight;
        string _formatKind;
        string _formatName;
        int _formatWidth;
        /// <summary>
        /// hasAvi, syncPolH and syncPolV are plain booleans without ushort copies, and isHdcp is a
        /// string rather than a flag.
        /// </summary>
        bool _hasAvi;
        int _imageHeight;
        int _imageWidth;
        string _isHdcp;
        bool m_isValid;
        ushort _uIsValid;
        int _lineFrequency;
        string _scanType;
        int _signalHeight;
        int _signalWidth;
        int _slot;
        bool _syncPolH;
        bool _syncPolV;
        int _syncSizeH;
        int _syncSizeV;

        public int aspectHeight { get { return _aspectHeight; } set{_aspectHeight = value;} }
        public int aspectWidth { get { return _aspectWidth; } set{_aspectWidth = value;} }
        public string capacityViolation { get { return _capacityViolation; } set{_capacityViolation = value;} }
        public string colorDepth { get { return _colorDepth; } set{_colorDepth = value;} }
        public string colorSpace { get { return _colorSpace; } set{_colorSpace = value;} }
        public string currentFormat { get { return _currentFormat; } set{_currentFormat = value;} }
        public double fieldFrequency { get { return _fieldFrequency; } set{_fieldFrequency = value;} }
        public int formatHeight { get { return _formatHeight; } set{_formatHeight = value;} }
        public string formatKind { get { return _formatKind; } set{_formatKind = value;} }
        public string formatName { get { return _formatName; } set{_formatName = value;} }
        public int formatWidth { get { return _formatWidth; } set{_formatWidth = value;} }
        public bool hasAvi { get { return _hasAvi; } set{_hasAvi = value;} }
        public int imageHeight { get { return _imageHeight; } set{_imageHeight = value;} }
        public int imageWidth { get { return _imageWidth; } set{_imageWidth = value;} }
        public string isHdcp { get { return _isHdcp; } set{_isHdcp = value;} }
        public bool _isValid { get { return m_isValid; } set{m_isValid = value;} }
        public ushort uIsValid { get { return _uIsValid; } set{_uIsValid = value;} }
        /// <summary>
        /// Only this setter updates uIsValid, to 1 for true and 0 for false; writing _isValid
        /// changes the boolean alone.
        /// </summary>
        public bool isValid
        {
            get { return _isValid; }
            set { _isValid = value; uIsValid = (ushort)(_isValid ? 1 : 0); }
        }
        public int lineFrequency { get { return _lineFrequency; } set{_lineFrequency = value;} }
        public string scanType { get { return _scanType; } set{_scanType = value;} }
        public int signalHeight { get { return _signalHeight; } set{_signalHeight = value;} }
        public int signalWidth { get { return _signalWidth; } set{_signalWidth = value;} }
        public int slot { get { return _slot; } set{_slot = value;} }
        public bool syncPolH { get { return _syncPolH; } set{_syncPolH = value;} }
        public bool syncPolV { get { return _syncPolV; } set{_syncPolV = value;} }
        public int syncSizeH { get { return _syncSizeH; } set{_syncSizeH = value;} }
        public int syncSizeV { get { return _syncSizeV; } set{_syncSizeV = value;} }

        /// <summary>
        /// Parameterless constructor that Json.NET uses to create the instance before setting
        /// properties.
        /// </summary>
        public InputPlugStatus()
        {
        }
    }

    public class InputPlugStatusValue
    {
        public InputPlugStatus value = null;
        /// <summary>
        /// Returns 1 only when parsing yields an object. A JSON null stores null and returns 0. A
        /// thrown exception, from bad syntax or a value of the wrong type, is logged with the full
        /// input, leaves value unchanged and also returns 0.
        /// </summary>
        public UInt16 deserialize(string toParse)
        {
            try
            {
                value = JsonConvert.DeserializeObject<InputPlugStatus>(toParse);
                if (value != null) return 1;
            }
            catch (Exception e)
            {
                TdLogger.err("Cannot deserialize InputPlugStatus. toParse= " + toParse);
                TdLogger.err("Deserialize Exception is: " + e.Message);
            }
            return 0;
        }
    }
}
