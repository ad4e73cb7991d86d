namespace Win32
{
	public enum API_MESSAGES
	{
		WM_ERASEBKGND = 0x0014,
		// an application message (WM_APP + 1): WM_USER messages are taken by the toolkit
		TRACK_VALUE_CHANGED = 0x8001
	}
}
