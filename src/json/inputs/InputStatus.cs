/*
 * Holds an input's availability, LED color and plug name read from JSON;
 * InputStatusValue.deserialize parses a string into its value field and returns 1 on success, 0
 * otherwise.
 */
using System;
using Newtonsoft.Json;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

using libEvnenix.json.inputs;

namespace libEvnenix.json.inputs
{
    public class InputStatus
    {
        ushort _uIsAvailable;
        bool m_isAvailable;
        string _ledColor;
        string _plug;
        public ushort uIsAvailable { get { return _uIsAvailable; } set { _uIsAvailable = value;} }
        public bool _isAvailable { get { return m_isAvailable; } set { m_isAvailable = value; } }
        public bool isAvailable
        {
            get { return _isAvailable; }
            // The ushort copy is derived from the incoming value, giving 1 for true and 0 for
            // false; writing _isAvailable changes the boolean only.
            set { _isAvailable = value; uIsAvailable = (ushort)(value ? 1 : 0); }
        }
        public string ledColor { get { return _ledColor; } set { _ledColor = value; } }
        public string plug { get { return _plug; } set { _plug = value; } }

        public InputStatus()
        {
        } 
    }

    public class InputStatusValue
    {

        public InputStatus value; 

        /// <summary>
        /// On an exception value keeps what it held, and a JSON null stores null; both return 0.
        /// </summary>
        public UInt16 deserialize(string toParse)
        {
            try
            {
                value = JsonConvert.DeserializeObject<InputStatus>(toParse);
                if (value != null) return 1;
            }
            catch (Exception e)
            {
                TdLogger.err("Cannot deserialize InputStatus. toParse= " + toParse);
                TdLogger.err("Deserialize Exception is: " + e.Message);
            }
            return 0;
        }
    }
}
