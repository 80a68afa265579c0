using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and the pet's shared state as the game starts it.
/// </summary>
public abstract class Fresh
{
	static readonly FieldInfo[] Shared = typeof (Globals).GetFields (BindingFlags.Public | BindingFlags.Static);
	static readonly object[] AtStart = Shared.Select (field => field.GetValue (null)).ToArray ();

	protected Fresh ()
	{
		Engine.Clear ();
		for (int i = 0; i < Shared.Length; i++)
			Shared [i].SetValue (null, AtStart [i]);
	}
}
