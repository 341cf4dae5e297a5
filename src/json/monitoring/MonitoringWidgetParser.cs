/*
 * Parses the state of a monitoring widget from JSON: three flags (duplicated, enabled, overlapped)
 * plus a position and a size. MonitoringWidgetStatusValue.deserialize replaces its public value
 * field with the parsed object and returns 1, or logs and returns 0. Each flag exists as a bool,
 * which Newtonsoft.Json sets through its public setter. It also exists as a ushort that the setter
 * keeps at 1 or 0 to match. Position and size are signed 16-bit values.
 */
using System;

namespace libEvnenix.json.monitoring
{
    public class MonitoringWidgetStatus
    {
        /// <summary>
        /// Changes only when isDuplicated is set or when the JSON carries a uIsDuplicated key.
        /// Writing it directly does not update isDuplicated.
        /// </summary>
        private ushort _uIsDuplicated;
        /// <summary>
        /// Duplicated
        /// </summary>
        public ushort uIsDuplicated
        {
            get
            {
                return _uIsDuplicated;
            }
            set
            {
                _uIsDuplicated = value;
            }
        }

        /// <summary>
        /// Duplicated parse object
        /// </summary>
        public bool _isDuplicated { get; set; }
        /// <summary>
        /// Unlike the other two flags, this backing auto-property is public, so a JSON key
        /// _isDuplicated fills it directly and leaves uIsDuplicated unchanged.
        /// </summary>
        public bool isDuplicated
        {
            get { return _isDuplicated; }
            set
            {
                _isDuplicated = value;
                uIsDuplicated = (ushort)(_isDuplicated ? 1 : 0);
            }
        }

        private ushort _uIsEnabled;
        /// <summary>
        /// Enabled
        /// </summary>
        public ushort uIsEnabled
        {
            get
            {
                return _uIsEnabled;
            }
            set
            {
                _uIsEnabled = value;
            }
        }
        /// <summary>
        /// Enabled parse object
        /// </summary>
        protected bool _isEnabled { get; set; }
        /// <summary>
        /// The backing _isEnabled is protected, so Newtonsoft.Json does not bind to it by default,
        /// and only an isEnabled key reaches this setter. Example: {"isEnabled": true} gives
        /// isEnabled = true and uIsEnabled = 1.
        /// </summary>
        public bool isEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                uIsEnabled = (ushort)(_isEnabled ? 1 : 0);
            }
        }

        private ushort _uIsOverlapped;
        /// <summary>
        /// Overlapped
        /// </summary>
        public ushort uIsOverlapped
        {
            get
            {
                return _uIsOverlapped;
            }
            set
            {
                _uIsOverlapped = value;
            }
        }
        /// <summary>
        /// Overlapped parse object
        /// </summary>
        protected bool _isOverlapped { get; set; }
        public bool isOverlapped
        {
            get { return _isOverlapped; }
            set
            {
                _isOverlapped = value;
                uIsOverlapped = (ushort)(_isOverlapped ? 1 : 0);
            }
        }

        /// <summary>
        /// posH/posV and sizeH/sizeV are read straight from keys of the same names, and absent keys
        /// leave 0.
        /// </summary>
        private short _posH;
        /// <summary>
        /// PositionH
        /// </summary>
        public short posH
        {
            get
            {
                return _posH;
            }
            set
            {
                _posH = value;
            }
        }

        private short _posV;
        /// <summary>
        /// PositionV
        /// </summary>
        public short posV
        {
            get
            {
                return _posV;
            }
            set
            {
                _posV = value;
            }
        }

        private short _sizeH;
        /// <summary>
        /// SizeH
        /// </summary>
        public short sizeH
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

        private short _sizeV;
        /// <summary>
        /// SizeV
        /// </summary>
        public short sizeV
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

    public class MonitoringWidgetStatusValue
    {
        public MonitoringWidgetStatus value;

        /// <summary>
        /// Returns 1 for a non-null object and 0 otherwise. A thrown exception is logged with the
        /// raw input and leaves value as it was.
        /// </summary>
        public ushort deserialize(string toParse)
        {
            try
            {
                value = Newtonsoft.Json.JsonConvert.DeserializeObject<MonitoringWidgetStatus>(toParse);
                if (value != null)
                {
                    return 1;
                }
            }
            catch (Exception e)
            {
                TdLogger.err("Cannot deserialize MonitoringWidgetStatus. toParse= " + toParse);
                TdLogger.err("Deserialize Exception is: " + e.Message);
            }
            return 0;
        }
    }
}
