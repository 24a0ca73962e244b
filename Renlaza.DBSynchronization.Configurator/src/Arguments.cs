using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace Renlaza.DBSynchronization.Configurator
{
    /// <summary>
    /// Params clas
    /// </summary>
    public class Arguments
    {
        // Variable to store the names and values. 
        private StringDictionary Parameters;

        /// <summary>
        /// Initializes a new instance of the <see cref="Arguments"/> class.
        /// </summary>
        /// <param name="args"> The args. </param>
        public Arguments(string[] args)
        {
			
            // StringDictionary keys are case-insensitive, so -Param and -param are the same
            // parameter.
            Parameters = new StringDictionary();
            // At most three parts; a prefix leaves an empty first part, e.g. /p:a:b gives "", "p",
            // "a:b", while a bare value gives one part. '=' and ':' split only after a prefix, so a
            // value such as C:\dir stays whole.
            Regex Splitter	 = new Regex( "^-{1,2}|^/|(?<=^(?:-{1,2}|/)[^=:]*)[=:]", RegexOptions.IgnoreCase | RegexOptions.Compiled );
            // Strips one optional quote at each end; the quotes need not match, so 'nice" becomes
            // nice.
            Regex Remover	 = new Regex( "^['\"]?(.*?)['\"]?$", RegexOptions.IgnoreCase | RegexOptions.Compiled );

            string Parameter = null;
            string[] Parts;
			string Value;

            // Valid parameters forms:
            // {-,/,--}param{ ,=,:}((",')value(",'))
            // Examples: 
            // -param1 value1 --param2 /param3:"Test-:-work" /param4=happy -param5 '--=nice=--'
            foreach(string Txt in args) 
            {
                // Look for new parameters (-,/ or --) and a possible enclosed value (=,:)
                Parts = Splitter.Split(Txt,3);
                Value = string.Empty;

                switch (Parts.Length)
                {
                    // Found a value (for the last parameter found (space separator))
                    case 1 :
                        if ( Parameter != null ) 
                        {
                            // The first occurrence of a parameter wins; later values are ignored.
                            if ( !Parameters.ContainsKey( Parameter ))
                            {
                                Value = Remover.Replace( Parts[0], "$1" );
                                Parameters.Add( Parameter, Value );
                            }

                            // Cleared so a later bare token is not taken as this parameter's
                            // value.
                            Parameter = null;
                        }

                        // else Error: no parameter waiting for a value (skipped)
                        break;

                    case 2:
                        // Found just a parameter
                        if ( Parameter != null )
                        {
                            if( !Parameters.ContainsKey( Parameter ))
                            {
                                // The previous parameter got no value, so it is stored as a switch
                                // with "true".
                                Parameters.Add( Parameter, "true" );
                            }
                        }

                        Parameter = Parts[1];

                        break;

                    case 3 :
                        // Parameter with enclosed value
                        if ( Parameter != null ) 
                        {
                            if ( !Parameters.ContainsKey( Parameter )) 
                            {
                                Parameters.Add( Parameter, "true" );
                            }
                        }

                        Parameter = Parts[1];
                        // Remove possible enclosing characters (",')
                        if ( !Parameters.ContainsKey(Parameter))
                        {
                            Parts[2] = Remover.Replace( Parts[2], "$1" );
                            Parameters.Add( Parameter, Parts[2] );
                        }

                        Parameter = null;
                        break;
                }
            }

            // In case a parameter is still waiting
             if ( Parameter != null ) 
            {
                // The last token was a parameter with no value, so it becomes a "true" switch.
                if( !Parameters.ContainsKey( Parameter ))
                {
                    Parameters.Add( Parameter, "true" );
                }
            }
        }

        /// <summary>
        ///	Retrieve a parameter value if it exists 
        ///  (overriding C# indexer property)
        /// </summary>
        public string this [string Param]
        {
            get
            {
                // Returns null when the parameter was not given.
                return(Parameters[Param]);
            }
        }
    }
	
}
