namespace Crestron.Simpl.Header
{
    using System.Reflection;

    /// <summary>
    ///     ModuleFunction
    /// </summary>
    public class ModuleFunction : Variable
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ModuleFunction" /> class.
        /// </summary>
        /// <param name="datatypeFullName">Full name of the datatype.</param>
        /// <param name="datatypeName">Name of the datatype.</param>
        /// <param name="arrayType">Type of the array.</param>
        /// <param name="methodInfo">The method information.</param>
        /// <param name="isStatic">if set to <c>true</c> [is static].</param>
        public ModuleFunction(string datatypeFullName, string datatypeName, ArrayType arrayType, MethodInfo methodInfo, bool isStatic)
            : base(datatypeFullName, datatypeName, arrayType, methodInfo.Name, isStatic)
        {
            // The MethodInfo is kept so parameters can be read again when the function is written.
            MethodInfo = methodInfo;
        }

        /// <summary>
        ///     Gets or sets the method information.
        /// </summary>
        /// <value>
        ///     The method information.
        /// </value>
        public MethodInfo MethodInfo { get; set; }

        /// <summary>
        ///     Determines whether [has valid parameters] [the specified crestron sharp module].
        /// </summary>
        /// <param name="crestronSharpModule">The crestron sharp module.</param>
        /// <param name="moduleNamespace">The module namespace.</param>
        /// <param name="parameterInfo">The parameter information.</param>
        public static bool HasValidParameters(CrestronSharpModule crestronSharpModule, ModuleNamespace moduleNamespace, ParameterInfo[] parameterInfo)
        {
            // An empty parameter list is valid. A single parameter whose type converts to an empty
            // string rejects the whole function.
            foreach (var parameter in parameterInfo)
            {
                var isByref = false;

                // Unlike the calls made while writing, this call passes true as its sixth
                // argument.
                var type = ModuleVariable.ConvertType(crestronSharpModule, moduleNamespace, parameter.ParameterType.Name, parameter.ParameterType.FullName, false, true, ref isByref);
                if (string.IsNullOrEmpty(type))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
