using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and the pet's shared state as the game starts it.
/// </summary>
public abstract class Fresh
{
	protected Fresh ()
	{
		Engine.Clear ();
		// The type initializer sets only the fields that do not start at their default.
		foreach (FieldInfo field in typeof (Globals).GetFields (BindingFlags.Public | BindingFlags.Static))
			field.SetValue (null, null);
		typeof (Globals).TypeInitializer.Invoke (null, null);
	}
}
