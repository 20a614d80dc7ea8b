/*
 * Static events that UI code raises for other code to handle. Each Send method invokes its event
 * and does nothing when nothing is subscribed.
 */
using System;

namespace Core.Utils
{
	/// <summary>
	/// Events that the UI sends to whoever listens.
	/// </summary>
	public static class UIEvents
	{
		public static event Action SubscriptionOpened;
		public static event Action SubscriptionClosed;
		public static event Action<InventoryItemAccessor> ItemEquipped;

		public static void SendSubscriptionOpened()
		{
			SubscriptionOpened?.Invoke();
		}

		public static void SendSubscriptionClosed()
		{
			SubscriptionClosed?.Invoke();
		}

		public static void SendItemEquipped(InventoryItemAccessor item)
		{
			ItemEquipped?.Invoke(item);
		}
	}
}
