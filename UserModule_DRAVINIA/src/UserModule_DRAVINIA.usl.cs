/*
 * Drives a climate device over a serial line with Modbus-style frames and turns the device's
 * replies back into feedback signals. Each group of push inputs has one handler. It works out
 * which input is high, picks a code, sets its own feedback outputs straight away, fills the shared
 * DATA slots with the address, function, register and value bytes, runs CRC16 over them, and sends
 * each frame as eight characters on AIR_TX$. Every chunk that arrives on AIR_RX$ restarts a short
 * wait. When the wait fires, the callback copies the input into BUFFER, slices it into
 * one-character fields, and updates the feedback and setpoint outputs for replies that carry this
 * module's ADR. DATA, CHECK and the two setpoints are module state shared by all handlers.
 * LogosSplusInitialize must run before any input event can reach a handler, and FunctionMain must
 * run before the first command, because several handlers rely on the DATA[1] and setpoint values
 * it stores.
 */
using System;
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;
using C = Crestron.SimplSharp;                          // For Basic SIMPL# Classes
namespace UserModule_DRAVINIA
{
    /// <summary>
    /// Holds every signal, the shared frame slots and the parsing strings for one module instance.
    /// Apart from g_criticalSection, every field is an instance field, so two instances in one
    /// program keep separate DATA, setpoints and buffers. Each instance acts only on replies
    /// addressed to its own ADR.
    /// </summary>
    public class UserModuleClass_DRAVINIA : SplusObject
    {
        static C.CCriticalSection g_criticalSection = new C.CCriticalSection();


        /// <summary>
        /// Declares no members, so the structure handed to NVRAM at the end of LogosSplusInitialize
        /// carries no module values. The two setpoints are seeded again by FunctionMain instead of
        /// being kept in it.
        /// </summary>
        [SplusStructAttribute(-1, true, false)]
            public class SplusNVRAM : SplusStructureBase
        {
        
            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
            
        }
        
        /// <summary>
        /// Created, given its attribute list and assigned to NVRAM in LogosSplusInitialize. No
        /// handler reads or writes it.
        /// </summary>
        private SplusNVRAM _SplusNVRAM;
        
        /// <summary>
        /// Slot numbers for the digital inputs, from 0 to 21. Each number is used both as the
        /// constructor argument and as the key passed to m_DigitalInputList.Add. Reordering or
        /// renumbering these constants changes which wired signal reaches which handler.
        /// </summary>
        private const uint AIR_NOW_IN_TEMP__DigitalInput__ = 0;
        private const uint AIR_ON__DigitalInput__ = 1;
        private const uint AIR_OFF__DigitalInput__ = 2;
        private const uint AIR_UP__DigitalInput__ = 3;
        private const uint AIR_DOWN__DigitalInput__ = 4;
        private const uint AIR_FANH__DigitalInput__ = 5;
        private const uint AIR_FANM__DigitalInput__ = 6;
        private const uint AIR_FANL__DigitalInput__ = 7;
        private const uint AIR_FANO__DigitalInput__ = 8;
        private const uint AIR_COLD__DigitalInput__ = 9;
        private const uint AIR_HOT__DigitalInput__ = 10;
        private const uint AIR_FAN__DigitalInput__ = 11;
        private const uint AIR_DEHUMIDIFIER__DigitalInput__ = 12;
        private const uint HEATING_ON__DigitalInput__ = 13;
        private const uint HEATING_OFF__DigitalInput__ = 14;
        private const uint HEATING_UP__DigitalInput__ = 15;
        private const uint HEATING_DOWN__DigitalInput__ = 16;
        private const uint FRESH_ON__DigitalInput__ = 17;
        private const uint FRESH_OFF__DigitalInput__ = 18;
        private const uint FRESH_H__DigitalInput__ = 19;
        private const uint FRESH_M__DigitalInput__ = 20;
        private const uint FRESH_L__DigitalInput__ = 21;
        /// <summary>
        /// The single serial input is slot 0 of the string input list. Numbering is separate for
        /// each signal kind, so this does not clash with digital input 0.
        /// </summary>
        private const uint AIR_RX__DOLLAR____AnalogSerialInput__ = 0;
        /// <summary>
        /// Digital output slots 0 to 16, keyed into m_DigitalOutputList. Handlers and the reply
        /// parser only write these outputs, and no code here reads their values back.
        /// </summary>
        private const uint AIR_ON_FB__DigitalOutput__ = 0;
        private const uint AIR_OFF_FB__DigitalOutput__ = 1;
        private const uint AIR_FANH_FB__DigitalOutput__ = 2;
        private const uint AIR_FANM_FB__DigitalOutput__ = 3;
        private const uint AIR_FANL_FB__DigitalOutput__ = 4;
        private const uint AIR_FANO_FB__DigitalOutput__ = 5;
        private const uint AIR_COLD_FB__DigitalOutput__ = 6;
        private const uint AIR_HOT_FB__DigitalOutput__ = 7;
        private const uint AIR_FAN_FB__DigitalOutput__ = 8;
        private const uint AIR_DEHUMIDIFIER_FB__DigitalOutput__ = 9;
        private const uint HEATING_ON_FB__DigitalOutput__ = 10;
        private const uint HEATING_OFF_FB__DigitalOutput__ = 11;
        private const uint FRESH_ON_FB__DigitalOutput__ = 12;
        private const uint FRESH_OFF_FB__DigitalOutput__ = 13;
        private const uint FRESH_H_FB__DigitalOutput__ = 14;
        private const uint FRESH_M_FB__DigitalOutput__ = 15;
        private const uint FRESH_L_FB__DigitalOutput__ = 16;
        /// <summary>
        /// The analog outputs take slots 0 to 4 and the serial transmit output takes 5. The
        /// numbering runs on across the two output kinds, even though they are added to different
        /// lists.
        /// </summary>
        private const uint AIR_SET_TEMP__AnalogSerialOutput__ = 0;
        private const uint HEATING_SET_TEMP__AnalogSerialOutput__ = 1;
        private const uint AIR_NOW_TEMP__AnalogSerialOutput__ = 2;
        private const uint HUMIDITY_NOW__AnalogSerialOutput__ = 3;
        private const uint FRESH_NOW__AnalogSerialOutput__ = 4;
        private const uint AIR_TX__DOLLAR____AnalogSerialOutput__ = 5;
        /// <summary>
        /// Key under which the ADR parameter is created and added to m_ParameterList.
        /// </summary>
        private const uint ADR__Parameter__ = 10;
        
        /// <summary>
        /// Push inputs. Several of them share one handler, so each handler tests Value against 1 to
        /// work out which button of its group fired, and its branch order decides the outcome when
        /// more than one is high.
        /// </summary>
        DigitalInput AIR_NOW_IN_TEMP;
        DigitalInput AIR_ON;
        DigitalInput AIR_OFF;
        DigitalInput AIR_UP;
        DigitalInput AIR_DOWN;
        DigitalInput AIR_FANH;
        DigitalInput AIR_FANM;
        DigitalInput AIR_FANL;
        DigitalInput AIR_FANO;
        DigitalInput AIR_COLD;
        DigitalInput AIR_HOT;
        DigitalInput AIR_FAN;
        DigitalInput AIR_DEHUMIDIFIER;
        DigitalInput HEATING_ON;
        DigitalInput HEATING_OFF;
        DigitalInput HEATING_UP;
        DigitalInput HEATING_DOWN;
        DigitalInput FRESH_ON;
        DigitalInput FRESH_OFF;
        DigitalInput FRESH_H;
        DigitalInput FRESH_M;
        DigitalInput FRESH_L;
        /// <summary>
        /// Raw characters from the device. The wait callback copies its content into BUFFER, and
        /// the change handler clears it after a pause.
        /// </summary>
        StringInput AIR_RX__DOLLAR__;
        /// <summary>
        /// The feedback outputs form groups that act as one-of-many selectors. Every branch that
        /// sets one member of a group to 1 also sets the other members of that group to 0, both in
        /// the push handlers and in the reply parser.
        /// </summary>
        DigitalOutput AIR_ON_FB;
        DigitalOutput AIR_OFF_FB;
        DigitalOutput AIR_FANH_FB;
        DigitalOutput AIR_FANM_FB;
        DigitalOutput AIR_FANL_FB;
        DigitalOutput AIR_FANO_FB;
        DigitalOutput AIR_COLD_FB;
        DigitalOutput AIR_HOT_FB;
        DigitalOutput AIR_FAN_FB;
        DigitalOutput AIR_DEHUMIDIFIER_FB;
        DigitalOutput HEATING_ON_FB;
        DigitalOutput HEATING_OFF_FB;
        DigitalOutput FRESH_ON_FB;
        DigitalOutput FRESH_OFF_FB;
        DigitalOutput FRESH_H_FB;
        DigitalOutput FRESH_M_FB;
        DigitalOutput FRESH_L_FB;
        /// <summary>
        /// AIR_SET_TEMP and HEATING_SET_TEMP mirror SET_TEMP and SET_TEMPH and are set both locally
        /// and from replies. AIR_NOW_TEMP, HUMIDITY_NOW and FRESH_NOW are written only from reply
        /// bytes.
        /// </summary>
        AnalogOutput AIR_SET_TEMP;
        AnalogOutput HEATING_SET_TEMP;
        AnalogOutput AIR_NOW_TEMP;
        AnalogOutput HUMIDITY_NOW;
        AnalogOutput FRESH_NOW;
        /// <summary>
        /// Every command frame goes out here as one string: six payload characters, then the CRC
        /// low byte, then the CRC high byte.
        /// </summary>
        StringOutput AIR_TX__DOLLAR__;
        /// <summary>
        /// The device address. It is the first byte of every frame, and the receive path compares
        /// it with the first reply byte. Byte() yields 0..255, so a value above 255 can never match
        /// a reply.
        /// </summary>
        UShortParameter ADR;
        ushort I = 0;
        ushort J = 0;
        ushort INDEX = 0;
        ushort ADR_NUM = 0;
        /// <summary>
        /// The air setpoint kept between presses. The step handler holds it in 5..35, but replies
        /// for register 4 and the status layout store a raw byte, so it can sit anywhere in 0..255
        /// until the next step clamps it.
        /// </summary>
        ushort SET_TEMP = 0;
        /// <summary>
        /// The heating setpoint, with the same range rules as SET_TEMP. It is filled from register
        /// 7 replies and from byte 11 of the function 16 heating layout.
        /// </summary>
        ushort SET_TEMPH = 0;
        /// <summary>
        /// Used only while decoding the air quality value, where it holds byte 10 shifted into the
        /// high eight bits before byte 11 is added.
        /// </summary>
        ushort F1 = 0;
        /// <summary>
        /// The CRC16 result for the frame being built. It is overwritten for every frame, including
        /// between the write frame and the read frame of the on/off handler.
        /// </summary>
        ushort CHECK = 0;
        ushort HI_POINT = 0;
        ushort LOW_POINT = 0;
        /// <summary>
        /// Frame slots shared by every send handler. Index 1 is the address, 2 the function, 3 and
        /// 4 the register, and 5 and 6 the value. Handlers that set only some slots rely on the
        /// rest keeping what FunctionMain or an earlier command left there, so changing which slots
        /// a handler writes can change the bytes of other commands.
        /// </summary>
        ushort[] DATA;
        ushort TEMP = 0;
         
         
        /// <summary>
        /// Each holds one character of the split CRC. Both are rebuilt before every send, so a
        /// frame never goes out with the checksum of the previous frame.
        /// </summary>
        CrestronString CHECK_SUM_HI;
        CrestronString CHECK_SUM_LOW;
        CrestronString TEMP__DOLLAR__;
        CrestronString STATUS__DOLLAR__;
        /// <summary>
        /// A copy of the receive input taken when the wait fires. The fields are sliced from this
        /// copy, so the later clear of AIR_RX$ does not disturb parsing.
        /// </summary>
        CrestronString BUFFER;
        /// <summary>
        /// One-character slices of BUFFER, each read as a number 0..255 through Byte(x, 1). DATA_F
        /// holds byte 7 and DATA_T holds byte 8.
        /// </summary>
        CrestronString ADDRID__DOLLAR__;
        CrestronString FUNCODE__DOLLAR__;
        CrestronString ADDR_H__DOLLAR__;
        CrestronString ADDR_L__DOLLAR__;
        CrestronString DATA_H__DOLLAR__;
        CrestronString DATA_L__DOLLAR__;
        CrestronString DATA_T__DOLLAR__;
        CrestronString DATA_F__DOLLAR__;
        CrestronString DATA_9__DOLLAR__;
        CrestronString DATA_10__DOLLAR__;
        CrestronString DATA_11__DOLLAR__;
        CrestronString DATA_12__DOLLAR__;
        CrestronString DATA_13__DOLLAR__;
        
        /// <summary>
        /// Delegate for the module's single named wait. It is built once in LogosSplusInitialize
        /// and passed to CreateWait each time a chunk arrives.
        /// </summary>
        private WaitFunction __SPLS_TMPVAR__WAITLABEL_0___Callback;
        
        
        /// <summary>
        /// Computes the CRC-16 used by Modbus RTU over DATA[1]..DATA[DATA_LEN]. It starts from
        /// 0xFFFF and uses the reflected polynomial 0xA001 (40961), shifting right one bit at a
        /// time. DATA is read 1-based and slot 0 is never touched. Because DATA has 7 slots,
        /// DATA_LEN can be at most 6. Each slot is treated as one byte, so a value above 255 would
        /// feed extra bits into the sum that Chr would not transmit.
        /// </summary>
        private ushort CRC16 (  SplusExecutionContext __context__, ushort DATA_LEN ) 
            { 
            // These locals hide the class fields of the same names, so running the CRC leaves the
            // class-level fields untouched.
            ushort I = 0;
            ushort J = 0;
            
            // WC is the 16-bit CRC register. Because it is a ushort, the casts keep every shift
            // and XOR within 16 bits.
            ushort WC = 0;
            
            
            __context__.SourceCodeLine = 143;
            // The Modbus CRC must start from all ones. With a zero start, leading zero bytes would
            // not change the result.
            WC = (ushort) ( 65535 ) ; 
            __context__.SourceCodeLine = 145;
            // The bounds are copied before the loop, so DATA_LEN is read once. The step is the
            // constant 1, so only the ascending half of the loop condition ever applies.
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
            ushort __FN_FOREND_VAL__1 = (ushort)DATA_LEN; 
            int __FN_FORSTEP_VAL__1 = (int)1; 
            // This is a 1-based loop with inclusive bounds. If DATA_LEN is 0 the loop body never
            // runs and 0xFFFF is returned.
            for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1)
                { 
                __context__.SourceCodeLine = 148;
                // Folds the next byte into the low 8 bits of the register before its 8 shift
                // steps.
                WC = (ushort) ( (WC ^ ((ushort)( DATA[ I ] ) )) ) ; 
                __context__.SourceCodeLine = 150;
                ushort __FN_FORSTART_VAL__2 = (ushort) ( 1 ) ;
                ushort __FN_FOREND_VAL__2 = (ushort)( 8 ) ; 
                int __FN_FORSTEP_VAL__2 = (int)1; 
                // Runs once for each bit of the byte just folded in, least significant bit first.
                for ( J  = __FN_FORSTART_VAL__2; (__FN_FORSTEP_VAL__2 > 0)  ? ( (J  >= __FN_FORSTART_VAL__2) && (J  <= __FN_FOREND_VAL__2) ) : ( (J  <= __FN_FORSTART_VAL__2) && (J  >= __FN_FOREND_VAL__2) ) ; J  += (ushort)__FN_FORSTEP_VAL__2)
                    { 
                    __context__.SourceCodeLine = 152;
                    // The polynomial is XORed in only when the bit shifted out is 1. This is the
                    // bitwise form of the table-driven Modbus CRC.
                    if ( Functions.TestForTrue  ( ( WC & 1)  ) ) 
                        {
                        __context__.SourceCodeLine = 154;
                        // Worked trace for the single byte 0x01: after the fold WC is 0xFFFE, and
                        // the eight steps give 7FFF, 9FFE, 4FFF, 87FE, 43FF, 81FE, 40FF and
                        // finally 807E.
                        WC = (ushort) ( (WC >> 1) ) ; 
                        __context__.SourceCodeLine = 155;
                        // 40961 is 0xA001. It is applied after the shift, so the bit that was
                        // tested has already left the register when the polynomial goes in.
                        WC = (ushort) ( (WC ^ 40961) ) ; 
                        }
                    
                    else 
                        {
                        __context__.SourceCodeLine = 159;
                        WC = (ushort) ( (WC >> 1) ) ; 
                        }
                    
                    __context__.SourceCodeLine = 150;
                    }
                
                __context__.SourceCodeLine = 145;
                } 
            
            __context__.SourceCodeLine = 165;
            // Callers split this value with >> 8 and & 255. For the one-byte input 0x01 traced
            // above, 0x807E would be sent as 7E and then 80.
            return (ushort)( WC) ; 
            
            }
            
        /// <summary>
        /// Handles both AIR_ON and AIR_OFF, because both pushes are wired to this handler. It
        /// writes the on/off value to register 1 with function 6, then, after a pause, asks for one
        /// register starting at 13 with function 3. The device's reply then flows through the
        /// receive parser.
        /// </summary>
        object AIR_ON_OnPush_0 ( Object __EventInfo__ )
        
            { 
            // Each push handler opens the same way. It casts the event info, opens a thread
            // context, and runs the body inside try, so ObjectCatchHandler receives any exception
            // and ObjectFinallyHandler runs whether or not the body throws.
            SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
            SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
            try
            {
                
                __context__.SourceCodeLine = 173;
                // AIR_ON is checked first, so if both inputs are high at once the unit is switched
                // on. If neither is high, DATA[6] keeps whatever the last command left there.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( AIR_ON  .Value == 1 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 173;
                    // The feedback outputs are set as soon as the button is pressed, without
                    // waiting for the device to confirm. A later reply can overwrite them.
                    DATA [ 6]  = (ushort) ( 1) ; 
                    __context__.SourceCodeLine = 173;
                    // The two feedback outputs are always set as a pair, so AIR_ON_FB and
                    // AIR_OFF_FB are never both 1 after this handler runs.
                    AIR_ON_FB  .Value = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 173;
                    AIR_OFF_FB  .Value = (ushort) ( 0 ) ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 174;
                    // OFF is tested only when ON is not high, which is why ON wins when both
                    // inputs are high together.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( AIR_OFF  .Value == 1 ))  ) ) 
                        {
                        __context__.SourceCodeLine = 174;
                        DATA [ 6]  = (ushort) ( 0) ; 
                        __context__.SourceCodeLine = 174;
                        AIR_ON_FB  .Value = (ushort) ( 0 ) ; 
                        __context__.SourceCodeLine = 174;
                        AIR_OFF_FB  .Value = (ushort) ( 1 ) ; 
                        }
                    
                    }
                
                // Builds a 6-byte write-single-register frame: address, function 6, register high
                // byte, register low byte, value high byte, value low byte. Here the register is 1
                // and the value high byte is 0.
                __context__.SourceCodeLine = 176;
                // ADR is read again here instead of relying on DATA[1], so a changed parameter
                // takes effect on this frame.
                DATA [ 1]  = (ushort) ( ADR  .Value) ; 
                __context__.SourceCodeLine = 176;
                // Function 6 with register 0x0001: DATA[3] and DATA[4] together form the 16-bit
                // register number, high byte first.
                DATA [ 2]  = (ushort) ( 6) ; 
                __context__.SourceCodeLine = 176;
                DATA [ 3]  = (ushort) ( 0) ; 
                __context__.SourceCodeLine = 176;
                DATA [ 4]  = (ushort) ( 1) ; 
                __context__.SourceCodeLine = 176;
                DATA [ 5]  = (ushort) ( 0) ; 
                __context__.SourceCodeLine = 180;
                // Computes the CRC over the six header and value bytes only. The two checksum
                // bytes are appended afterwards.
                CHECK = (ushort) ( CRC16( __context__ , (ushort)( 6 )) ) ; 
                __context__.SourceCodeLine = 181;
                // Splits the 16-bit CRC into two one-character strings so they can be concatenated
                // into the frame.
                CHECK_SUM_HI  .UpdateValue ( Functions.Chr (  (int) ( CHECK >> 8 )  )  ) ; 
                __context__.SourceCodeLine = 182;
                // Masking keeps the low eight bits. Example: a CHECK of 0x807E gives 0x80 for the
                // high string and 0x7E for the low one.
                CHECK_SUM_LOW  .UpdateValue ( Functions.Chr (  (int) ( CHECK & 255 )  )  ) ; 
                __context__.SourceCodeLine = 184;
                // The checksum goes on the wire low byte first and high byte second, as Modbus RTU
                // requires. Swapping the two would make the device reject every frame. Example
                // frame for address 1 switching on: 01 06 00 01 00 01 followed by the CRC low and
                // high bytes.
                AIR_TX__DOLLAR__  .UpdateValue ( Functions.Chr (  (int) ( DATA[ 1 ] )  ) + Functions.Chr (  (int) ( DATA[ 2 ] )  ) + Functions.Chr (  (int) ( DATA[ 3 ] )  ) + Functions.Chr (  (int) ( DATA[ 4 ] )  ) + Functions.Chr (  (int) ( DATA[ 5 ] )  ) + Functions.Chr (  (int) ( DATA[ 6 ] )  ) + CHECK_SUM_LOW + CHECK_SUM_HI  ) ; 
                __context__.SourceCodeLine = 187;
                // Spaces the write and the follow-up read apart, so the two frames do not run
                // together on the serial line.
                Functions.Delay (  (int) ( 100 )  ) ; 
                __context__.SourceCodeLine = 188;
                // This read request reuses DATA, so every slot is rewritten here, including
                // DATA[6]. Otherwise the count would carry over the on/off value.
                DATA [ 1]  = (ushort) ( ADR  .Value) ; 
                __context__.SourceCodeLine = 188;
                // Function 3 reads holding registers: start register 13, count 1.
                DATA [ 2]  = (ushort) ( 3) ; 
                __context__.SourceCodeLine = 188;
                DATA [ 3]  = (ushort) ( 0) ; 
                __context__.SourceCodeLine = 188;
                DATA [ 4]  = (ushort) ( 13) ; 
                __context__.SourceCodeLine = 188;
                DATA [ 5]  = (ushort) ( 0) ; 
                __context__.SourceCodeLine = 188;
                DATA [ 6]  = (ushort) ( 1) ; 
                __context__.SourceCodeLine = 189;
                // The read frame needs its own CRC, because its function and register bytes differ
                // from the write frame. Reusing the earlier CHECK would send a checksum that does
                // not match these bytes.
                CHECK = (ushort) ( CRC16( __context__ , (ushort)( 6 )) ) ; 
                __context__.SourceCodeLine = 190;
                CHECK_SUM_HI  .UpdateValue ( Functions.Chr (  (int) ( CHECK >> 8 )  )  ) ; 
                __context__.SourceCodeLine = 191;
                CHECK_SUM_LOW  .UpdateValue ( Functions.Chr (  (int) ( CHECK & 255 )  )  ) ; 
                __context__.SourceCodeLine = 192;
                // The second frame is built only from constants and ADR, so it is identical
                // whichever of the two inputs fired.
                AIR_TX__DOLLAR__  .UpdateValue ( Functions.Chr (  (int) ( DATA[ 1 ] )  ) + Functions.Chr (  (int) ( DATA[ 2 ] )  ) + Functions.Chr (  (int) ( DATA[ 3 ] )  ) + Functions.Chr (  (int) ( DATA[ 4 ] )  ) + Functions.Chr (  (int) ( DATA[ 5 ] )  ) + Functions.Chr (  (int) ( DATA[ 6 ] )  ) + CHECK_SUM_LOW + CHECK_SUM_HI  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __eInfo__ ); }
            // Every push handler returns the module object itself.
            return this;
            
        }
        
        /// <summary>
        /// Sends the same function-3 read of register 13 that follows an on/off command. A reply
        /// with address low byte 13 is decoded as room temperature.
        /// </summary>
        object AIR_NOW_IN_TEMP_OnPush_1 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
            SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
            try
            {
                
                __context__.SourceCodeLine = 196;
                // DATA[1] is refreshed only on a high input. Otherwise it keeps the address
                // written by the last command.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( AIR_NOW_IN_TEMP  .Value == 1 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 198;
                    DATA [ 1]  = (ushort) ( ADR  .Value) ; 
                    }
                
                // These slots are rewritten every time, so the frame is always function 3,
                // register 13, count 1, whatever command ran before. Only DATA[1] can come from an
                // earlier command when the input is not high.
                __context__.SourceCodeLine = 198;
                DATA [ 2]  = (ushort) ( 3) ; 
                __context__.SourceCodeLine = 198;
                DATA [ 3]  = (ushort) ( 0) ; 
                __context__.SourceCodeLine = 198;
                DATA [ 4]  = (ushort) ( 13) ; 
                __context__.SourceCodeLine = 198;
                DATA [ 5]  = (ushort) ( 0) ; 
                __context__.SourceCodeLine = 198;
                DATA [ 6]  = (ushort) ( 1) ; 
                __context__.SourceCodeLine = 199;
                // With the same address this is the same frame as the follow-up read in the on/off
                // handler, so it yields the same CRC and the same eight characters.
                CHECK = (ushort) ( CRC16( __context__ , (ushort)( 6 )) ) ; 
                __context__.SourceCodeLine = 200;
                CHECK_SUM_HI  .UpdateValue ( Functions.Chr (  (int) ( CHECK >> 8 )  )  ) ; 
                __context__.SourceCodeLine = 201;
                CHECK_SUM_LOW  .UpdateValue ( Functions.Chr (  (int) ( CHECK & 255 )  )  ) ; 
                __context__.SourceCodeLine = 202;
                // Unlike the setpoint, mode and fan handlers, this send uses DATA[1] as the first
                // character. The sent address and the address covered by the CRC therefore come
                // from the same slot.
                AIR_TX__DOLLAR__  .UpdateValue ( Functions.Chr (  (int) ( DATA[ 1 ] )  ) + Functions.Chr (  (int) ( DATA[ 2 ] )  ) + Functions.Chr (  (int) ( DATA[ 3 ] )  ) + Functions.Chr (  (int) ( DATA[ 4 ] )  ) + Functions.Chr (  (int) ( DATA[ 5 ] )  ) + Functions.Chr (  (int) ( DATA[ 6 ] )  ) + CHECK_SUM_LOW + CHECK_SUM_HI  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __eInfo__ ); }
            return this;
            
        }
        
        /// <summary>
        /// Handles both AIR_UP and AIR_DOWN. It steps the cooling setpoint by one degree within
        /// 5..35, shows it on AIR_SET_TEMP, and writes it to register 4.
        /// </summary>
        object AIR_UP_OnPush_2 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
            SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
            try
            {
                
                __context__.SourceCodeLine = 207;
                // Clamps first, because SET_TEMP can also come from a device reply, which may hold
                // any byte. Example: a reported 40 is pulled to 35 before stepping, so UP sends
                // 35.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( SET_TEMP < 5 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 207;
                    
                        {
                        __context__.SourceCodeLine = 207;
                        SET_TEMP = (ushort) ( 5 ) ; 
                        }
                    
                    }
                
                __context__.SourceCodeLine = 208;
                // Example: a reply that reported 200 leaves SET_TEMP at 200. This line brings it
                // down to 35 before UP or DOWN is applied, so a DOWN press from there sends 34.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( SET_TEMP > 35 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 208;
                    
                        {
                        __context__.SourceCodeLine = 208;
                        SET_TEMP = (ushort) ( 35 ) ; 
                        }
                    
                    }
                
                __context__.SourceCodeLine = 210;
                // UP is tested first and wins if both inputs are high. If neither is high, the
                // clamped value is still displayed and sent unchanged.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( AIR_UP  .Value == 1 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 212;
                    // The limit is 34 so that the increment never produces more than 35.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( SET_TEMP <= 34 ))  ) ) 
                        {
                        __context__.SourceCodeLine = 214;
                        // Example: 20 becomes 21, which goes out in DATA[6] as 0x15.
                        SET_TEMP = (ushort) ( (SET_TEMP + 1) ) ; 
                        }
                    
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 217;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( AIR_DOWN  .Value == 1 ))  ) ) 
                        {
                        __context__.SourceCodeLine = 220;
                        // The limit is 6 so that the decrement never goes below 5. Because
                        // SET_TEMP is unsigned, going below 0 would wrap around to 65535.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( SET_TEMP >= 6 ))  ) ) 
                            {
                            __context__.SourceCodeLine = 222;
                            // Example: at 5 this test fails, so DOWN leaves the setpoint at 5 and
                            // still sends a frame carrying 5.
                            SET_TEMP = (ushort) ( (SET_TEMP - 1) ) ; 
                            }
                        
                        }
                    
                    }
                
                __context__.SourceCodeLine = 225;
                // The display follows the local value before anything is sent. A later register 4
                // reply or status frame overwrites both the field and the output.
                AIR_SET_TEMP  .Value = (ushort) ( SET_TEMP ) ; 
                __context__.SourceCodeLine = 226;
                // Register 4 write. DATA[1] is not set here, so the CRC covers whatever address
                // FunctionMain or the last handler that refreshes DATA[1] left there.
                DATA [ 2]  = (ushort) ( 6) ; 
                __context__.SourceCodeLine = 226;
                DATA [ 3]  = (ushort) ( 0) ; 
                __context__.SourceCodeLine = 226;
                DATA [ 4]  = (ushort) ( 4) ; 
                __context__.SourceCodeLine = 226;
                DATA [ 5]  = (ushort) ( 0) ; 
                __context__.SourceCodeLine = 226;
                // Only one byte of the setpoint is sent. The high byte, DATA[5], is fixed at 0,
                // which holds because the value is clamped to at most 35.
                DATA [ 6]  = (ushort) ( SET_TEMP ) ; 
                __context__.SourceCodeLine = 230;
                // Functions.Delay counts in hundredths of a second, so this is a 0.1 s pause
                // between filling DATA and computing the CRC.
                Functions.Delay (  (int) ( 10 )  ) ; 
                __context__.SourceCodeLine = 232;
                CHECK = (ushort) ( CRC16( __context__ , (ushort)( 6 )) ) ; 
                __context__.SourceCodeLine = 233;
                CHECK_SUM_HI  .UpdateValue ( Functions.Chr (  (int) ( CHECK >> 8 )  )  ) ; 
                __context__.SourceCodeLine = 234;
                CHECK_SUM_LOW  .UpdateValue ( Functions.Chr (  (int) ( CHECK & 255 )  )  ) ; 
                __context__.SourceCodeLine = 236;
                // Takes the address straight from ADR instead of DATA[1]. The CRC covers DATA[1],
                // which FunctionMain sets to ADR, so the two agree from the first command on.
                AIR_TX__DOLLAR__  .UpdateValue ( Functions.Chr (  (int) ( ADR  .Value )  ) + Functions.Chr (  (int) ( DATA[ 2 ] )  ) + Functions.Chr (  (int) ( DATA[ 3 ] )  ) + Functions.Chr (  (int) ( DATA[ 4 ] )  ) + Functions.Chr (  (int) ( DATA[ 5 ] )  ) + Functions.Chr (  (int) ( DATA[ 6 ] )  ) + CHECK_SUM_LOW + CHECK_SUM_HI  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __eInfo__ ); }
            return this;
            
        }
        
        /// <summary>
        /// Handles all four mode buttons: cool, heat, fan and dehumidify. It writes the mode code
        /// to register 2. The codes are cool 0, heat 1, dehumidify 2, fan 3, and the same codes are
        /// decoded from replies.
        /// </summary>
        object AIR_COLD_OnPush_3 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
            SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
            try
            {
                
                __context__.SourceCodeLine = 242;
                // If none of the four inputs is high, DATA[6] keeps its previous value and that
                // value is written to register 2 anyway.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( AIR_COLD  .Value == 1 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 242;
                    DATA [ 6]  = (ushort) ( 0) ; 
                    __context__.SourceCodeLine = 242;
                    AIR_COLD_FB  .Value = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 242;
                    AIR_HOT_FB  .Value = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 242;
                    AIR_FAN_FB  .Value = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 242;
                    AIR_DEHUMIDIFIER_FB  .Value = (ushort) ( 0 ) ; 
                    }
                
                // Cool and heat are separate if-blocks, not part of the else chain. Fan and
                // dehumidify form their own chain, and the last matching input sets DATA[6].
                __context__.SourceCodeLine = 243;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( AIR_HOT  .Value == 1 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 243;
                    DATA [ 6]  = (ushort) ( 1) ; 
                    __context__.SourceCodeLine = 243;
                    AIR_COLD_FB  .Value = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 243;
                    AIR_HOT_FB  .Value = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 243;
                    AIR_FAN_FB  .Value = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 243;
                    AIR_DEHUMIDIFIER_FB  .Value = (ushort) ( 0 ) ; 
                    }
                
                __context__.SourceCodeLine = 244;
                // Example: with HOT and FAN both high, HOT sets DATA[6] to 1 first and FAN then
                // overwrites it with 3. The frame and the feedback both end on fan, with
                // AIR_HOT_FB back at 0.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( AIR_FAN  .Value == 1 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 244;
                    DATA [ 6]  = (ushort) ( 3) ; 
                    __context__.SourceCodeLine = 244;
                    AIR_COLD_FB  .Value = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 244;
                    AIR_HOT_FB  .Value = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 244;
                    AIR_FAN_FB  .Value = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 244;
                    AIR_DEHUMIDIFIER_FB  .Value = (ushort) ( 0 ) ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 245;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( AIR_DEHUMIDIFIER  .Value == 1 ))  ) ) 
                        {
                        __context__.SourceCodeLine = 245;
                        DATA [ 6]  = (ushort) ( 2) ; 
                        __context__.SourceCodeLine = 245;
                        AIR_COLD_FB  .Value = (ushort) ( 0 ) ; 
                        __context__.SourceCodeLine = 245;
                        AIR_HOT_FB  .Value = (ushort) ( 0 ) ; 
                        __context__.SourceCodeLine = 245;
                        AIR_FAN_FB  .Value = (ushort) ( 0 ) ; 
                        __context__.SourceCodeLine = 245;
                        AIR_DEHUMIDIFIER_FB  .Value = (ushort) ( 1 ) ; 
                        }
                    
                    }
                
                __context__.SourceCodeLine = 246;
                // DATA[5] is reset to 0 here because the fourth fan choice leaves 1 in it. Without
                // this reset, the mode write would carry 0x01 in the value high byte.
                DATA [ 2]  = (ushort) ( 6) ; 
                __context__.SourceCodeLine = 246;
                DATA [ 3]  = (ushort) ( 0) ; 
                __context__.SourceCodeLine = 246;
                DATA [ 4]  = (ushort) ( 2) ; 
                __context__.SourceCodeLine = 246;
                DATA [ 5]  = (ushort) ( 0) ; 
                __context__.SourceCodeLine = 247;
                Functions.Delay (  (int) ( 10 )  ) ; 
                __context__.SourceCodeLine = 249;
                CHECK = (ushort) ( CRC16( __context__ , (ushort)( 6 )) ) ; 
                __context__.SourceCodeLine = 250;
                CHECK_SUM_HI  .UpdateValue ( Functions.Chr (  (int) ( CHECK >> 8 )  )  ) ; 
                __context__.SourceCodeLine = 251;
                CHECK_SUM_LOW  .UpdateValue ( Functions.Chr (  (int) ( CHECK & 255 )  )  ) ; 
                __context__.SourceCodeLine = 254;
                // Example frame for address 1 and cool: 01 06 00 02 00 00, followed by the CRC low
                // and high bytes.
                AIR_TX__DOLLAR__  .UpdateValue ( Functions.Chr (  (int) ( ADR  .Value )  ) + Functions.Chr (  (int) ( DATA[ 2 ] )  ) + Functions.Chr (  (int) ( DATA[ 3 ] )  ) + Functions.Chr (  (int) ( DATA[ 4 ] )  ) + Functions.Chr (  (int) ( DATA[ 5 ] )  ) + Functions.Chr (  (int) ( DATA[ 6 ] )  ) + CHECK_SUM_LOW + CHECK_SUM_HI  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __eInfo__ ); }
            return this;
            
        }
        
        /// <summary>
        /// Handles the four air fan buttons and writes to register 3. The speed codes sit in the
        /// value low byte: high 3, medium 2, low 1. The fourth button instead sends value high byte
        /// 1 with low byte 0.
        /// </summary>
        object AIR_FANH_OnPush_4 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
            SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
            try
            {
                
                __context__.SourceCodeLine = 261;
                // HIGH and MEDIUM are separate if-blocks, and LOW and the fourth choice form an
                // else chain. With several inputs high, the last match in that order decides
                // DATA[5], DATA[6] and the feedback.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( AIR_FANH  .Value == 1 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 261;
                    // DATA[5] is set in every branch because the fourth fan choice uses the high
                    // byte. If it were not reset, a following speed command would still carry the
                    // 1.
                    DATA [ 5]  = (ushort) ( 0) ; 
                    __context__.SourceCodeLine = 261;
                    DATA [ 6]  = (ushort) ( 3) ; 
                    __context__.SourceCodeLine = 261;
                    AIR_FANH_FB  .Value = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 261;
                    AIR_FANM_FB  .Value = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 261;
                    AIR_FANL_FB  .Value = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 261;
                    AIR_FANO_FB  .Value = (ushort) ( 0 ) ; 
                    }
                
                __context__.SourceCodeLine = 262;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( AIR_FANM  .Value == 1 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 262;
                    DATA [ 5]  = (ushort) ( 0) ; 
                    __context__.SourceCodeLine = 262;
                    DATA [ 6]  = (ushort) ( 2) ; 
                    __context__.SourceCodeLine = 262;
                    AIR_FANH_FB  .Value = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 262;
                    AIR_FANM_FB  .Value = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 262;
                    AIR_FANL_FB  .Value = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 262;
                    AIR_FANO_FB  .Value = (ushort) ( 0 ) ; 
                    }
                
                __context__.SourceCodeLine = 263;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( AIR_FANL  .Value == 1 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 263;
                    DATA [ 5]  = (ushort) ( 0) ; 
                    __context__.SourceCodeLine = 263;
                    DATA [ 6]  = (ushort) ( 1) ; 
                    __context__.SourceCodeLine = 263;
                    AIR_FANH_FB  .Value = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 263;
                    AIR_FANM_FB  .Value = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 263;
                    AIR_FANL_FB  .Value = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 263;
                    AIR_FANO_FB  .Value = (ushort) ( 0 ) ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 264;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( AIR_FANO  .Value == 1 ))  ) ) 
                        {
                        __context__.SourceCodeLine = 264;
                        // The fourth choice puts 1 in the high byte and 0 in the low byte, so the
                        // register receives 0x0100, which is 256, instead of a speed code of 1 to
                        // 3.
                        DATA [ 5]  = (ushort) ( 1) ; 
                        __context__.SourceCodeLine = 264;
                        DATA [ 6]  = (ushort) ( 0) ; 
                        __context__.SourceCodeLine = 264;
                        AIR_FANH_FB  .Value = (ushort) ( 0 ) ; 
                        __context__.SourceCodeLine = 264;
                        AIR_FANM_FB  .Value = (ushort) ( 0 ) ; 
                        __context__.SourceCodeLine = 264;
                        AIR_FANL_FB  .Value = (ushort) ( 0 ) ; 
                        __context__.SourceCodeLine = 264;
                        AIR_FANO_FB  .Value = (ushort) ( 1 ) ; 
                        }
                    
                    }
                
                // DATA[5] is not written here, since each branch above has already set it.
                __context__.SourceCodeLine = 265;
                // Register 3 write. DATA[1] is not set here, and the first character sent is taken
                // from ADR.
                DATA [ 2]  = (ushort) ( 6) ; 
                __context__.SourceCodeLine = 265;
                DATA [ 3]  = (ushort) ( 0) ; 
                __context__.SourceCodeLine = 265;
                DATA [ 4]  = (ushort) ( 3) ; 
                __context__.SourceCodeLine = 266;
                Functions.Delay (  (int) ( 10 )  ) ; 
                __context__.SourceCodeLine = 268;
                CHECK = (ushort) ( CRC16( __context__ , (ushort)( 6 )) ) ; 
                __context__.SourceCodeLine = 269;
                CHECK_SUM_HI  .UpdateValue ( Functions.Chr (  (int) ( CHECK >> 8 )  )  ) ; 
                __context__.SourceCodeLine = 270;
                CHECK_SUM_LOW  .UpdateValue ( Functions.Chr (  (int) ( CHECK & 255 )  )  ) ; 
                __context__.SourceCodeLine = 273;
                // Example for medium at address 1: 01 06 00 03 00 02, followed by the CRC low and
                // high bytes.
                AIR_TX__DOLLAR__  .UpdateValue ( Functions.Chr (  (int) ( ADR  .Value )  ) + Functions.Chr (  (int) ( DATA[ 2 ] )  ) + Functions.Chr (  (int) ( DATA[ 3 ] )  ) + Functions.Chr (  (int) ( DATA[ 4 ] )  ) + Functions.Chr (  (int) ( DATA[ 5 ] )  ) + Functions.Chr (  (int) ( DATA[ 6 ] )  ) + CHECK_SUM_LOW + CHECK_SUM_HI  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __eInfo__ ); }
            return this;
            
        }
        
        /// <summary>
        /// Handles both HEATING_ON and HEATING_OFF. It writes 1 or 0 to register 6, in the same
        /// frame shape as the air on/off command, but without a follow-up read.
        /// </summary>
        object HEATING_ON_OnPush_5 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
            SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
            try
            {
                
                __context__.SourceCodeLine = 278;
                // ON is checked first. With neither input high, DATA[6] keeps its last value and
                // is written to register 6 anyway.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( HEATING_ON  .Value == 1 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 278;
                    DATA [ 6]  = (ushort) ( 1) ; 
                    __context__.SourceCodeLine = 278;
                    HEATING_ON_FB  .Value = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 278;
                    HEATING_OFF_FB  .Value = (ushort) ( 0 ) ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 279;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( HEATING_OFF  .Value == 1 ))  ) ) 
                        {
                        __context__.SourceCodeLine = 279;
                        DATA [ 6]  = (ushort) ( 0) ; 
                        __context__.SourceCodeLine = 279;
                        HEATING_ON_FB  .Value = (ushort) ( 0 ) ; 
                        __context__.SourceCodeLine = 279;
                        HEATING_OFF_FB  .Value = (ushort) ( 1 ) ; 
                        }
                    
                    }
                
                __context__.SourceCodeLine = 281;
                // Example for address 1 switching on: 01 06 00 06 00 01 plus the CRC. No pause
                // comes before the send, and no read follows this frame.
                DATA [ 1]  = (ushort) ( ADR  .Value) ; 
                __context__.SourceCodeLine = 281;
                DATA [ 2]  = (ushort) ( 6) ; 
                __context__.SourceCodeLine = 281;
                DATA [ 3]  = (ushort) ( 0) ; 
                __context__.SourceCodeLine = 281;
                DATA [ 4]  = (ushort) ( 6) ; 
                __context__.SourceCodeLine = 281;
                DATA [ 5]  = (ushort) ( 0) ; 
                __context__.SourceCodeLine = 283;
                CHECK = (ushort) ( CRC16( __context__ , (ushort)( 6 )) ) ; 
                __context__.SourceCodeLine = 284;
                CHECK_SUM_HI  .UpdateValue ( Functions.Chr (  (int) ( CHECK >> 8 )  )  ) ; 
                __context__.SourceCodeLine = 285;
                CHECK_SUM_LOW  .UpdateValue ( Functions.Chr (  (int) ( CHECK & 255 )  )  ) ; 
                __context__.SourceCodeLine = 287;
                AIR_TX__DOLLAR__  .UpdateValue ( Functions.Chr (  (int) ( DATA[ 1 ] )  ) + Functions.Chr (  (int) ( DATA[ 2 ] )  ) + Functions.Chr (  (int) ( DATA[ 3 ] )  ) + Functions.Chr (  (int) ( DATA[ 4 ] )  ) + Functions.Chr (  (int) ( DATA[ 5 ] )  ) + Functions.Chr (  (int) ( DATA[ 6 ] )  ) + CHECK_SUM_LOW + CHECK_SUM_HI  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __eInfo__ ); }
            return this;
            
        }
        
        /// <summary>
        /// Handles both HEATING_UP and HEATING_DOWN. It uses the same 5..35 stepping as the air
        /// setpoint, but on SET_TEMPH, and writes to register 7.
        /// </summary>
        object HEATING_UP_OnPush_6 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
            SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
            try
            {
                
                __context__.SourceCodeLine = 293;
                // Clamps a setpoint taken from a reply before stepping, in the same way as the air
                // setpoint.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( SET_TEMPH < 5 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 293;
                    
                        {
                        __context__.SourceCodeLine = 293;
                        SET_TEMPH = (ushort) ( 5 ) ; 
                        }
                    
                    }
                
                __context__.SourceCodeLine = 294;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( SET_TEMPH > 35 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 294;
                    
                        {
                        __context__.SourceCodeLine = 294;
                        SET_TEMPH = (ushort) ( 35 ) ; 
                        }
                    
                    }
                
                __context__.SourceCodeLine = 296;
                // UP is tested before DOWN, with the same 34 and 6 limits as the air setpoint, so
                // the result stays in 5..35.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( HEATING_UP  .Value == 1 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 298;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( SET_TEMPH <= 34 ))  ) ) 
                        {
                        __context__.SourceCodeLine = 300;
                        SET_TEMPH = (ushort) ( (SET_TEMPH + 1) ) ; 
                        }
                    
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 303;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( HEATING_DOWN  .Value == 1 ))  ) ) 
                        {
                        __context__.SourceCodeLine = 306;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( SET_TEMPH >= 6 ))  ) ) 
                            {
                            __context__.SourceCodeLine = 308;
                            SET_TEMPH = (ushort) ( (SET_TEMPH - 1) ) ; 
                            }
                        
                        }
                    
                    }
                
                __context__.SourceCodeLine = 312;
                // HEATING_SET_TEMP shows the new value at once. A register 7 reply or the function
                // 16 heating layout can later replace it.
                HEATING_SET_TEMP  .Value = (ushort) ( SET_TEMPH ) ; 
                __context__.SourceCodeLine = 314;
                DATA [ 2]  = (ushort) ( 6) ; 
                __context__.SourceCodeLine = 314;
                DATA [ 3]  = (ushort) ( 0) ; 
                __context__.SourceCodeLine = 314;
                // Example: a SET_TEMPH of 22 gives the register and value bytes 00 07 00 16 after
                // the address and function bytes.
                DATA [ 4]  = (ushort) ( 7) ; 
                __context__.SourceCodeLine = 314;
                DATA [ 5]  = (ushort) ( 0) ; 
                __context__.SourceCodeLine = 314;
                DATA [ 6]  = (ushort) ( SET_TEMPH ) ; 
                __context__.SourceCodeLine = 318;
                Functions.Delay (  (int) ( 10 )  ) ; 
                __context__.SourceCodeLine = 320;
                CHECK = (ushort) ( CRC16( __context__ , (ushort)( 6 )) ) ; 
                __context__.SourceCodeLine = 321;
                CHECK_SUM_HI  .UpdateValue ( Functions.Chr (  (int) ( CHECK >> 8 )  )  ) ; 
                __context__.SourceCodeLine = 322;
                CHECK_SUM_LOW  .UpdateValue ( Functions.Chr (  (int) ( CHECK & 255 )  )  ) ; 
                __context__.SourceCodeLine = 324;
                AIR_TX__DOLLAR__  .UpdateValue ( Functions.Chr (  (int) ( ADR  .Value )  ) + Functions.Chr (  (int) ( DATA[ 2 ] )  ) + Functions.Chr (  (int) ( DATA[ 3 ] )  ) + Functions.Chr (  (int) ( DATA[ 4 ] )  ) + Functions.Chr (  (int) ( DATA[ 5 ] )  ) + Functions.Chr (  (int) ( DATA[ 6 ] )  ) + CHECK_SUM_LOW + CHECK_SUM_HI  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __eInfo__ ); }
            return this;
            
        }
        
        /// <summary>
        /// Handles both FRESH_ON and FRESH_OFF, and writes 1 or 0 to register 9.
        /// </summary>
        object FRESH_ON_OnPush_7 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
            SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
            try
            {
                
                __context__.SourceCodeLine = 330;
                // Uses the same on/off selection as heating: ON first, then OFF. If neither is
                // high, DATA[6] is left as it was.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( FRESH_ON  .Value == 1 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 330;
                    DATA [ 6]  = (ushort) ( 1) ; 
                    __context__.SourceCodeLine = 330;
                    FRESH_ON_FB  .Value = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 330;
                    FRESH_OFF_FB  .Value = (ushort) ( 0 ) ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 331;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( FRESH_OFF  .Value == 1 ))  ) ) 
                        {
                        __context__.SourceCodeLine = 331;
                        DATA [ 6]  = (ushort) ( 0) ; 
                        __context__.SourceCodeLine = 331;
                        FRESH_ON_FB  .Value = (ushort) ( 0 ) ; 
                        __context__.SourceCodeLine = 331;
                        FRESH_OFF_FB  .Value = (ushort) ( 1 ) ; 
                        }
                    
                    }
                
                __context__.SourceCodeLine = 333;
                // Register 9 write. For address 1 switching on, the payload is 01 06 00 09 00 01.
                DATA [ 1]  = (ushort) ( ADR  .Value) ; 
                __context__.SourceCodeLine = 333;
                DATA [ 2]  = (ushort) ( 6) ; 
                __context__.SourceCodeLine = 333;
                DATA [ 3]  = (ushort) ( 0) ; 
                __context__.SourceCodeLine = 333;
                DATA [ 4]  = (ushort) ( 9) ; 
                __context__.SourceCodeLine = 333;
                DATA [ 5]  = (ushort) ( 0) ; 
                __context__.SourceCodeLine = 335;
                CHECK = (ushort) ( CRC16( __context__ , (ushort)( 6 )) ) ; 
                __context__.SourceCodeLine = 336;
                CHECK_SUM_HI  .UpdateValue ( Functions.Chr (  (int) ( CHECK >> 8 )  )  ) ; 
                __context__.SourceCodeLine = 337;
                CHECK_SUM_LOW  .UpdateValue ( Functions.Chr (  (int) ( CHECK & 255 )  )  ) ; 
                __context__.SourceCodeLine = 339;
                AIR_TX__DOLLAR__  .UpdateValue ( Functions.Chr (  (int) ( DATA[ 1 ] )  ) + Functions.Chr (  (int) ( DATA[ 2 ] )  ) + Functions.Chr (  (int) ( DATA[ 3 ] )  ) + Functions.Chr (  (int) ( DATA[ 4 ] )  ) + Functions.Chr (  (int) ( DATA[ 5 ] )  ) + Functions.Chr (  (int) ( DATA[ 6 ] )  ) + CHECK_SUM_LOW + CHECK_SUM_HI  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __eInfo__ ); }
            return this;
            
        }
        
        /// <summary>
        /// Handles the three ventilation speed buttons and writes to register 11. The speed codes
        /// are high 3, medium 2, low 1.
        /// </summary>
        object FRESH_H_OnPush_8 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
            SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
            try
            {
                
                __context__.SourceCodeLine = 344;
                // HIGH is its own if-block, and MEDIUM and LOW form an else chain. If HIGH and
                // MEDIUM are both high, the frame and the feedback end on medium.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( FRESH_H  .Value == 1 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 344;
                    DATA [ 6]  = (ushort) ( 3) ; 
                    __context__.SourceCodeLine = 344;
                    FRESH_H_FB  .Value = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 344;
                    FRESH_M_FB  .Value = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 344;
                    FRESH_L_FB  .Value = (ushort) ( 0 ) ; 
                    }
                
                __context__.SourceCodeLine = 345;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( FRESH_M  .Value == 1 ))  ) ) 
                    {
                    __context__.SourceCodeLine = 345;
                    DATA [ 6]  = (ushort) ( 2) ; 
                    __context__.SourceCodeLine = 345;
                    FRESH_H_FB  .Value = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 345;
                    FRESH_M_FB  .Value = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 345;
                    FRESH_L_FB  .Value = (ushort) ( 0 ) ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 346;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( FRESH_L  .Value == 1 ))  ) ) 
                        {
                        __context__.SourceCodeLine = 346;
                        DATA [ 6]  = (ushort) ( 1) ; 
                        __context__.SourceCodeLine = 346;
                        FRESH_H_FB  .Value = (ushort) ( 0 ) ; 
                        __context__.SourceCodeLine = 346;
                        FRESH_M_FB  .Value = (ushort) ( 0 ) ; 
                        __context__.SourceCodeLine = 346;
                        FRESH_L_FB  .Value = (ushort) ( 1 ) ; 
                        }
                    
                    }
                
                __context__.SourceCodeLine = 348;
                // DATA[1] is refreshed and DATA[5] is reset to 0, so a high byte left over from
                // the fourth fan choice cannot reach register 11.
                DATA [ 1]  = (ushort) ( ADR  .Value) ; 
                __context__.SourceCodeLine = 348;
                DATA [ 2]  = (ushort) ( 6) ; 
                __context__.SourceCodeLine = 348;
                DATA [ 3]  = (ushort) ( 0) ; 
                __context__.SourceCodeLine = 348;
                DATA [ 4]  = (ushort) ( 11) ; 
                __context__.SourceCodeLine = 348;
                DATA [ 5]  = (ushort) ( 0) ; 
                __context__.SourceCodeLine = 350;
                CHECK = (ushort) ( CRC16( __context__ , (ushort)( 6 )) ) ; 
                __context__.SourceCodeLine = 351;
                CHECK_SUM_HI  .UpdateValue ( Functions.Chr (  (int) ( CHECK >> 8 )  )  ) ; 
                __context__.SourceCodeLine = 352;
                CHECK_SUM_LOW  .UpdateValue ( Functions.Chr (  (int) ( CHECK & 255 )  )  ) ; 
                __context__.SourceCodeLine = 354;
                // Example for low at address 1: 01 06 00 0B 00 01, plus the CRC low and high
                // bytes.
                AIR_TX__DOLLAR__  .UpdateValue ( Functions.Chr (  (int) ( DATA[ 1 ] )  ) + Functions.Chr (  (int) ( DATA[ 2 ] )  ) + Functions.Chr (  (int) ( DATA[ 3 ] )  ) + Functions.Chr (  (int) ( DATA[ 4 ] )  ) + Functions.Chr (  (int) ( DATA[ 5 ] )  ) + Functions.Chr (  (int) ( DATA[ 6 ] )  ) + CHECK_SUM_LOW + CHECK_SUM_HI  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __eInfo__ ); }
            return this;
            
        }
        
        /// <summary>
        /// Runs on every chunk that arrives on AIR_RX$. Any pending wait is cancelled and a new one
        /// is started, so a reply split across several chunks is parsed once, only after the line
        /// has gone quiet.
        /// </summary>
        object AIR_RX__DOLLAR___OnChange_9 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
            SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
            try
            {
                
                __context__.SourceCodeLine = 360;
                // This module creates only one wait label, so cancelling all waits stops just the
                // previous debounce, if one is pending, before the new one starts.
                CancelAllWait ( ) ; 
                __context__.SourceCodeLine = 362;
                // The wait time is in SIMPL+ hundredths of a second. Each new chunk restarts it.
                CreateWait ( "__SPLS_TMPVAR__WAITLABEL_0__" , 5 , __SPLS_TMPVAR__WAITLABEL_0___Callback ) ;
                __context__.SourceCodeLine = 490;
                // The pause of 50 is ten times the wait time of 5. When no further chunk arrives,
                // the callback has therefore already copied AIR_RX$ into BUFFER before the clear
                // below.
                Functions.Delay (  (int) ( 50 )  ) ; 
                __context__.SourceCodeLine = 491;
                // The input is cleared after the pause, so the next reply starts at byte 1. All
                // offsets in the parser assume that the frame begins at the first character.
                Functions.ClearBuffer ( AIR_RX__DOLLAR__ ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __eInfo__ ); }
            return this;
            
        }
        
        /// <summary>
        /// Parses one buffered reply by fixed byte positions. Functions.Mid is 1-based: byte 1 is
        /// the address, 2 the function, 3 and 4 the register high and low bytes, and 5 and 6 the
        /// data high and low bytes. Bytes 7 to 13 are used only by the function 16 and function 0
        /// layouts. The CRC of the reply is not checked here.
        /// </summary>
        public void __SPLS_TMPVAR__WAITLABEL_0___CallbackFn( object stateInfo )
        
            {
            try
            {
                // stateInfo is the Wait that fired. It is taken off the module's wait list before
                // any parsing begins.
                Wait __LocalWait__ = (Wait)stateInfo;
                SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
                __LocalWait__.RemoveFromList();
                
                
                __context__.SourceCodeLine = 364;
                // BUFFER holds 40 characters. A reply longer than that is cut short, which only
                // matters for bytes past 13.
                BUFFER  .UpdateValue ( AIR_RX__DOLLAR__  ) ; 
                __context__.SourceCodeLine = 365;
                // All thirteen slices are taken up front, before the address check, so every
                // branch below reads from the same snapshot of the reply.
                ADDRID__DOLLAR__  .UpdateValue ( Functions.Mid ( BUFFER ,  (int) ( 1 ) ,  (int) ( 1 ) )  ) ; 
                __context__.SourceCodeLine = 366;
                FUNCODE__DOLLAR__  .UpdateValue ( Functions.Mid ( BUFFER ,  (int) ( 2 ) ,  (int) ( 1 ) )  ) ; 
                __context__.SourceCodeLine = 367;
                ADDR_H__DOLLAR__  .UpdateValue ( Functions.Mid ( BUFFER ,  (int) ( 3 ) ,  (int) ( 1 ) )  ) ; 
                __context__.SourceCodeLine = 368;
                ADDR_L__DOLLAR__  .UpdateValue ( Functions.Mid ( BUFFER ,  (int) ( 4 ) ,  (int) ( 1 ) )  ) ; 
                __context__.SourceCodeLine = 369;
                DATA_H__DOLLAR__  .UpdateValue ( Functions.Mid ( BUFFER ,  (int) ( 5 ) ,  (int) ( 1 ) )  ) ; 
                __context__.SourceCodeLine = 370;
                DATA_L__DOLLAR__  .UpdateValue ( Functions.Mid ( BUFFER ,  (int) ( 6 ) ,  (int) ( 1 ) )  ) ; 
                __context__.SourceCodeLine = 371;
                // Byte 7 feeds the block tests of the function 16 layout, and byte 8 feeds the
                // mode test of the status layout.
                DATA_F__DOLLAR__  .UpdateValue ( Functions.Mid ( BUFFER ,  (int) ( 7 ) ,  (int) ( 1 ) )  ) ; 
                __context__.SourceCodeLine = 372;
                DATA_T__DOLLAR__  .UpdateValue ( Functions.Mid ( BUFFER ,  (int) ( 8 ) ,  (int) ( 1 ) )  ) ; 
                __context__.SourceCodeLine = 373;
                DATA_9__DOLLAR__  .UpdateValue ( Functions.Mid ( BUFFER ,  (int) ( 9 ) ,  (int) ( 1 ) )  ) ; 
                __context__.SourceCodeLine = 374;
                DATA_10__DOLLAR__  .UpdateValue ( Functions.Mid ( BUFFER ,  (int) ( 10 ) ,  (int) ( 1 ) )  ) ; 
                __context__.SourceCodeLine = 375;
                DATA_11__DOLLAR__  .UpdateValue ( Functions.Mid ( BUFFER ,  (int) ( 11 ) ,  (int) ( 1 ) )  ) ; 
                __context__.SourceCodeLine = 376;
                DATA_12__DOLLAR__  .UpdateValue ( Functions.Mid ( BUFFER ,  (int) ( 12 ) ,  (int) ( 1 ) )  ) ; 
                __context__.SourceCodeLine = 377;
                DATA_13__DOLLAR__  .UpdateValue ( Functions.Mid ( BUFFER ,  (int) ( 13 ) ,  (int) ( 1 ) )  ) ; 
                __context__.SourceCodeLine = 380;
                // Replies whose first byte differs from the ADR parameter are ignored entirely.
                // This lets several devices on the same line each answer their own module.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( ADDRID__DOLLAR__ , 1 ) == ADR  .Value ))  ) ) 
                    {
                    __context__.SourceCodeLine = 382;
                    // A function-6 reply echoes a register and value, so each register low byte
                    // selects which feedback to update from the data low byte. The same register
                    // numbers are used in the send handlers.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( FUNCODE__DOLLAR__ , 1 ) == 6 ))  ) ) 
                        {
                        __context__.SourceCodeLine = 384;
                        // Register 1 is power. Values other than 0, 1 and 17 leave both feedback
                        // outputs as they were.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( ADDR_L__DOLLAR__ , 1 ) == 1 ))  ) ) 
                            { __context__.SourceCodeLine = 386;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_L__DOLLAR__ , 1 ) == 1 ))  ) ) 
                                {
                                __context__.SourceCodeLine = 386;
                                AIR_ON_FB  .Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 386;
                                AIR_OFF_FB  .Value = (ushort) ( 0 ) ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 387;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_L__DOLLAR__ , 1 ) == 0 ))  ) ) 
                                    {
                                    __context__.SourceCodeLine = 387;
                                    AIR_ON_FB  .Value = (ushort) ( 0 ) ; 
                                    __context__.SourceCodeLine = 387;
                                    AIR_OFF_FB  .Value = (ushort) ( 1 ) ; 
                                    }
                                
                                }
                            
                            __context__.SourceCodeLine = 388;
                            // A value of 17 is accepted as on, in the same way as 1. The same
                            // pattern of 16 added to the normal code appears below for the fan and
                            // ventilation speeds, where 17, 18 and 19 mirror 1, 2 and 3.
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_L__DOLLAR__ , 1 ) == 17 ))  ) ) 
                                {
                                __context__.SourceCodeLine = 388;
                                AIR_ON_FB  .Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 388;
                                AIR_OFF_FB  .Value = (ushort) ( 0 ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 391;
                        // Register 2 is the mode. Any value outside 0 to 3 leaves all four mode
                        // feedback outputs unchanged.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( ADDR_L__DOLLAR__ , 1 ) == 2 ))  ) ) 
                            { __context__.SourceCodeLine = 393;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_L__DOLLAR__ , 1 ) == 0 ))  ) ) 
                                {
                                __context__.SourceCodeLine = 393;
                                AIR_COLD_FB  .Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 393;
                                AIR_HOT_FB  .Value = (ushort) ( 0 ) ; 
                                __context__.SourceCodeLine = 393;
                                AIR_FAN_FB  .Value = (ushort) ( 0 ) ; 
                                __context__.SourceCodeLine = 393;
                                AIR_DEHUMIDIFIER_FB  .Value = (ushort) ( 0 ) ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 394;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_L__DOLLAR__ , 1 ) == 1 ))  ) ) 
                                    {
                                    __context__.SourceCodeLine = 394;
                                    AIR_COLD_FB  .Value = (ushort) ( 0 ) ; 
                                    __context__.SourceCodeLine = 394;
                                    AIR_HOT_FB  .Value = (ushort) ( 1 ) ; 
                                    __context__.SourceCodeLine = 394;
                                    AIR_FAN_FB  .Value = (ushort) ( 0 ) ; 
                                    __context__.SourceCodeLine = 394;
                                    AIR_DEHUMIDIFIER_FB  .Value = (ushort) ( 0 ) ; 
                                    }
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 395;
                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_L__DOLLAR__ , 1 ) == 3 ))  ) ) 
                                        {
                                        __context__.SourceCodeLine = 395;
                                        AIR_COLD_FB  .Value = (ushort) ( 0 ) ; 
                                        __context__.SourceCodeLine = 395;
                                        AIR_HOT_FB  .Value = (ushort) ( 0 ) ; 
                                        __context__.SourceCodeLine = 395;
                                        AIR_FAN_FB  .Value = (ushort) ( 1 ) ; 
                                        __context__.SourceCodeLine = 395;
                                        AIR_DEHUMIDIFIER_FB  .Value = (ushort) ( 0 ) ; 
                                        }
                                    
                                    else 
                                        {
                                        __context__.SourceCodeLine = 396;
                                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_L__DOLLAR__ , 1 ) == 2 ))  ) ) 
                                            {
                                            __context__.SourceCodeLine = 396;
                                            AIR_COLD_FB  .Value = (ushort) ( 0 ) ; 
                                            __context__.SourceCodeLine = 396;
                                            AIR_HOT_FB  .Value = (ushort) ( 0 ) ; 
                                            __context__.SourceCodeLine = 396;
                                            AIR_FAN_FB  .Value = (ushort) ( 0 ) ; 
                                            __context__.SourceCodeLine = 396;
                                            AIR_DEHUMIDIFIER_FB  .Value = (ushort) ( 1 ) ; 
                                            }
                                        
                                        }
                                    
                                    }
                                
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 398;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( ADDR_L__DOLLAR__ , 1 ) == 3 ))  ) ) 
                            { __context__.SourceCodeLine = 400;
                            // For air fan replies, the data high byte must be 0 for the speed
                            // codes to apply. A high byte of 1 alone means the fourth fan choice,
                            // matching what the fan handler sends.
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_H__DOLLAR__ , 1 ) == 0) ) && Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_L__DOLLAR__ , 1 ) == 3) ) ) ) ) ) 
                                {
                                __context__.SourceCodeLine = 400;
                                AIR_FANH_FB  .Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 400;
                                AIR_FANM_FB  .Value = (ushort) ( 0 ) ; 
                                __context__.SourceCodeLine = 400;
                                AIR_FANL_FB  .Value = (ushort) ( 0 ) ; 
                                __context__.SourceCodeLine = 400;
                                AIR_FANO_FB  .Value = (ushort) ( 0 ) ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 401;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_H__DOLLAR__ , 1 ) == 0) ) && Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_L__DOLLAR__ , 1 ) == 2) ) ) ) ) ) 
                                    {
                                    __context__.SourceCodeLine = 401;
                                    AIR_FANH_FB  .Value = (ushort) ( 0 ) ; 
                                    __context__.SourceCodeLine = 401;
                                    AIR_FANM_FB  .Value = (ushort) ( 1 ) ; 
                                    __context__.SourceCodeLine = 401;
                                    AIR_FANL_FB  .Value = (ushort) ( 0 ) ; 
                                    __context__.SourceCodeLine = 401;
                                    AIR_FANO_FB  .Value = (ushort) ( 0 ) ; 
                                    }
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 402;
                                    // Example: a function 6 reply of 01 06 00 03 00 01 sets only
                                    // AIR_FANL_FB and clears the other three fan outputs.
                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_H__DOLLAR__ , 1 ) == 0) ) && Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_L__DOLLAR__ , 1 ) == 1) ) ) ) ) ) 
                                        {
                                        __context__.SourceCodeLine = 402;
                                        AIR_FANH_FB  .Value = (ushort) ( 0 ) ; 
                                        __context__.SourceCodeLine = 402;
                                        AIR_FANM_FB  .Value = (ushort) ( 0 ) ; 
                                        __context__.SourceCodeLine = 402;
                                        AIR_FANL_FB  .Value = (ushort) ( 1 ) ; 
                                        __context__.SourceCodeLine = 402;
                                        AIR_FANO_FB  .Value = (ushort) ( 0 ) ; 
                                        }
                                    
                                    else 
                                        {
                                        __context__.SourceCodeLine = 403;
                                        // Example: the value bytes 01 00, as sent by the fourth
                                        // fan button, select AIR_FANO_FB whatever the low byte is.
                                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_H__DOLLAR__ , 1 ) == 1 ))  ) ) 
                                            {
                                            __context__.SourceCodeLine = 403;
                                            AIR_FANH_FB  .Value = (ushort) ( 0 ) ; 
                                            __context__.SourceCodeLine = 403;
                                            AIR_FANM_FB  .Value = (ushort) ( 0 ) ; 
                                            __context__.SourceCodeLine = 403;
                                            AIR_FANL_FB  .Value = (ushort) ( 0 ) ; 
                                            __context__.SourceCodeLine = 403;
                                            AIR_FANO_FB  .Value = (ushort) ( 1 ) ; 
                                            }
                                        
                                        }
                                    
                                    }
                                
                                }
                            
                            __context__.SourceCodeLine = 404;
                            // This chain runs after the first one. A given pair of value bytes can
                            // satisfy at most one condition across both chains, so at most one of
                            // them changes the outputs.
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_H__DOLLAR__ , 1 ) == 0) ) && Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_L__DOLLAR__ , 1 ) == 19) ) ) ) ) ) 
                                {
                                __context__.SourceCodeLine = 404;
                                AIR_FANH_FB  .Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 404;
                                AIR_FANM_FB  .Value = (ushort) ( 0 ) ; 
                                __context__.SourceCodeLine = 404;
                                AIR_FANL_FB  .Value = (ushort) ( 0 ) ; 
                                __context__.SourceCodeLine = 404;
                                AIR_FANO_FB  .Value = (ushort) ( 0 ) ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 405;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_H__DOLLAR__ , 1 ) == 0) ) && Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_L__DOLLAR__ , 1 ) == 18) ) ) ) ) ) 
                                    {
                                    __context__.SourceCodeLine = 405;
                                    AIR_FANH_FB  .Value = (ushort) ( 0 ) ; 
                                    __context__.SourceCodeLine = 405;
                                    AIR_FANM_FB  .Value = (ushort) ( 1 ) ; 
                                    __context__.SourceCodeLine = 405;
                                    AIR_FANL_FB  .Value = (ushort) ( 0 ) ; 
                                    __context__.SourceCodeLine = 405;
                                    AIR_FANO_FB  .Value = (ushort) ( 0 ) ; 
                                    }
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 406;
                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_H__DOLLAR__ , 1 ) == 0) ) && Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_L__DOLLAR__ , 1 ) == 17) ) ) ) ) ) 
                                        {
                                        __context__.SourceCodeLine = 406;
                                        AIR_FANH_FB  .Value = (ushort) ( 0 ) ; 
                                        __context__.SourceCodeLine = 406;
                                        AIR_FANM_FB  .Value = (ushort) ( 0 ) ; 
                                        __context__.SourceCodeLine = 406;
                                        AIR_FANL_FB  .Value = (ushort) ( 1 ) ; 
                                        __context__.SourceCodeLine = 406;
                                        AIR_FANO_FB  .Value = (ushort) ( 0 ) ; 
                                        }
                                    
                                    }
                                
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 409;
                        // Register 6 is heating power, decoded in the same way as register 1.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( ADDR_L__DOLLAR__ , 1 ) == 6 ))  ) ) 
                            { __context__.SourceCodeLine = 411;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_L__DOLLAR__ , 1 ) == 1 ))  ) ) 
                                {
                                __context__.SourceCodeLine = 411;
                                HEATING_ON_FB  .Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 411;
                                HEATING_OFF_FB  .Value = (ushort) ( 0 ) ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 412;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_L__DOLLAR__ , 1 ) == 0 ))  ) ) 
                                    {
                                    __context__.SourceCodeLine = 412;
                                    HEATING_ON_FB  .Value = (ushort) ( 0 ) ; 
                                    __context__.SourceCodeLine = 412;
                                    HEATING_OFF_FB  .Value = (ushort) ( 1 ) ; 
                                    }
                                
                                }
                            
                            __context__.SourceCodeLine = 413;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_L__DOLLAR__ , 1 ) == 17 ))  ) ) 
                                {
                                __context__.SourceCodeLine = 413;
                                HEATING_ON_FB  .Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 413;
                                HEATING_OFF_FB  .Value = (ushort) ( 0 ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 415;
                        // Register 9 is ventilation power. Only the values 0 and 1 are recognised
                        // here.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( ADDR_L__DOLLAR__ , 1 ) == 9 ))  ) ) 
                            { __context__.SourceCodeLine = 417;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_L__DOLLAR__ , 1 ) == 1 ))  ) ) 
                                {
                                __context__.SourceCodeLine = 417;
                                FRESH_ON_FB  .Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 417;
                                FRESH_OFF_FB  .Value = (ushort) ( 0 ) ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 418;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_L__DOLLAR__ , 1 ) == 0 ))  ) ) 
                                    {
                                    __context__.SourceCodeLine = 418;
                                    FRESH_ON_FB  .Value = (ushort) ( 0 ) ; 
                                    __context__.SourceCodeLine = 418;
                                    FRESH_OFF_FB  .Value = (ushort) ( 1 ) ; 
                                    }
                                
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 420;
                        // Register 11 is ventilation speed, decoded from the low byte alone.
                        // Unlike register 3, DATA_H is not checked.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( ADDR_L__DOLLAR__ , 1 ) == 11 ))  ) ) 
                            { __context__.SourceCodeLine = 422;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_L__DOLLAR__ , 1 ) == 3 ))  ) ) 
                                {
                                __context__.SourceCodeLine = 422;
                                FRESH_H_FB  .Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 422;
                                FRESH_M_FB  .Value = (ushort) ( 0 ) ; 
                                __context__.SourceCodeLine = 422;
                                FRESH_L_FB  .Value = (ushort) ( 0 ) ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 423;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_L__DOLLAR__ , 1 ) == 2 ))  ) ) 
                                    {
                                    __context__.SourceCodeLine = 423;
                                    FRESH_H_FB  .Value = (ushort) ( 0 ) ; 
                                    __context__.SourceCodeLine = 423;
                                    FRESH_M_FB  .Value = (ushort) ( 1 ) ; 
                                    __context__.SourceCodeLine = 423;
                                    FRESH_L_FB  .Value = (ushort) ( 0 ) ; 
                                    }
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 424;
                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_L__DOLLAR__ , 1 ) == 1 ))  ) ) 
                                        {
                                        __context__.SourceCodeLine = 424;
                                        FRESH_H_FB  .Value = (ushort) ( 0 ) ; 
                                        __context__.SourceCodeLine = 424;
                                        FRESH_M_FB  .Value = (ushort) ( 0 ) ; 
                                        __context__.SourceCodeLine = 424;
                                        FRESH_L_FB  .Value = (ushort) ( 1 ) ; 
                                        }
                                    
                                    }
                                
                                }
                            
                            __context__.SourceCodeLine = 425;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_L__DOLLAR__ , 1 ) == 19 ))  ) ) 
                                {
                                __context__.SourceCodeLine = 425;
                                FRESH_H_FB  .Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 425;
                                FRESH_M_FB  .Value = (ushort) ( 0 ) ; 
                                __context__.SourceCodeLine = 425;
                                FRESH_L_FB  .Value = (ushort) ( 0 ) ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 426;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_L__DOLLAR__ , 1 ) == 18 ))  ) ) 
                                    {
                                    __context__.SourceCodeLine = 426;
                                    FRESH_H_FB  .Value = (ushort) ( 0 ) ; 
                                    __context__.SourceCodeLine = 426;
                                    FRESH_M_FB  .Value = (ushort) ( 1 ) ; 
                                    __context__.SourceCodeLine = 426;
                                    FRESH_L_FB  .Value = (ushort) ( 0 ) ; 
                                    }
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 427;
                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_L__DOLLAR__ , 1 ) == 17 ))  ) ) 
                                        {
                                        __context__.SourceCodeLine = 427;
                                        FRESH_H_FB  .Value = (ushort) ( 0 ) ; 
                                        __context__.SourceCodeLine = 427;
                                        FRESH_M_FB  .Value = (ushort) ( 0 ) ; 
                                        __context__.SourceCodeLine = 427;
                                        FRESH_L_FB  .Value = (ushort) ( 1 ) ; 
                                        }
                                    
                                    }
                                
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 431;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( ADDR_L__DOLLAR__ , 1 ) == 4 ))  ) ) 
                            {
                            __context__.SourceCodeLine = 431;
                            // A reported setpoint is stored back into SET_TEMP, so the next up or
                            // down press steps from the device's value rather than the last local
                            // one.
                            SET_TEMP = (ushort) ( Byte( DATA_L__DOLLAR__ , 1 ) ) ; 
                            __context__.SourceCodeLine = 431;
                            // The value is not clamped here. A reported 40 shows as 40 on
                            // AIR_SET_TEMP until the next up or down press pulls it to 35.
                            AIR_SET_TEMP  .Value = (ushort) ( SET_TEMP ) ; 
                            }
                        
                        __context__.SourceCodeLine = 432;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( ADDR_L__DOLLAR__ , 1 ) == 7 ))  ) ) 
                            {
                            __context__.SourceCodeLine = 432;
                            // The heating setpoint is copied raw in the same way. Clamping to
                            // 5..35 happens only when HEATING_UP or HEATING_DOWN runs.
                            SET_TEMPH = (ushort) ( Byte( DATA_L__DOLLAR__ , 1 ) ) ; 
                            __context__.SourceCodeLine = 432;
                            HEATING_SET_TEMP  .Value = (ushort) ( SET_TEMPH ) ; 
                            }
                        
                        __context__.SourceCodeLine = 433;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( ADDR_L__DOLLAR__ , 1 ) == 13 ))  ) ) 
                            {
                            __context__.SourceCodeLine = 433;
                            // Register 13 carries room temperature in the data high byte, while
                            // the humidity at register 14 is read from the low byte. The two
                            // registers use different positions.
                            AIR_NOW_TEMP  .Value = (ushort) ( Byte( DATA_H__DOLLAR__ , 1 ) ) ; 
                            }
                        
                        __context__.SourceCodeLine = 434;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( ADDR_L__DOLLAR__ , 1 ) == 14 ))  ) ) 
                            {
                            __context__.SourceCodeLine = 434;
                            // Humidity comes straight from the low byte, unscaled, so it ranges
                            // from 0 to 255.
                            HUMIDITY_NOW  .Value = (ushort) ( Byte( DATA_L__DOLLAR__ , 1 ) ) ; 
                            }
                        
                        __context__.SourceCodeLine = 435;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( ADDR_L__DOLLAR__ , 1 ) == 15 ))  ) ) 
                            {
                            __context__.SourceCodeLine = 435;
                            // Register 15 is read from the high byte, like register 13.
                            FRESH_NOW  .Value = (ushort) ( Byte( DATA_H__DOLLAR__ , 1 ) ) ; 
                            }
                        
                        }
                    
                    __context__.SourceCodeLine = 438;
                    // Function 16 replies are decoded with a longer layout: DATA_F is byte 7, and
                    // the values sit at bytes 9 to 13. Each block is chosen by its starting
                    // register, a low byte, and byte 7 together.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( FUNCODE__DOLLAR__ , 1 ) == 16 ))  ) ) 
                        {
                        __context__.SourceCodeLine = 440;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Byte( ADDR_L__DOLLAR__ , 1 ) == 6) ) && Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_L__DOLLAR__ , 1 ) == 2) ) ) ) && Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_F__DOLLAR__ , 1 ) == 4) ) ) ) ) ) 
                            { __context__.SourceCodeLine = 442;
                            // Power is in byte 9, with 0, 1 and 17 handled as for register 6.
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_9__DOLLAR__ , 1 ) == 1 ))  ) ) 
                                {
                                __context__.SourceCodeLine = 442;
                                HEATING_ON_FB  .Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 442;
                                HEATING_OFF_FB  .Value = (ushort) ( 0 ) ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 443;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_9__DOLLAR__ , 1 ) == 0 ))  ) ) 
                                    {
                                    __context__.SourceCodeLine = 443;
                                    HEATING_ON_FB  .Value = (ushort) ( 0 ) ; 
                                    __context__.SourceCodeLine = 443;
                                    HEATING_OFF_FB  .Value = (ushort) ( 1 ) ; 
                                    }
                                
                                }
                            
                            __context__.SourceCodeLine = 444;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_9__DOLLAR__ , 1 ) == 17 ))  ) ) 
                                {
                                __context__.SourceCodeLine = 444;
                                HEATING_ON_FB  .Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 444;
                                HEATING_OFF_FB  .Value = (ushort) ( 0 ) ; 
                                }
                            
                            __context__.SourceCodeLine = 445;
                            // In this layout the heating setpoint comes from byte 11.
                            SET_TEMPH = (ushort) ( Byte( DATA_11__DOLLAR__ , 1 ) ) ; 
                            __context__.SourceCodeLine = 446;
                            HEATING_SET_TEMP  .Value = (ushort) ( SET_TEMPH ) ; 
                            }
                        
                        __context__.SourceCodeLine = 448;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Byte( ADDR_L__DOLLAR__ , 1 ) == 9) ) && Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_L__DOLLAR__ , 1 ) == 3) ) ) ) && Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_F__DOLLAR__ , 1 ) == 6) ) ) ) ) ) 
                            { __context__.SourceCodeLine = 450;
                            // In this block power is in byte 9, speed in byte 13 and air quality
                            // in bytes 10 and 11.
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_9__DOLLAR__ , 1 ) == 1 ))  ) ) 
                                {
                                __context__.SourceCodeLine = 450;
                                FRESH_ON_FB  .Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 450;
                                FRESH_OFF_FB  .Value = (ushort) ( 0 ) ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 451;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_9__DOLLAR__ , 1 ) == 0 ))  ) ) 
                                    {
                                    __context__.SourceCodeLine = 451;
                                    FRESH_ON_FB  .Value = (ushort) ( 0 ) ; 
                                    __context__.SourceCodeLine = 451;
                                    FRESH_OFF_FB  .Value = (ushort) ( 1 ) ; 
                                    }
                                
                                }
                            
                            __context__.SourceCodeLine = 452;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_13__DOLLAR__ , 1 ) == 3 ))  ) ) 
                                {
                                __context__.SourceCodeLine = 452;
                                FRESH_H_FB  .Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 452;
                                FRESH_M_FB  .Value = (ushort) ( 0 ) ; 
                                __context__.SourceCodeLine = 452;
                                FRESH_L_FB  .Value = (ushort) ( 0 ) ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 453;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_13__DOLLAR__ , 1 ) == 2 ))  ) ) 
                                    {
                                    __context__.SourceCodeLine = 453;
                                    FRESH_H_FB  .Value = (ushort) ( 0 ) ; 
                                    __context__.SourceCodeLine = 453;
                                    FRESH_M_FB  .Value = (ushort) ( 1 ) ; 
                                    __context__.SourceCodeLine = 453;
                                    FRESH_L_FB  .Value = (ushort) ( 0 ) ; 
                                    }
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 454;
                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_13__DOLLAR__ , 1 ) == 1 ))  ) ) 
                                        {
                                        __context__.SourceCodeLine = 454;
                                        FRESH_H_FB  .Value = (ushort) ( 0 ) ; 
                                        __context__.SourceCodeLine = 454;
                                        FRESH_M_FB  .Value = (ushort) ( 0 ) ; 
                                        __context__.SourceCodeLine = 454;
                                        FRESH_L_FB  .Value = (ushort) ( 1 ) ; 
                                        }
                                    
                                    }
                                
                                }
                            
                            __context__.SourceCodeLine = 455;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_13__DOLLAR__ , 1 ) == 19 ))  ) ) 
                                {
                                __context__.SourceCodeLine = 455;
                                FRESH_H_FB  .Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 455;
                                FRESH_M_FB  .Value = (ushort) ( 0 ) ; 
                                __context__.SourceCodeLine = 455;
                                FRESH_L_FB  .Value = (ushort) ( 0 ) ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 456;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_13__DOLLAR__ , 1 ) == 18 ))  ) ) 
                                    {
                                    __context__.SourceCodeLine = 456;
                                    FRESH_H_FB  .Value = (ushort) ( 0 ) ; 
                                    __context__.SourceCodeLine = 456;
                                    FRESH_M_FB  .Value = (ushort) ( 1 ) ; 
                                    __context__.SourceCodeLine = 456;
                                    FRESH_L_FB  .Value = (ushort) ( 0 ) ; 
                                    }
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 457;
                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_13__DOLLAR__ , 1 ) == 17 ))  ) ) 
                                        {
                                        __context__.SourceCodeLine = 457;
                                        FRESH_H_FB  .Value = (ushort) ( 0 ) ; 
                                        __context__.SourceCodeLine = 457;
                                        FRESH_M_FB  .Value = (ushort) ( 0 ) ; 
                                        __context__.SourceCodeLine = 457;
                                        FRESH_L_FB  .Value = (ushort) ( 1 ) ; 
                                        }
                                    
                                    }
                                
                                }
                            
                            __context__.SourceCodeLine = 458;
                            // Air quality is a 16-bit value, with byte 10 as the high byte and
                            // byte 11 as the low byte. Example: bytes 0x01 and 0x2C give 256 + 44
                            // = 300.
                            F1 = (ushort) ( (Byte( DATA_10__DOLLAR__ , 1 ) << 8) ) ; 
                            __context__.SourceCodeLine = 459;
                            // The sum cannot overflow a ushort, since the high part is at most
                            // 0xFF00 and the low byte at most 0xFF.
                            FRESH_NOW  .Value = (ushort) ( (Byte( DATA_11__DOLLAR__ , 1 ) + F1) ) ; 
                            }
                        
                        }
                    
                    __context__.SourceCodeLine = 464;
                    // A reply with function byte 0 at register 4/8 carries the full
                    // air-conditioner status in one frame. Power is in byte 6, mode in byte 8, fan
                    // in bytes 9 and 10, and setpoint in byte 12.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Byte( FUNCODE__DOLLAR__ , 1 ) == 0) ) && Functions.TestForTrue ( Functions.BoolToInt( Byte( ADDR_H__DOLLAR__ , 1 ) == 4) ) ) ) && Functions.TestForTrue ( Functions.BoolToInt( Byte( ADDR_L__DOLLAR__ , 1 ) == 8) ) ) ) ) ) 
                        { __context__.SourceCodeLine = 466;
                        // Power comes from byte 6 here, the same position as the data low byte of
                        // a function 6 reply.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_L__DOLLAR__ , 1 ) == 1 ))  ) ) 
                            {
                            __context__.SourceCodeLine = 466;
                            AIR_ON_FB  .Value = (ushort) ( 1 ) ; 
                            __context__.SourceCodeLine = 466;
                            AIR_OFF_FB  .Value = (ushort) ( 0 ) ; 
                            }
                        
                        else 
                            {
                            __context__.SourceCodeLine = 467;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_L__DOLLAR__ , 1 ) == 0 ))  ) ) 
                                {
                                __context__.SourceCodeLine = 467;
                                AIR_ON_FB  .Value = (ushort) ( 0 ) ; 
                                __context__.SourceCodeLine = 467;
                                AIR_OFF_FB  .Value = (ushort) ( 1 ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 468;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_L__DOLLAR__ , 1 ) == 17 ))  ) ) 
                            {
                            __context__.SourceCodeLine = 468;
                            AIR_ON_FB  .Value = (ushort) ( 1 ) ; 
                            __context__.SourceCodeLine = 468;
                            AIR_OFF_FB  .Value = (ushort) ( 0 ) ; 
                            }
                        
                        __context__.SourceCodeLine = 469;
                        // The mode is read from byte 8, with the same codes as register 2.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_T__DOLLAR__ , 1 ) == 0 ))  ) ) 
                            {
                            __context__.SourceCodeLine = 469;
                            AIR_COLD_FB  .Value = (ushort) ( 1 ) ; 
                            __context__.SourceCodeLine = 469;
                            AIR_HOT_FB  .Value = (ushort) ( 0 ) ; 
                            __context__.SourceCodeLine = 469;
                            AIR_FAN_FB  .Value = (ushort) ( 0 ) ; 
                            __context__.SourceCodeLine = 469;
                            AIR_DEHUMIDIFIER_FB  .Value = (ushort) ( 0 ) ; 
                            }
                        
                        else 
                            {
                            __context__.SourceCodeLine = 470;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_T__DOLLAR__ , 1 ) == 1 ))  ) ) 
                                {
                                __context__.SourceCodeLine = 470;
                                AIR_COLD_FB  .Value = (ushort) ( 0 ) ; 
                                __context__.SourceCodeLine = 470;
                                AIR_HOT_FB  .Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 470;
                                AIR_FAN_FB  .Value = (ushort) ( 0 ) ; 
                                __context__.SourceCodeLine = 470;
                                AIR_DEHUMIDIFIER_FB  .Value = (ushort) ( 0 ) ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 471;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_T__DOLLAR__ , 1 ) == 3 ))  ) ) 
                                    {
                                    __context__.SourceCodeLine = 471;
                                    AIR_COLD_FB  .Value = (ushort) ( 0 ) ; 
                                    __context__.SourceCodeLine = 471;
                                    AIR_HOT_FB  .Value = (ushort) ( 0 ) ; 
                                    __context__.SourceCodeLine = 471;
                                    AIR_FAN_FB  .Value = (ushort) ( 1 ) ; 
                                    __context__.SourceCodeLine = 471;
                                    AIR_DEHUMIDIFIER_FB  .Value = (ushort) ( 0 ) ; 
                                    }
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 472;
                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_T__DOLLAR__ , 1 ) == 2 ))  ) ) 
                                        {
                                        __context__.SourceCodeLine = 472;
                                        AIR_COLD_FB  .Value = (ushort) ( 0 ) ; 
                                        __context__.SourceCodeLine = 472;
                                        AIR_HOT_FB  .Value = (ushort) ( 0 ) ; 
                                        __context__.SourceCodeLine = 472;
                                        AIR_FAN_FB  .Value = (ushort) ( 0 ) ; 
                                        __context__.SourceCodeLine = 472;
                                        AIR_DEHUMIDIFIER_FB  .Value = (ushort) ( 1 ) ; 
                                        }
                                    
                                    }
                                
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 473;
                        // Fan speed uses byte 9 as its high byte and byte 10 as its low byte, with
                        // the same codes as register 3.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_9__DOLLAR__ , 1 ) == 0) ) && Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_10__DOLLAR__ , 1 ) == 3) ) ) ) ) ) 
                            {
                            __context__.SourceCodeLine = 473;
                            AIR_FANH_FB  .Value = (ushort) ( 1 ) ; 
                            __context__.SourceCodeLine = 473;
                            AIR_FANM_FB  .Value = (ushort) ( 0 ) ; 
                            __context__.SourceCodeLine = 473;
                            AIR_FANL_FB  .Value = (ushort) ( 0 ) ; 
                            __context__.SourceCodeLine = 473;
                            AIR_FANO_FB  .Value = (ushort) ( 0 ) ; 
                            }
                        
                        else 
                            {
                            __context__.SourceCodeLine = 474;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_9__DOLLAR__ , 1 ) == 0) ) && Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_10__DOLLAR__ , 1 ) == 2) ) ) ) ) ) 
                                {
                                __context__.SourceCodeLine = 474;
                                AIR_FANH_FB  .Value = (ushort) ( 0 ) ; 
                                __context__.SourceCodeLine = 474;
                                AIR_FANM_FB  .Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 474;
                                AIR_FANL_FB  .Value = (ushort) ( 0 ) ; 
                                __context__.SourceCodeLine = 474;
                                AIR_FANO_FB  .Value = (ushort) ( 0 ) ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 475;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_9__DOLLAR__ , 1 ) == 0) ) && Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_10__DOLLAR__ , 1 ) == 1) ) ) ) ) ) 
                                    {
                                    __context__.SourceCodeLine = 475;
                                    AIR_FANH_FB  .Value = (ushort) ( 0 ) ; 
                                    __context__.SourceCodeLine = 475;
                                    AIR_FANM_FB  .Value = (ushort) ( 0 ) ; 
                                    __context__.SourceCodeLine = 475;
                                    AIR_FANL_FB  .Value = (ushort) ( 1 ) ; 
                                    __context__.SourceCodeLine = 475;
                                    AIR_FANO_FB  .Value = (ushort) ( 0 ) ; 
                                    }
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 476;
                                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Byte( DATA_9__DOLLAR__ , 1 ) == 1 ))  ) ) 
                                        {
                                        __context__.SourceCodeLine = 476;
                                        AIR_FANH_FB  .Value = (ushort) ( 0 ) ; 
                                        __context__.SourceCodeLine = 476;
                                        AIR_FANM_FB  .Value = (ushort) ( 0 ) ; 
                                        __context__.SourceCodeLine = 476;
                                        AIR_FANL_FB  .Value = (ushort) ( 0 ) ; 
                                        __context__.SourceCodeLine = 476;
                                        AIR_FANO_FB  .Value = (ushort) ( 1 ) ; 
                                        }
                                    
                                    }
                                
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 477;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_9__DOLLAR__ , 1 ) == 0) ) && Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_10__DOLLAR__ , 1 ) == 19) ) ) ) ) ) 
                            {
                            __context__.SourceCodeLine = 477;
                            AIR_FANH_FB  .Value = (ushort) ( 1 ) ; 
                            __context__.SourceCodeLine = 477;
                            AIR_FANM_FB  .Value = (ushort) ( 0 ) ; 
                            __context__.SourceCodeLine = 477;
                            AIR_FANL_FB  .Value = (ushort) ( 0 ) ; 
                            __context__.SourceCodeLine = 477;
                            AIR_FANO_FB  .Value = (ushort) ( 0 ) ; 
                            }
                        
                        else 
                            {
                            __context__.SourceCodeLine = 478;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_9__DOLLAR__ , 1 ) == 0) ) && Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_10__DOLLAR__ , 1 ) == 18) ) ) ) ) ) 
                                {
                                __context__.SourceCodeLine = 478;
                                AIR_FANH_FB  .Value = (ushort) ( 0 ) ; 
                                __context__.SourceCodeLine = 478;
                                AIR_FANM_FB  .Value = (ushort) ( 1 ) ; 
                                __context__.SourceCodeLine = 478;
                                AIR_FANL_FB  .Value = (ushort) ( 0 ) ; 
                                __context__.SourceCodeLine = 478;
                                AIR_FANO_FB  .Value = (ushort) ( 0 ) ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 479;
                                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_9__DOLLAR__ , 1 ) == 0) ) && Functions.TestForTrue ( Functions.BoolToInt( Byte( DATA_10__DOLLAR__ , 1 ) == 17) ) ) ) ) ) 
                                    {
                                    __context__.SourceCodeLine = 479;
                                    AIR_FANH_FB  .Value = (ushort) ( 0 ) ; 
                                    __context__.SourceCodeLine = 479;
                                    AIR_FANM_FB  .Value = (ushort) ( 0 ) ; 
                                    __context__.SourceCodeLine = 479;
                                    AIR_FANL_FB  .Value = (ushort) ( 1 ) ; 
                                    __context__.SourceCodeLine = 479;
                                    AIR_FANO_FB  .Value = (ushort) ( 0 ) ; 
                                    }
                                
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 480;
                        // Storing the setpoint here keeps later up and down presses in step with
                        // the device.
                        SET_TEMP = (ushort) ( Byte( DATA_12__DOLLAR__ , 1 ) ) ; 
                        __context__.SourceCodeLine = 481;
                        AIR_SET_TEMP  .Value = (ushort) ( SET_TEMP ) ; 
                        }
                    
                    }
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( ); }
            }
            
        /// <summary>
        /// Seeds both setpoints at 20, so the first up or down press steps from 20 and sends 21 or
        /// 19, even if no reply has reported the device's own setpoint yet.
        /// </summary>
        public override object FunctionMain (  object __obj__ ) 
            { 
            try
            {
                // The setpoint seeds and DATA[1] are set here, once, when the module starts.
                SplusExecutionContext __context__ = SplusFunctionMainStartCode();
                
                __context__.SourceCodeLine = 504;
                SET_TEMP = (ushort) ( 20 ) ; 
                __context__.SourceCodeLine = 505;
                SET_TEMPH = (ushort) ( 20 ) ; 
                // The handlers that send Chr(ADR) as the first byte take the CRC over DATA[1], so
                // it holds ADR from start-up on.
                DATA [ 1]  = (ushort) ( ADR  .Value) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( ); }
            // Returns the argument unchanged.
            return __obj__;
            }
        
        
        public override void LogosSplusInitialize()
        {
            // The empty structure is created first. It is given its attribute list and assigned to
            // NVRAM at the end of this method.
            _SplusNVRAM = new UserModuleClass_DRAVINIA.SplusNVRAM( this ) ;
            
            // Seven slots so that indexes 1..6 can be used 1-based. Slot 0 stays unused, and CRC16
            // cannot be given a length above 6.
            DATA  = new ushort[ 7 ];
            // Each CRC half is stored as a one-character string so that it can be concatenated
            // straight into the frame string.
            CHECK_SUM_HI  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 1, this );
            CHECK_SUM_LOW  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 1, this );
            TEMP__DOLLAR__  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 1, this );
            STATUS__DOLLAR__  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 1, this );
            // Holds a copy of one reply for parsing. Each field below is a separate one-character
            // slice of it.
            BUFFER  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 40, this );
            // Each slice string can hold 3 characters, but Mid is only ever asked for one.
            ADDRID__DOLLAR__  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            FUNCODE__DOLLAR__  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            ADDR_H__DOLLAR__  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            ADDR_L__DOLLAR__  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            DATA_H__DOLLAR__  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            DATA_L__DOLLAR__  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            DATA_T__DOLLAR__  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            DATA_F__DOLLAR__  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            DATA_9__DOLLAR__  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            DATA_10__DOLLAR__  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            DATA_11__DOLLAR__  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            DATA_12__DOLLAR__  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            DATA_13__DOLLAR__  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
            // Every input follows the same two steps: construct it with its slot number, then add
            // it to the list under that same number.
            AIR_NOW_IN_TEMP = new DigitalInput( AIR_NOW_IN_TEMP__DigitalInput__, this );
            m_DigitalInputList.Add( AIR_NOW_IN_TEMP__DigitalInput__, AIR_NOW_IN_TEMP );
            
            AIR_ON = new DigitalInput( AIR_ON__DigitalInput__, this );
            m_DigitalInputList.Add( AIR_ON__DigitalInput__, AIR_ON );
            
            AIR_OFF = new DigitalInput( AIR_OFF__DigitalInput__, this );
            m_DigitalInputList.Add( AIR_OFF__DigitalInput__, AIR_OFF );
            
            AIR_UP = new DigitalInput( AIR_UP__DigitalInput__, this );
            m_DigitalInputList.Add( AIR_UP__DigitalInput__, AIR_UP );
            
            AIR_DOWN = new DigitalInput( AIR_DOWN__DigitalInput__, this );
            m_DigitalInputList.Add( AIR_DOWN__DigitalInput__, AIR_DOWN );
            
            AIR_FANH = new DigitalInput( AIR_FANH__DigitalInput__, this );
            m_DigitalInputList.Add( AIR_FANH__DigitalInput__, AIR_FANH );
            
            AIR_FANM = new DigitalInput( AIR_FANM__DigitalInput__, this );
            m_DigitalInputList.Add( AIR_FANM__DigitalInput__, AIR_FANM );
            
            AIR_FANL = new DigitalInput( AIR_FANL__DigitalInput__, this );
            m_DigitalInputList.Add( AIR_FANL__DigitalInput__, AIR_FANL );
            
            AIR_FANO = new DigitalInput( AIR_FANO__DigitalInput__, this );
            m_DigitalInputList.Add( AIR_FANO__DigitalInput__, AIR_FANO );
            
            AIR_COLD = new DigitalInput( AIR_COLD__DigitalInput__, this );
            m_DigitalInputList.Add( AIR_COLD__DigitalInput__, AIR_COLD );
            
            AIR_HOT = new DigitalInput( AIR_HOT__DigitalInput__, this );
            m_DigitalInputList.Add( AIR_HOT__DigitalInput__, AIR_HOT );
            
            AIR_FAN = new DigitalInput( AIR_FAN__DigitalInput__, this );
            m_DigitalInputList.Add( AIR_FAN__DigitalInput__, AIR_FAN );
            
            AIR_DEHUMIDIFIER = new DigitalInput( AIR_DEHUMIDIFIER__DigitalInput__, this );
            m_DigitalInputList.Add( AIR_DEHUMIDIFIER__DigitalInput__, AIR_DEHUMIDIFIER );
            
            HEATING_ON = new DigitalInput( HEATING_ON__DigitalInput__, this );
            m_DigitalInputList.Add( HEATING_ON__DigitalInput__, HEATING_ON );
            
            HEATING_OFF = new DigitalInput( HEATING_OFF__DigitalInput__, this );
            m_DigitalInputList.Add( HEATING_OFF__DigitalInput__, HEATING_OFF );
            
            HEATING_UP = new DigitalInput( HEATING_UP__DigitalInput__, this );
            m_DigitalInputList.Add( HEATING_UP__DigitalInput__, HEATING_UP );
            
            HEATING_DOWN = new DigitalInput( HEATING_DOWN__DigitalInput__, this );
            m_DigitalInputList.Add( HEATING_DOWN__DigitalInput__, HEATING_DOWN );
            
            FRESH_ON = new DigitalInput( FRESH_ON__DigitalInput__, this );
            m_DigitalInputList.Add( FRESH_ON__DigitalInput__, FRESH_ON );
            
            FRESH_OFF = new DigitalInput( FRESH_OFF__DigitalInput__, this );
            m_DigitalInputList.Add( FRESH_OFF__DigitalInput__, FRESH_OFF );
            
            FRESH_H = new DigitalInput( FRESH_H__DigitalInput__, this );
            m_DigitalInputList.Add( FRESH_H__DigitalInput__, FRESH_H );
            
            FRESH_M = new DigitalInput( FRESH_M__DigitalInput__, this );
            m_DigitalInputList.Add( FRESH_M__DigitalInput__, FRESH_M );
            
            FRESH_L = new DigitalInput( FRESH_L__DigitalInput__, this );
            m_DigitalInputList.Add( FRESH_L__DigitalInput__, FRESH_L );
            
            // Output registration mirrors the inputs and is keyed by the output slot constants.
            AIR_ON_FB = new DigitalOutput( AIR_ON_FB__DigitalOutput__, this );
            m_DigitalOutputList.Add( AIR_ON_FB__DigitalOutput__, AIR_ON_FB );
            
            AIR_OFF_FB = new DigitalOutput( AIR_OFF_FB__DigitalOutput__, this );
            m_DigitalOutputList.Add( AIR_OFF_FB__DigitalOutput__, AIR_OFF_FB );
            
            AIR_FANH_FB = new DigitalOutput( AIR_FANH_FB__DigitalOutput__, this );
            m_DigitalOutputList.Add( AIR_FANH_FB__DigitalOutput__, AIR_FANH_FB );
            
            AIR_FANM_FB = new DigitalOutput( AIR_FANM_FB__DigitalOutput__, this );
            m_DigitalOutputList.Add( AIR_FANM_FB__DigitalOutput__, AIR_FANM_FB );
            
            AIR_FANL_FB = new DigitalOutput( AIR_FANL_FB__DigitalOutput__, this );
            m_DigitalOutputList.Add( AIR_FANL_FB__DigitalOutput__, AIR_FANL_FB );
            
            AIR_FANO_FB = new DigitalOutput( AIR_FANO_FB__DigitalOutput__, this );
            m_DigitalOutputList.Add( AIR_FANO_FB__DigitalOutput__, AIR_FANO_FB );
            
            AIR_COLD_FB = new DigitalOutput( AIR_COLD_FB__DigitalOutput__, this );
            m_DigitalOutputList.Add( AIR_COLD_FB__DigitalOutput__, AIR_COLD_FB );
            
            AIR_HOT_FB = new DigitalOutput( AIR_HOT_FB__DigitalOutput__, this );
            m_DigitalOutputList.Add( AIR_HOT_FB__DigitalOutput__, AIR_HOT_FB );
            
            AIR_FAN_FB = new DigitalOutput( AIR_FAN_FB__DigitalOutput__, this );
            m_DigitalOutputList.Add( AIR_FAN_FB__DigitalOutput__, AIR_FAN_FB );
            
            AIR_DEHUMIDIFIER_FB = new DigitalOutput( AIR_DEHUMIDIFIER_FB__DigitalOutput__, this );
            m_DigitalOutputList.Add( AIR_DEHUMIDIFIER_FB__DigitalOutput__, AIR_DEHUMIDIFIER_FB );
            
            HEATING_ON_FB = new DigitalOutput( HEATING_ON_FB__DigitalOutput__, this );
            m_DigitalOutputList.Add( HEATING_ON_FB__DigitalOutput__, HEATING_ON_FB );
            
            HEATING_OFF_FB = new DigitalOutput( HEATING_OFF_FB__DigitalOutput__, this );
            m_DigitalOutputList.Add( HEATING_OFF_FB__DigitalOutput__, HEATING_OFF_FB );
            
            FRESH_ON_FB = new DigitalOutput( FRESH_ON_FB__DigitalOutput__, this );
            m_DigitalOutputList.Add( FRESH_ON_FB__DigitalOutput__, FRESH_ON_FB );
            
            FRESH_OFF_FB = new DigitalOutput( FRESH_OFF_FB__DigitalOutput__, this );
            m_DigitalOutputList.Add( FRESH_OFF_FB__DigitalOutput__, FRESH_OFF_FB );
            
            FRESH_H_FB = new DigitalOutput( FRESH_H_FB__DigitalOutput__, this );
            m_DigitalOutputList.Add( FRESH_H_FB__DigitalOutput__, FRESH_H_FB );
            
            FRESH_M_FB = new DigitalOutput( FRESH_M_FB__DigitalOutput__, this );
            m_DigitalOutputList.Add( FRESH_M_FB__DigitalOutput__, FRESH_M_FB );
            
            FRESH_L_FB = new DigitalOutput( FRESH_L_FB__DigitalOutput__, this );
            m_DigitalOutputList.Add( FRESH_L_FB__DigitalOutput__, FRESH_L_FB );
            
            // The analog outputs are added to m_AnalogOutputList under slots 0 to 4.
            AIR_SET_TEMP = new AnalogOutput( AIR_SET_TEMP__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( AIR_SET_TEMP__AnalogSerialOutput__, AIR_SET_TEMP );
            
            HEATING_SET_TEMP = new AnalogOutput( HEATING_SET_TEMP__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( HEATING_SET_TEMP__AnalogSerialOutput__, HEATING_SET_TEMP );
            
            AIR_NOW_TEMP = new AnalogOutput( AIR_NOW_TEMP__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( AIR_NOW_TEMP__AnalogSerialOutput__, AIR_NOW_TEMP );
            
            HUMIDITY_NOW = new AnalogOutput( HUMIDITY_NOW__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( HUMIDITY_NOW__AnalogSerialOutput__, HUMIDITY_NOW );
            
            FRESH_NOW = new AnalogOutput( FRESH_NOW__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( FRESH_NOW__AnalogSerialOutput__, FRESH_NOW );
            
            // The receive input buffers up to 100 characters between clears.
            AIR_RX__DOLLAR__ = new StringInput( AIR_RX__DOLLAR____AnalogSerialInput__, 100, this );
            m_StringInputList.Add( AIR_RX__DOLLAR____AnalogSerialInput__, AIR_RX__DOLLAR__ );
            
            // The transmit output is registered under slot 5 of the string output list.
            AIR_TX__DOLLAR__ = new StringOutput( AIR_TX__DOLLAR____AnalogSerialOutput__, this );
            m_StringOutputList.Add( AIR_TX__DOLLAR____AnalogSerialOutput__, AIR_TX__DOLLAR__ );
            
            // ADR is registered under key 10 of the parameter list.
            ADR = new UShortParameter( ADR__Parameter__, this );
            m_ParameterList.Add( ADR__Parameter__, ADR );
            
            
            // The callback delegate must exist before the serial change handler can pass it to
            // CreateWait, so it is built before the handlers are attached.
            __SPLS_TMPVAR__WAITLABEL_0___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_0___CallbackFn );
            
            // Each on/off, up/down, mode and speed group shares one handler, which works out from
            // the input values which button was pressed.
            AIR_ON.OnDigitalPush.Add( new InputChangeHandlerWrapper( AIR_ON_OnPush_0, false ) );
            AIR_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( AIR_ON_OnPush_0, false ) );
            AIR_NOW_IN_TEMP.OnDigitalPush.Add( new InputChangeHandlerWrapper( AIR_NOW_IN_TEMP_OnPush_1, false ) );
            AIR_UP.OnDigitalPush.Add( new InputChangeHandlerWrapper( AIR_UP_OnPush_2, false ) );
            AIR_DOWN.OnDigitalPush.Add( new InputChangeHandlerWrapper( AIR_UP_OnPush_2, false ) );
            AIR_COLD.OnDigitalPush.Add( new InputChangeHandlerWrapper( AIR_COLD_OnPush_3, false ) );
            AIR_HOT.OnDigitalPush.Add( new InputChangeHandlerWrapper( AIR_COLD_OnPush_3, false ) );
            AIR_FAN.OnDigitalPush.Add( new InputChangeHandlerWrapper( AIR_COLD_OnPush_3, false ) );
            AIR_DEHUMIDIFIER.OnDigitalPush.Add( new InputChangeHandlerWrapper( AIR_COLD_OnPush_3, false ) );
            AIR_FANH.OnDigitalPush.Add( new InputChangeHandlerWrapper( AIR_FANH_OnPush_4, false ) );
            AIR_FANM.OnDigitalPush.Add( new InputChangeHandlerWrapper( AIR_FANH_OnPush_4, false ) );
            AIR_FANL.OnDigitalPush.Add( new InputChangeHandlerWrapper( AIR_FANH_OnPush_4, false ) );
            AIR_FANO.OnDigitalPush.Add( new InputChangeHandlerWrapper( AIR_FANH_OnPush_4, false ) );
            HEATING_ON.OnDigitalPush.Add( new InputChangeHandlerWrapper( HEATING_ON_OnPush_5, false ) );
            HEATING_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( HEATING_ON_OnPush_5, false ) );
            HEATING_UP.OnDigitalPush.Add( new InputChangeHandlerWrapper( HEATING_UP_OnPush_6, false ) );
            HEATING_DOWN.OnDigitalPush.Add( new InputChangeHandlerWrapper( HEATING_UP_OnPush_6, false ) );
            FRESH_ON.OnDigitalPush.Add( new InputChangeHandlerWrapper( FRESH_ON_OnPush_7, false ) );
            FRESH_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( FRESH_ON_OnPush_7, false ) );
            FRESH_H.OnDigitalPush.Add( new InputChangeHandlerWrapper( FRESH_H_OnPush_8, false ) );
            FRESH_M.OnDigitalPush.Add( new InputChangeHandlerWrapper( FRESH_H_OnPush_8, false ) );
            FRESH_L.OnDigitalPush.Add( new InputChangeHandlerWrapper( FRESH_H_OnPush_8, false ) );
            // Serial input is parsed only through the debounced wait started in this change
            // handler.
            AIR_RX__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( AIR_RX__DOLLAR___OnChange_9, false ) );
            
            // The empty structure is given its attribute list and then exposed through NVRAM.
            _SplusNVRAM.PopulateCustomAttributeList( true );
            
            NVRAM = _SplusNVRAM;
            
        }
        
        /// <summary>
        /// Has nothing to set up, since all signal setup happens in LogosSplusInitialize.
        /// </summary>
        public override void LogosSimplSharpInitialize()
        {
            
            
        }
        
        /// <summary>
        /// Passes the instance name, reference ID and string encoding to SplusObject. All signal
        /// setup happens in LogosSplusInitialize.
        /// </summary>
        public UserModuleClass_DRAVINIA ( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
        
        /// <summary>
        /// Returns 1 for null and 0 otherwise, an integer result instead of a bool.
        /// </summary>
        public int IsNull ( object obj )
        {
           return (obj == null) ? 1 : 0;
        }
        
        /// <summary>
        /// Wraps CEvent so that each bool result becomes 1 or 0. Close only forwards to the base.
        /// </summary>
        public class __CEvent__ : C.CEvent
        {
            public __CEvent__() {}
            public new void Close() { base.Close(); }
            public new int Reset() { return base.Reset() ? 1 : 0; }
            public new int Set() { return base.Set() ? 1 : 0; }
            public new int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
        }
        
        /// <summary>
        /// The same kind of wrapper for CMutex. WaitForMutex reports 1 or 0, while ReleaseMutex and
        /// Close only forward to the base.
        /// </summary>
        public class __CMutex__ : C.CMutex
        {
            public __CMutex__() {}
            public new void Close() { base.Close(); }
            public new void ReleaseMutex() { base.ReleaseMutex(); }
            public new int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
        }
        
    }
    
    
}
