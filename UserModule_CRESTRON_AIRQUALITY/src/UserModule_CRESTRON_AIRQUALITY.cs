/*
 * Polls an air-quality sensor over a serial link with a Modbus-RTU style read request and turns
 * its reply into eight analog outputs, plus scaled copies of each. A push on CHECK runs
 * AUTO_CHECK, which sets FLAG, fills request bytes 2 to 6 in DATA and calls TODEVICE; TODEVICE
 * builds the 6-byte frame in TEMP$, has CHKSUM compute its CRC into CRC_H and CRC_L, and sends
 * frame plus CRC on AIRQUALITY_TX$. Reply bytes collect in the RX buffer, and its change handler
 * decodes them only once 21 bytes are there and FLAG is 1, then clears FLAG. FunctionMain puts the
 * ID parameter into DATA[1] at startup, so that byte heads every request.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;

namespace UserModule_CRESTRON_AIRQUALITY
{
    /// <summary>
    /// Runs as one S+ module instance; every field below is per instance except the static critical
    /// section.
    /// </summary>
    public class UserModuleClass_CRESTRON_AIRQUALITY : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        /// <summary>
        /// Each push sends one read request to the sensor.
        /// </summary>
        Crestron.Logos.SplusObjects.DigitalInput CHECK;
        /// <summary>
        /// Collects reply bytes as they arrive; the change handler reads it from position 1 and
        /// empties it.
        /// </summary>
        Crestron.Logos.SplusObjects.BufferInput AIRQUALITY_RX__DOLLAR__;
        Crestron.Logos.SplusObjects.AnalogOutput TEMPERATURE;
        Crestron.Logos.SplusObjects.AnalogOutput HUMIDITY;
        Crestron.Logos.SplusObjects.AnalogOutput PM25;
        Crestron.Logos.SplusObjects.AnalogOutput CO2;
        Crestron.Logos.SplusObjects.AnalogOutput TVOC;
        Crestron.Logos.SplusObjects.AnalogOutput PM1;
        Crestron.Logos.SplusObjects.AnalogOutput PM10;
        Crestron.Logos.SplusObjects.AnalogOutput HCHO;
        Crestron.Logos.SplusObjects.AnalogOutput KNX_TEMPERATURE;
        Crestron.Logos.SplusObjects.AnalogOutput KNX_HUMIDITY;
        Crestron.Logos.SplusObjects.AnalogOutput KNX_PM25;
        Crestron.Logos.SplusObjects.AnalogOutput KNX_CO2;
        Crestron.Logos.SplusObjects.AnalogOutput KNX_TVOC;
        Crestron.Logos.SplusObjects.AnalogOutput KNX_PM1;
        Crestron.Logos.SplusObjects.AnalogOutput KNX_PM10;
        Crestron.Logos.SplusObjects.AnalogOutput KNX_HCHO;
        /// <summary>
        /// Carries the 8-byte request: six frame bytes followed by two CRC bytes.
        /// </summary>
        Crestron.Logos.SplusObjects.StringOutput AIRQUALITY_TX__DOLLAR__;
        
        /// <summary>
        /// Folds one byte into a running CRC and returns the new value; CHKSUM calls it once per
        /// byte and passes the previous result back in as WCRCIN. Each of the 8 passes shifts right
        /// by one and, when the bit shifted out was 1, XORs in 40961 (0xA001), the reflected CRC-16
        /// step used by Modbus RTU.
        /// </summary>
        private ushort CALCCRCMODBUS (  SplusExecutionContext __context__, ushort CDATAIN , ushort WCRCIN ) 
            { 
            ushort CY = 0;
            ushort LOOP = 0;
            
            
            __context__.SourceCodeLine = 136;
            // CDATAIN comes from Byte and so is at most 255; only the low 8 bits of the CRC change
            // here, e.g. 65535 XOR 1 gives 65534.
            WCRCIN = (ushort) (WCRCIN ^ CDATAIN);
            __context__.SourceCodeLine = 137;
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 0 ) ;
            ushort __FN_FOREND_VAL__1 = (ushort)( 7 ); 
            int __FN_FORSTEP_VAL__1 = (int)( 1 ) ; 
            // LOOP runs from 0 to 7, so exactly one pass per bit of the byte.
            for ( LOOP  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (LOOP  >= __FN_FORSTART_VAL__1) && (LOOP  <= __FN_FOREND_VAL__1) ) : ( (LOOP  <= __FN_FORSTART_VAL__1) && (LOOP  >= __FN_FOREND_VAL__1) ) ; LOOP  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 139;
                CY = (ushort) ( WCRCIN ) ; 
                __context__.SourceCodeLine = 140;
                WCRCIN = (ushort) ( (WCRCIN >> 1) ) ; 
                __context__.SourceCodeLine = 142;
                if ( Functions.TestForTrue ( Functions.BoolToInt ( (CY & 256) == 256 ))  ) 
                    {
                    __context__.SourceCodeLine = 144;
                    WCRCIN = (ushort) ( (WCRCIN | 128) ) ; 
                    }
                
                __context__.SourceCodeLine = 147;
                // CY still holds the value before the shift, so this tests the bit that was just
                // shifted out.
                if ( Functions.TestForTrue ( Functions.BoolToInt ( (CY & 1) == 1 ))  ) 
                    {
                    __context__.SourceCodeLine = 149;
                    WCRCIN = (ushort) ( (WCRCIN ^ 40961) ) ; 
                    }
                
                __context__.SourceCodeLine = 137;
                } 
            
            __context__.SourceCodeLine = 154;
            return (ushort)( WCRCIN) ; 
            
            }
            
        /// <summary>
        /// Computes the CRC of the whole of TEMP$, starting from 65535, and splits it into the two
        /// shared fields that TODEVICE appends. It reads TEMP$, so TEMP$ must be fully built before
        /// this runs.
        /// </summary>
        private void CHKSUM (  SplusExecutionContext __context__ ) 
            { 
            ushort H = 0;
            ushort L = 0;
            ushort WCRC = 0;
            ushort J = 0;
            
            
            __context__.SourceCodeLine = 161;
            WCRC = (ushort) ( 65535 ) ; 
            __context__.SourceCodeLine = 163;
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
            // If TEMP$ were empty the loop would not run, the CRC would stay 65535 and both bytes
            // would be 255.
            ushort __FN_FOREND_VAL__1 = (ushort)( Functions.Length( TEMP__DOLLAR__ ) ); 
            int __FN_FORSTEP_VAL__1 = (int)( 1 ) ; 
            for ( J  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (J  >= __FN_FORSTART_VAL__1) && (J  <= __FN_FOREND_VAL__1) ) : ( (J  <= __FN_FORSTART_VAL__1) && (J  >= __FN_FOREND_VAL__1) ) ; J  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 165;
                // Byte positions start at 1, which is why J starts at 1 and ends at the length.
                WCRC = (ushort) ( CALCCRCMODBUS( __context__ , (ushort)( Byte( TEMP__DOLLAR__, (int)( J ) )), (ushort)( WCRC )) ) ; 
                __context__.SourceCodeLine = 163;
                } 
            
            __context__.SourceCodeLine = 169;
            // H is the low byte and L the high byte, e.g. a CRC of 4660 (0x1234) gives H = 52 and
            // L = 18. CRC_H therefore holds the low byte and is sent first, the byte order Modbus
            // RTU uses.
            H = (ushort) ( Mod( WCRC , 256 ) ) ; 
            __context__.SourceCodeLine = 170;
            L = (ushort) ( (WCRC / 256) ) ; 
            __context__.SourceCodeLine = 172;
            CRC_H = (ushort) ( H ) ; 
            __context__.SourceCodeLine = 173;
            CRC_L = (ushort) ( L ) ; 
            
            }
            
        /// <summary>
        /// Builds and sends one request; the order of the three steps matters because CHKSUM reads
        /// TEMP$ and writes the CRC fields that the last step reads.
        /// </summary>
        void TODEVICE (  SplusExecutionContext __context__ ) 
            { 
            
            __context__.SourceCodeLine = 178;
            // DATA[1] holds the ID set in FunctionMain, and DATA[2] to DATA[6] are the values set
            // by AUTO_CHECK just before.
            MakeString ( TEMP__DOLLAR__ , "{0}{1}{2}{3}{4}{5}", Functions.Chr( (int) ( DATA[ 1 ] ) ) , Functions.Chr( (int) ( DATA[ 2 ] ) ) , Functions.Chr( (int) ( DATA[ 3 ] ) ) , Functions.Chr( (int) ( DATA[ 4 ] ) ) , Functions.Chr( (int) ( DATA[ 5 ] ) ) , Functions.Chr( (int) ( DATA[ 6 ] ) ) ) ; 
            __context__.SourceCodeLine = 180;
            CHKSUM (  __context__  ) ; 
            __context__.SourceCodeLine = 182;
            // The sent string is 8 bytes long: the 6 frame bytes, then the CRC low byte, then the
            // high byte.
            MakeString ( AIRQUALITY_TX__DOLLAR__ , "{0}{1}{2}", TEMP__DOLLAR__ , Functions.Chr( (int) ( CRC_H ) ) , Functions.Chr( (int) ( CRC_L ) ) ) ; 
            
            }
            
        /// <summary>
        /// Prepares and sends the read request; it is the only code shown that sets FLAG to 1.
        /// </summary>
        void AUTO_CHECK (  SplusExecutionContext __context__ ) 
            { 
            
            __context__.SourceCodeLine = 188;
            // FLAG is set before the request goes out, so the RX handler keeps the reply pieces
            // instead of discarding them. Anything that arrives during the delay is kept as well.
            FLAG = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 190;
            // Read as a Modbus request: function 3, start address 0 then 100, count 0 then 8.
            // Eight 16-bit values mean a reply of 3 header bytes, 16 data bytes and 2 CRC bytes,
            // which is the 21 the RX handler waits for.
            DATA[ 2 ]  = (ushort) ( 3 ) ; 
            __context__.SourceCodeLine = 191;
            DATA[ 3 ]  = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 192;
            DATA[ 4 ]  = (ushort) ( 100 ) ; 
            __context__.SourceCodeLine = 193;
            DATA[ 5 ]  = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 194;
            DATA[ 6 ]  = (ushort) ( 8 ) ; 
            __context__.SourceCodeLine = 196;
            // Waits 10 hundredths of a second (S+ Delay units) before the frame is built and sent.
            Functions.Delay (  (int)( 10 )) ; 
            __context__.SourceCodeLine = 197;
            TODEVICE (  __context__  ) ; 
            
            }
            
        
        /// <summary>
        /// Runs on each rising edge of CHECK. A repeated push resends the request and leaves FLAG
        /// at 1.
        /// </summary>
        object CHECK_OnPush_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 211;
                AUTO_CHECK (  __context__  ) ; 
                
            }
            catch(Exception __e__)
            {
                ObjectCatchHandler(__e__);
            }
            finally
            {
                ObjectFinallyHandler( __SignalEventArg__ );
            }
            return this;
            
        }
        
    
        /// <summary>
        /// Runs on every change of the RX buffer, so it can be called several times while one reply
        /// arrives in pieces. It decodes only a complete reply that was requested.
        /// </summary>
        object AIRQUALITY_RX__DOLLAR___OnChange_1 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                ushort S1 = 0;
                ushort S2 = 0;
                ushort S3 = 0;
                ushort S4 = 0;
                ushort S5 = 0;
                ushort S6 = 0;
                ushort S7 = 0;
                ushort S8 = 0;
                ushort S9 = 0;
                ushort S10 = 0;
                ushort S11 = 0;
                ushort S12 = 0;
                ushort S13 = 0;
                ushort S14 = 0;
                ushort S15 = 0;
                ushort S16 = 0;
                
                // A local working copy of up to 100 characters, so decoding does not depend on the
                // buffer after it is cleared.
                CrestronString TEMP__2;
                TEMP__2  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 100, this );
                
                
                __context__.SourceCodeLine = 227;
                // When this test fails, the handler returns early. While FLAG is 1, the pieces of
                // a reply stay in the buffer until all 21 bytes are there; else it is emptied.
                if ( Functions.TestForTrue ( Functions.BoolToInt( (Functions.TestForTrue ( Functions.BoolToInt( (Functions.Length( AIRQUALITY_RX__DOLLAR__ ) >= 21) ))  && Functions.TestForTrue ( Functions.BoolToInt( (FLAG == 1) ))) ))  ) 
                    { 
                    __context__.SourceCodeLine = 229;
                    // Keeps only bytes 1 to 20. The 21st byte and anything after it are dropped by
                    // the clear that follows. Bytes 1 to 3, the reply header, are copied but never
                    // decoded.
                    TEMP__2  .UpdateValue ( Functions.Mid( AIRQUALITY_RX__DOLLAR__ ,  (int) ( 1 ) ,  (int) ( 20 ) )  ) ; 
                    __context__.SourceCodeLine = 230;
                    // Clearing here makes the next reply start again at position 1 of the buffer.
                    Functions.ClearBuffer ( AIRQUALITY_RX__DOLLAR__ ) ; 
                    __context__.SourceCodeLine = 232;
                    // Data bytes 4 to 19 form eight pairs, each with the high byte first.
                    S1 = (ushort) ( Byte( TEMP__2, (int)( 4 ) ) ) ; 
                    __context__.SourceCodeLine = 233;
                    S2 = (ushort) ( Byte( TEMP__2, (int)( 5 ) ) ) ; 
                    __context__.SourceCodeLine = 235;
                    S3 = (ushort) ( Byte( TEMP__2, (int)( 6 ) ) ) ; 
                    __context__.SourceCodeLine = 236;
                    S4 = (ushort) ( Byte( TEMP__2, (int)( 7 ) ) ) ; 
                    __context__.SourceCodeLine = 238;
                    S5 = (ushort) ( Byte( TEMP__2, (int)( 8 ) ) ) ; 
                    __context__.SourceCodeLine = 239;
                    S6 = (ushort) ( Byte( TEMP__2, (int)( 9 ) ) ) ; 
                    __context__.SourceCodeLine = 241;
                    S7 = (ushort) ( Byte( TEMP__2, (int)( 10 ) ) ) ; 
                    __context__.SourceCodeLine = 242;
                    S8 = (ushort) ( Byte( TEMP__2, (int)( 11 ) ) ) ; 
                    __context__.SourceCodeLine = 244;
                    S9 = (ushort) ( Byte( TEMP__2, (int)( 12 ) ) ) ; 
                    __context__.SourceCodeLine = 245;
                    S10 = (ushort) ( Byte( TEMP__2, (int)( 13 ) ) ) ; 
                    __context__.SourceCodeLine = 247;
                    S11 = (ushort) ( Byte( TEMP__2, (int)( 14 ) ) ) ; 
                    __context__.SourceCodeLine = 248;
                    S12 = (ushort) ( Byte( TEMP__2, (int)( 15 ) ) ) ; 
                    __context__.SourceCodeLine = 250;
                    S13 = (ushort) ( Byte( TEMP__2, (int)( 16 ) ) ) ; 
                    __context__.SourceCodeLine = 251;
                    S14 = (ushort) ( Byte( TEMP__2, (int)( 17 ) ) ) ; 
                    __context__.SourceCodeLine = 253;
                    S15 = (ushort) ( Byte( TEMP__2, (int)( 18 ) ) ) ; 
                    __context__.SourceCodeLine = 254;
                    S16 = (ushort) ( Byte( TEMP__2, (int)( 19 ) ) ) ; 
                    __context__.SourceCodeLine = 257;
                    // Each value is high byte times 256 plus low byte, e.g. S1 = 1 and S2 = 44
                    // give 300. Since bytes are at most 255, the sum never exceeds 65535.
                    TEMPERATURE  .Value = (ushort) ( ((S1 << 8) + S2) ) ; 
                    __context__.SourceCodeLine = 258;
                    HUMIDITY  .Value = (ushort) ( ((S3 << 8) + S4) ) ; 
                    __context__.SourceCodeLine = 259;
                    PM25  .Value = (ushort) ( ((S5 << 8) + S6) ) ; 
                    __context__.SourceCodeLine = 260;
                    CO2  .Value = (ushort) ( ((S7 << 8) + S8) ) ; 
                    __context__.SourceCodeLine = 261;
                    TVOC  .Value = (ushort) ( ((S9 << 8) + S10) ) ; 
                    __context__.SourceCodeLine = 262;
                    PM1  .Value = (ushort) ( ((S11 << 8) + S12) ) ; 
                    __context__.SourceCodeLine = 263;
                    PM10  .Value = (ushort) ( ((S13 << 8) + S14) ) ; 
                    __context__.SourceCodeLine = 264;
                    HCHO  .Value = (ushort) ( ((S15 << 8) + S16) ) ; 
                    __context__.SourceCodeLine = 266;
                    // The scaled copies are 16 bits wide, so any product above 65535 is output as
                    // 65535. For example, a CO2 reading of 800 times 100 is 80000, which is output
                    // as 65535, while 250 times 10 gives 2500 unchanged.
                    KNX_TEMPERATURE  .Value = (ushort) ( Math.Min( TEMPERATURE  .Value * 10, 65535 ) ) ; 
                    __context__.SourceCodeLine = 267;
                    KNX_HUMIDITY  .Value = (ushort) ( Math.Min( HUMIDITY  .Value * 10, 65535 ) ) ; 
                    __context__.SourceCodeLine = 268;
                    KNX_PM25  .Value = (ushort) ( Math.Min( PM25  .Value * 100, 65535 ) ) ; 
                    __context__.SourceCodeLine = 269;
                    KNX_CO2  .Value = (ushort) ( Math.Min( CO2  .Value * 100, 65535 ) ) ; 
                    __context__.SourceCodeLine = 270;
                    KNX_TVOC  .Value = (ushort) ( Math.Min( TVOC  .Value * 100, 65535 ) ) ; 
                    __context__.SourceCodeLine = 271;
                    KNX_PM1  .Value = (ushort) ( Math.Min( PM1  .Value * 100, 65535 ) ) ; 
                    __context__.SourceCodeLine = 272;
                    KNX_PM10  .Value = (ushort) ( Math.Min( PM10  .Value * 100, 65535 ) ) ; 
                    __context__.SourceCodeLine = 273;
                    KNX_HCHO  .Value = (ushort) ( Math.Min( HCHO  .Value * 100, 65535 ) ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 278;
                    // FLAG is 1 but fewer than 21 bytes are present: the partial reply is kept.
                    // FLAG is not 1: the data was not requested and is dropped.
                    if ( Functions.TestForTrue ( Functions.BoolToInt( (FLAG != 1) ))  ) 
                        {
                        Functions.ClearBuffer ( AIRQUALITY_RX__DOLLAR__ ) ; 
                        }
                    
                    __context__.SourceCodeLine = 279;
                    return this; 
                    } 
                
                __context__.SourceCodeLine = 282;
                // Reached only after a reply is decoded. From now on, incoming data is cleared
                // until the next CHECK push sets FLAG again.
                FLAG = (ushort) ( 0 ) ; 
                
                
            }
            catch(Exception __e__)
            {
                ObjectCatchHandler(__e__);
            }
            finally
            {
                ObjectFinallyHandler( __SignalEventArg__ );
            }
            return this;
            
        }
        
    /// <summary>
    /// Runs once at startup. It copies the ID parameter into the first request byte, so DATA[1] is
    /// 0 until this runs.
    /// </summary>
    public override object FunctionMain (  object __obj__ ) 
        { 
        try
        {
            SplusExecutionContext __context__ = SplusFunctionMainStartCode();
            
            
            __context__.SourceCodeLine = 299;
            DATA [ 1] = (ushort) ( ID  .Value ) ; 
            
            
        }
        catch(Exception __e__)
        {
            ObjectCatchHandler(__e__);
        }
        finally
        {
            ObjectFinallyHandler();
            }
        return __obj__;
        }
        
    /// <summary>
    /// Allocates the module's storage and signals, registers each signal in its list under its
    /// index constant, and attaches the two event handlers after all signals exist.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        SocketInfo __socketinfo__ = new SocketInfo( 1, this );
        InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
        _SplusNVRAM = new SplusNVRAM( this );
        
        // Seven elements so that the 1-based indexes 1 to 6 can be used; element 0 is never read.
        DATA  = new ushort[ 7 ];
        // 30 characters is ample room for the 6-byte request frame.
        TEMP__DOLLAR__  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 30, this );
        
        CHECK = new DigitalInput( CHECK__DigitalInput__, this );
        m_DigitalInputList.Add( CHECK__DigitalInput__, CHECK );
        
        TEMPERATURE = new AnalogOutput( TEMPERATURE__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( TEMPERATURE__AnalogSerialOutput__, TEMPERATURE );
        
        HUMIDITY = new AnalogOutput( HUMIDITY__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( HUMIDITY__AnalogSerialOutput__, HUMIDITY );
        
        PM25 = new AnalogOutput( PM25__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( PM25__AnalogSerialOutput__, PM25 );
        
        CO2 = new AnalogOutput( CO2__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( CO2__AnalogSerialOutput__, CO2 );
        
        TVOC = new AnalogOutput( TVOC__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( TVOC__AnalogSerialOutput__, TVOC );
        
        PM1 = new AnalogOutput( PM1__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( PM1__AnalogSerialOutput__, PM1 );
        
        PM10 = new AnalogOutput( PM10__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( PM10__AnalogSerialOutput__, PM10 );
        
        HCHO = new AnalogOutput( HCHO__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( HCHO__AnalogSerialOutput__, HCHO );
        
        KNX_TEMPERATURE = new AnalogOutput( KNX_TEMPERATURE__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( KNX_TEMPERATURE__AnalogSerialOutput__, KNX_TEMPERATURE );
        
        KNX_HUMIDITY = new AnalogOutput( KNX_HUMIDITY__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( KNX_HUMIDITY__AnalogSerialOutput__, KNX_HUMIDITY );
        
        KNX_PM25 = new AnalogOutput( KNX_PM25__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( KNX_PM25__AnalogSerialOutput__, KNX_PM25 );
        
        KNX_CO2 = new AnalogOutput( KNX_CO2__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( KNX_CO2__AnalogSerialOutput__, KNX_CO2 );
        
        KNX_TVOC = new AnalogOutput( KNX_TVOC__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( KNX_TVOC__AnalogSerialOutput__, KNX_TVOC );
        
        KNX_PM1 = new AnalogOutput( KNX_PM1__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( KNX_PM1__AnalogSerialOutput__, KNX_PM1 );
        
        KNX_PM10 = new AnalogOutput( KNX_PM10__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( KNX_PM10__AnalogSerialOutput__, KNX_PM10 );
        
        KNX_HCHO = new AnalogOutput( KNX_HCHO__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( KNX_HCHO__AnalogSerialOutput__, KNX_HCHO );
        
        AIRQUALITY_TX__DOLLAR__ = new StringOutput( AIRQUALITY_TX__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( AIRQUALITY_TX__DOLLAR____AnalogSerialOutput__, AIRQUALITY_TX__DOLLAR__ );
        
        // The RX buffer holds up to 200 characters. The handler empties it once a reply is
        // decoded, and on any change while no CHECK is pending, so unwanted data does not carry
        // over into the next reply.
        AIRQUALITY_RX__DOLLAR__ = new BufferInput( AIRQUALITY_RX__DOLLAR____AnalogSerialInput__, 200, this );
        m_StringInputList.Add( AIRQUALITY_RX__DOLLAR____AnalogSerialInput__, AIRQUALITY_RX__DOLLAR__ );
        
        ID = new UShortParameter( ID__Parameter__, this );
        m_ParameterList.Add( ID__Parameter__, ID );
        
        
        // Handlers are added only after every signal they touch has been created above.
        CHECK.OnDigitalPush.Add( new InputChangeHandlerWrapper( CHECK_OnPush_0, false ) );
        AIRQUALITY_RX__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( AIRQUALITY_RX__DOLLAR___OnChange_1, false ) );
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    /// <summary>
    /// Declares no fields, so this module keeps nothing in NVRAM.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
        
    }
    
    SplusNVRAM _SplusNVRAM = null;
    
    /// <summary>
    /// Index constants under which each signal is registered. Inputs, outputs and parameters use
    /// separate lists, so CHECK and the RX buffer can both be 0, while outputs run 0 to 16 in
    /// declaration order.
    /// </summary>
    const uint CHECK__DigitalInput__ = 0;
    const uint AIRQUALITY_RX__DOLLAR____AnalogSerialInput__ = 0;
    const uint TEMPERATURE__AnalogSerialOutput__ = 0;
    const uint HUMIDITY__AnalogSerialOutput__ = 1;
    const uint PM25__AnalogSerialOutput__ = 2;
    const uint CO2__AnalogSerialOutput__ = 3;
    const uint TVOC__AnalogSerialOutput__ = 4;
    const uint PM1__AnalogSerialOutput__ = 5;
    const uint PM10__AnalogSerialOutput__ = 6;
    const uint HCHO__AnalogSerialOutput__ = 7;
    const uint KNX_TEMPERATURE__AnalogSerialOutput__ = 8;
    const uint KNX_HUMIDITY__AnalogSerialOutput__ = 9;
    const uint KNX_PM25__AnalogSerialOutput__ = 10;
    const uint KNX_CO2__AnalogSerialOutput__ = 11;
    const uint KNX_TVOC__AnalogSerialOutput__ = 12;
    const uint KNX_PM1__AnalogSerialOutput__ = 13;
    const uint KNX_PM10__AnalogSerialOutput__ = 14;
    const uint KNX_HCHO__AnalogSerialOutput__ = 15;
    const uint AIRQUALITY_TX__DOLLAR____AnalogSerialOutput__ = 16;
    /// <summary>
    /// The ID parameter's index in the parameter list.
    /// </summary>
    const uint ID__Parameter__ = 10;
    
    UShortParameter ID;
    /// <summary>
    /// Passes the instance name, reference and string encoding straight to the SplusObject base.
    /// </summary>
    public UserModuleClass_CRESTRON_AIRQUALITY ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    /// <summary>
    /// CHKSUM writes CRC_H and CRC_L and TODEVICE reads them. Despite its name, CRC_H holds the
    /// CRC's low byte.
    /// </summary>
    ushort CRC_H = 0;
    ushort CRC_L = 0;
    /// <summary>
    /// Is 1 from a CHECK push until a reply is decoded, and 0 otherwise; the RX handler uses it to
    /// decide whether to keep or drop incoming data.
    /// </summary>
    ushort FLAG = 0;
    
    /// <summary>
    /// The request frame bytes at indexes 1 to 6: the ID followed by the five request values.
    /// </summary>
    ushort [] DATA;
    /// <summary>
    /// The request frame without its CRC. It is rebuilt by each TODEVICE call and read by CHKSUM.
    /// </summary>
    CrestronString TEMP__DOLLAR__;
    
    /// <summary>
    /// Returns 1 for null and 0 otherwise, as an integer result.
    /// </summary>
    public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
    
    /// <summary>
    /// Exposes the platform event's boolean results as 1 or 0 integers.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() {}
        public void Close() { base.Close(); }
        public int Reset() { return base.Reset() ? 1 : 0; }
        public int Set() { return base.Set() ? 1 : 0; }
        public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
    /// <summary>
    /// Does the same for the platform mutex: the wait result is returned as 1 or 0.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() {}
        public void Close() { base.Close(); }
        public void ReleaseMutex() { base.ReleaseMutex(); }
        public int  WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }
}
}
