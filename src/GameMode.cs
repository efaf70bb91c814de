	/// <summary>
	/// Four modes: CAREER at zero, followed by three ENDLESS variants.
	/// </summary>
	public enum GameMode
	{
		CAREER,
		ENDLESS_G_H,
		ENDLESS_G,
		ENDLESS_H
	}
