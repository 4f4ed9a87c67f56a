/*
 * Reports how much NVRAM a compiled S+ module DLL declares, giving the size both on standard
 * output and as the process exit code. Main checks the two arguments, a DLL path and a numeric
 * encoding, then builds Utility, whose constructor runs DoWork inside a second AppDomain and
 * unloads that domain afterward. DoWork loads the DLL and its references, creates each
 * ISplusObject type with placeholder names, and reads NVRAM.Size from the last one it creates.
 * Errors go to standard error with exit code -1, and no NVRAM gives exit code 0.
 */
namespace NVRamUtility
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using Crestron.Logos.SplusObjects;

    /// <summary>
    /// Serializable is required because DoCallBack with an instance method marshals this Utility
    /// object, Args included, by value into the new domain.
    /// </summary>
    [Serializable]
    internal class Utility
    {
        public string[] Args { get; set; }

        public Utility(string[] args)
        {
            Args = args;

            AppDomain domain = null;

            try
            {
                // Both domains get the handler, which prints the exception and ends the whole
                // process with -1.
                AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionHandler;
                domain = AppDomain.CreateDomain("NVRamUtilityAppDomain");
                domain.UnhandledException += UnhandledExceptionHandler;
                domain.DoCallBack(DoWork);
            }
            finally
            {
                // DoWork calls Environment.Exit on every path that does not throw, so this unload
                // mainly runs when DoWork throws.
                if (domain != null)
                {
                    AppDomain.Unload(domain);
                }
            }
        }

        private static void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            Console.Error.WriteLine(e.ExceptionObject.ToString());
            Environment.Exit(-1);
        }

        /// <summary>
        /// This is called in the second domain we create to isolate bad or malicious DLL files.
        /// </summary>
        public void DoWork()
        {
            var compiledAssembly = Assembly.LoadFrom(Args[0]);
            foreach (var referenced in compiledAssembly.GetReferencedAssemblies())
            {
                Assembly.Load(referenced);
            }

            var modules = compiledAssembly.GetModules();
            var types = modules[0].GetTypes();
            // Args[1] must be a decimal number: "2" becomes enum value 2, and non-numeric text
            // throws FormatException.
            var encoding = (CrestronStringEncoding)Convert.ToUInt32(Args[1]);

            SplusObject splusObject = null;

            // Every type implementing ISplusObject is instantiated and splusObject keeps the last
            // one; a type without the (string, string, CrestronStringEncoding) constructor ends
            // the process with -1.
            foreach (var t in types)
            {
                if (!t.GetInterfaces().Contains(typeof(ISplusObject)))
                {
                    continue;
                }

                var nameTypes = new[]
                    {
                        typeof(string),
                        typeof(string),
                        typeof(CrestronStringEncoding)
                    };
                var nameArgs = new object[]
                    {
                        "TempInstance",
                        "TempReference",
                        encoding
                    };
                var constructor = t.GetConstructor(nameTypes);

                if (constructor != null)
                {
                    splusObject = constructor.Invoke(nameArgs) as SplusObject;
                    if (splusObject != null)
                    {
                        splusObject.SendLogicQuery = SendQueryToLogic;
                        // Fixed placeholder names are passed because only NVRAM is read from the
                        // object afterward.
                        splusObject.Initialize(0, "FileName", "InstanceName", "ReferenceName", true);
                    }
                }
                else
                {
                    Console.Error.WriteLine("Error creating S+ object from DLL.");
                    Environment.Exit(-1);
                }
            }

            if (splusObject == null || splusObject.NVRAM == null)
            {
                Console.WriteLine("No NVRAM usage|");
                Console.WriteLine("The file name passed in was: {0}", Args[0]);
                Environment.Exit(0);
                return;
            }

            // The text before the pipe is the result line, and the size is also the exit code.
            Console.WriteLine("Total NVRAM usage: {0}|", splusObject.NVRAM.Size);
            Console.WriteLine("The file name passed in was: {0}", Args[0]);
            Environment.Exit((int)splusObject.NVRAM.Size);
        }

        /// <summary>
        /// This is required to fullfill the library's delegate. Hopefully we never need to implement it.
        /// </summary>
        public static void SendQueryToLogic(uint symbolNumber, SPLUS_INTERFACE_QUERY_TYPES_ENUM queryType, SignalType_e signalType, uint joinNumber)
        {
        }
    }

    [Serializable]
    internal class Program
    {
        private static void Main(string[] args)
        {
            try
            {
                if (args.Length != 2)
                {
                    Console.Error.WriteLine("Usage:\tNVRAMUTILITY <ModuleName.DLL> <Encoding>\tEncoding should be 1 for ascii or 2 for UTF16");
                    Environment.Exit(-1);
                }
                if (!File.Exists(args[0]))
                {
                    Console.Error.WriteLine("File " + args[0] + " does not exist");
                    Environment.Exit(-1);
                }

                new Utility(args);
            }
            catch (Exception ex)
            {
                var message = ex.Message;
                // The inner message is appended after a pipe, as in "outer|inner", so a
                // TargetInvocationException from constructor.Invoke still shows its cause.
                if (ex.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.Message))
                {
                    message = message + "|" + ex.InnerException.Message;
                }
                Console.Error.WriteLine(message);
                Environment.Exit(-1);
            }
        }
    }
}
