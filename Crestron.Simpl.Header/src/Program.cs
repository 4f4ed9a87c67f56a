/*
 * Command-line entry point: takes an assembly path and an optional output filename, has
 * CrestronSharpModule write the header, and reports the outcome through the process exit code and
 * standard error.
 */
using System;
using System.Linq;
using System.Reflection;
using Crestron.Simpl.Header;

namespace Crestron.Simpl.Header
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            if (args.Count() > 0)
            {
                try
                {
                    CrestronSharpModule cSharpModule = new CrestronSharpModule();

                    // A missing second argument is passed as an empty string.
                    cSharpModule.CreateHeaderFile(args[0], args.Count() > 1 ? args[1] : String.Empty);
                    // Exit code 0 marks success; both failure paths below exit with -1.
                    Environment.Exit(0);
                }
                catch (SIMPLException ex)
                {
                    // SIMPLException messages get the "SMW Problem" prefix, with any inner message
                    // appended after a "|".
                    string msg = ex.Message;
                    if (ex.InnerException != null && !String.IsNullOrEmpty(ex.InnerException.Message))
                        msg += "|" + ex.InnerException.Message;

                    Console.Error.WriteLine("SMW Problem: {0}:{1}", args[0], msg);
                    Environment.Exit(-1);
                }
                catch (Exception e)
                {
                    string msg = "";
                    // A type-load failure carries one exception per type that failed; their
                    // messages, each with its inner message, are joined with "|" so all of them
                    // fit on one standard-error line.
                    if (e is ReflectionTypeLoadException)
                    {
                        ReflectionTypeLoadException typeLoadException = e as ReflectionTypeLoadException;
                        Exception[] loaderExceptions = typeLoadException.LoaderExceptions;

                        for (int i = 0; i < loaderExceptions.Count(); i++)
                        {
                            msg += loaderExceptions[i].Message;
                            if (loaderExceptions[i].InnerException != null && !String.IsNullOrEmpty(loaderExceptions[i].InnerException.Message))
                                msg += "|" + loaderExceptions[i].InnerException.Message;

                            if (i < loaderExceptions.Count() - 1)
                                msg += "|";
                        }

                    }
                    else
                    {
                        msg = e.Message;
                        if (e.InnerException != null && !String.IsNullOrEmpty(e.InnerException.Message))
                            msg += "|" + e.InnerException.Message;
                    }
                    Console.Error.WriteLine("Unexpected Error: {0}:{1}", args[0], msg);
                    Environment.Exit(-1);
                }
            }
            else
            {
                // Without arguments only the usage line is printed and Main returns normally, so
                // the exit code is 0.
                Console.Error.WriteLine("Usage: SPlusHeader <assembly> [output_filename]");
            }
        }
    }
}
