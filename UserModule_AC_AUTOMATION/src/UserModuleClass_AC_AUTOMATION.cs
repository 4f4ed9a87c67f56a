/*
 * Switches an air-conditioning unit on or off from room temperature, as a Crestron SIMPL+ module
 * class. Initialization creates four digital inputs, two analog inputs and two digital outputs,
 * registers each one under its index constant, and hooks one change handler to ROOM_TEMP. While
 * ENABLE is high, that handler compares ROOM_TEMP with SET_TEMP times ten, using a one-degree band
 * on either side. It reads POWER_FB so that POWER_ON is pulsed only when the unit reads off and
 * POWER_OFF only when it reads on, with heat and cold modes acting in opposite directions.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;

namespace UserModule_AC_AUTOMATION
{
    public class UserModuleClass_AC_AUTOMATION : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        

        
        
        
        /// <summary>
        /// These indices key each signal in its list in LogosSplusInitialize; each kind of signal
        /// is numbered separately from 0, so equal values in different kinds do not clash.
        /// </summary>
        const uint ENABLE__DigitalInput__ = 0;
        const uint POWER_FB__DigitalInput__ = 1;
        const uint MODE_COLD__DigitalInput__ = 2;
        const uint MODE_HEAT__DigitalInput__ = 3;
        const uint ROOM_TEMP__AnalogSerialInput__ = 0;
        const uint SET_TEMP__AnalogSerialInput__ = 1;
        const uint POWER_ON__DigitalOutput__ = 0;
        const uint POWER_OFF__DigitalOutput__ = 1;
        
        DigitalInput ENABLE;
        DigitalInput POWER_FB;
        DigitalInput MODE_COLD;
        DigitalInput MODE_HEAT;
        AnalogInput ROOM_TEMP;
        AnalogInput SET_TEMP;
        DigitalOutput POWER_ON;
        DigitalOutput POWER_OFF;
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
        
            public SplusNVRAM( SplusObject __caller__ ) : base ( __caller__ ) {}
        }
        
        SplusNVRAM _SplusNVRAM = null;
        
        /// <summary>
        /// Returns the platform event's bool results as 1 or 0 integers.
        /// </summary>
        public class __CEvent__ : CEvent
        {
            public __CEvent__() {}
            public new void Close() { base.Close(); }
        
            public new int Reset() { return base.Reset() ? 1 : 0; }
        
            public new int Set() { return base.Set() ? 1 : 0; }
        
            public new int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs) ? 1 : 0; }
        
        }
        
        /// <summary>
        /// Returns the mutex wait result as 1 or 0, in the same way as the event wrapper.
        /// </summary>
        public class __CMutex__ : CMutex
        {
            public __CMutex__() {}
            public new void Close() { base.Close(); }
        
            public new void ReleaseMutex() { base.ReleaseMutex(); }
        
            public new int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
        
        }
        
        public int IsNull( object obj ) { return (obj == null) ? 1 : 0; }
        
        /// <summary>
        /// Runs on every ROOM_TEMP change and keeps no state, so each decision rests only on the
        /// current input values.
        /// </summary>
        object ROOM_TEMP_OnChange_0 ( Object __EventInfo__ ) 
            { 
            SignalEventArgs __eventArgs__ = (SignalEventArgs)__EventInfo__; 
            
            // Any exception goes to ObjectCatchHandler, and ObjectFinallyHandler runs either way
            // with the event args this call started with.
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__eventArgs__);
                
                __context__.SourceCodeLine = 180;
                // Nothing is pulsed while ENABLE is low, and a later rise of ENABLE has no effect
                // until the next ROOM_TEMP change.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (ENABLE.Value == 1))  ) ) 
                    { 
                    __context__.SourceCodeLine = 182;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (MODE_HEAT.Value == 1))  ) ) 
                        { 
                        __context__.SourceCodeLine = 184;
                        // With SET_TEMP 24 the threshold is (24-1)*10 = 230, so ROOM_TEMP 225 with
                        // POWER_FB 0 pulses POWER_ON. The arithmetic is done in int, so SET_TEMP 0
                        // gives -10 and this never fires.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue( Functions.BoolToInt( (ROOM_TEMP  .UshortValue < (SET_TEMP  .UshortValue - 1) * 10) ) ) && Functions.TestForTrue( Functions.BoolToInt( (POWER_FB.Value == 0) ) ) ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 186;
                            Functions.Pulse ( (int)(10), (object)(POWER_ON )) ;
                            } 
                        
                        __context__.SourceCodeLine = 188;
                        // With SET_TEMP 24 this fires above 250 while the unit reads on, so
                        // readings from 230 to 250 leave the unit as it is.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue( Functions.BoolToInt( (ROOM_TEMP  .UshortValue > (SET_TEMP  .UshortValue + 1) * 10) ) ) && Functions.TestForTrue( Functions.BoolToInt( (POWER_FB.Value == 1) ) ) ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 190;
                            Functions.Pulse ( (int)(10), (object)(POWER_OFF )) ;
                            } 
                        
                        } 
                    
                    // This is not an else of the heat check, so both blocks are checked when both
                    // mode inputs are high. The rules that would fire together need opposite
                    // POWER_FB values, so at most one pulse results.
                    __context__.SourceCodeLine = 193;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (MODE_COLD.Value == 1))  ) ) 
                        { 
                        __context__.SourceCodeLine = 195;
                        // Cold mode turns the unit on above the band, the opposite of heat mode.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue( Functions.BoolToInt( (ROOM_TEMP  .UshortValue > (SET_TEMP  .UshortValue + 1) * 10) ) ) && Functions.TestForTrue( Functions.BoolToInt( (POWER_FB.Value == 0) ) ) ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 197;
                            Functions.Pulse ( (int)(10), (object)(POWER_ON )) ;
                            } 
                        
                        __context__.SourceCodeLine = 199;
                        // Cold mode turns the unit off once the room is below the band and
                        // POWER_FB shows it running.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue( Functions.BoolToInt( (ROOM_TEMP  .UshortValue < (SET_TEMP  .UshortValue - 1) * 10) ) ) && Functions.TestForTrue( Functions.BoolToInt( (POWER_FB.Value == 1) ) ) ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 201;
                            Functions.Pulse ( (int)(10), (object)(POWER_OFF )) ;
                            } 
                        
                        } 
                    
                    } 
                
                
            }
            catch (Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __eventArgs__ ); }
            return this;
            
        }
        
        /// <summary>
        /// Each signal is created and then added to its list under the matching index. The handler
        /// is attached only after ROOM_TEMP exists.
        /// </summary>
        public override void LogosSplusInitialize()
        {
            _SplusNVRAM = new SplusNVRAM( this );
            
           ENABLE = new DigitalInput( ENABLE__DigitalInput__, this );
           m_DigitalInputList.Add( ENABLE__DigitalInput__, ENABLE );
           
           POWER_FB = new DigitalInput( POWER_FB__DigitalInput__, this );
           m_DigitalInputList.Add( POWER_FB__DigitalInput__, POWER_FB );
           
           MODE_COLD = new DigitalInput( MODE_COLD__DigitalInput__, this );
           m_DigitalInputList.Add( MODE_COLD__DigitalInput__, MODE_COLD );
           
           MODE_HEAT = new DigitalInput( MODE_HEAT__DigitalInput__, this );
           m_DigitalInputList.Add( MODE_HEAT__DigitalInput__, MODE_HEAT );
           
           POWER_ON = new DigitalOutput( POWER_ON__DigitalOutput__, this );
           m_DigitalOutputList.Add( POWER_ON__DigitalOutput__, POWER_ON );
           
           POWER_OFF = new DigitalOutput( POWER_OFF__DigitalOutput__, this );
           m_DigitalOutputList.Add( POWER_OFF__DigitalOutput__, POWER_OFF );
           
           ROOM_TEMP = new AnalogInput( ROOM_TEMP__AnalogSerialInput__, this );
           m_AnalogInputList.Add( ROOM_TEMP__AnalogSerialInput__, ROOM_TEMP );
           
           SET_TEMP = new AnalogInput( SET_TEMP__AnalogSerialInput__, this );
           m_AnalogInputList.Add( SET_TEMP__AnalogSerialInput__, SET_TEMP );
           
           
           // This is the only handler registered, so changes to SET_TEMP, MODE_HEAT, MODE_COLD or
           // POWER_FB act only at the next ROOM_TEMP change.
           ROOM_TEMP.OnAnalogChange.Add( new InputChangeHandlerWrapper( ROOM_TEMP_OnChange_0, false ) );
           
           
           _SplusNVRAM.PopulateCustomAttributeList( true );
           
           NVRAM = _SplusNVRAM;
           
        }
        
        /// <summary>
        /// Left empty; all setup happens in LogosSplusInitialize.
        /// </summary>
        public override void LogosSimplSharpInitialize()
        {
            
            
        }
        
        /// <summary>
        /// Passes the instance name, reference ID and encoding to SplusObject; no signals exist
        /// until LogosSplusInitialize runs.
        /// </summary>
        public UserModuleClass_AC_AUTOMATION ( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
        
        
    }
    
}
