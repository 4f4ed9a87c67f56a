/*
 * Loads one or more .NET libraries named in a '|'-separated list, reflects their public types into
 * namespaces and classes, and writes them all as declarations to one text file: a ".h" header, or
 * an API form when the output name ends in ".api". CreateHeaderFile sets FileNames, GenerateAPI
 * and OutputFile, then runs ProcessAssemblies inside a separate AppDomain that is unloaded
 * afterwards. For each library, ProcessAssemblies first files every type into a ModuleNamespace as
 * enum, struct or class, then asks each class of those namespaces for its member data.
 * ModuleNamespaces is shared by all libraries, and WriteHeaderFile walks it once at the end. For
 * each namespace it writes forward declarations (header mode only), then each class with its
 * delegates, events, functions, variables and properties. Write failures are rethrown as
 * SIMPLException carrying CurrFileName.
 */
namespace Crestron.Simpl.Header
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;

    /// <summary>
    ///     CrestronSharpModule
    /// </summary>
    [Serializable]
    public class CrestronSharpModule
    {
        /// <summary>
        ///     The namespace used for types without a namespace
        /// </summary>
        private const string InternalSPlusNamespace = "__InternalSPlusNamespace__";

        /// <summary>
        /// The namespaces used
        /// </summary>
        private List<ModuleNamespace> namespacesUsed = new List<ModuleNamespace>();

        /// <summary>
        ///     The classes used
        /// </summary>
        private List<string> ClassesOutputted = new List<string>();

        /// <summary>
        ///     Gets or sets the name of the file.
        /// </summary>
        /// <value>
        ///     The name of the file.
        /// </value>
        public string[] FileNames { get; set; }

        /// <summary>
        /// Set after both passes over each library, so while the output is written it holds the
        /// path of the last library processed; every write method puts it into the SIMPLException
        /// it throws.
        /// </summary>
        public string CurrFileName { get; set; }

        /// <summary>
        ///     Gets or sets the name of the output file.
        /// </summary>
        /// <value>
        ///     The name of the output file.
        /// </value>
        public string OutputFile { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [generate API file].
        /// </summary>
        /// <value>
        ///     <c>true</c> if [generate API file]; otherwise, <c>false</c>.
        /// </value>
        public bool GenerateAPI { get; set; }

        /// <summary>
        ///     The module namespaces
        /// </summary>
        public Dictionary<string, ModuleNamespace> ModuleNamespaces = new Dictionary<string, ModuleNamespace>();

        /// <summary>
        /// Each entry is written by WriteGlobalFatalErrors as one "// FATAL ERROR" comment line.
        /// </summary>
        public List<string> FatalErrors = new List<string>();

        /// <summary>
        ///     Creates the header file.
        /// </summary>
        /// <param name="srcFile">The source file.</param>
        /// <param name="outputFile">The output file.</param>
        public void CreateHeaderFile(string srcFile, string outputFile)
        {
            // A null or empty path stops here, before any AppDomain is created or any file is
            // touched.
            if (string.IsNullOrEmpty(srcFile))
            {
                throw new SIMPLException(Errors.ModuleNotFound, string.IsNullOrEmpty(srcFile) ? "" : srcFile);
            }

            // Example: "x.dll|y.dll" gives two names, while "x.dll|" gives a trailing empty name
            // that ProcessAssemblies drops.
            FileNames = srcFile.Split('|');
            // API mode needs an output name whose extension matches ".api" in any letter case,
            // e.g. "Out.API" gives true and "out.h" gives false; with no output name it is false.
            GenerateAPI = !string.IsNullOrEmpty(outputFile) && Path.GetExtension(outputFile).ToLower() == ".api";
            // Without an output name, the first library's path is reused with its extension
            // swapped, e.g. "C:\a\x.dll|y.dll" writes "C:\a\x.h".
            OutputFile = string.IsNullOrEmpty(outputFile) ? Path.ChangeExtension(FileNames[0], ".h") : outputFile;

            AppDomain domain = null;

            try
            {
                // This handler writes the exception to stderr and ends the process with exit code
                // -1. It is removed first, so that repeated calls keep a single subscription.
                AppDomain.CurrentDomain.UnhandledException -= UnhandledExceptionHandler;
                AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionHandler;
                // The libraries are loaded only in this separate domain, so unloading it in the
                // finally block releases them even when the run throws.
                domain = AppDomain.CreateDomain("SplusHeaderAppDomain");
                domain.UnhandledException += UnhandledExceptionHandler;
                // ProcessAssemblies executes inside the new domain, so Assembly.LoadFrom loads
                // into it and WriteHeaderFile runs there as well.
                domain.DoCallBack(ProcessAssemblies);
            }
            finally
            {
                // The domain stays null if CreateDomain itself threw, and then there is nothing to
                // unload.
                if (domain != null)
                {
                    AppDomain.Unload(domain);
                }
            }
        }

        static void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            // ToString includes the exception type, message and stack trace, so the whole report
            // goes to stderr before the process ends.
            Console.Error.WriteLine(e.ExceptionObject.ToString());
            Environment.Exit(-1);
        }

        public void ProcessAssemblies()
        {
            // With no names, the method returns before WriteHeaderFile, so no output file is
            // created.
            if (this.FileNames.Count() <= 0)
            {
                return;
            }

            // When the first name has no directory part, pathName is empty and Path.Combine leaves
            // every name unchanged, so the names resolve against the current directory.
            string pathName = Path.GetDirectoryName(this.FileNames[0]);

            // Empty names are dropped first; the others are resolved against the first file's
            // directory. Rooted names pass through Path.Combine unchanged. Example:
            // "C:\a\x.dll|y.dll|" gives "C:\a\x.dll" and "C:\a\y.dll".
            var filePaths = this.FileNames.Where(fileName => !string.IsNullOrEmpty(fileName))
                                              .Select(fileName => Path.Combine(pathName, fileName))
                                              .ToList();

            
            // Keyed by resolved path, so listing the same library twice makes Add throw an
            // ArgumentException. A library that fails to load throws from LoadFrom. Either failure
            // ends the run before anything is written.
            Dictionary<string,Assembly> assemblies = new Dictionary<string,Assembly>();
            filePaths.ForEach(filePath =>
                {
                    assemblies.Add(filePath, Assembly.LoadFrom(filePath));
                });

            foreach (var assembly in assemblies)
            {
                // IsNotPublic is true only for top-level non-public types, so nested types of any
                // visibility pass the first filter. The second filter removes only nested private
                // classes. Nested private enums are rejected later in ReflectType, and every
                // nested struct is dropped there too.
                var types =
                assembly.Value.GetTypes().Where(type => !type.IsNotPublic)
                                   .Where(type => !type.IsClass || !type.IsNestedPrivate).ToArray();

                // A namespace is gathered once per library, so a namespace that this library
                // shares with an earlier one is gathered again with its new classes.
                this.namespacesUsed.Clear();

                // First pass: every kept type of this library is filed into its namespace before
                // any member data is gathered. Member checks such as ModuleEvent.IsValidParameter
                // look up classes across all namespaces, so they need the whole library filed
                // first.
                foreach (var type in types)
                {
                    this.ReflectType(type);
                }

                // Second pass: member data is gathered once per namespace, for the classes of that
                // namespace filed so far from this library and earlier ones.
                foreach (var type in types)
                {
                    this.GetClassInfo(type);
                }

                CurrFileName = assembly.Key;
            }

            // All namespaces of all the libraries are written once, into the one OutputFile.
            WriteHeaderFile(this);
        }

        /// <summary>
        ///     Reflections the type.
        /// </summary>
        /// <param name="type">The type.</param>
        private void ReflectType(Type type)
        {
            // Generic types are never filed, so they get no class in the output.
            if (type.IsGenericType)
            {
                return;
            }
            // Interfaces have a null BaseType, so they stop here, as does any type without a base.
            if (type.BaseType == null)
            {
                return;
            }
            // Only the simple name of the base type is compared. Delegates, whose base is
            // MulticastDelegate, fall through to the default case and are filed as classes.
            switch (type.BaseType.Name)
            {
                case "Enum":
                    {
                        // A nested enum is kept only if it is nested public. A top-level enum must
                        // be public.
                        if (type.IsNested && !type.IsNestedPublic)
                        {
                            return;
                        }

                        if (!type.IsNested && !type.IsPublic)
                        {
                            return;
                        }

                        CreateModuleNamespace(type, tagClassType.isEnum);
                        break;
                    }
                case "ValueType":
                    {
                        // Only top-level structs are filed; any struct with a declaring type is
                        // dropped whatever its visibility.
                        if (type.DeclaringType == null)
                        {
                            CreateModuleNamespace(type, tagClassType.isStruct);
                        }
                        break;
                    }
                default:
                    {
                        // Every other type is filed as a class, including delegates, nested
                        // classes and types derived from other classes.
                        CreateModuleNamespace(type, tagClassType.isClass);
                        break;
                    }
            }
        }

        private void CreateModuleNamespace(Type type, tagClassType classType)
        {
            // Types in the global namespace are reported on the console and skipped, except the
            // one name checked below, which is skipped silently.
            if (type.Namespace == null)
            {
                if (!type.Name.Equals("DotfuscatorAttribute"))
                {
                    System.Console.WriteLine("Ignoring: Type=" + type.Name + " Reason=no namespace.");
                }
                return;
            }

            if (type.Name[0] == '<')
            {
                return;
            }

            // The namespace entry is created on first use. ModuleNamespace.AddClass ignores a type
            // whose FullName is already present, so filing the same type again adds no second
            // class.
            ModuleNamespace moduleNamespace = AddModuleNamespace(type.Namespace);
            moduleNamespace.GetClassInfo(type, classType);
        }

        public void GetClassInfo(Type type)
        {
            // Class data is gathered once per namespace in each library; later types from the
            // same namespace return early.
            var moduleNamespace = AddModuleNamespace(type.Namespace);            

            if (this.namespacesUsed.Contains(moduleNamespace))
            {
                return;
            }

            this.namespacesUsed.Add(moduleNamespace);

            foreach (var moduleClass in moduleNamespace.ModuleClasses)
            {
                moduleClass.Value.GetClassData(this);
            }

        }

        /// <summary>
        ///     Gets the module namespace.
        /// </summary>
        /// <param name="moduleNamespace">The module namespace.</param>
        private ModuleNamespace GetModuleNamespace(string moduleNamespace)
        {
            // Unlike AddModuleNamespace, a null or empty name is not mapped to the internal
            // namespace, and a null name makes ContainsKey throw ArgumentNullException.
            if (!this.ModuleNamespaces.ContainsKey(moduleNamespace))
            {
                return null;
            }

            return this.ModuleNamespaces[moduleNamespace];
        }

        /// <summary>
        ///     Adds the module namespace.
        /// </summary>
        /// <param name="moduleNamespace">The module namespace.</param>
        private ModuleNamespace AddModuleNamespace(string moduleNamespace)
        {
            // GetClassInfo passes type.Namespace unchecked, so a type in the global namespace
            // lands here with null and gets the internal namespace. That entry holds no classes
            // and WriteModuleNamespace never writes it.
            if (string.IsNullOrEmpty(moduleNamespace))
            {
                moduleNamespace = InternalSPlusNamespace;
            }

            // Get-or-add: the first request for a name creates its ModuleNamespace, and later
            // requests return the same instance.
            if (!this.ModuleNamespaces.ContainsKey(moduleNamespace))
            {
                this.ModuleNamespaces.Add(moduleNamespace, new ModuleNamespace(moduleNamespace));
            }

            return this.ModuleNamespaces[moduleNamespace];
        }

        /// <summary>
        ///     Writes the header file.
        /// </summary>
        /// <param name="crestronSharpModule">The crestron sharp module.</param>
        private void WriteHeaderFile(CrestronSharpModule crestronSharpModule)
        {
            // File.CreateText replaces any existing file at OutputFile. The writer is disposed,
            // and so flushed, even if a namespace write throws.
            using (var sw = File.CreateText(this.OutputFile))
            {
                foreach (var moduleNamespace in this.ModuleNamespaces)
                {
                    this.WriteModuleNamespace(sw, crestronSharpModule, moduleNamespace.Value);
                }
            }
        }

        /// <summary>
        /// Writes the module namespace.
        /// </summary>
        /// <param name="sw">The stream writer.</param>
        /// <param name="crestronSharpModule">The crestron sharp module.</param>
        /// <param name="moduleNamespace">The module namespace.</param>
        private void WriteModuleNamespace(StreamWriter sw, CrestronSharpModule crestronSharpModule, ModuleNamespace moduleNamespace)
        {
            try
            {
                // The namespace that collects types without a namespace is never written.
                if (moduleNamespace.Name.CompareTo(InternalSPlusNamespace) == 0)
                {
                    return;
                }
                // Both modes open with "namespace Name;". API mode then wraps the namespace body
                // in braces, and only header mode writes the forward declarations.
                sw.WriteLine("namespace {0};", moduleNamespace.Name);

                if (this.GenerateAPI)
                {
                    sw.WriteLine(string.Format("{0}", "{"));
                }

                if (!this.GenerateAPI)
                {
                    WriteComment(sw, "class declarations", false);
                    this.WriteModuleClassDeclarations(sw, moduleNamespace);
                }

                this.WriteModuleClasses(sw, crestronSharpModule, moduleNamespace, moduleNamespace.ModuleClasses);

                if (this.GenerateAPI)
                {
                    sw.WriteLine(string.Format("{0}", "}"));
                }

                // A blank line separates each namespace from the next.
                sw.WriteLine();
            }
            catch (Exception ex)
            {
                // Inner write methods already throw their own SIMPLException, but this catch also
                // catches those, so a caller only ever sees ErrorWritingHeaderFileNamespaces from
                // a namespace write.
                throw new SIMPLException(Errors.ErrorWritingHeaderFileNamespaces, this.CurrFileName);
            }
        }

        /// <summary>
        /// Returns how many classes were written. Delegates and classes whose HasDefaultConstructor
        /// is false are skipped entirely, although WriteModuleClassDeclarations still declares
        /// those non-delegate classes.
        /// </summary>
        private int WriteModuleClasses(StreamWriter sw, CrestronSharpModule crestronSharpModule, ModuleNamespace moduleNamespace, Dictionary<string, ModuleClass> classes)
        {
            int i = 0;
            foreach (var moduleClass in classes)
            {
                if (!moduleClass.Value.IsDelegate() && moduleClass.Value.HasDefaultConstructor())
                {
                    // A blank line goes between consecutive classes, never before the first one.
                    if (i > 0)
                    {
                        sw.WriteLine();
                    }

                    i++;

                    // Abstract plus sealed is how a C# static class appears through reflection.
                    // Such classes are written as "static class", and enums are too, except in API
                    // mode.
                    bool isSplusStaticClass = (moduleClass.Value.Type.IsAbstract && moduleClass.Value.Type.IsSealed) || 
                        moduleClass.Value.Type.IsEnum;
                    // Example for an enum named Color: API mode writes "    enum Color", and
                    // header mode writes "    static class Color // enum".
                    if (this.GenerateAPI && moduleClass.Value.Type.IsEnum)
                    {
                        sw.WriteLine(string.Format("{0}enum {1}", Tab(), moduleClass.Value.Type.Name));
                    }
                    else
                    {
                        sw.WriteLine(string.Format("{0}{1} class {2} {3}", Tab(), 
                            isSplusStaticClass ? "static" : "", 
                            moduleClass.Value.Type.Name, moduleClass.Value.ClassType == tagClassType.isEnum ? "// enum" : ""));
                    }
                    sw.WriteLine(string.Format("{0}{1}", Tab(), "{"));
                    // Recording the simple name stops a later namespace from writing a duplicate
                    // forward declaration for it among its included classes.
                    this.AddOutputtedClass(moduleClass.Value.Type.FullName, moduleClass.Value.Type.Name);

                    // An enum body holds only its members. Every other class gets the five
                    // sections in a fixed order, each section after the first preceded by a blank
                    // line.
                    if (moduleClass.Value.ClassType == tagClassType.isEnum)
                    {
                        this.WriteModuleClassEnums(sw, moduleNamespace, moduleClass.Value);
                    }
                    else
                    {

                        WriteComment(sw, "class delegates", false);
                        this.WriteModuleClassDelegates(sw, crestronSharpModule, moduleNamespace, moduleClass.Value);

                        WriteComment(sw, "class events", true);
                        this.WriteModuleClassEvents(sw, moduleNamespace, moduleClass.Value);

                        WriteComment(sw, "class functions", true);
                        this.WriteModuleClassFunctions(sw, crestronSharpModule, moduleNamespace, moduleClass.Value);
                        
                        WriteComment(sw, "class variables", true);
                        this.WriteModuleClassVariables(sw, moduleNamespace, moduleClass.Value);
                        
                        WriteComment(sw, "class properties", true);
                        this.WriteModuleClassProperties(sw, moduleNamespace, moduleClass.Value);
                    }
                    sw.WriteLine(string.Format("{0}{1}", Tab(), "};"));
                }
            }

            return i;
        }

        /// <summary>
        /// Members are indented with two of these, classes with one.
        /// </summary>
        private string Tab()
        {
            return "    ";
        }

        private void WriteComment(StreamWriter sw, string comment, bool linefeed)
        {
            try
            {
                // The linefeed flag puts a blank line before the section comment, which is used to
                // separate sections after the first one.
                if (linefeed)
                {
                    sw.WriteLine();
                }
                sw.WriteLine(string.Format("{0}{1}// {2}", Tab(), Tab(), comment));
            }
            catch (Exception ex)
            {
                throw new SIMPLException(Errors.ErrorWritingHeaderFileComment, this.CurrFileName);
            }

        }

        private void WriteModuleClassFunctions(StreamWriter sw,
                                               CrestronSharpModule crestronSharpModule,
                                               ModuleNamespace moduleNamespace,
                                               ModuleClass moduleClass)
        {
            try
            {
                // If there are any functions
                foreach (var function in moduleClass.ModuleFunctions)
                {
                    // A function is skipped when any class in this namespace reports IsEvent for
                    // its name.
                    if (moduleNamespace.IsEventFunction(function.Name))
                    {
                        continue;
                    }

                    var parameters = new StringBuilder();
                    var parameterInfo = function.MethodInfo.GetParameters();
                    foreach (var parameter in parameterInfo)
                    {
                        var isByref = false;

                        // A parameter whose type ConvertType maps to null or empty is left out of
                        // the list, but the function is still written with its other parameters.
                        var type = ModuleVariable.ConvertType(crestronSharpModule, moduleNamespace, parameter.ParameterType.Name, parameter.ParameterType.FullName, false, false, ref isByref);

                        if (!string.IsNullOrEmpty(type))
                        {
                            if (parameters.Length > 0)
                            {
                                parameters.Append(",");
                            }

                            //Function param and module have the same name, causing the compiler to throw an error.
                            var paramName = parameter.Name;
                            // Example: a function Level(ushort Level) has its parameter written as
                            // "Level__1__".
                            if (paramName == function.Name)
                            {
                                paramName += "__1__";
                            }

                            // Each parameter is written as " TYPE name " with an optional "BYREF "
                            // prefix, and parameters are joined by ",", giving e.g. " T a , U b ".
                            parameters.Append(string.Format(" {0}{1} {2}{3} ", isByref ? "BYREF " : "", type,
                                                            paramName,
                                                            ModuleVariable.ReformatArrayBrackets(parameter.ParameterType.FullName)));
                        }
                    }

                    // Example: a static function Foo with the parameters above writes "
                    // static R Foo ( T a , U b );", where R is the function's DatatypeName.
                    sw.WriteLine(string.Format("{0}{1}{2}{3} {4} ({5});", Tab(), Tab(), function.IsStatic ? "static " : "", function.DatatypeName,
                                               function.Name, parameters));
                }

            }
            catch (Exception ex)
            {
                throw new SIMPLException(Errors.ErrorWritingHeaderFileClassFunctions, this.CurrFileName);
            }
        }


        private void WriteModuleClassEnums(StreamWriter sw,
                                           ModuleNamespace moduleNamespace,
                                           ModuleClass moduleClass)
        {
            try
            {
                // WriteModuleClasses calls this only for enums, and this guard keeps it an
                // enum-only writer.
                if (moduleClass.ClassType != tagClassType.isEnum)
                {
                    return;
                }

                foreach (var variable in moduleClass.ModuleVariables)
                {
                    if (this.GenerateAPI)
                    {
                        // API mode lists member names only, each followed by a comma, including
                        // the last.
                        sw.WriteLine(string.Format("{0}{1}{2},", Tab(), Tab(), variable.Name));
                    }
                    else
                    {
                        sw.WriteLine(string.Format("{0}{1}{2}{3} {4}{5};", Tab(), Tab(), variable.IsStatic ? "static " : "", variable.DatatypeName,
                                                   variable.Name, variable.GetArrayBrackets()));
                    }
                }

                // In header mode an enum without members gets the placeholder INTEGER __class_id__
                // so its class body is not empty. API mode writes no placeholder.
                if (!GenerateAPI && moduleClass.ModuleVariables.Count == 0)
                {
                    sw.WriteLine(string.Format("{0}{1}{2} {3};", Tab(), Tab(), "INTEGER", "__class_id__"));
                }
            }
            catch (Exception ex)
            {
                throw new SIMPLException(Errors.ErrorWritingHeaderFileVariables, this.CurrFileName);
            }
        }

        private void WriteModuleClassVariables(StreamWriter sw,
                                               ModuleNamespace moduleNamespace,
                                               ModuleClass moduleClass)
        {
            try
            {
                if (moduleClass.ClassType == tagClassType.isEnum)
                {
                    return;
                }

                foreach (var variable in moduleClass.ModuleVariables)
                {
                    // The Variable constructor has already cut DatatypeFullName at the first '+',
                    // so a nested type keeps only its outer path.
                    var datatypes = variable.DatatypeFullName.Split('.');

                    // The short name is used when the full name is empty or has exactly two
                    // dot-separated parts. Example: "System.String" writes DatatypeName, while
                    // "A.B.C" writes "A.B.C".
                    string variableDatatype = string.IsNullOrEmpty(variable.DatatypeFullName) || datatypes.Count() == 2 ? variable.DatatypeName : variable.DatatypeFullName;
                    
                    sw.WriteLine(string.Format("{0}{1}{2}{3} {4}{5};", Tab(), Tab(), variable.IsStatic ? "static " : "", variableDatatype,
                                                   variable.Name, variable.GetArrayBrackets()));
                }

                // Any non-enum class without variables gets the INTEGER __class_id__ placeholder
                // in both modes.
                if (moduleClass.ModuleVariables.Count == 0)
                {
                    sw.WriteLine(string.Format("{0}{1}{2} {3};", Tab(), Tab(), "INTEGER", "__class_id__"));
                }
            }
            catch (Exception ex)
            {
                throw new SIMPLException(Errors.ErrorWritingHeaderFileVariables, this.CurrFileName);
            }
        }

        private void WriteModuleClassDeclarations(StreamWriter sw, ModuleNamespace moduleNamespace)
        {
            try
            {
                foreach (var moduleClass in moduleNamespace.ModuleClasses)
                {
                    if (!moduleClass.Value.IsDelegate())
                    {
                        // Every non-delegate class of the namespace is declared, even one
                        // WriteModuleClasses later skips for lacking a default constructor.
                        sw.WriteLine(string.Format("{0}{1} class {2};", Tab(), Tab(), moduleClass.Value.Type.Name));
                        this.AddOutputtedClass(moduleClass.Value.Type.FullName, moduleClass.Value.Type.Name);
                    }
                }

                // Included classes are types from other namespaces that event parameters referred
                // to. Each is declared once across the whole file, compared by simple name, with
                // three extra spaces of indent.
                foreach (var className in moduleNamespace.IncludedNamespaceClasses)
                {
                    if (!this.ClassesOutputted.Contains(className))
                    {
                        this.AddOutputtedClass(className, className);
                        sw.WriteLine(string.Format("{0}{1}   class {2};", Tab(), Tab(), className));
                    }
                }
            }
            catch (Exception ex)
            {
                throw new SIMPLException(Errors.ErrorWritingHeaderFileProperties, this.CurrFileName);
            }
        }

        private void WriteModuleClassDelegates(StreamWriter sw, CrestronSharpModule crestronSharpModule, ModuleNamespace moduleNamespace,
                                               ModuleClass moduleClass)
        {
            try
            {
                // Only valid delegate-typed properties produce prototypes. The properties
                // themselves are written later by WriteModuleClassProperties.
                foreach (var moduleVariable in moduleClass.ModuleProperties)
                {
                    if (moduleVariable.IsValid && moduleVariable.IsDelegate)
                    {
                        this.WriteModuleClassDelegates(crestronSharpModule, moduleNamespace, moduleClass, sw, moduleVariable);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new SIMPLException(Errors.ErrorWritingHeaderFileProperties, this.CurrFileName);
            }
        }


        private void WriteModuleClassProperties(StreamWriter sw, ModuleNamespace moduleNamespace,
                                                ModuleClass moduleClass)
        {
            try
            {
                foreach (var property in moduleClass.ModuleProperties)
                {
                    if (property.IsValid)
                    {
                        if (property.IsDelegate)
                        {
                            // Delegate-typed properties get a "DelegateProperty" prefix, e.g. "
                            // DelegateProperty Handler OnChange;", while others are written as "
                            // INTEGER Level;". Invalid properties are skipped.
                            sw.WriteLine(string.Format("{0}{1}DelegateProperty {2} {3}{4};", Tab(), Tab(), property.DatatypeName,
                                                       property.Name,
                                                       property.GetArrayBrackets()));
                        }
                        else
                        {
                            sw.WriteLine(string.Format("{0}{1}{2} {3}{4};", Tab(), Tab(), property.DatatypeName,
                                                       property.Name, property.GetArrayBrackets()));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new SIMPLException(Errors.ErrorWritingHeaderFileProperties, this.CurrFileName);
            }
        }

        private void WriteModuleClassEvents(StreamWriter sw, ModuleNamespace moduleNamespace, ModuleClass moduleClass)
        {
            try
            {
                foreach (var moduleEvent in moduleClass.ModuleEvents)
                {
                    if (moduleEvent.IsValid)
                    {
                        // Example: an instance event Changed(object, FooArgs e) on class Dev
                        // writes "        EventHandler Changed ( Dev sender, FooArgs e );".
                        string evSignature = string.Format("{0}{1}{2}EventHandler {3} ( ", Tab(), Tab(), moduleEvent.IsStatic ? "static " : "",
                            moduleEvent.Name);
                        int paramNum = 0;
                        foreach (var param in moduleEvent.ParameterInfo)
                        {
                            // A first parameter of type System.Object is replaced by the owning
                            // class's simple name with the name "sender", followed by ", ".
                            if (paramNum == 0 && param.ParameterType.FullName == "System.Object")
                            {
                                evSignature += string.Format("{0} sender", moduleClass.Type.Name);
                                if (moduleEvent.ParameterInfo.Count() > 0)
                                {
                                    evSignature += ", ";
                                }
                            }
                            else
                            {
                                // The remaining parameters use their simple .NET type name and
                                // their own name, without ConvertType.
                                evSignature += string.Format("{0} {1}", moduleEvent.ParameterInfo[paramNum].ParameterType.Name,
                                                            moduleEvent.ParameterInfo[paramNum].Name);
                            }
                            paramNum++;
                        }
                        
                        evSignature += " );";
                        sw.WriteLine(evSignature);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new SIMPLException(Errors.ErrorWritingHeaderFileEvents, this.CurrFileName);
            }
        }



        private bool WriteModuleClassDelegates(CrestronSharpModule crestronSharpModule, ModuleNamespace moduleNamespace,
                                              ModuleClass moduleClass,
                                              StreamWriter sw, ModuleVariable moduleVariable)
        {
            try
            {
                var parameters = new StringBuilder();
                // Without MethodInfo nothing is written and the method returns false. A prototype
                // that is written, or was already written, returns true.
                if (moduleVariable.MethodInfo != null)
                {
                    // DelegatePrototypes belongs to the class, so several properties of the same
                    // delegate type produce a single prototype line within that class.
                    if (moduleClass.DelegatePrototypes.Contains(moduleVariable.DatatypeName))
                    {
                        return true;
                    }

                    moduleClass.DelegatePrototypes.Add(moduleVariable.DatatypeName);

                    var isByref = false;
                    var returnType = ModuleVariable.ConvertType(crestronSharpModule, moduleNamespace,
                                                          moduleVariable.MethodInfo.ReturnType.Name, moduleVariable.MethodInfo.ReturnType.FullName, true, false,
                                                          ref isByref);
                    parameters.Append(string.Format("{0}{1}delegate {2} {3} (", Tab(), Tab(), returnType, moduleVariable.DatatypeName));

                    var paramNum = 0;
                    foreach (ParameterInfo parameter in moduleVariable.MethodInfo.GetParameters())
                    {
                        if (paramNum > 0)
                        {
                            parameters.Append(string.Format(" ,"));
                        }
                        var type = ModuleVariable.ConvertType(crestronSharpModule, moduleNamespace, parameter.ParameterType.Name,
                                                          parameter.ParameterType.FullName, false, false, ref isByref);

                        parameters.Append(string.Format(" {0} {1}{2}", type, parameter.Name,
                                                        ModuleVariable.ReformatArrayBrackets(parameter.ParameterType.Name)));
                        paramNum++;
                    }

                    // Example: a delegate type H returning R with parameters a and b gives "
                    // delegate R H ( T a , U b );".
                    parameters.Append(" );");
                    sw.WriteLine(parameters);

                    return true;
                }
            }
            catch (Exception ex)
            {
                throw new SIMPLException(Errors.ErrorWritingHeaderFileDelegates, this.CurrFileName);
            }

            return false;
        }


        public void AddOutputtedClass(string fullName, string name)
        {
            // Names are stored without their namespace, so same-named classes in different
            // namespaces count as one entry.
            if (!this.ClassesOutputted.Contains(name))
            {
                this.ClassesOutputted.Add(name);
            }
        }

        /// <summary>
        ///     Writes the global fatal errors.
        /// </summary>
        /// <param name="sw">The sw.</param>
        /// <param name="crestronSharpModule">The crestron sharp module.</param>
        private static void WriteGlobalFatalErrors(StreamWriter sw, CrestronSharpModule crestronSharpModule)
        {
            // Each message becomes one comment line, so the output stays a valid header.
            if (crestronSharpModule.FatalErrors.Count > 0)
            {
                foreach (var text in crestronSharpModule.FatalErrors)
                {
                    sw.WriteLine("// FATAL ERROR: {0}! Contact Crestron for more information.", text);
                }
            }
        }
    }
}
