namespace ImporterWrapper {	
	/// <summary>
	/// Defines a video input device.
	/// </summary>
	public struct videoInput
	{        
		/// <summary>
		/// The descriptive name for the input device.
		/// </summary>
		public string Name;
        
		/// <summary>
		/// The index of the input device.
		/// </summary>
		public int iIndex;
	}
}
