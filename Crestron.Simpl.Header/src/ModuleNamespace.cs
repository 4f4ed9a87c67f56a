namespace Crestron.Simpl.Header
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    ///     ModuleNamespace
    /// </summary>
    [Serializable]
    public class ModuleNamespace
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ModuleNamespace" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public ModuleNamespace(string name)
        {
            Name = name;
        }

        public Dictionary<string, ModuleClass> ModuleClasses = new Dictionary<string, ModuleClass>();
        public List<string> IncludedNamespaceClasses = new List<string>();

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        ///     Gets the type of the class info.
        /// </summary>
        /// <param name="type">The type.</param>
        public void GetClassInfo(Type type, tagClassType classType)
        {
            AddClass(type, classType);
        }

        /// <summary>
        ///     Gets a module class based upon a name, and returns null if the class no longer
        ///     exists.
        /// </summary>
        /// <param name="moduleClass">The module class.</param>
        public ModuleClass GetClass(string moduleClass)
        {
            // Returns null for an unknown name instead of throwing, so callers must check the
            // result.
            if (!ModuleClasses.ContainsKey(moduleClass))
            {
                return null;
            }
            return ModuleClasses[moduleClass];
        }

        /// <summary>
        /// Adds the specified module class, based upon the type information.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        private ModuleClass AddClass(Type type, tagClassType classType)
        {
            // Entries are keyed by the type's full name, so a repeated call for the same type
            // returns the first entry and keeps its original class type.
            if (!this.ModuleClasses.ContainsKey(type.FullName))
            {
                this.ModuleClasses.Add(type.FullName, new ModuleClass(this, type, classType));
            }
            
            return this.ModuleClasses[type.FullName];
        }

        /// <summary>
        ///     Determines whether [is an event function] [the specified function name].
        /// </summary>
        /// <param name="functionName">Name of the function.</param>
        public bool IsEventFunction(string functionName)
        {
            // True if any class in this namespace treats the name as an event. Functions with that
            // name are then left out of the output.
            return
                ModuleClasses.Any(
                    moduleClass => moduleClass.Value.IsEvent(functionName));
        }

        /// <summary>
        ///     Determines whether the specified type is a delegate.
        /// </summary>
        /// <param name="type">The type.</param>
        public static bool IsDelegate(Type type)
        {
            // Tests the base type, not the type itself. For types with a null base (System.Object,
            // interfaces), IsAssignableFrom(null) returns false.
            return typeof(MulticastDelegate).IsAssignableFrom(type.BaseType);
        }

        public void AddIncludedNamespaceClass(string className)
        {
            // Keeps each class name once, in the order it was first seen; these are written later
            // as forward declarations.
            if (!IncludedNamespaceClasses.Contains(className))
            {
                IncludedNamespaceClasses.Add(className);
            }
        }
    }
}
