/*
 * Sets up a module whose non-volatile storage is a structure with a counter, a 20-character ASCII
 * string and three totals; LogosSplusInitialize creates that structure, populates its attribute
 * list and then hands it to the inherited NVRAM member.
 */
using System;
using Crestron.Logos.SplusObjects;

namespace UserModule_NVRAM_FIXTURE
{
    public class UserModuleClass_NVRAM_FIXTURE : SplusObject
    {
        /// <summary>
        /// 2 bytes for COUNT, 20 for NAME and 3 times 4 for TOTALS: 34 in all.
        /// </summary>
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
            public ushort COUNT = 0;
            public CrestronString NAME;
            public uint[] TOTALS = new uint[3];

            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ )
            {
                // Built in the constructor because it needs the caller reference.
                NAME = new CrestronString( CrestronStringEncoding.eEncodingASCII, 20, __caller__ );
            }
        }

        /// <summary>
        /// Stays null until LogosSplusInitialize runs.
        /// </summary>
        SplusNVRAM _SplusNVRAM = null;

        public override void LogosSplusInitialize()
        {
            _SplusNVRAM = new SplusNVRAM( this );
            _SplusNVRAM.PopulateCustomAttributeList( true );
            // Assigned last, after the attribute list is populated.
            NVRAM = _SplusNVRAM;
        }

        public override void LogosSimplSharpInitialize()
        {
        }

        public UserModuleClass_NVRAM_FIXTURE ( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    }
}
