namespace Crestron.Simpl.Header
{
    using System.Reflection;

    /// <summary>
    /// ModuleEvent
    /// </summary>
    public class ModuleEvent
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the parameter info.
        /// </summary>
        /// <value>
        /// The parameter info.
        /// </value>
        public ParameterInfo[] ParameterInfo { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is static.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is static; otherwise, <c>false</c>.
        /// </value>
        public bool IsStatic { get; set; }

        /// <summary>
        /// Gets or sets the add method.
        /// </summary>
        /// <value>
        /// The add method.
        /// </value>
        public string AddMethod { get; set; }

        /// <summary>
        /// Gets or sets the remove method.
        /// </summary>
        /// <value>
        /// The remove method.
        /// </value>
        public string RemoveMethod { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is valid.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        public bool IsValid { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleEvent" /> class.
        /// </summary>
        /// <param name="eventInfo">The event information.</param>
        public ModuleEvent(EventInfo eventInfo)
        {
            Name = eventInfo.Name;
            // GetAddMethod() with no arguments returns only a public accessor. An event with a
            // non-public add accessor makes this line throw.
            IsStatic = eventInfo.GetAddMethod().IsStatic;

            // ParameterInfo is not set here. It must be assigned before HasValidParameters or
            // event writing runs, or iterating it throws.
            IsValid = true;
            AddMethod = eventInfo.GetAddMethod().Name;
            RemoveMethod = eventInfo.GetRemoveMethod().Name;
        }

        /// <summary>
        /// Determines whether [has valid parameters] [the specified crestron sharp module].
        /// </summary>
        /// <param name="crestronSharpModule">The crestron sharp module.</param>
        /// <param name="moduleNamespace">The module namespace.</param>
        /// <param name="eventInfo">The event information.</param>
        public bool HasValidParameters(CrestronSharpModule crestronSharpModule, ModuleNamespace moduleNamespace, EventInfo eventInfo)
        {
            // A static event whose handler type is not EventHandler expects one parameter. Every
            // other event expects two: a sender and the event data.
            var expectedParameters = IsStatic && eventInfo.EventHandlerType.Name != "EventHandler" ? 1 : 2;
            var paramNum = 1;
            // The count is checked before any parameter, so types found in other namespaces are
            // recorded as included only for an event that can still be written.
            if (this.ParameterInfo.Length != expectedParameters)
            {
                return false;
            }

            foreach (var parameter in ParameterInfo)
            {
                if (!IsValidParameter(crestronSharpModule, moduleNamespace, parameter.ParameterType.Name, parameter.ParameterType.FullName, IsStatic, paramNum++, eventInfo))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Determines whether [is valid parameter] [the specified name].
        /// </summary>
        /// <param name="crestronSharpModule">The crestron sharp module.</param>
        /// <param name="moduleNamespace">The module namespace.</param>
        /// <param name="name">The name.</param>
        /// <param name="fullName">The full name.</param>
        /// <param name="isStatic">if set to <c>true</c> [is static].</param>
        /// <param name="paramNum">The parameter number.</param>
        /// <param name="eventInfo">The event information.</param>
        private bool IsValidParameter(CrestronSharpModule crestronSharpModule, ModuleNamespace moduleNamespace, string name, string fullName, bool isStatic, int paramNum, EventInfo eventInfo)
        {
            // If this is NOT a static event, and if this is parameter number 1
            if (!isStatic && paramNum == 1)
            {
                // For an instance event, the first parameter must be exactly System.Object (the
                // sender).
                return (fullName == "System.Object");
            }

            if (eventInfo.EventHandlerType.Name == "EventHandler" && paramNum == 1)
            {
                return (fullName == "System.Object");
            }

            // System.EventArgs is always accepted. Any other type must be a class already
            // registered in this namespace or in another one.
            switch (fullName)
            {
                case "System.EventArgs":
                {
                    break;
                }

                default:
                {
                    if (moduleNamespace.ModuleClasses.ContainsKey(fullName))
                    {
                        return true;
                    }
                    foreach (var ns in crestronSharpModule.ModuleNamespaces)
                    {
                        if (ns.Value.ModuleClasses.ContainsKey(fullName))
                        {
                            // Registers the short type name, not the full name, because
                            // declarations are written by short name.
                            moduleNamespace.AddIncludedNamespaceClass(name);
                            return true;
                        }
                    }

                    return false;
                }
            }

            return true;
        }
    }
}
