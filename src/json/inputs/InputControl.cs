/*
 * Holds an input's control state read from JSON: the black, freeze and xBlinkLed flags, each with
 * a 0/1 ushort copy, and the plug name. InputControlValue.deserialize fills its value field and
 * returns 1 on success, 0 otherwise.
 */
using System;


using Newtonsoft.Json;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes  

namespace libEvnenix.json.inputs
{
    public class InputControl
    {
        bool m_black;
        ushort _uBlack;
        bool m_freeze;
        ushort _uFreeze;
        string _plug;
        bool m_xBlinkLed;
        ushort _uXBlinkLed;

        public bool _black { get { return m_black; } set { m_black = value; } }
        public ushort uBlack { get { return _uBlack; } set { _uBlack = value; } }
        /// <summary>
        /// Setting black, as Json.NET does for a "black" key, also sets uBlack to 1 or 0, and
        /// freeze and xBlinkLed behave alike. Writing an underscore property changes only the
        /// boolean.
        /// </summary>
        public bool black
        {
            get { return _black; }
            set { _black = value; uBlack = (ushort)(_black ? 1 : 0); }
        }
        public bool _freeze { get { return m_freeze; } set { m_freeze = value;} }
        public ushort uFreeze { get { return _uFreeze; } set { _uFreeze = value; } }
        public bool freeze
        {
            get { return _freeze; }
            set { _freeze = value; uFreeze = (ushort)(_freeze ? 1 : 0); }
        }
        public string plug { get { return _plug; } set { _plug = value; } }
        public bool _xBlinkLed { get { return m_xBlinkLed; } set { m_xBlinkLed = value; } }
        public ushort uXBlinkLed { get { return _uXBlinkLed; } set { _uXBlinkLed = value; } }
        public bool xBlinkLed {
            get { return _xBlinkLed; }
            set { _xBlinkLed = value; uXBlinkLed = (ushort)(_xBlinkLed ? 1 : 0); }

        }
    }
    public class InputControlValue
    {
        public InputControl value;
        /// <summary>
        /// On an exception the input is logged and value keeps its prior content; a JSON null
        /// stores null; both return 0.
        /// </summary>
        public UInt16 deserialize(string toParse)
        {
            try
            {
                value = JsonConvert.DeserializeObject<InputControl>(toParse);
                if (value != null) return 1;
            }
            catch (Exception e)
            {
                TdLogger.err("Cannot deserialize InputControl. toParse= " + toParse);
                TdLogger.err("Deserialize Exception is: " + e.Message);
            }
            return 0;
        }
    }
}
