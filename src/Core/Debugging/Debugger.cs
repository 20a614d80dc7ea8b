using System;
using UnityEngine;

namespace Core.Debugging
{
	public static class Debugger
	{
		/// <summary>
		/// Names the class that defines the repository.
		/// </summary>
		public static void Init(Type definingClass, object settings)
		{
			Debug.Log("Debugger: " + definingClass.FullName);
		}
	}
}

namespace SharedSystems
{
	/// <summary>
	/// The class that stands for the shared systems in the debugger.
	/// </summary>
	public class Systems
	{
	}
}
