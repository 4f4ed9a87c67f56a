// Example host: does the control processor's part of loading and driving one module, since the
// processor itself is not here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Crestron.Logos.SplusObjects;

namespace ModuleHost
{
    /// <summary>
    /// Creates a module as a processor does and reaches its signals by the names that the module
    /// declares them under; a name's trailing $ stands as __DOLLAR__ in the compiled class.
    /// </summary>
    public class ModuleHost
    {
        private readonly SplusObject module;
        private readonly Dictionary<string, Signal> signals = new Dictionary<string, Signal>();

        /// <param name="onOutput">Told of every output change, with the output's name and value.</param>
        /// <param name="parameters">NAME=value pairs, set before FunctionMain runs.</param>
        public ModuleHost(Type moduleType, Action<string, string> onOutput, params string[] parameters)
        {
            module = (SplusObject)Activator.CreateInstance(moduleType, "ModuleHost", "1", CrestronStringEncoding.eEncodingASCII);
            module.Initialize(0, moduleType.Assembly.Location, "ModuleHost", "1", true);
            foreach (var field in moduleType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var signal = field.GetValue(module) as Signal;
                if (signal != null)
                {
                    signals[field.Name.Replace("__DOLLAR__", "$")] = signal;
                }
            }
            var names = signals.ToDictionary(entry => entry.Value, entry => entry.Key);
            module.OutputChanged += (output, value) => onOutput(names[(Signal)output], value);
            foreach (var parameter in parameters)
            {
                var pair = parameter.Split(new[] { '=' }, 2);
                Set(pair[0], pair[1]);
            }
            module.FunctionMain(null);
        }

        /// <summary>
        /// Drives the named input, or sets the named parameter: a digital input 0 or 1, an analog
        /// input or parameter a number, a serial input text.
        /// </summary>
        public void Set(string name, string value)
        {
            Signal signal;
            signals.TryGetValue(name, out signal);
            switch (signal)
            {
                case DigitalInput digital:
                    digital.Value = ushort.Parse(value);
                    break;
                case AnalogInput analog:
                    analog.UshortValue = ushort.Parse(value);
                    break;
                case StringInput serial:
                    serial.UpdateValue(value);
                    break;
                case UShortParameter parameter:
                    parameter.Value = ushort.Parse(value);
                    break;
                default:
                    throw new ArgumentException("no input or parameter named " + name);
            }
        }

        /// <summary>
        /// Returns once the module's pending pulses and waits have finished.
        /// </summary>
        public void Finish()
        {
            module.WaitForPending();
        }

        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: ModuleHost <Module.dll> [NAME=value ...]");
                return -1;
            }
            var moduleType = Assembly.LoadFrom(args[0]).GetTypes().First(type => typeof(SplusObject).IsAssignableFrom(type));
            var host = new ModuleHost(moduleType, (name, value) => Console.WriteLine(name + " " + Escape(value)), args.Skip(1).ToArray());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var pair = line.Split(new[] { ' ' }, 2);
                try
                {
                    host.Set(pair[0], Regex.Replace(pair.Length > 1 ? pair[1] : "", @"\\x([0-9A-Fa-f]{2})", match => ((char)Convert.ToInt32(match.Groups[1].Value, 16)).ToString()));
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("{0}: {1}", line, e.Message);
                }
            }
            host.Finish();
            return 0;
        }

        /// <summary>
        /// Writes characters outside printable ASCII as \xNN.
        /// </summary>
        private static string Escape(string value)
        {
            return string.Concat(value.Select(c => c >= ' ' && c <= '~' ? c.ToString() : string.Format("\\x{0:X2}", (int)c)));
        }
    }
}
