namespace Crestron.Simpl.Header
{
    using System;

    /// <summary>
    /// SIMPLException
    /// </summary>
    public class SIMPLException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SIMPLException" /> class.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <param name="varName">Name of the variable.</param>
        public SIMPLException(Errors error, string varName)
        {
            Error = error;
            VarName = varName;
        }

        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        /// <value>
        /// The error.
        /// </value>
        public Errors Error { get; set; }

        /// <summary>
        /// Gets or sets the name of the variable.
        /// </summary>
        /// <value>
        /// The name of the variable.
        /// </value>
        public string VarName { get; set; }

        /// <summary>
        /// Gets a message that describes the current exception.
        /// </summary>
        public override string Message
        {
            get
            {
                string msg;
                // Maps each known error to a fixed text. The variable name (here usually the
                // current file) is appended after a colon. Example: "Error writing Comment(s)
                // within header file : x.dll".
                switch (this.Error)
                {
                    case Errors.ModuleNotFound:
                        msg = "Module not found";
                        break;
                    case Errors.ErrorOpeningModule:
                        msg = "Error opening module";
                        break;
                    case Errors.InvalidModule:
                        msg = "Invalid Module";
                        break;
                    case Errors.ErrorWritingHeaderFileNamespaces:
                        msg = "Error writing Namespace(s) within header file ";
                        break;
                    case Errors.ErrorWritingHeaderFileComment:
                        msg = "Error writing Comment(s) within header file ";
                        break;
                    case Errors.ErrorWritingHeaderFileStructs:
                        msg = "Error writing Structure(s) within header file ";
                        break;
                    case Errors.ErrorWritingHeaderFileClassFunctions:
                        msg = "Error writing Class(s) within header file ";
                        break;
                    case Errors.ErrorWritingHeaderFileVariables:
                        msg = "Error writing Variable(s) within header file ";
                        break;
                    default:
                        // Errors not listed here, such as the events, delegates and properties
                        // write errors, use the base exception message without the variable name.
                        return base.Message;
                }

                return string.Format("{0}: {1}", msg, this.VarName);
            }
        }
    }
}
