/*
 * Reflects over one type of a loaded module and collects the members a header can declare: events,
 * properties, methods, public fields and enum values, each converted through ModuleVariable,
 * ModuleFunction or ModuleEvent. GetClassData is the entry point and fixes the order of
 * extraction, because method filtering looks up accessor names in the event and property lists
 * filled before it. A member type found in another of the module's namespaces is recorded as an
 * included class on the owning ModuleNamespace. Member names are de-duplicated case-insensitively
 * against what has already been added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Crestron.Simpl.Header;

namespace Crestron.Simpl.Header
{
    /// <summary>
    /// Classifies the reflected type; within this class only isEnum changes behaviour, by enabling
    /// GetClassEnums.
    /// </summary>
    public enum tagClassType { isClass, isStruct, isEnum }

    public class ModuleClass
    {
        /// <summary>
        /// Namespace that owns this class; its ModuleClasses dictionary is the lookup for member
        /// types, and its include list receives classes found in other namespaces.
        /// </summary>
        private ModuleNamespace ModuleNamespace { get; set; }
        public Type Type { get; set; }
        public tagClassType ClassType { get; set; }
        /// <summary>
        /// Public fields, or for an enum its named constants.
        /// </summary>
        public List<ModuleVariable> ModuleVariables = new List<ModuleVariable>();
        public List<ModuleFunction> ModuleFunctions = new List<ModuleFunction>();
        /// <summary>
        /// Properties with a public accessor; the accessor method names are kept so GetClassMethods
        /// can leave them out.
        /// </summary>
        public List<ModuleVariable> ModuleProperties = new List<ModuleVariable>();
        public List<ModuleEvent> ModuleEvents = new List<ModuleEvent>();
        public List<string> DelegatePrototypes = new List<string>();

        public ModuleClass(ModuleNamespace moduleNamespace, Type type, tagClassType classType)
        {
            ModuleNamespace = moduleNamespace;
            Type = type;
            ClassType = classType;
        }

        /// <summary>
        /// Performs the extraction of all data including:
        /// - Variables (fields)
        /// - Properties
        /// - Functions (methods)
        /// - Events
        /// from classes that are not generated
        /// </summary>
        public void GetClassData(CrestronSharpModule crestronSharpModule)
        {
            // Events and properties must run before methods: IsEvent and IsProperty match method
            // names against the accessor names these two steps store, so calling GetClassMethods
            // earlier would list accessors as ordinary functions.
            GetClassEvents(crestronSharpModule);
            GetClassProperties(crestronSharpModule);
            GetClassMethods(crestronSharpModule);
            GetClassVariables(crestronSharpModule);
            GetClassEnums(crestronSharpModule);
        }

        /// <summary>
        /// Extracts properties from a class
        /// </summary>
        private void GetClassProperties(CrestronSharpModule crestronSharpModule)
        {
            ////returns all properties of the Type object 
            PropertyInfo[] propertyInfo = Type.GetProperties(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            // Public instance and static properties; FlattenHierarchy adds public static ones
            // declared on base types.
            foreach (PropertyInfo pInfo in propertyInfo)
            {
                // Skip indexers
                if (pInfo.GetIndexParameters().Length <= 0)
                {
                    string propertyName = pInfo.Name;
                    // Names compare case-insensitively against properties already added, so of
                    // Value and value only the first one returned is kept.
                    if (!ModuleProperties.Any(mp => mp.Name.Equals(propertyName, StringComparison.OrdinalIgnoreCase)))
                    {
                        // Null when the type maps neither to a built-in datatype nor to a module
                        // class, or when the declaring type is an enum; a null drops the property
                        // unless the delegate path below supplies one.
                        ModuleVariable moduleVariable = ModuleVariable.CreateModuleVariable(crestronSharpModule, pInfo.PropertyType.FullName, pInfo.PropertyType.Name, propertyName, false, Type.IsEnum, ModuleNamespace.ModuleClasses);
                        // IsDelegateProperty is true for any type found among the module's
                        // classes; CreateDelegate replaces the variable only when that type has an
                        // Invoke method, so ordinary class types keep the result from above.
                        if (IsDelegateProperty(crestronSharpModule, pInfo.PropertyType))
                        {
                            ModuleVariable delegateVariable = CreateDelegate(crestronSharpModule, pInfo);
                            if (delegateVariable != null)
                                moduleVariable = delegateVariable;
                        }

                        if (moduleVariable != null)
                        {
                            MethodInfo setMethod = pInfo.GetSetMethod();
                            MethodInfo getMethod = pInfo.GetGetMethod();
                            if (setMethod != null)
                                moduleVariable.PropertySetMethodName = setMethod.Name;
                            if (getMethod != null)
                                moduleVariable.PropertyGetMethodName = getMethod.Name;
                            // GetGetMethod and GetSetMethod without arguments return public
                            // accessors only, so a property is listed only with at least one
                            // public accessor.
                            if ((getMethod != null) || (setMethod != null))
                                ModuleProperties.Add(moduleVariable);

                            // For non-delegate types not keyed in this namespace, each namespace
                            // holding the full type name leads to the short name being added as an
                            // include, once per matching namespace.
                            if ((!ModuleNamespace.ModuleClasses.ContainsKey(moduleVariable.DatatypeName)) && (!moduleVariable.IsDelegate))
                            {
                                // Look for other namespaces that contain this class and add it to our includes
                                foreach (var entry in crestronSharpModule.ModuleNamespaces)
                                {
                                    if (entry.Value.ModuleClasses.ContainsKey(moduleVariable.DatatypeFullName))
                                    {
                                        ModuleNamespace.AddIncludedNamespaceClass(moduleVariable.DatatypeName);
                                    }
                                }
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the type's full name matches a class in this namespace or in any
        /// namespace of the module; a match found through the module-wide search also records the
        /// short type name as an include before returning. The test is by reflected type only, not
        /// by whether that class is a delegate.
        /// </summary>
        private bool IsDelegateProperty(CrestronSharpModule crestronSharpModule, Type type)
        {
            // Existing in module
            if (ModuleNamespace.ModuleClasses.Any(moduleClass =>
                            (moduleClass.Value.Type.FullName == type.FullName)))
                return true;

            // Look for other namespaces that contain this class and add it to our includes
            foreach(var entry in crestronSharpModule.ModuleNamespaces)
            {
                foreach(var moduleClass in entry.Value.ModuleClasses)
                {
                    if (moduleClass.Value.Type.FullName == type.FullName)
                    {
                        ModuleNamespace.AddIncludedNamespaceClass(type.Name);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Creates a module variable from a C# Property
        /// </summary>
        private ModuleVariable CreateDelegate(CrestronSharpModule crestronSharpModule, PropertyInfo propertyInfo)
        {
            try
            {
                // Built as a scalar named after the property, with the property type's names as
                // its datatype.
                ModuleVariable moduleDelegate = new ModuleVariable(propertyInfo.PropertyType.FullName, propertyInfo.PropertyType.Name, ArrayType.None, propertyInfo.Name, false);

                if (propertyInfo.PropertyType != null)
                {
                    string returnType = string.Empty;
                    // A delegate's signature is exposed through Invoke; a type without one yields
                    // null, and the caller then keeps its original variable.
                    MethodInfo methodInfo = propertyInfo.PropertyType.GetMethod("Invoke");
                    if (methodInfo == null)
                        return null;

                    // The delegate is kept even when its signature fails IsValidMethod; IsValid
                    // records the outcome instead of dropping it.
                    moduleDelegate.IsValid = IsValidMethod(crestronSharpModule, methodInfo, ref returnType);
                    moduleDelegate.IsDelegate = true;
                    moduleDelegate.MethodInfo = methodInfo;
                }

                return moduleDelegate;
            }
            catch (Exception)
            {
                // Any reflection failure yields null, which the caller treats like a missing
                // Invoke.
                return null;
            }
        }

        /// <summary>
        /// Extracts methods from a class
        /// </summary>
        private void GetClassMethods(CrestronSharpModule crestronSharpModule)
        {
            //returns all methods of the Type object 
            MethodInfo[] methodInfo = Type.GetMethods();
            // GetMethods with no flags returns public instance and static methods, inherited ones
            // included.
            foreach (MethodInfo mInfo in methodInfo)
            {
                // Remove indexers, events and properties as those are handled elsewhere
                if ((!IsProperty(mInfo.Name)) && (!IsEvent(mInfo.Name)))
                {
                    string methodName = mInfo.Name;
                    // Only methods already added are compared, so an overload that fails
                    // validation is skipped and a later overload with the same name can still be
                    // kept; once one is added, the rest are ignored.
                    if (!ModuleFunctions.Any(mf => mf.Name.Equals(methodName, StringComparison.OrdinalIgnoreCase)))
                    {
                        ModuleFunction moduleFunction = CreateModuleFunction(crestronSharpModule, Type.FullName, mInfo, mInfo.IsStatic);
                        if (moduleFunction != null)
                            ModuleFunctions.Add(moduleFunction);
                    }
                }
            }
        }

        /// <summary>
        /// Extracts fields from a class
        /// </summary>
        private void GetClassVariables(CrestronSharpModule crestronSharpModule)
        {
            // An enum's fields are its constants, which GetClassEnums handles.
            if (Type.IsEnum)
                return;

            // Public instance and static fields, plus public static fields from base types.
            FieldInfo[] fieldInfos = Type.GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            foreach (FieldInfo fieldInfo in fieldInfos)
            {
                string fieldName = fieldInfo.Name;
                if (!ModuleVariables.Any(mv => mv.Name.Equals(fieldName, StringComparison.OrdinalIgnoreCase)))
                {
                    // Type.IsEnum is always false here because enums returned above, so
                    // class-typed fields are not rejected for that reason.
                    ModuleVariable moduleVariable = ModuleVariable.CreateModuleVariable(crestronSharpModule, 
                        fieldInfo.FieldType.FullName, 
                        fieldInfo.FieldType.Name, 
                        fieldInfo.Name,
                        fieldInfo.IsStatic,
                        Type.IsEnum,
                        ModuleNamespace.ModuleClasses);
                    if (moduleVariable != null)
                        ModuleVariables.Add(moduleVariable);
                }
            }
        }

        /// <summary>
        /// Extracts events (delegates) from a class
        /// </summary>
        private void GetClassEvents(CrestronSharpModule crestronSharpModule)
        {
            EventInfo[] eventInfo = Type.GetEvents(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            foreach (EventInfo evInfo in eventInfo)
            {
                string moduleEventName = evInfo.Name;
                if (!ModuleEvents.Any(me => me.Name.Equals(moduleEventName, StringComparison.OrdinalIgnoreCase)))
                {
                    // Null comes only from an exception; an event whose signature fails validation
                    // is still added, with IsValid false.
                    ModuleEvent moduleEvent = CreateModuleEvent(crestronSharpModule, evInfo);
                    if (moduleEvent != null)
                        ModuleEvents.Add(moduleEvent);
                }
            }
        }

        /// <summary>
        /// Extracts fields from a enum
        /// </summary>
        private void GetClassEnums(CrestronSharpModule crestronSharpModule)
        {
            if (ClassType != tagClassType.isEnum)
                return;

            foreach (var value in Enum.GetValues(Type))
            {
                // value.GetType() is the enum type itself, so this is its underlying integral
                // type, e.g. System.Int32 for an enum without an explicit base, which
                // CreateModuleVariable maps to the Int datatype.
                Type enumUnderlyingType = Enum.GetUnderlyingType(value.GetType());
                if (enumUnderlyingType != null)
                {
                    string moduleVariableName = value.ToString();
                    if (!ModuleVariables.Any(mv => mv.Name.Equals(moduleVariableName, StringComparison.OrdinalIgnoreCase)))
                    {
                        // Each constant becomes a static variable named by the constant. With a
                        // System.Byte base there is no built-in mapping, and because isEnum is
                        // true the class lookup also returns null, so no constants are added.
                        ModuleVariable moduleVariable = ModuleVariable.CreateModuleVariable(crestronSharpModule, 
                            enumUnderlyingType.FullName,
                            enumUnderlyingType.FullName,
                            value.ToString(),
                            true,
                            Type.IsEnum,
                            ModuleNamespace.ModuleClasses);
                        if (moduleVariable != null)
                            ModuleVariables.Add(moduleVariable);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a module function from a C# Method
        /// </summary>
        private ModuleFunction CreateModuleFunction(CrestronSharpModule crestronSharpModule, string fullName, MethodInfo methodInfo, bool isStatic)
        {
            string returnType = string.Empty;

            try
            {
                // The function gets an empty datatype full name and the converted return keyword,
                // e.g. INTEGER_FUNCTION for a UInt16 return.
                if (IsValidMethod(crestronSharpModule, methodInfo, ref returnType))
                    return new ModuleFunction("", returnType, ArrayType.None, methodInfo, isStatic);
                else
                    return null;
            }
            catch (Exception)
            {
                // Any exception while converting or checking parameters drops the method.
                return null;
            }
        }

        /// <summary>
        /// Creates a module event from a C# EventInfo
        /// </summary>
        private ModuleEvent CreateModuleEvent(CrestronSharpModule crestronSharpModule, EventInfo eventInfo)
        {

            try
            {
                ModuleEvent moduleEvent = new ModuleEvent(eventInfo);
                // Invoke on the handler type supplies the parameters the event passes; a handler
                // type without Invoke makes the next line throw, and the event is dropped.
                MethodInfo method = eventInfo.EventHandlerType.GetMethod("Invoke");
                moduleEvent.ParameterInfo = method.GetParameters();
                moduleEvent.IsValid = moduleEvent.HasValidParameters(crestronSharpModule, ModuleNamespace, eventInfo);
                return moduleEvent;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Uses function mode, so array return types and any type that is not built in yield null,
        /// and the method is rejected before its parameters are checked; void maps to FUNCTION and
        /// passes. passByRef is not used here.
        /// </summary>
        private bool IsValidMethod(CrestronSharpModule crestronSharpModule, MethodInfo methodInfo, ref string returnType)
        {
            bool passByRef = false;
            returnType = ModuleVariable.ConvertType(crestronSharpModule, ModuleNamespace, methodInfo.ReturnType.Name, methodInfo.ReturnType.FullName, true, false, ref passByRef);
            return (string.IsNullOrEmpty(returnType)) ? false : ModuleFunction.HasValidParameters(crestronSharpModule, ModuleNamespace, methodInfo.GetParameters());
        }

        /// <summary>
        /// Compares against the add and remove accessor names stored on each extracted event, so it
        /// finds nothing before GetClassEvents has run.
        /// </summary>
        public bool IsEvent(string functionName)
        {
            foreach (ModuleEvent moduleEvent in ModuleEvents)
            {
                if (moduleEvent.AddMethod == functionName)
                    return true;
                if (moduleEvent.RemoveMethod == functionName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Compares against the getter and setter names stored by GetClassProperties.
        /// </summary>
        private bool IsProperty(string functionName)
        {
            foreach (ModuleVariable moduleProperty in ModuleProperties)
            {
                if (moduleProperty.PropertyGetMethodName == functionName)
                    return true;
                if (moduleProperty.PropertySetMethodName == functionName)
                    return true;
            }
            return false;
        }

        public bool IsDelegate()
        {
            return ModuleNamespace.IsDelegate(Type);
        }

        /// <summary>
        /// True with a public parameterless constructor or with no public constructors at all; e.g.
        /// a struct without declared constructors reports none and returns true, while a class
        /// whose only public constructor takes a string returns false.
        /// </summary>
        public bool HasDefaultConstructor()
        {
            ConstructorInfo[] constructorInfos = Type.GetConstructors();
            if (constructorInfos.Any(constructorInfo => constructorInfo.GetParameters().Count() == 0))
                return true;

            return (constructorInfos.Count() <= 0);
        }
    }
}
