// Stand-in for the control processor's runtime library (the device is not here): the base class
// of a compiled module and what it runs on. Event handlers run on the thread that changes the
// input; pulses and waits run on threads of their own.
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding
    {
        eEncodingASCII = 1,
        eEncodingUTF16 = 2,
    }

    public enum SPLUS_INTERFACE_QUERY_TYPES_ENUM
    {
    }

    public enum SignalType_e
    {
    }

    public delegate void SendLogicQueryFunction(uint symbolNumber, SPLUS_INTERFACE_QUERY_TYPES_ENUM queryType, SignalType_e signalType, uint joinNumber);

    public delegate void WaitFunction(object stateInfo);

    public interface ISplusObject
    {
    }

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    public class SignalEventArgs : EventArgs
    {
    }

    public class InputChangeHandlerWrapper
    {
        private readonly Func<object, object> handler;

        public InputChangeHandlerWrapper(Func<object, object> handler, bool unused)
        {
            this.handler = handler;
        }

        internal void Invoke(SignalEventArgs args) { handler(args); }
    }

    public class Wait
    {
        private readonly List<Wait> list;
        internal readonly CancellationTokenSource Cancel = new CancellationTokenSource();

        internal Wait(List<Wait> list) { this.list = list; }

        public void RemoveFromList()
        {
            lock (list)
            {
                list.Remove(this);
            }
        }
    }

    public static class InitialParametersClass
    {
        public static Func<string, string> ResolveHostName;
    }

    public class SocketInfo
    {
        public SocketInfo(int socketCount, SplusObject owner)
        {
        }

        public string ResolveHostName(string hostName)
        {
            return Dns.GetHostAddresses(hostName)[0].ToString();
        }
    }

    public abstract class SplusObject : ISplusObject
    {
        public Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        public Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        public Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        public Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        public Dictionary<uint, StringInput> m_StringInputList = new Dictionary<uint, StringInput>();
        public Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        public Dictionary<uint, UShortParameter> m_ParameterList = new Dictionary<uint, UShortParameter>();

        public SplusStructureBase NVRAM;
        public SendLogicQueryFunction SendLogicQuery;

        /// <summary>
        /// The host's side of the processor: told of every output change, with the new value as
        /// text (a number, or a serial output's characters).
        /// </summary>
        public event Action<object, string> OutputChanged;

        private readonly List<Wait> waits = new List<Wait>();
        private readonly object pendingLock = new object();
        private int pending;

        protected SplusObject(string instanceName, string referenceId, CrestronStringEncoding encoding)
        {
        }

        public abstract void LogosSplusInitialize();

        public abstract void LogosSimplSharpInitialize();

        public void Initialize(int id, string fileName, string instanceName, string referenceName, bool unused)
        {
            LogosSplusInitialize();
            LogosSimplSharpInitialize();
        }

        public virtual object FunctionMain(object obj)
        {
            return obj;
        }

        /// <summary>
        /// Returns once every pulse and wait that has been started has run or been cancelled.
        /// </summary>
        public void WaitForPending()
        {
            lock (pendingLock)
            {
                while (pending > 0)
                {
                    Monitor.Wait(pendingLock);
                }
            }
        }

        protected SplusExecutionContext SplusThreadStartCode(object eventInfo) { return new SplusExecutionContext(); }

        protected SplusExecutionContext SplusFunctionMainStartCode() { return new SplusExecutionContext(); }

        protected void ObjectCatchHandler(Exception e) { Console.Error.WriteLine(e); }

        protected void ObjectFinallyHandler(SignalEventArgs args = null)
        {
        }

        /// <summary>
        /// The code of the character at the 1-based position, or 0 past the end.
        /// </summary>
        protected int Byte(string text, int position)
        {
            return position >= 1 && position <= text.Length ? text[position - 1] : 0;
        }

        protected int Mod(int value, int divisor) { return value % divisor; }

        protected void MakeString(CrestronString target, string format, params object[] args)
        {
            target.UpdateValue(string.Format(format, args));
        }

        protected void MakeString(StringOutput target, string format, params object[] args)
        {
            target.UpdateValue(string.Format(format, args));
        }

        /// <summary>
        /// Calls callback with its Wait after time hundredths of a second, unless CancelAllWait
        /// comes first.
        /// </summary>
        protected void CreateWait(string name, int time, WaitFunction callback)
        {
            var wait = new Wait(waits);
            lock (waits)
            {
                waits.Add(wait);
            }
            After(time, () => callback(wait), wait.Cancel.Token);
        }

        protected void CancelAllWait()
        {
            lock (waits)
            {
                waits.ForEach(wait => wait.Cancel.Cancel());
                waits.Clear();
            }
        }

        /// <summary>
        /// Runs action on a thread of its own after time hundredths of a second, unless the token
        /// is cancelled first.
        /// </summary>
        internal void After(int time, Action action, CancellationToken token)
        {
            lock (pendingLock)
            {
                pending++;
            }
            new Thread(() =>
            {
                try
                {
                    if (!token.WaitHandle.WaitOne(time * 10))
                    {
                        action();
                    }
                }
                finally
                {
                    lock (pendingLock)
                    {
                        pending--;
                        Monitor.PulseAll(pendingLock);
                    }
                }
            }) { IsBackground = true }.Start();
        }

        internal void RaiseOutputChanged(object output, string value)
        {
            OutputChanged?.Invoke(output, value);
        }

        internal void RunHandlers(List<InputChangeHandlerWrapper> handlers)
        {
            foreach (var handler in handlers)
            {
                handler.Invoke(new SignalEventArgs());
            }
        }
    }
}
