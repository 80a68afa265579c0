/*
 * Tests DraggableSelfDestroy by placing sprites with 1 by 1 colliders and driving Engine.Frame and
 * Engine.Mouse directly, without the game's scene. Fresh clears the engine and resets Globals
 * before each test, so score, counts and BugGrabbed start as the game starts them. Flags are set
 * before the first frame, which is when Start reaches the script, and checks read positions,
 * Globals, the loaded level and the active names.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// DraggableSelfDestroy set up on sprites as a scene sets it, run through the engine's frames.
/// </summary>
public class DraggableSelfDestroyTests : Fresh
{
	/// <summary>
	/// The default 1 by 1 box means two things 0.5 apart overlap (0.5 &lt; 1) and trigger in the
	/// first frame.
	/// </summary>
	static GameObject Thing (string name, float x, float y, string tag = "Untagged")
	{
		GameObject thing = new GameObject (name) { tag = tag };
		thing.transform.position = new Vector3 (x, y);
		thing.AddComponent<Collider2D> ();
		return thing;
	}

	static DraggableSelfDestroy Sprite (string name, float x, float y)
	{
		return Thing (name, x, y).AddComponent<DraggableSelfDestroy> ();
	}

	static string[] Names ()
	{
		return Engine.Active.Select (o => o.name).ToArray ();
	}

	/// <summary>
	/// Presses the mouse at one world point and moves it to another, releasing it there unless told not to.
	/// </summary>
	static void Drag (Vector3 from, Vector3 to, bool release = true)
	{
		// Screen points are world points times ScreenScale, undone through Camera.main in Click,
		// so each dragging test makes a Camera first.
		Engine.Mouse (from * Camera.ScreenScale, true);
		// A press frame, then a held frame at the new point that sends OnMouseDrag; the release
		// frame sends OnMouseUp.
		Engine.Frame (0.1f);
		Engine.Mouse (to * Camera.ScreenScale, true);
		Engine.Frame (0.1f);
		if (!release)
			return;
		Engine.Mouse (to * Camera.ScreenScale, false);
		Engine.Frame (0.1f);
	}

	[Fact]
	public void MoveFlagsAddUpAtSpeedPerSecond ()
	{
		DraggableSelfDestroy sprite = Sprite ("Mover", 0, 0);
		sprite.AlwaysMoveUp = sprite.AlwaysMoveRight = sprite.AlwaysMoveLeft = true;
		sprite.MovementSpeed = 2;
		Engine.Frame (0.5f);
		// Speed 2 for 0.5 s moves the sprite 1 up while right and left cancel out, ending at (0,
		// 1).
		Assert.Equal (new Vector3 (0, 1), sprite.transform.position);
	}

	/// <summary>
	/// Unrestricted, the sprite follows the mouse to (2, 1); each Only flag keeps one axis and both
	/// keep it still; BugGrabbed is expected to be 1 only in the unrestricted row, read while the
	/// button is still held.
	/// </summary>
	[Theory]
	[InlineData (false, false, 2, 1, 1)]
	[InlineData (true, false, 2, 0, 0)]
	[InlineData (false, true, 0, 1, 0)]
	[InlineData (true, true, 0, 0, 0)]
	public void DraggingFollowsTheMouseOnTheAllowedAxes (bool leftRight, bool upDown, float x, float y, int grabbed)
	{
		new GameObject ("Camera").AddComponent<Camera> ();
		DraggableSelfDestroy sprite = Sprite ("Bug", 0, 0);
		sprite.DragWithFinger = true;
		sprite.OnlyDragLeftAndRight = leftRight;
		sprite.OnlyDragUpAndDown = upDown;
		Drag (new Vector3 (0, 0), new Vector3 (2, 1), false);
		Assert.Equal (new Vector3 (x, y), sprite.transform.position);
		Assert.Equal (grabbed, Globals.BugGrabbed);
	}

	[Fact]
	public void TouchDestroyScoresCountsChangesSceneAndSpawns ()
	{
		Resources.Registered ["Sprites/Star"] = Engine.Prefab ("Star");
		new GameObject ("Camera").AddComponent<Camera> ();
		DraggableSelfDestroy sprite = Sprite ("Target", 0, 0);
		sprite.DestroyOnTouch = sprite.ScorePointsWhenDestroyed = sprite.CountAsDestroyedObject = sprite.IfDestroyedChangeScene = sprite.SpawnOnDestroy = true;
		sprite.PointsScoredWhenDestroyed = 5;
		sprite.ChangeSceneName = "Won";
		sprite.NameOfObjectToSpawn = "Star";
		// Pressing and releasing on the spot counts as the touch; the target goes at frame end,
		// leaving only the camera and the Star copy active.
		Drag (new Vector3 (0, 0), new Vector3 (0, 0));
		Assert.Equal (5, Globals.Score);
		Assert.Equal (1, Globals.CountDestroyed);
		Assert.Equal ("Won", Application.loadedLevelName);
		Assert.Equal (new[] { "Camera", "Star(Clone)" }, Names ());
	}

	[Fact]
	public void CollidingDestroysAlwaysOrOnlyOnAListedTag ()
	{
		// The groups sit 5 apart so only neighbours meet: Any goes on touching a Rock, Picky5
		// stays beside a Rock, and Picky10 goes beside a Wall.
		Sprite ("Any", 0, 0).DestroyOnCollide = true;
		Thing ("Rock", 0.5f, 0, "Rock");
		foreach (float x in new[] { 5f, 10f }) {
			DraggableSelfDestroy picky = Sprite ("Picky" + x, x, 0);
			picky.DestroyOnCollideWithTag = true;
			picky.TriggerTagThatDestroysIt = new[] { "Wall" };
		}
		Thing ("Rock", 5.5f, 0, "Rock");
		Thing ("Wall", 10.5f, 0, "Wall");
		Engine.Frame (0.1f);
		Assert.Equal (new[] { "Rock", "Picky5", "Rock", "Wall" }, Names ());
	}

	[Fact]
	public void DestroyingOthersByTagScoresCountsAndStays ()
	{
		DraggableSelfDestroy hunter = Sprite ("Hunter", 0, 0);
		hunter.DestoryObjectWithTag = hunter.DestroyingGivesPoints = hunter.CountAsDestroyedObject = true;
		hunter.TriggerTagOfObjectToDestroy = new[] { "Prey" };
		hunter.PointsScoredWhenDestroying = 3;
		Thing ("Prey", 0.5f, 0, "Prey");
		Engine.Frame (0.1f);
		Assert.Equal (3, Globals.Score);
		Assert.Equal (1, Globals.CountDestroyed);
		Assert.Equal (new[] { "Hunter" }, Names ());
	}

	[Fact]
	public void ReachingTheSharedCountDestroysScoresAndResetsIt ()
	{
		Globals.CountDestroyed = 7;
		// Resetter is made first, so its Start zeroes the count of 7 before any Update in that
		// frame, and Counter survives.
		Sprite ("Resetter", 5, 0).ResetCountOnStart = true;
		DraggableSelfDestroy counter = Sprite ("Counter", 0, 0);
		counter.DestroyIfCountReachesBelowNumber = counter.ScorePointsWhenDestroyed = counter.ResetCountWhenDestroyed = true;
		counter.DestroyWhenCountReaches = 2;
		counter.PointsScoredWhenDestroyed = 4;
		Engine.Frame (0.1f);
		Assert.Equal (0, Globals.CountDestroyed);
		// Reaching 2 then destroys Counter in the next frame, scoring 4 and resetting the count.
		Globals.CountDestroyed = 2;
		Engine.Frame (0.1f);
		Assert.Equal (4, Globals.Score);
		Assert.Equal (0, Globals.CountDestroyed);
		Assert.Equal (new[] { "Resetter" }, Names ());
	}

	[Fact]
	public void TimedDestroyCountsAndSpawnsAfterItsSeconds ()
	{
		Resources.Registered ["Sprites/Star"] = Engine.Prefab ("Star");
		DraggableSelfDestroy sprite = Sprite ("Timed", 3, 4);
		sprite.TimedDestroy = sprite.CountAsDestroyedObject = sprite.SpawnOnDestroy = true;
		sprite.SecondsTillDestroy = 2;
		sprite.NameOfObjectToSpawn = "Star";
		// With frames of one second, the sprite is expected to outlive the second frame and be
		// gone after the third, replaced by a Star.
		Engine.Frame (1);
		Engine.Frame (1);
		Assert.Equal (new[] { "Timed" }, Names ());
		Engine.Frame (1);
		Assert.Equal (new[] { "Star(Clone)" }, Names ());
		Assert.Equal (1, Globals.CountDestroyed);
	}

	/// <summary>
	/// The Star prefab is at (7, 7), Marker at (5, 6), Spawner at (3, 4) and PositionToSpawnIn at
	/// (1, 2): no flag keeps the prefab's point, one flag picks its own point, and SpawnInPosition
	/// with SpawnAtSelfPosition is expected to spawn nothing.
	/// </summary>
	[Theory]
	[InlineData (false, false, false, 7, 7)]
	[InlineData (true, false, false, 1, 2)]
	[InlineData (false, true, false, 5, 6)]
	[InlineData (false, false, true, 3, 4)]
	[InlineData (true, false, true, 0, 0)]
	public void SpawnGoesToTheOnePlacementSetAndNowhereWithTwo (bool inPosition, bool atOther, bool atSelf, float x, float y)
	{
		GameObject star = Engine.Prefab ("Star");
		star.transform.position = new Vector3 (7, 7);
		Resources.Registered ["Sprites/Star"] = star;
		new GameObject ("Marker").transform.position = new Vector3 (5, 6);
		DraggableSelfDestroy sprite = Sprite ("Spawner", 3, 4);
		sprite.SpawnOnDestroy = true;
		sprite.NameOfObjectToSpawn = "Star";
		sprite.SpawnInPosition = inPosition;
		sprite.SpawnAtAnotherObjectsPositions = atOther;
		sprite.SpawnAtSelfPosition = atSelf;
		sprite.PositionToSpawnIn = new Vector2 (1, 2);
		sprite.SpawnAtPosOfObjectNamed = "Marker";
		// Called directly with no frame; the copy joins the scene at once, so Find sees it.
		sprite.SpawningOnDestroy ();
		GameObject spawned = GameObject.Find ("Star(Clone)");
		if (inPosition && atSelf)
			Assert.Null (spawned);
		else
			Assert.Equal (new Vector3 (x, y), spawned.transform.position);
	}
}
