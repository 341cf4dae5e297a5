using System;
using System.Collections.Generic;

namespace libEvnenix.parser
{
    /// <summary>
    /// This class implements double registration of callbacks to use parsers
    /// </summary>
    public class CallbackRegister
    {
        /// <summary>
        /// Define the structure of a callback function executed after
        /// response data has been extracted with the template
        /// </summary>
        /// <param name="resp"></param>
        public delegate void CallbackFunction(ResponseStruct resp);
        /// <summary>
        /// Set by addParserTemplate and cleared by addParserTemplateNoRegister; it decides which
        /// Parser constructor the next parserFn assignment uses.
        /// </summary>
        protected bool registerFlag = false;

        /// <summary>
        /// Delegate implementing callback function.
        /// 
        /// </summary>
        protected CallbackFunction fn;

        /// <summary>
        /// Name
        /// </summary>
        /// 
        private string _name;
        /// <summary>
        /// When the device populates the parser, this name is used to verify what
        /// sent the reply. loop must match the one reference into the parser data.
        /// </summary>
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Define retrieveInfoFunction
        /// </summary>
        public delegate void RetrieveInfosFunction();

        /// <summary>
        /// Define the structure of a function 
        /// this is executed when you need to retrieve device infos
        /// </summary>
        RetrieveInfosFunction _retrieveInfoFn;

        /// <summary>
        /// retrieveInfoFn
        /// </summary>
        public RetrieveInfosFunction retrieveInfoFn
        {
            get { return _retrieveInfoFn; }
            set { _retrieveInfoFn = value; }
        }

         private List<Parser> _parserList;
        /// <summary>
        /// List of val. for parserList
        /// </summary>
        public List<Parser> parserList
        {
            get { return _parserList; }
            protected set { _parserList = value; }
        }

        /// <summary>
        /// Member string latestTempate is output holder of latest addParserTemplate()
        /// </summary>
        protected string latestTemplate = "";
        /// <summary>
        /// Callback for the latest template set with addParserTemplate()
        /// </summary>
        public CallbackFunction parserFn
        {
            // This setter registers the callback with latestTemplate, so the template must be set
            // first; assigning parserFn before any template call uses the empty template.
            set
            {
                fn = value;
                
                // find if any references with same template
                for(int i = 0; i < parserList.Count; i++ )
                {
                    // A template that is already present only gets the callback added, so
                    // duplicate templates never create a second Parser, and the registerFlag of
                    // that later call is ignored.
                    if( parserList[i].template == latestTemplate)
                    {
                        parserList[i].addNewCallback( fn ); // ...add to callback list
                        return;
                    }
                }
                Parser p; // or add a new parser for this template
                // A new Parser is created only on the first use of a template, and registerFlag
                // chooses whether it is registered.
                if( registerFlag ) p = new Parser( latestTemplate );  
                else p = new Parser( latestTemplate, false );  // don't register if parserFn called after addParserTemplateNoRegister
                
                p.addNewCallback( fn );
                parserList.Add(p);
                
                return;
            }

            get { return fn; }
        }

        public CallbackRegister()
        {
            // The list must exist before parserFn is set, because the setter iterates over it.
            parserList = new List<Parser>(); // init struct for a class
        }

        
        /// <summary>
        /// set the template used by the next parserFn assignment. 
        /// ALWAYS set parserFn AFTER calling this method
        /// </summary>
        /// <param name="theTemplate">template string</param>
        public ushort addParserTemplate(string theTemplate)
        { 
            latestTemplate = theTemplate;
            registerFlag = true;
            return 1;
        }

        /// <summary>
        /// set the template used by the next parserFn assignment and DO NOT REGISTER. 
        /// ALWAYS set parserFn AFTER calling this method
        /// </summary>
        /// <param name="theTemplate">template string</param>
        public ushort addParserTemplateNoRegister(string theTemplate)
        {
            // Calls the registering version first and then clears the flag, so latestTemplate is
            // set and registerFlag ends up false.
            addParserTemplate(theTemplate);
            registerFlag = false;
            return 1;
        }
    }
}
