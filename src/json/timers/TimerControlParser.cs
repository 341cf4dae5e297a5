/*
 * Parses a timer command or state from JSON into TimerControlValue.value: a countdown duration, a
 * time offset, three free-form strings (currentTimeMode, type, unitMode), a label and three action
 * flags (xPause, xStart, xStop). deserialize returns 1 when an object was produced. It returns 0
 * when the JSON is null or when an exception is caught and logged with the raw input. Each flag is
 * stored as a protected bool and mirrored into a public ushort by its setter, so callers can read
 * 1 or 0. Keys missing from the JSON leave numbers at 0, strings at null and flags at 0.
 */
using System;

namespace libEvnenix.json.timers
{
    public class TimerControl
    {

        /// <summary>
        /// An int, so values up to 2147483647 are accepted. The code attaches no unit and checks no
        /// range.
        /// </summary>
        private int _countdownDuration;
        /// <summary>
        /// countdownDuration
        /// </summary>
        public int countdownDuration
        {
            get
            {
                return _countdownDuration;
            }
            set
            {
                _countdownDuration = value;
            }
        }


        /// <summary>
        /// Taken as sent. Nothing here compares it with a fixed set of modes.
        /// </summary>
        private string _currentTimeMode;
        /// <summary>
        /// currentTimeMode
        /// </summary>
        public string currentTimeMode
        {
            get
            {
                return _currentTimeMode;
            }
            set
            {
                _currentTimeMode = value;
            }
        }


        private string _label;
        /// <summary>
        /// label
        /// </summary>
        public string label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
            }
        }


        private int _timeOffset;
        /// <summary>
        /// timeOffset
        /// </summary>
        public int timeOffset
        {
            get
            {
                return _timeOffset;
            }
            set
            {
                _timeOffset = value;
            }
        }


        private string _type;
        /// <summary>
        /// type
        /// </summary>
        public string type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }


        private string _unitMode;
        /// <summary>
        /// unitMode
        /// </summary>
        public string unitMode
        {
            get
            {
                return _unitMode;
            }
            set
            {
                _unitMode = value;
            }
        }



        private ushort _uixPause;
        /// <summary>
        /// xPause
        /// </summary>
        public ushort uixPause
        {
            get
            {
                return _uixPause;
            }
            set
            {
                _uixPause = value;
            }
        }

        /// <summary>
        /// xPause parse object
        /// </summary>
        protected bool _xPause { get; set; }
        /// <summary>
        /// Sets the ushort from the incoming value, so {"xPause": true} gives uixPause = 1. Because
        /// _xPause is protected, Newtonsoft.Json reaches it only through this setter, so the pair
        /// stays in step unless the JSON also carries a uixPause key.
        /// </summary>
        public bool xPause
        {
            get { return _xPause; }
            set
            {
                _xPause = value;
                uixPause = (ushort)(value ? 1 : 0);
            }
        }


             private ushort _uixStart;
        /// <summary>
        /// xStart
        /// </summary>
        public ushort uixStart
        {
            get
            {
                return _uixStart;
            }
            set
            {
                _uixStart = value;
            }
        }

        /// <summary>
        /// xStart parse object
        /// </summary>
        protected bool _xStart { get; set; }
        /// <summary>
        /// Same pattern as xPause. A JSON uixStart key placed after xStart overrides the mirror,
        /// since keys are applied in document order.
        /// </summary>
        public bool xStart
        {
            get { return _xStart; }
            set
            {
                _xStart = value;
                uixStart = (ushort)(value ? 1 : 0);
            }
        }




           private ushort _uixStop;
        /// <summary>
        /// xStop
        /// </summary>
        public ushort uixStop
        {
            get
            {
                return _uixStop;
            }
            set
            {
                _uixStop = value;
            }
        }

        /// <summary>
        /// xStop parse object
        /// </summary>
        protected bool _xStop { get; set; }
        public bool xStop
        {
            get { return _xStop; }
            set
            {
                _xStop = value;
                uixStop = (ushort)(value ? 1 : 0);
            }
        }


       


    }

    public class TimerControlValue
    {
        public TimerControl value;

        /// <summary>
        /// A failed parse leaves value unchanged, so the flags from a previous message remain
        /// readable.
        /// </summary>
        public ushort deserialize(string toParse)
        {
            try
            {
                value = Newtonsoft.Json.JsonConvert.DeserializeObject<TimerControl>(toParse);
                if (value != null)
                {
                    return 1;
                }
            }
            catch (Exception e)
            {
                TdLogger.err("Cannot deserialize TimerControlValue. toParse= " + toParse);
                TdLogger.err("Deserialize Exception is: " + e.Message);
            }
            return 0;
        }
    }
}
