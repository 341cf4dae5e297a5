/*
 * Matches '/'-separated text frames against a template and hands the captured parts to registered
 * callbacks. The constructor splits the template once into literal chunks and the positions of the
 * fields marked with BEGIN and END. retrieveDataResp then checks each frame for every literal
 * chunk and fills a ResponseStruct with the marked positions and any text after the value tag. It
 * passes that struct to each callback added through addNewCallback, in the order they were
 * registered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Crestron.SimplSharp;
using Crestron.SimplSharp.CrestronLogger;
using libEvnenix.parser;

namespace libEvnenix
{
    /// <summary>
    /// Result handed to callbacks: dataElts holds the captured fields in template order, and status
    /// is false when a captured position was past the end of the frame.
    /// </summary>
    public struct ResponseStruct
    {
        public bool status;
        public ushort count { get { if(dataElts != null) return (ushort)dataElts.Length; else return 0;} }
        string theVal;
        public string value {
            get
            {
                if (theVal == null)
                {
                    return "";
                }

                return theVal;
            }
            set { theVal = value; } 
        }
        public string[] dataElts;
        public string frame;

        /// <summary>
        /// 
        /// Request elements are separated by character '/'. 
        /// For example the 2nd element of the following response Pinout/Led/Fixed is "Led" 
        /// For example the 1st element of the following response 1/2/Pinout/Led/Fixed is "1" 
        
        /// </summary>
        /// <param name="index">Index of requested element in the response</param>
        /// <returns></returns>
        public string getElt(ushort index)
        {
            // dataElts must be non-null here; an index past the end is logged in 1-based form and
            // yields "" instead of throwing.
            if(index>=dataElts.Length)
            {
                TdLogger.err("Wrong dataElts index:" + (index + 1) );
                return "";
            }
            return dataElts[index];
        }
    }

    public class Parser
    {
        public const string BEGIN = "_?_";
        public const string END = "_!_";
        public const string VALUE_TAG = "\"value\":";

        public string template { get; protected set; }
        public bool registerForNotification { get; protected set; }

        /// <summary>
        /// Zero-based positions of the BEGIN/END-marked fields within the '/'-split template; the
        /// same positions are read from each '/'-split frame.
        /// </summary>
        private int[] indexArray;
        /// <summary>
        /// Literal runs between marked fields, joined back with '/'; each one must occur somewhere
        /// in a frame for the frame to match.
        /// </summary>
        private string[] templateElts;
        private int templateEltCount;
        private List<CallbackRegister.CallbackFunction> callbackLists ;


        public int callbackListCount { get { return callbackLists.Count; } }

        /// <summary>
        /// Extract a Delegate call back from a callbackRegister
        /// </summary>
        /// <param name="index">Index of requested callback</param>
        /// <returns></returns>
        public CallbackRegister.CallbackFunction getCallback(int index)
        {
            CallbackRegister.CallbackFunction value = null;
            if ((index >= 0 ) && (index < callbackLists.Count)) value = callbackLists[index];
            return value;
        }

        public Parser(string theTemplate)
        {
            // The two-argument constructor runs this one first and then overwrites the flag, so
            // the default is true.
            registerForNotification = true;
            template = theTemplate;
            parseTemplate(template.Split('/').ToList());
            callbackLists = new List<CallbackRegister.CallbackFunction>();
        }

        public Parser(string theTemplate,bool registerFlag)
            : this(theTemplate)
        {
            registerForNotification = registerFlag;
        }

        public void addNewCallback(CallbackRegister.CallbackFunction fn)
        {
            // Delegate equality means the same method on the same target is registered only once.
            if(!callbackLists.Contains(fn)) callbackLists.Add(fn);
        }

        /// <summary>
        /// Elements in the parsing template could be protect by BEGIN tag and END tag.
        /// The elements protected by BEGIN tag and END tag are important pasring data and its index are stored in the indexArray.
        /// For example in the following template : "_?_INFO_!_/METHOD/_?_NAME_!_", the '_?_INFO_!_' and '_?_NAME_!_' are important data stored in the indexArray.
        /// </summary>
        /// <param name="elts"></param>
        private void parseTemplate(List<string> elts)
        {
            // Worked example for "A/_?_X_!_/B/C": "A" is buffered as "A/", and the marked element
            // at position 1 flushes it as chunk "A/" and records 1. Then "B/C/" is buffered and
            // trimmed to "B/C", giving templateElts ["A/", "B/C"] and indexArray [1].
            List<int> indexs = new List<int>();
            List<string> chunks = new List<string>();
            templateEltCount = elts.Count;
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < elts.Count; i++)
            {
                if (elts[i].StartsWith(BEGIN) && elts[i].EndsWith(END))
                {
                    if (sb.Length > 0)
                    {
                        chunks.Add(sb.ToString());
                        sb = new StringBuilder();
                    }
                    indexs.Add(i);
                }
                else
                {
                    sb.Append(elts[i]);
                    sb.Append("/");
                }
            }
            if (sb.Length > 0)
            {
                // The last chunk drops the '/' that the loop appended after its final element.
                chunks.Add(sb.ToString().Substring(0, sb.Length - 1));
            }
            templateElts = chunks.ToArray();
            indexArray = indexs.ToArray();
        }

        public bool retrieveDataResp(string input)
        {
            bool flag = true;
            ResponseStruct resp = new ResponseStruct();

            int i = 0;
            // Stops at the first chunk the frame doesn't contain. The check finds the substring
            // anywhere in the frame, not at a position, and with no literal chunks every frame
            // matches.
            while (i < templateElts.Length && flag == true)
            {
                flag = input.Contains(templateElts[i]) ;
                i++;
            }

            if (flag)
            {
                try
                {
                    string[] resultArray = input.Split('/');
                    resp = new ResponseStruct();
                    resp.status = true;
                    resp.dataElts = new string[indexArray.Length];
                    // For frame "A/42/B/C" against the template above, the split is [A, 42, B, C]
                    // and position 1 gives dataElts ["42"].
                    for (i = 0; i < indexArray.Length; i++)
                    {
                        try
                        {
                            resp.dataElts[i] = resultArray[indexArray[i]];
                        }
                        catch (Exception ex)
                        {
                            // A marked position past the end of the frame lands here: status turns
                            // false, dataElts is cut to the fields already read, and the callbacks
                            // still run.
                            TdLogger.err("Exception :" + ex.Message);
                            resp.status = false;
                            Array.Resize(ref resp.dataElts, i);
                            break;
                        }
                    }
                    int valueTagBegin = input.IndexOf(VALUE_TAG);
                    if(valueTagBegin > -1)
                    {
                        valueTagBegin += VALUE_TAG.Length;
                        // Takes everything after the first value tag except the final character,
                        // then strips '@' and '$'; a frame ending {"value":12} yields 12. frame is
                        // set only when the tag is present.
                        int valueTagSize = input.Length - valueTagBegin - 1;
                        resp.value = input.Substring(valueTagBegin, valueTagSize) .Replace("@","").Replace("$","");
                        resp.frame = input;
                    }
                    
                    // Each callback has its own try, so one that throws is logged and the rest
                    // still receive the response.
                    for (int j = 0; j < callbackLists.Count; j++)
                    {
                        try
                        {
                            callbackLists[j].Invoke(resp);
                        }
                        catch (Exception ex)
                        {
                            CrestronLogger.WriteToLog("Evnenix-ERR: Could not process following msg in Simpl+ because of exception. Msg:" + resp.frame, 1);
                            CrestronLogger.WriteToLog("Evnenix-ERR: Msg:" + ex.Message , 1);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An error outside the per-field and per-callback handlers, such as a value
                    // tag with nothing after it, skips all callbacks, yet the method still returns
                    // true.
                    TdLogger.err("Could not parse incoming data: " + ex.Message);
                }
            }
            // True means only that all literal chunks were found, not that every field was
            // captured; status tells that.
            return flag;
        }
    }

}
