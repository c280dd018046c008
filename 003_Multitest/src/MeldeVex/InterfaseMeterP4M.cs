/*
 * Declares the object model that calling code uses to drive a P4M instrument. A client object
 * opens connections by address and configures sync inputs and outputs, pulse generation and
 * attenuators. It also exposes channel, window and measurement objects. Windows hold traces and
 * markers, and each trace ties a channel name to a measurement name. Measurements hand out and
 * accept data as double arrays. Notifications come back through the IDispatch event interface as a
 * P4MeventID and one double, and AllowEventMessage takes that same ID type with an on/off flag.
 */
namespace MeldeVex {
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Interface IP4client
    /// </summary>
    public interface IP4client {
        
        /// <summary>
        /// The window is picked by a name string, the same kind of key the Windows collection uses
        /// for Item, Remove and Select.
        /// </summary>
        void ActivateWindow(string NameWin);
        
        /// <summary>
        /// Takes the same P4MeventID type that OnP4Mevent delivers, so one ID value links the flag
        /// set here to the event that arrives.
        /// </summary>
        void AllowEventMessage(MeldeVex.P4MeventID EventID, bool bAllow);
        
        /// <summary>
        /// Pairs a channel name with a parameter string; traces also refer to channels by name when
        /// added.
        /// </summary>
        void CreateMeasurement(string Channel, string Parameter);
        
        void Preset(string profile);
        
        void Reset();
        
        void SendSoftwareTrigger(double param);
        
        /// <summary>
        /// Attenuation is set by integer port with a double value; SetAttOut takes the same pair
        /// for the output side.
        /// </summary>
        void SetAttIn(int port, double att);
        
        void SetAttOut(int port, double att);
        
        /// <summary>
        /// Each of the three Connect methods has a matching read-only Connected property below for
        /// checking the result.
        /// </summary>
        void ConnectP4M(string address);
        
        void ConnectExtGen(string address);
        
        void ConnectECal(string address);
        
        void SyncIn(int nCh, MeldeVex.ModeSyncIn Mode, MeldeVex.SrcSyncIn src, bool bInv, bool bIgnoreOld);
        
        void SyncOut(int nCh, MeldeVex.ModeSyncOut Mode, int T, bool bInv, MeldeVex.CtrlSyncOut ctrlOut);
        
        /// <summary>
        /// High time, low time and delay are all ints, and mode takes PGenModes, whose first member
        /// UnSet comes before Off.
        /// </summary>
        void PulseGen(int nCh, int HighT, int LowT, int delay, MeldeVex.PGenModes mode);
        
        void ExtRef(int Freq, bool bEnable);
        
        /// <summary>
        /// The pm-prefixed members take a PulseModes value for the mode and plain ints for delays,
        /// nulling duration, profile point count and profile step.
        /// </summary>
        void pmMode(MeldeVex.PulseModes mode);
        
        void pmMeasDelay(int delay, int port);
        
        void pmNullingDelay(int delay, int id);
        
        void pmNullingDuration(int delay);
        
        void pmProfileNumPoints(int n);
        
        void pmProfileStep(int step);
        
        /// <summary>
        /// Channels, Windows and the two Active properties are get-only, so these objects are
        /// reached through the client and never assigned to it.
        /// </summary>
        MeldeVex.IChannelsP4M Channels {
            get;
        }
        
        MeldeVex.IWindowsP4M Windows {
            get;
        }
        
        MeldeVex.IChannelP4M ActiveChannel {
            get;
        }
        
        MeldeVex.IMeasurementP4M ActiveMeasurement {
            get;
        }
        
        string IDString {
            get;
        }
        
        string LastError {
            get;
        }
        
        bool ConnectedP4M {
            get;
        }
        
        bool ConnectedExtGen {
            get;
        }
        
        bool ConnectedECal {
            get;
        }
        
        string Options {
            get;
        }
        
        /// <summary>
        /// Readable and writable, unlike a1ExtPath and Visible below, which are set-only and cannot
        /// be read back through this interface.
        /// </summary>
        bool SourcePowerState {
            get;
            set;
        }
        
        bool a1ExtPath {
            set;
        }
        
        /// <summary>
        /// Typed as ModeSyncIn, the same enum that SyncIn takes for its Mode argument.
        /// </summary>
        MeldeVex.ModeSyncIn SoftwareSyncMode {
            get;
            set;
        }
        
        bool Visible {
            set;
        }
    }
    
    /// <summary>
    /// Interface IMeasurementsP4M
    /// </summary>
    public interface IMeasurementsP4M {
        
        /// <summary>
        /// Get property Count
        /// </summary>
        int Count {
            // IMeasurementsP4M, IWindowsP4M and ITracesP4M share this shape: a count, name-keyed
            // Add, Item and Remove, RemoveAll, and Select and AddSelection returning bool, with
            // GetSelected returning one item.
            get;
        }
        
        // Function Add
        MeldeVex.IMeasurementP4M Add(string Name);
        
        // Function Item
        MeldeVex.IMeasurementP4M Item(string Name);
        
        // Function Remove
        void Remove(string Name);
        
        // Function RemoveAll
        void RemoveAll();
        
        // Function Select
        bool Select(string Name);
        
        // Function AddSelection
        bool AddSelection(string Name);
        
        // Function GetSelected
        MeldeVex.IMeasurementP4M GetSelected();
    }
    
    /// <summary>
    /// Interface IMeasurementP4M
    /// </summary>
    public interface IMeasurementP4M {
        
        // Function ChangeParameter
        void ChangeParameter(string parameter);
        
        /// <summary>
        /// Read-only, while the collection's Item, Remove and Select methods each take a name
        /// string.
        /// </summary>
        string Name {
            get;
        }
        
        // Function GetViewedData
        void GetViewedData(ViewedDataFormat f, out double[] ptr);
        
        // Function GetComplexData
        void GetComplexData(out double[] pRe, out double[] pIm);
        
        // Function PutComplexData
        void PutComplexData(double[] pRe, double[] pIm);
        
        // Function GetXAxisValues
        void GetXAxisValues(out double[] xs);
    }
    
    /// <summary>
    /// Interface IWindowP4M
    /// </summary>
    public interface IWindowP4M {
        
        // Function Autoscale
        void Autoscale();
        
        /// <summary>
        /// Traces and markers each have a matching Active property, but ActivateMarker and
        /// DeleteMarker address markers by int number rather than by name.
        /// </summary>
        MeldeVex.ITracesP4M Traces {
            get;
        }
        
        MeldeVex.ITraceP4M ActiveTrace {
            get;
        }
        
        MeldeVex.IMarkersP4M Markers {
            get;
        }
        
        MeldeVex.IMarkerP4M ActiveMarker {
            get;
        }
        
        // Function ActivateMarker
        void ActivateMarker(int nMarker);
        
        // Function DeleteAllMarkers
        void DeleteAllMarkers();
        
        // Function DeleteMarker
        void DeleteMarker(int nMarker);
        
        bool MarkerReadout {
            get;
            set;
        }
        
        string Name {
            get;
        }
        
        /// <summary>
        /// Windows and traces both expose a settable ViewedDataFormat, and a measurement's
        /// GetViewedData takes the same enum.
        /// </summary>
        MeldeVex.ViewedDataFormat Format {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Interface IWindowsP4M
    /// </summary>
    public interface IWindowsP4M {
        
        /// <summary>
        /// Get property Count
        /// </summary>
        int Count {
            get;
        }
        
        // Function Add
        MeldeVex.IWindowP4M Add(string Name);
        
        // Function Item
        MeldeVex.IWindowP4M Item(string Name);
        
        // Function Remove
        void Remove(string Name);
        
        // Function RemoveAll
        void RemoveAll();
        
        // Function Select
        bool Select(string Name);
        
        // Function AddSelection
        bool AddSelection(string Name);
        
        // Function GetSelected
        MeldeVex.IWindowP4M GetSelected();
    }
    
    /// <summary>
    /// Interface ITracesP4M
    /// </summary>
    public interface ITracesP4M {

        /// <summary>
        /// Get property Count
        /// </summary>
        int Count {
            // Traces.Add differs from the other collections: besides the trace name it takes a
            // channel name and a measurement name, tying the trace to both.
            get;
        }
        
        // Function Add
        MeldeVex.ITraceP4M Add(string Name, string NameCh, string NameMeas);
        
        // Function Item
        MeldeVex.ITraceP4M Item(string Name);
        
        // Function Remove
        void Remove(string Name);
        
        // Function RemoveAll
        void RemoveAll();
        
        // Function Select
        bool Select(string Name);
        
        // Function AddSelection
        bool AddSelection(string Name);
        
        // Function GetSelected
        MeldeVex.ITraceP4M GetSelected();
    }

    /// <summary>
    /// Interface ITraceP4M
    /// </summary>
    public interface ITraceP4M {
        
        // Function Autoscale
        void Autoscale();
        
        MeldeVex.ViewedDataFormat Format {
            get;
            set;
        }
        
        string Name {
            get;
        }
        
        /// <summary>
        /// Reference position and value, YScale and the Ymin/Ymax pair are all settable doubles on
        /// the trace.
        /// </summary>
        double ReferencePosition {
            get;
            set;
        }
        
        double ReferenceValue {
            get;
            set;
        }
        
        double YScale {
            get;
            set;
        }
        
        double Ymin {
            get;
            set;
        }
        
        double Ymax {
            get;
            set;
        }
        
        /// <summary>
        /// Settable as a string here, while IMeasurementP4M changes its parameter through the
        /// ChangeParameter method instead.
        /// </summary>
        string MeasParameter {
            get;
            set;
        }
    }
    
    /// <summary> Events
    /// </summary>
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface IP4Mevents {
        
        // Function OnP4Mevent
        void OnP4Mevent(MeldeVex.P4MeventID EventID, double SomeDouble);
    }
}
