/*
 * Turns reflected .NET type names into header datatypes. CreateModuleVariable builds a
 * ModuleVariable for a field, property or enum constant, mapping strings, SimplSharpString and 16-
 * and 32-bit integers with their arrays to fixed datatypes, and otherwise looking the type up
 * among module classes; ConvertType produces the keyword for function returns and parameters. When
 * a type is not in the namespace being built, both search the module's other namespaces and record
 * a found class as an include on that namespace. The bracket helpers strip or rewrite array
 * suffixes so lookups use the element type's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Crestron.Simpl.Header
{
    public class ModuleVariable : Variable
    {
        /// <summary>
        /// Accessor names copied from reflection by ModuleClass and compared with method names to
        /// keep accessors out of the function list.
        /// </summary>
        public string PropertyGetMethodName { get; set; }
        public string PropertySetMethodName { get; set; }
        /// <summary>
        /// Set only for delegate-typed properties, to the delegate's Invoke method.
        /// </summary>
        public MethodInfo MethodInfo { get; set; }
        /// <summary>
        /// Starts true; within ModuleClass only the delegate path overwrites it with a signature
        /// check.
        /// </summary>
        public bool IsValid { get; set; }

        public ModuleVariable(string datatypeFullName, string datatypeName, ArrayType arrayType, string name, bool isStatic)
            : base(datatypeFullName, datatypeName, arrayType, name, isStatic)
        {
            IsValid = true;
        }

        public string GetArrayBrackets()
        {
            switch (ArrayType)
            {
                case ArrayType.OneD:
                    return "[]";
                case ArrayType.TwoD:
                    return "[][]";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// "[][]" is tested before "[]" because a jagged name also contains "[]"; a rectangular
        /// "[,]" gets the same brackets as jagged, and a name without brackets gives null.
        /// </summary>
        public static string ReformatArrayBrackets(string name)
        {
            if (name.Contains("[,]"))
                return "[][]";
            else if (name.Contains("[][]"))
                return "[][]";
            else if (name.Contains("[]"))
                return "[]";
            else
                return null;
        }

        /// <summary>
        /// Removes one bracket pair per call: "Foo[][]" loses its trailing "]" and then "[",
        /// leaving "Foo[]"; "Foo[]" becomes "Foo", and a name without brackets is returned
        /// unchanged.
        /// </summary>
        public static string TrimStructName(string structName)
        {
            structName = structName.TrimEnd(new char[] { ']' });
            structName = structName.TrimEnd(new char[] { '[' });
            return structName;
        }

        /// <summary>
        /// Creates a module struct from a C# field
        /// </summary>
        /// <param name="fieldInfo"></param>
        public static ModuleVariable CreateModuleStruct(FieldInfo fieldInfo)
        {
            // Trimmed twice so that both "[]" and "[][]" suffixes are removed.
            string typeName = TrimStructName(TrimStructName(fieldInfo.FieldType.Name));
            string typeFullName = TrimStructName(TrimStructName(fieldInfo.FieldType.FullName));
            bool isStatic = fieldInfo.IsStatic;
            // IsArray is true for an array of any shape, so both "[]" and "[][]" fields are
            // recorded as OneD.
            ArrayType arrayType = (fieldInfo.FieldType.IsArray) ? ArrayType.OneD : ArrayType.None;
            return new ModuleVariable(typeFullName, typeName, arrayType, fieldInfo.Name, isStatic);
        }

        /// <summary>
        /// Converts a C# type into a module declare
        /// </summary>
        public static ModuleVariable CreateModuleVariable(CrestronSharpModule crestronSharpModule, string typeFullName, string typeName, string variableName, bool isStatic, bool isEnum, Dictionary<string, ModuleClass> moduleClasses)
        {
            ModuleVariable moduleVariable;

            // Built-in types are matched on the full name and get an empty datatype full name. A
            // string counts as one dimension, so System.String is OneD and System.String[] is
            // TwoD, while integer arrays in either "[,]" or "[][]" form are TwoD.
            switch (typeFullName)
            {
                case "Crestron.SimplSharp.SimplSharpString":
                    return new ModuleVariable("", Variable.FormatDatatype(Datatypes.SimplSharpString), ArrayType.OneD, variableName, isStatic);
                case "Crestron.SimplSharp.SimplSharpString[]":
                    return new ModuleVariable("", Variable.FormatDatatype(Datatypes.SimplSharpString), ArrayType.TwoD, variableName, isStatic);
                case "System.String":
                    return new ModuleVariable("", Variable.FormatDatatype(Datatypes.String), ArrayType.OneD, variableName, isStatic);
                case "System.String[]":
                    return new ModuleVariable("", Variable.FormatDatatype(Datatypes.String), ArrayType.TwoD, variableName, isStatic);
                case "System.Int16":
                    return new ModuleVariable("", Variable.FormatDatatype(Datatypes.Short), ArrayType.None, variableName, isStatic);
                case "System.UInt16":
                    return new ModuleVariable("", Variable.FormatDatatype(Datatypes.UShort), ArrayType.None, variableName, isStatic);
                case "System.Int32":
                    return new ModuleVariable("", Variable.FormatDatatype(Datatypes.Int), ArrayType.None, variableName, isStatic);
                case "System.UInt32":
                    return new ModuleVariable("", Variable.FormatDatatype(Datatypes.UInt), ArrayType.None, variableName, isStatic);
                case "System.Int16[]":
                    return new ModuleVariable("", Variable.FormatDatatype(Datatypes.Short), ArrayType.OneD, variableName, isStatic);
                case "System.UInt16[]":
                    return new ModuleVariable("", Variable.FormatDatatype(Datatypes.UShort), ArrayType.OneD, variableName, isStatic);
                case "System.Int32[]":
                    return new ModuleVariable("", Variable.FormatDatatype(Datatypes.Int), ArrayType.OneD, variableName, isStatic);
                case "System.UInt32[]":
                    return new ModuleVariable("", Variable.FormatDatatype(Datatypes.UInt), ArrayType.OneD, variableName, isStatic);
                case "System.Int16[,]":
                case "System.Int16[][]":
                    return new ModuleVariable("", Variable.FormatDatatype(Datatypes.Short), ArrayType.TwoD, variableName, isStatic);
                case "System.UInt16[,]":
                case "System.UInt16[][]":
                    return new ModuleVariable("", Variable.FormatDatatype(Datatypes.UShort), ArrayType.TwoD, variableName, isStatic);
                case "System.Int32[,]":
                case "System.Int32[][]":
                    return new ModuleVariable("", Variable.FormatDatatype(Datatypes.Int), ArrayType.TwoD, variableName, isStatic);
                case "System.UInt32[,]":
                case "System.UInt32[][]":
                    return new ModuleVariable("", Variable.FormatDatatype(Datatypes.UInt), ArrayType.TwoD, variableName, isStatic);

                default:
                    // CreateVariable trims the brackets from its own copies of the type names, so
                    // each retry below starts from the names as they came in.
                    moduleVariable = CreateVariable(typeFullName, typeName, variableName, isStatic, isEnum, moduleClasses);
                    // The dictionary passed in is tried first; only on a miss is every namespace
                    // searched, and that search includes the same dictionary again.
                    if (moduleVariable == null)
                    {
                        // Look for other namespaces that contain this class and add it to our includes
                        foreach (var entry in crestronSharpModule.ModuleNamespaces)
                        {
                            // When a namespace matches, the namespace that receives the include is
                            // found by comparing dictionaries by reference, so moduleClasses must
                            // be the ModuleClasses of one of the module's namespaces, or First
                            // throws InvalidOperationException.
                            moduleVariable = CreateVariable(typeFullName, typeName, variableName, isStatic, isEnum, entry.Value.ModuleClasses);
                            if (moduleVariable != null)
                            {
                                // Found another namespace that contains this class, add it to the
                                // includes of the namespace whose classes were passed in
                                crestronSharpModule.ModuleNamespaces.Values.First(moduleNamespace => moduleNamespace.ModuleClasses == moduleClasses)
                                    .AddIncludedNamespaceClass(moduleVariable.DatatypeName);
                                break;
                            }
                        }
                    }
                    break;
            }

            // Null when neither a built-in mapping nor a class was found; callers then drop the
            // member.
            return moduleVariable;
        }
        /// <summary>
        /// Looks up the element type by full name after stripping array brackets, e.g. "Ns.Foo[]"
        /// gives OneD with the key "Ns.Foo". Returns null for delegate classes, for any lookup made
        /// while describing an enum, and for names not in the dictionary.
        /// </summary>
        private static ModuleVariable CreateVariable(string typeFullName, string typeName, string variableName, bool isStatic, bool isEnum, Dictionary<string, ModuleClass> moduleClasses)
        {
            ArrayType arrayType = ArrayType.None;
            // TwoD is detected only from the jagged "[][]" suffix, whose first pair is trimmed
            // here and the second below; a rectangular "[,]" name stays None, and trimming leaves
            // it unmatched.
            if (typeName.EndsWith("[][]"))
            {
                arrayType = ArrayType.TwoD;
                typeFullName = TrimStructName(typeFullName);
                typeName = TrimStructName(typeName);
            }
            else if (typeName.EndsWith("[]"))
                arrayType = ArrayType.OneD;

            typeFullName = TrimStructName(typeFullName);
            typeName = TrimStructName(typeName);

            if (moduleClasses.ContainsKey(typeFullName))
            {
                var classEntry = moduleClasses[typeFullName];
                if (classEntry.IsDelegate() || isEnum)
                    return null;

                return new ModuleVariable(typeFullName, typeName, arrayType, variableName, isStatic);
            }
            return null;
        }
    

    /// <summary>
    /// Performs a lookup and conversion of a C# type to the S+ header equivalent
    /// </summary>
    public static string ConvertType(CrestronSharpModule crestronSharpModule, ModuleNamespace moduleNamespace, string name, string fullName, bool function, bool parameter, ref bool passByRef)
        {
            // Returns the header keyword for a return type when function is true, or for a
            // parameter or member otherwise, e.g. System.UInt16 gives INTEGER_FUNCTION or INTEGER;
            // a null name gives null.
            if ((name == null) || (fullName == null))
                return null;

            // By-ref parameter types reflect with a trailing "&", e.g. "System.Int32&"; the flag
            // is set and the marker is stripped so the switch sees "System.Int32".
            passByRef = name.EndsWith("&");

            name = name.TrimEnd(new char[] { '&' });
            fullName = fullName.TrimEnd(new char[] { '&' });

            // Arrays have no function form and yield null in function mode; String[] is refused as
            // a parameter too. System.Void maps to FUNCTION in either mode.
            switch (fullName)
            {
                case "System.Void":
                    return "FUNCTION";
                case "System.Int16":
                    return function ? "SIGNED_INTEGER_FUNCTION" : "SIGNED_INTEGER";
                case "System.Int16[]":
                case "System.Int16[,]":
                case "System.Int16[][]":
                    return function ? null : "SIGNED_INTEGER";
                case "System.UInt16":
                    return function ? "INTEGER_FUNCTION" : "INTEGER";
                case "System.UInt16[]":
                case "System.UInt16[,]":
                case "System.UInt16[][]":
                    return function ? null : "INTEGER";
                case "System.Int32":
                    return function ? "SIGNED_LONG_INTEGER_FUNCTION" : "SIGNED_LONG_INTEGER";
                case "System.Int32[]":
                case "System.Int32[,]":
                case "System.Int32[][]":
                    return function ? null : "SIGNED_LONG_INTEGER";
                case "System.UInt32":
                    return function ? "LONG_INTEGER_FUNCTION" : "LONG_INTEGER";
                case "System.UInt32[]":
                case "System.UInt32[,]":
                case "System.UInt32[][]":
                    return function ? null : "LONG_INTEGER";
                case "System.String":
                    return function ? "STRING_FUNCTION" : "STRING";
                case "System.String[]":
                    return function ? null : parameter ? null : "STRING";
                case "Crestron.SimplSharp.SimplSharpString":
                    return function ? "SIMPLSHARPSTRING_FUNCTION" : "SIMPLSHARPSTRING";
                case "Crestron.SimplSharp.SimplSharpString[]":
                    return function ? null : "SIMPLSHARPSTRING";

                default:
                    // Types that are not built in cannot be returned, so function mode ends here
                    // with null.
                    if (function)
                        return null;

                    // Two trims remove up to two bracket pairs, so an array of a class resolves to
                    // the class, e.g. "Ns.Foo[]" becomes "Ns.Foo".
                    fullName = TrimStructName(TrimStructName(fullName));
                    name = TrimStructName(TrimStructName(name));

                    //See if the module has this as a class
                    if (moduleNamespace.ModuleClasses.ContainsKey(fullName))
                        return name;

                    // A class from another namespace is accepted and recorded as an include on the
                    // namespace passed in; an unknown type gives null, which rejects the parameter
                    // or member.
                    if (crestronSharpModule.ModuleNamespaces.Any(entry => entry.Value.ModuleClasses.ContainsKey(fullName)))
                    {
                        moduleNamespace.AddIncludedNamespaceClass(name);
                        return name;
                    }

                    return null;
            }
        }
    }
}
