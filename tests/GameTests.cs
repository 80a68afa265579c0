/*
 * Plays the scene that Game.Build makes through Game.Do commands, as a player would, and checks
 * Globals and what is active. Each test starts from Fresh's cleared engine and reset Globals and
 * then builds, so it begins in Dinner Time after one frame; Play fails on any rejected command.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The game's jobs, played through the scene that the start builds and the commands it takes.
/// </summary>
public class GameTests : Fresh
{
	public GameTests ()
	{
		Game.Build ();
	}

	static void Play (params string[] commands)
	{
		foreach (string command in commands)
			Assert.True (Game.Do (command), command);
	}

	static bool Shown (string name)
	{
		return GameObject.Find (name) != null;
	}

	static GameObject[] Clones (string prefab)
	{
		// Copies are named after their prefab plus (Clone); only active ones count.
		return Engine.Active.Where (o => o.name.StartsWith (prefab) && o.name.EndsWith ("(Clone)")).ToArray ();
	}

	[Fact]
	public void NeedsFallAtTheirRatesStopAtZeroAndColourTheBars ()
	{
		// That is 135 frames of 0.1 s after Build's frame.
		Play ("wait 13.5");
		Assert.Equal (new[] { 90, 93, 86, 95 }, new[] { Globals.FoodLevel, Globals.HealthLevel, Globals.HappyLevel, Globals.EnergyLevel });
		// Food at 1 must stop at 0 and not go below; health at 61 after three seconds is expected
		// to show yellow.
		Globals.FoodLevel = 1;
		Globals.HealthLevel = 61;
		Play ("wait 3");
		Assert.Equal (0, Globals.FoodLevel);
		Assert.Equal (0, GameObject.Find ("FoodBar").GetComponent<Slider> ().value);
		Assert.Equal (new[] { Color.red, Color.yellow, Color.green }, new[] { "FoodBar", "HealthBar", "EnergyBar" }.Select (bar => GameObject.Find (bar).GetComponent<Image> ().color));
	}

	[Fact]
	public void ArrowsCycleTheRoomsAndShowOnlyTheirGroup ()
	{
		string[] groups = { "DinnerObjects", "PlayObjects", "BedObjects", "BathObjects" };
		string[] labels = { "Dinner Time", "Play Time", "Bed Time", "Shower Time" };
		Color[] colours = { Game.DinnerCol, Game.PlayCol, Game.BedCol, Game.BathCol };
		for (int step = 1; step <= 8; step++) {
			Play (step <= 4 ? "right" : "left");
			// Going right from dinner gives rooms 1, 2, 3, 0 (play, bed, bath, dinner); going left
			// back, 8 - step gives 3, 2, 1, 0.
			int room = step <= 4 ? step % 4 : 8 - step;
			Assert.Equal (labels [room], GameObject.Find ("RoomsText").GetComponent<Text> ().text);
			// The bath room's label is Shower Time, but RoomName says Bath Time.
			Assert.Equal (room == 3 ? "Bath Time" : labels [room], Globals.RoomName);
			Assert.Equal (colours [room], Camera.main.backgroundColor);
			Assert.Equal (groups.Select ((group, i) => i == room), groups.Select (Shown));
			Assert.Equal (Math.Min (step, 4), Globals.AdCounter);
		}
	}

	[Fact]
	public void ABugDraggedToTheMouthFeedsThePetAndANewOneComes ()
	{
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		// Find takes the first active Bug(Clone), the one at (-3, -2); at (-3, 0) it is 3 from the
		// mouth, too far to touch, and the next drag takes it to (0, -1).
		Play ("wait 0.5", "drag Bug(Clone) -3 0");
		Assert.True (Shown ("MouthNormal"));
		Play ("drag Bug(Clone) 0 -1");
		// Food fell twice meanwhile.
		Assert.Equal (103, Globals.FoodLevel);
		Assert.True (Shown ("MouthNormal"));
		Assert.False (Shown ("MouthOpen"));
		Assert.Equal (new[] { new Vector3 (3, -2), new Vector3 (0, -3) }, Clones ("Bug").Select (bug => bug.transform.position));
		Assert.Contains ("Sound: NewBug", output.ToString ());
	}

	[Fact]
	public void BalloonsRiseOnlyInThePlayRoomAndPopForHappiness ()
	{
		Play ("wait 2");
		Assert.Empty (Clones ("Balloon"));
		Play ("right", "wait 3");
		int happy = Globals.HappyLevel;
		// Find resolves the shared copy name to the same first active balloon that Clones
		// returned.
		Play ("click " + Clones ("Balloon") [0].name);
		Assert.Equal (happy + 8, Globals.HappyLevel);
		Assert.True (Shown ("Pop(Clone)"));
		Play ("wait 0.5");
		Assert.False (Shown ("Pop(Clone)"));
		// Balloons that reach TopBar go, and happiness only decays meanwhile.
		happy = Globals.HappyLevel;
		Play ("wait 9");
		Assert.Equal (happy - 9, Globals.HappyLevel);
		Assert.All (Clones ("Balloon"), balloon => Assert.True (balloon.transform.position.y < 4));
		Play ("left");
		Assert.Empty (Clones ("Balloon"));
	}

	[Fact]
	public void ShowerDropsRaiseHealthAndThePetSmilesOnlyInTheBath ()
	{
		// Left from dinner goes straight to the bath room.
		Play ("left");
		Assert.True (Shown ("Grin"));
		Assert.False (Shown ("MouthNormal"));
		int health = Globals.HealthLevel;
		Play ("wait 10");
		// Nine drops reach BottomBar while health decays four times.
		Assert.Equal (health + 5, Globals.HealthLevel);
		Play ("right");
		Assert.False (Shown ("Grin"));
		Assert.True (Shown ("MouthNormal"));
		Assert.Empty (Clones ("Drop"));
	}

	[Fact]
	public void TheLampDarkensOnlyTheBedRoomAndSleepRaisesEnergyWhileItIsOff ()
	{
		// Two rights reach the bed room; clicking LampOn turns the lamp off.
		Play ("right", "right", "click LampOn");
		Assert.Equal (new[] { true, true, false }, new[] { "Dark", "EyesClosed", "EyesOpen" }.Select (Shown));
		int energy = Globals.EnergyLevel;
		Play ("wait 5");
		// Two sleeps of 2 and one decay.
		Assert.Equal (energy + 3, Globals.EnergyLevel);
		Play ("right");
		Assert.Equal (new[] { false, false, true }, new[] { "Dark", "EyesClosed", "EyesOpen" }.Select (Shown));
		// From bath, left returns to bed, where the lamp is still off, so LampOff is the one to
		// click.
		Play ("left", "click LampOff");
		energy = Globals.EnergyLevel;
		Play ("wait 6");
		Assert.Equal (energy - 2, Globals.EnergyLevel);
	}
}
