/*
 * Declares enumerations for video system format and device state; members have no explicit values,
 * so each number follows declaration order and reordering changes it.
 */
namespace ImporterWrapper
{
	/// <summary>
	/// Video system formats.
	/// </summary>
	public enum videoSystem 
	{ 
		/// <summary>
		/// Being first, this is 0, the value of any default-initialized videoSystem.
		/// </summary>
		videoSystemUnknown,
		videoSystemNTSC,
		videoSystemPAL
	};



	/// <summary>
	/// Video device states.
	/// </summary>
	public enum videoDeviceState 
	{ 
		/// <summary>
		/// As 0, this is what an unassigned videoDeviceState holds.
		/// </summary>
		videoDeviceStateError,
		videoDeviceStatePlay,
		videoDeviceStatePause,
		videoDeviceStateStop,
		videoDeviceStateRecord,
		videoDeviceStateRecordPause,
		videoDeviceStateFastReverse,
		videoDeviceStateFastForward,
		videoDeviceStatePlayFastestForward,
		videoDeviceStatePlaySlowestForward,
		videoDeviceStatePlayFastestReverse,
		videoDeviceStatePlaySlowestReverse,
		videoDeviceStateStepForward,
		videoDeviceStateStepReverse,
		videoDeviceStatePlayForward,
		videoDeviceStatePlayReverse,
		videoDeviceStatePlayFastForward,
		videoDeviceStatePlayFastReverse
	};
};
