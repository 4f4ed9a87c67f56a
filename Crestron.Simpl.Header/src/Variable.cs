namespace Crestron.Simpl.Header
{
    /// <summary>
    ///     Variable
    /// </summary>
    public class Variable
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="Variable" /> class.
        /// </summary>
        /// <param name="datatypeFullName">Full name of the datatype.</param>
        /// <param name="datatypeName">Name of the datatype.</param>
        /// <param name="arrayType">Type of the array.</param>
        /// <param name="name">The name.</param>
        /// <param name="isStatic">if set to <c>true</c> [is static].</param>
        public Variable(string datatypeFullName, string datatypeName, ArrayType arrayType, string name, bool isStatic)
        {
            // Keeps only the text before the first '+', so a nested type "A.B+C" is stored as
            // "A.B". A null full name throws here.
            string[] nameSplit = datatypeFullName.Split('+');
            this.DatatypeFullName = nameSplit[0];
            this.DatatypeName = datatypeName;
            this.ArrayType = arrayType;
            this.Name = name;
            this.IsStatic = isStatic;
        }

        /// <summary>
        ///     Gets or sets the name of the datatype.
        /// </summary>
        /// <value>
        ///     The name of the datatype.
        /// </value>
        public string DatatypeName { get; set; }

        /// <summary>
        ///     Gets or sets the name of the datatype full.
        /// </summary>
        /// <value>
        ///     The name of the datatype full.
        /// </value>
        public string DatatypeFullName { get; set; }

        /// <summary>
        ///     Gets or sets the name.
        /// </summary>
        /// <value>
        ///     The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        ///     Gets or sets the type of the array.
        /// </summary>
        /// <value>
        ///     The type of the array.
        /// </value>
        public ArrayType ArrayType { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance is static.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is static; otherwise, <c>false</c>.
        /// </value>
        public bool IsStatic { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance is delegate.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is delegate; otherwise, <c>false</c>.
        /// </value>
        public bool IsDelegate { get; set; }

        /// <summary>
        ///     Formats the datatype.
        /// </summary>
        /// <param name="datatype">The datatype.</param>
        public static string FormatDatatype(Datatypes datatype)
        {
            // Maps supported datatypes to the script language's type keywords. Void becomes
            // FUNCTION, the keyword used for functions with no return value.
            switch (datatype)
            {
                case Datatypes.String:
                    return "STRING";
                case Datatypes.SimplSharpString:
                    return "SIMPLSHARPSTRING";
                case Datatypes.Void:
                    return "FUNCTION";
                case Datatypes.Short:
                    return "SIGNED_INTEGER";
                case Datatypes.UShort:
                    return "INTEGER";
                case Datatypes.Int:
                    return "SIGNED_LONG_INTEGER";
                case Datatypes.UInt:
                    return "LONG_INTEGER";
            }

            // Any datatype not listed gives null, so callers must handle a missing keyword.
            return null;
        }
    }
}
