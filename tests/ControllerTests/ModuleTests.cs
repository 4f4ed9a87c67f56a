using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using UserModule_AC_AUTOMATION;
using UserModule_CRESTRON_AIRQUALITY;
using UserModule_DRAVINIA;

namespace ControllerTests
{
    /// <summary>
    /// Drives each module through the example host, as a processor would, and records every
    /// output change as "NAME value".
    /// </summary>
    public class ModuleTests
    {
        private readonly List<string> outputs = new List<string>();

        private ModuleHost.ModuleHost Start(Type moduleType, params string[] parameters)
        {
            // The host may report outputs from other threads, so adds and reads share one lock.
            return new ModuleHost.ModuleHost(moduleType, (name, value) => { lock (outputs) outputs.Add(name + " " + value); }, parameters);
        }

        private List<string> Outputs()
        {
            lock (outputs)
            {
                // A copy, so outputs arriving later never change a list that is being asserted on.
                return outputs.ToList();
            }
        }

        private static string Frame(string hex)
        {
            return string.Concat(hex.Split(' ').Select(b => (char)Convert.ToByte(b, 16)));
        }

        /// <summary>
        /// ROOM_TEMP 200 and 240 fall either side of the band around SET_TEMP 22, while 220 falls
        /// inside it; cold mode swaps which side turns the unit on.
        /// </summary>
        [Theory]
        [InlineData("MODE_HEAT", "200", "240")]
        [InlineData("MODE_COLD", "240", "200")]
        public void AcAutomation_PulsesPowerOnAndOffOutsideTheBand(string mode, string onTemp, string offTemp)
        {
            var host = Start(typeof(UserModuleClass_AC_AUTOMATION));
            host.Set("ENABLE", "1");
            host.Set(mode, "1");
            host.Set("SET_TEMP", "22");
            host.Set("ROOM_TEMP", onTemp);
            // Finish lets the pulse end, so its fall is recorded as well as its rise.
            host.Finish();
            Assert.Equal(new[] { "POWER_ON 1", "POWER_ON 0" }, Outputs());

            // The unit reports power on, as it would after the on pulse.
            host.Set("POWER_FB", "1");
            host.Set("ROOM_TEMP", offTemp);
            host.Finish();
            Assert.Equal(new[] { "POWER_ON 1", "POWER_ON 0", "POWER_OFF 1", "POWER_OFF 0" }, Outputs());
        }

        [Fact]
        public void AcAutomation_SendsNothingInsideTheBandOrWhenDisabled()
        {
            var host = Start(typeof(UserModuleClass_AC_AUTOMATION));
            host.Set("ENABLE", "1");
            host.Set("MODE_HEAT", "1");
            host.Set("SET_TEMP", "22");
            host.Set("ROOM_TEMP", "220");
            // Disabling at 220, inside the band, means the later 200 must not pulse power on.
            host.Set("ENABLE", "0");
            host.Set("ROOM_TEMP", "200");
            host.Finish();
            Assert.Empty(Outputs());
        }

        /// <summary>
        /// A Modbus RTU reply from ID 1 to function 3: byte count 0x10, eight registers (0x00FA is
        /// 250, 0x0320 is 800), then the CRC.
        /// </summary>
        private static readonly string AirQualityReply = Frame("01 03 10 00 FA 01 F4 00 0C 03 20 00 05 00 08 00 0F 00 02 83 33");

        // KNX_CO2 is 800 times 100, above 16 bits, so it stays at the largest value it can carry.
        private static readonly string[] AirQualityReadings =
        {
            "TEMPERATURE 250", "HUMIDITY 500", "PM25 12", "CO2 800", "TVOC 5", "PM1 8", "PM10 15", "HCHO 2",
            "KNX_TEMPERATURE 2500", "KNX_HUMIDITY 5000", "KNX_PM25 1200", "KNX_CO2 65535", "KNX_TVOC 500",
            "KNX_PM1 800", "KNX_PM10 1500", "KNX_HCHO 200",
        };

        [Fact]
        public void AirQuality_CheckSendsTheReadRequestAndTheReplySetsTheReadings()
        {
            var host = Start(typeof(UserModuleClass_CRESTRON_AIRQUALITY), "ID=1");
            host.Set("CHECK", "1");
            // Reads eight registers from 0x0064 at ID 1; the last two bytes are the CRC, low byte
            // first.
            Assert.Equal(new[] { "AIRQUALITY_TX$ " + Frame("01 03 00 64 00 08 05 D3") }, Outputs());

            host.Set("AIRQUALITY_RX$", AirQualityReply);
            // Skip(1) drops the request that CHECK sent.
            Assert.Equal(AirQualityReadings, Outputs().Skip(1));
        }

        [Fact]
        public void AirQuality_IgnoresAReplyWithoutCheckAndJoinsAReplyThatArrivesInPieces()
        {
            var host = Start(typeof(UserModuleClass_CRESTRON_AIRQUALITY), "ID=1");
            host.Set("AIRQUALITY_RX$", AirQualityReply);
            Assert.Empty(Outputs());

            host.Set("CHECK", "1");
            // The 21-byte reply arrives in three pieces of seven, and only the request is out
            // until the last piece lands.
            host.Set("AIRQUALITY_RX$", AirQualityReply.Substring(0, 7));
            host.Set("AIRQUALITY_RX$", AirQualityReply.Substring(7, 7));
            Assert.Single(Outputs());
            host.Set("AIRQUALITY_RX$", AirQualityReply.Substring(14));
            Assert.Equal(AirQualityReadings, Outputs().Skip(1));
        }

        [Fact]
        public void Dravinia_AirOnSendsTheWriteAndThenTheTemperatureRead()
        {
            var host = Start(typeof(UserModuleClass_DRAVINIA), "ADR=1");
            // The power write to register 1 is followed by a read of register 0x0D.
            host.Set("AIR_ON", "1");
            Assert.Equal(new[]
            {
                "AIR_ON_FB 1",
                "AIR_TX$ " + Frame("01 06 00 01 00 01 19 CA"),
                "AIR_TX$ " + Frame("01 03 00 0D 00 01 15 C9"),
            }, Outputs());
        }

        /// <summary>
        /// Each frame is a function 6 write at ADR 1; the UP inputs write 0x15, which is 21, the
        /// same set temperature they report.
        /// </summary>
        [Theory]
        [InlineData("AIR_UP", "01 06 00 04 00 15 09 C4", "AIR_SET_TEMP 21")]
        [InlineData("AIR_COLD", "01 06 00 02 00 00 28 0A", "AIR_COLD_FB 1")]
        [InlineData("AIR_FANH", "01 06 00 03 00 03 39 CB", "AIR_FANH_FB 1")]
        [InlineData("HEATING_ON", "01 06 00 06 00 01 A8 0B", "HEATING_ON_FB 1")]
        [InlineData("HEATING_UP", "01 06 00 07 00 15 F9 C4", "HEATING_SET_TEMP 21")]
        [InlineData("FRESH_ON", "01 06 00 09 00 01 98 08", "FRESH_ON_FB 1")]
        [InlineData("FRESH_H", "01 06 00 0B 00 03 B8 09", "FRESH_H_FB 1")]
        public void Dravinia_FirstCommandAfterStartCarriesTheAddressAndItsCrc(string input, string frame, string feedback)
        {
            var host = Start(typeof(UserModuleClass_DRAVINIA), "ADR=1");
            host.Set(input, "1");
            // The feedback comes out before the frame.
            Assert.Equal(new[] { feedback, "AIR_TX$ " + Frame(frame) }, Outputs());
        }

        [Fact]
        public void Dravinia_WriteReplyFromItsAddressUpdatesTheFeedbacks()
        {
            var host = Start(typeof(UserModuleClass_DRAVINIA), "ADR=1");
            host.Set("AIR_RX$", Frame("01 06 00 02 00 00 28 0A"));
            host.Finish();
            // A write reply to register 2 sets cold with 0 and hot with 1, and hot clears cold.
            host.Set("AIR_RX$", Frame("01 06 00 02 00 01 E9 CA"));
            host.Finish();
            Assert.Equal(new[] { "AIR_COLD_FB 1", "AIR_COLD_FB 0", "AIR_HOT_FB 1" }, Outputs());

            // A reply from address 2 is ignored while ADR is 1.
            host.Set("AIR_RX$", Frame("02 06 00 02 00 00 28 39"));
            host.Finish();
            Assert.Equal(3, Outputs().Count);
        }

        [Fact]
        public void Dravinia_Function16And0RepliesUpdateHeatingFreshAirAndAirStatus()
        {
            var host = Start(typeof(UserModuleClass_DRAVINIA), "ADR=1");
            // Function 16 from register 6: 1 turns heating on and 0x19 is setpoint 25.
            host.Set("AIR_RX$", Frame("01 10 00 06 00 02 04 00 01 00 19 00 00"));
            host.Finish();
            Assert.Equal(new[] { "HEATING_ON_FB 1", "HEATING_SET_TEMP 25" }, Outputs());

            // From register 9: 1 is fresh air on, 0x012C is 300 and 2 is medium speed; Skip(2)
            // passes the heating outputs.
            host.Set("AIR_RX$", Frame("01 10 00 09 00 03 06 00 01 01 2C 00 02"));
            host.Finish();
            Assert.Equal(new[] { "FRESH_ON_FB 1", "FRESH_M_FB 1", "FRESH_NOW 300" }, Outputs().Skip(2));

            // The words 1, 1, 3 and 0x1A give air on, hot mode, fan high and setpoint 26.
            host.Set("AIR_RX$", Frame("01 00 04 08 00 01 00 01 00 03 00 1A 00"));
            host.Finish();
            Assert.Equal(new[] { "AIR_ON_FB 1", "AIR_HOT_FB 1", "AIR_FANH_FB 1", "AIR_SET_TEMP 26" }, Outputs().Skip(5));
        }
    }
}
