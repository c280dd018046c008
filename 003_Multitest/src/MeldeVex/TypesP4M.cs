namespace MeldeVex
{
	/// <summary>
	/// NUM is a count of values, not a mode, and is used for array sizes and loop bounds.
	/// </summary>
	public enum ModeSyncIn { Off, NextSweep, NextPoint, NextMeasure, PowerOn, NextAcquisition, NUM};
	public enum SrcSyncIn { Cary, PulseGen, InConnEdge, InConnLevel};

	public enum PGenModes
	{
	 UnSet,
	 Off,
	 OnRun,
	 On
	};
    public enum PulseModes
    {
        Off,
        PulseMeas,
        ProfileNarrowBand,
        ProfilePulseToPulse,
        ProfileWideBand
    };
	public enum ModeSyncOut
	{
	 Off,
	 NextSweep,
     NextPoint,
     LockPLL,
     TransIn,
     TransPGen,
     ButtonPower,
     TransCary,
     ButtonAndIn,
     Direction,
     OnePulse,
     PulseInPoint,
     NUM
	};
	/// <summary>
	/// Members are sent across COM as integers, so adding values anywhere but before NUM changes
	/// the numbers of later ones.
	/// </summary>
	public enum P4MeventID {
		BeginSweep,      // Before first sample at the sweep
		EndSweep,        // After last sample at the sweep
		BeginPoint,      // Before first sweep at the point
		EndPoint,        // After sweeps count
		CorrectedParam,  // After error parameter corrections
		CriticalError,   // When error really happens
		SwitchToRevers,  // Switch device to 2-port revers mode
		SwitchToForvard, // Switch to 2-port forvard mode
		BeginRun,        // Before first acquisition
		NUM
	};
	public enum ViewedDataFormat {
	   LinMag,  // Linear magnitude |A|
	   /// <summary>
	   /// 8.68589 is 20/ln 10, so |A| of 10 gives 20 dB.
	   /// </summary>
	   LogMag,  // Log magnitude 8.68589*ln|A|
	   Phase,   // Phase arg(A)
	   Smith,   // Smith chart
	   Delay,   // Delay -1/(2*pi)*d(arg)/df
	   Re,      // Real part RE(A)
	   Im,      // Imaginary part IM(A)
	   /// <summary>
	   /// Grows without bound as |A| nears 1; |A| of 0.5 gives 3.
	   /// </summary>
	   SWR,     // Standing wave SWR=(1+|A|)/(1-|A|)
	   PhaseUnwraped // Unwrapped Phase arg(A)
	};
	/// <summary>
	/// Stereo and StereoMix are separate from SOLT and TwelveTerm.
	/// </summary>
	public enum TypeCalibr
	{
		NoCalibr,
		SOLT, 
		TwelveTerm, 
		Mixer, 
		Stereo,
		StereoMix
	};
}
