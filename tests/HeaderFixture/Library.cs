/*
 * Declares a delegate, an enum, event arguments and two classes whose members carry no logic:
 * Device's methods return fixed values, and only Raise acts, by firing Changed.
 */
using System;

namespace HeaderFixture
{
    public delegate ushort ValueHandler(ushort value, string text);

    public enum Mode
    {
        Off,
        Heat,
    }

    public class ChangeArgs : EventArgs
    {
    }

    public class Device
    {
        public ushort Level;

        public Other.Part[] Parts;

        /// <summary>
        /// Jagged array: each row is its own Sensor array and may differ in length or be null.
        /// </summary>
        public Sensor[][] Grid;

        public Other.Slot Main;

        public ValueHandler OnValue { get; set; }

        public string Name { get; set; }

        public event EventHandler<ChangeArgs> Changed;

        public ushort Add(short step, uint[] extra) { return 0; }

        public void Fill(ref int total) { total = 0; }

        public void Select(ushort Select) { }

        public void Attach(Other.Part part) { }

        public ushort[] Values() { return null; }

        public Device Copy() { return this; }

        /// <summary>
        /// The null-conditional call skips invocation when no handler is subscribed; the sender is
        /// this device.
        /// </summary>
        public void Raise() { Changed?.Invoke(this, new ChangeArgs()); }
    }

    public class Sensor
    {
        public Sensor(int id) { }

        public ushort Reading;
    }
}

namespace HeaderFixture.Other
{
    public class Part
    {
        public ushort Id;
    }

    public class Slot
    {
        public ushort Index;
    }
}
