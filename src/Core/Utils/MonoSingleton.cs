using UnityEngine;

namespace Core.Utils
{
	/// <summary>
	/// One live instance per type: the first to register stays, a later copy destroys itself.
	/// </summary>
	public class MonoSingleton<T> : BaseBehaviour where T : MonoSingleton<T>
	{
		protected static T s_instance;

		/// <summary>
		/// Finds the live instance, or creates one on a new GameObject.
		/// </summary>
		public static T Instance
		{
			get
			{
				if (!s_instance)
				{
					T found = FindObjectOfType<T>();
					(found ? found : new GameObject(typeof(T).Name).AddComponent<T>()).Register();
				}
				return s_instance;
			}
		}

		/// <summary>
		/// Creates the derived type U when no instance exists; it registers on creation, so an
		/// inheritor whose Awake does not reach the base still becomes the instance.
		/// </summary>
		public static U GetTypedInstance<U>() where U : T
		{
			if (!s_instance)
			{
				new GameObject(typeof(U).Name).AddComponent<U>().Register();
			}
			return s_instance as U;
		}

		public void Touch()
		{
		}

		/// <summary>
		/// Runs once, when this object becomes the instance.
		/// </summary>
		protected virtual void Init()
		{
		}

		protected override void Awake()
		{
			base.Awake();
			Register();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			if ((object)s_instance == this)
			{
				s_instance = null;
			}
		}

		void Register()
		{
			if ((object)s_instance == this)
			{
				return;
			}
			if (s_instance)
			{
				Destroy(gameObject);
				return;
			}
			s_instance = (T)this;
			Init();
		}
	}
}
