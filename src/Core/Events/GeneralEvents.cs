using System;

namespace Core.Events
{
	public static class GeneralEvents
	{
		/// <summary>
		/// The system back: Escape, which is also the Android back button.
		/// </summary>
		public static event Action SystemBackPressed;

		public static void SendSystemBackPressedEvent()
		{
			SystemBackPressed?.Invoke();
		}
	}
}
