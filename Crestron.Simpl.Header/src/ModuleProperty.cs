namespace Crestron.Simpl.Header
{
    /// <summary>
    ///     ModuleProperty
    /// </summary>
    public class ModuleProperty : Variable
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ModuleProperty" /> class.
        /// </summary>
        /// <param name="datatypeFullName">Full name of the datatype.</param>
        /// <param name="datatypeName">Name of the datatype.</param>
        /// <param name="arrayType">Type of the array.</param>
        /// <param name="name">The name.</param>
        /// <param name="isStatic">if set to <c>true</c> [is static].</param>
        public ModuleProperty(string datatypeFullName, string datatypeName, ArrayType arrayType, string name, bool isStatic)
            : base(datatypeFullName, datatypeName, arrayType, name, isStatic)
        {
        }
    }
}
