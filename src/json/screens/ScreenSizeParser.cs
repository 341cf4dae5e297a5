/*
 * Parses a {sizeH, sizeV} JSON object into ScreenSizeValue.value. It returns 1 on success, and 0
 * when the result is null or when an exception is caught and logged.
 */
using System;

namespace libEvnenix.json.screens
{
    public class ScreenSize
    {
        /// <summary>
        /// Declared as int rather than the short used for layer sizes, so values above 32767 parse
        /// here. Absent keys leave 0.
        /// </summary>
        private int _sizeH;
        /// <summary>
        /// Horizontal size
        /// </summary>
        public int sizeH
        {
            get
            {
                return _sizeH;
            }
            set
            {
                _sizeH = value;
            }
        }

        private int _sizeV;
        /// <summary>
        /// Vertical size
        /// </summary>
        public int sizeV
        {
            get
            {
                return _sizeV;
            }
            set
            {
                _sizeV = value;
            }
        }
    }

    public class ScreenSizeValue
    {
        private ScreenSize _value;

        public ScreenSize value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// On failure value is not reset, so it still holds the last successfully parsed size.
        /// </summary>
        public ushort deserialize(string toParse)
        {
            try
            {
                value = Newtonsoft.Json.JsonConvert.DeserializeObject<ScreenSize>(toParse);
                if (value != null)
                {
                    return 1;
                }
            }
            catch (Exception e)
            {
                TdLogger.err("Cannot deserialize ScreenSize. toParse= " + toParse);
                TdLogger.err("Deserialize Exception is: " + e.Message);
            }
            return 0;
        }
    }


    
}
