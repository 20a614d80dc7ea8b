using UnityEngine;

namespace Core.Utils
{
	/// <summary>
	/// Base for the game's behaviours: the engine's messages as overridable methods.
	/// </summary>
	public class BaseBehaviour : MonoBehaviour
	{
		protected virtual void Awake()
		{
		}

		protected virtual void Start()
		{
		}

		protected virtual void Update()
		{
		}

		protected virtual void OnEnable()
		{
		}

		protected virtual void OnDisable()
		{
		}

		protected virtual void OnDestroy()
		{
		}
	}
}
