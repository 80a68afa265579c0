/*
 * Holds shared game state as static fields, so every script reads and writes one copy without
 * finding a Globals instance.
 */
using UnityEngine;

[System.Serializable]
public class Globals : MonoBehaviour {
	/// <summary>
	/// The four levels all start at 100.
	/// </summary>
	public static int FoodLevel = 100; 
	public static int HealthLevel = 100; 
	public static int EnergyLevel = 100; 
	public static int HappyLevel = 100; 
	public static string RoomName = "Dinner Time"; 
	public static int BugsOnScreen = 2; 
	public static int BugGrabbed = 0; 
	public static int AdCounter = 0; 
	public static int CountDestroyed = 0; 
	public static int Score = 0; 
	public static int Lamp = 1; 
}
