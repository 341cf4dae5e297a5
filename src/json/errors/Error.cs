/*
 * Holds an error reply, an object whose "error" member carries a code and a message, read from
 * JSON with Json.NET.
 */
using System;

using Newtonsoft.Json;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace libEvnenix.json.errors
{
    public class Error
    {
        string _code;
        string _message;

        public string code { get { return _code; } set { _code = value; } }
        public string message { get { return _message; } set { _message = value; } }
    }

    public class ErrorsHandler
    {
        Error _error;
        public Error error { get { return _error; } set { _error = value; } }

        /// <summary>
        /// Returns null either when the text doesn't parse into this shape, after logging the input
        /// and the exception, or when the JSON is the literal null.
        /// </summary>
        public static ErrorsHandler deserialize(string toParse)
        {
            ErrorsHandler tmp = null;
            try 
            {
                 tmp = JsonConvert.DeserializeObject<ErrorsHandler>(toParse);
            }
            catch (Exception e)
            {
                TdLogger.err("Cannot deserialize ErrorsHandler. toParse= " + toParse);
                TdLogger.err("Deserialize Exception is: " + e.Message);
            }
            return tmp;
        }

    }
}
