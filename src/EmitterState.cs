	/// <summary>
	/// Emitter states: NULL at zero, then EMITING and LOADING.
	/// </summary>
	public enum EmitterState
	{
		NULL,
		EMITING,
		LOADING
	}
