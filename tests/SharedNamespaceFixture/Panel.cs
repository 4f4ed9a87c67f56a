/*
 * Adds Panel to the Other namespace; Show returns its page argument unchanged.
 */
namespace HeaderFixture.Other
{
    public class Panel
    {
        public ushort Page;

        public ushort Show(ushort page) { return page; }
    }
}
