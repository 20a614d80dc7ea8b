using System;
using System.Collections.Generic;
using Core.Events;
using UI;
using UnityEngine;

namespace Core.Utils
{
	/// <summary>
	/// Base of the popups: shown from a prefab under the root canvas; the back key reaches only the
	/// popup on top.
	/// </summary>
	public class PopupBase : BaseBehaviour
	{
		static readonly List<PopupBase> s_openPopups = new List<PopupBase>();

		/// <summary>
		/// Called with a result code when the popup finishes, if the popup uses it.
		/// </summary>
		protected Action<int> m_callback;

		public static T ShowPopup<T>(string prefabName, Action<int> callback = null) where T : PopupBase
		{
			T popup = Instantiate(Resources.Load<T>(prefabName), ScreenManager.Instance.GetRootCanvas().transform);
			popup.m_callback = callback;
			s_openPopups.Add(popup);
			GeneralEvents.SystemBackPressed -= HandleSystemBackPressed;
			GeneralEvents.SystemBackPressed += HandleSystemBackPressed;
			return popup;
		}

		static void HandleSystemBackPressed()
		{
			if (s_openPopups.Count > 0)
			{
				s_openPopups[s_openPopups.Count - 1].OnBackPressed();
			}
		}

		protected void Close()
		{
			Destroy(gameObject);
		}

		protected virtual void OnBackPressed()
		{
			Close();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			s_openPopups.Remove(this);
		}
	}
}
