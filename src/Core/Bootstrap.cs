using System;
using System.Collections.Generic;
using Core.Audio;
using UI;
using Core.Debugging;
using Core.Utils;
using Core.Events;
using UnityEngine;
using Kanga.Market;
using Kanga;
using Assests.SDKManager.Scripts.Services.HapticFeedback;
using Core.Localisation;
using Core.Game.AI;

namespace Core
{
	/// <summary>
	/// Abstract startup entry point; Awake builds an ordered list of init steps and runs each one
	/// synchronously in list order.
	/// </summary>
	public abstract class Bootstrap : MonoSingleton<Bootstrap>
	{
		private const string PERMISSIONS_ASKED = "permissions_asked";

		[SerializeField]
		protected Canvas m_canvas;
		[SerializeField]
		protected GameObject m_prefabThemeManager;
		[SerializeField]
		private GameObject m_prefabABTestSelection;

		private long m_sessionLaunchedTime;

		protected List<Action> m_initList = new List<Action>();

		protected Bootstrap(){}

		override protected void Init()
		{
			m_sessionLaunchedTime = Date.GetEpochTimeMills();
		}

		override protected void Awake()
		{
			base.Awake ();

			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				Application.targetFrameRate = 60;
			}

			// The base list is built before AmmendInitList so inheritors can insert, remove or
			// reorder steps before anything runs.
			GenerateInitList();

			// Allow inheritors to override the list.
			AmmendInitList();

			// Debugger and the optional class are set up before RunInitList, so no init step runs
			// ahead of them.
			InitDebugger();
			InitUnversionedClass();

			RunInitList();
		}

        /// <summary>
        /// A step that throws stops the loop, so later steps in the list never run.
        /// </summary>
        private void RunInitList()
        {
            foreach (Action action in m_initList)
            {
                action();
            }
        }

		private void GenerateInitList()
		{
			// Order matters: texts, settings and saves come before the systems below that may read
			// them.
			m_initList.Add(TextManager.Initialize);
			m_initList.Add(InitGameSettings);
			m_initList.Add(InitSaveDataManager);
            m_initList.Add(InitThemeManager);
			m_initList.Add(InitHapticFeedback);
			m_initList.Add(AudioManager.Instantiate);
			m_initList.Add(InitAppDelegateLoudspeaker);
			m_initList.Add(InitNotifications);
			m_initList.Add(InitProductManager);
			m_initList.Add(InitBankManager);
			m_initList.Add(InitScreenManager);
			m_initList.Add(InitInventoryItemManager);
			m_initList.Add(InitUseStats);
			m_initList.Add(InitRandomAIName);
		}

		/// <summary>
		/// Allow inheritors the ability to use a different init list should they
		/// choose.
		/// </summary>
		protected virtual void AmmendInitList()
		{
		}

		/// <summary>
		/// Associates all systems needed for the project.
		/// </summary>
		protected virtual void InitDebugger()
		{
			// For best results, find a single class to use as the defining class of your repository (e.g. GAME*)
			Debugger.Init(typeof(SharedSystems.Systems), null);
		}

		protected virtual void InitUnversionedClass()
		{
			// Looked up by name at runtime; when no such type exists GetType returns null and this
			// step is skipped.
			string debugClass = "UnversionedClass";
			System.Type type = System.Type.GetType(debugClass);

			if (type != null)
			{
				System.Activator.CreateInstance(type);
			}
		}

		protected virtual void InitGameSettings()
		{
			GameSettingsManager.Instance.Touch();
		}

		protected virtual void InitSaveDataManager()
		{
			SaveDataManager.Instance.Touch();
		}

		protected virtual void InitNotifications()
		{
			LocalPushNotification.CancelAllLocalNotifications();
		}

		protected virtual void InitRandomAIName()
		{
			RandomAINameManager.Instance.Touch();
		}

		/// <summary>
		/// Intentionally empty; inheritors override it to set up products.
		/// </summary>
		protected virtual void InitProductManager()
		{
			
		}

		protected virtual void InitBankManager()
		{
			// Bank Manager needs to be setup before cloud is run.
			BankManager.Instance.Touch();
		}

		protected virtual void InitScreenManager()
		{
			// Needs m_canvas assigned in the inspector before Awake runs.
			ScreenManager.Instance.SetRootCanvas(m_canvas);
		}

		protected virtual void InitUseStats()
		{
			UseStatsManager.Instance.Touch();
		}

		protected virtual void InitHapticFeedback()
		{
			HapticFeedbackManager.Instance.ReadHapticSettingsFromBucket();
		}

		protected virtual void InitAppDelegateLoudspeaker()
		{
			AppDelegateLoudspeaker.Instance.SetReadyForMessages();
            // Subscribes to a static event; this instance stays referenced by it for the life of
            // the app.
            AppDelegateLoudspeaker.ReceivedMemoryWarning += HandleRecievedMemoryWarning;
		}

		protected virtual void InitInventoryItemManager()
		{
			InventoryItemManager.Instance.Touch();
		}

        protected virtual void InitThemeManager()
        {
            if (m_prefabThemeManager != null)
                Instantiate ( m_prefabThemeManager );
        }

		/// <summary>
		/// Resuming resets the session start time, so session length counts from the last resume,
		/// not from launch.
		/// </summary>
		public void OnApplicationPause(bool paused)
		{
			if (paused) 
			{

			}
			else
			{
				m_sessionLaunchedTime = Date.GetEpochTimeMills();

				ProcessUnPause();
			}
		}

		protected virtual void ProcessUnPause()
		{

		}

        /// <summary>
        /// Frees unreferenced Unity assets and the web image cache when the OS warns of low memory.
        /// </summary>
        private void HandleRecievedMemoryWarning()
        {
            Resources.UnloadUnusedAssets();
            WebImage.ClearCache();
        }

		protected override void Start ()
		{
			base.Start ();
		}
		
		// Update is called once per frame
		protected override void Update () 
		{			
			base.Update ();

            // Escape is also the Android back button, so both go out as one system back event.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                GeneralEvents.SendSystemBackPressedEvent();
            }
		}

		/// <summary>
		/// Inheritors should use this method to assign their own ingame events to the analytics handler.
		/// </summary>
		/// <remarks>
		/// This method is only run on start up, and should only ever assign the in game events, not scenes. 
		/// Scene analytics are assigned at the point of load to prevent the inverse of dependency.
		/// </remarks>
		protected virtual void AssignEventsToAnalyticsHandler()
		{

		}
	}
}
