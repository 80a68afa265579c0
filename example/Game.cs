// The start: does the part of Unity and the scene. It builds the pet's scene in code through the
// stand-in in stubs/, then runs frames and takes the player's commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
	/// <summary>
	/// Seconds in one frame.
	/// </summary>
	public const float Step = 0.1f;
	/// <summary>
	/// Room colours: the camera starts on DinnerCol, both arrows get all four, and Show turns them
	/// back into words through ColourNames by exact equality.
	/// </summary>
	public static readonly Color DinnerCol = new Color (1, 0.8f, 0.6f), PlayCol = new Color (0.6f, 0.9f, 0.6f), BathCol = new Color (0.6f, 0.8f, 1), BedCol = new Color (0.2f, 0.2f, 0.4f);
	static readonly (Color, string)[] ColourNames = { (DinnerCol, "dinner"), (PlayCol, "play"), (BathCol, "bath"), (BedCol, "bed"), (Color.red, "red"), (Color.yellow, "yellow"), (Color.green, "green") };
	/// <summary>
	/// Build wires the bars in this order and Show finds them again by these names, so all four
	/// have to stay active.
	/// </summary>
	static readonly string[] Bars = { "FoodBar", "HealthBar", "HappyBar", "EnergyBar" };

	public static void Main ()
	{
		Build ();
		Show ();
		// Runs until end of input or a line that trims to quit; the scene is printed again only
		// after a command that Do accepts.
		for (string line; (line = Console.ReadLine ()) != null && line.Trim () != "quit";)
			if (Do (line))
				Show ();
	}

	/// <summary>
	/// The parent only ties activity, since positions stay world points; SetActive runs while the
	/// object has no scripts, so no OnEnable or OnDisable is sent.
	/// </summary>
	static GameObject Make (string name, float x, float y, GameObject parent = null, bool active = true)
	{
		GameObject made = new GameObject (name);
		made.transform.position = new Vector3 (x, y);
		if (parent != null)
			made.transform.parent = parent.transform;
		made.SetActive (active);
		return made;
	}

	static GameObject Box (GameObject thing, float width, float height, string tag = "Untagged")
	{
		thing.AddComponent<Collider2D> ().size = new Vector2 (width, height);
		thing.tag = tag;
		return thing;
	}

	/// <summary>
	/// A prefab of a sprite that always moves up or down.
	/// </summary>
	static GameObject Floater (string name, bool up, float speed)
	{
		// The 0.8 by 0.8 box is what clicks and the kill bars meet.
		GameObject floater = Box (Engine.Prefab (name), 0.8f, 0.8f);
		DraggableSelfDestroy move = floater.AddComponent<DraggableSelfDestroy> ();
		move.AlwaysMoveUp = up;
		move.AlwaysMoveDown = !up;
		move.MovementSpeed = speed;
		return floater;
	}

	/// <summary>
	/// Builds the scene as Unity would load it, then runs its first frame.
	/// </summary>
	public static void Build ()
	{
		// Clearing first lets Build run again, as each test does, with no objects, timers, prefabs
		// or clock left over.
		Engine.Clear ();
		Camera cam = Make ("Main Camera", 0, 0).AddComponent<Camera> ();
		cam.backgroundColor = DinnerCol;
		Text roomsText = Make ("RoomsText", 0, 5).AddComponent<Text> ();
		roomsText.text = "Dinner Time";
		GameObject[] bars = Bars.Select ((name, i) => Make (name, i * 2 - 3, 5.5f)).ToArray ();
		foreach (GameObject bar in bars) {
			bar.AddComponent<Slider> ();
			bar.AddComponent<Image> ();
		}

		GameObject mouthNormal = Make ("MouthNormal", 0, -1), mouthOpen = Make ("MouthOpen", 0, -1, null, false), grin = Make ("Grin", 0, -1, null, false);
		GameObject eyesOpen = Make ("EyesOpen", 0, 0.5f), eye1 = Make ("Eye1", -0.5f, 0.5f), eye2 = Make ("Eye2", 0.5f, 0.5f), eyesClosed = Make ("EyesClosed", 0, 0.5f, null, false);
		// The Mouth-tagged collider is its own object and stays active whichever mouth sprite
		// shows; the feeding test drags a bug onto it at (0, -1).
		Box (Make ("Mouth", 0, -1), 1, 0.5f, "Mouth");

		// Only DinnerObjects starts active, matching the label and DinnerCol; anything parented to
		// another group shows and runs only while that room is current.
		GameObject dinner = Make ("DinnerObjects", 0, 0), play = Make ("PlayObjects", 0, 0, null, false), bath = Make ("BathObjects", 0, 0, null, false), bed = Make ("BedObjects", 0, 0, null, false);
		// The bug prefab stays outside the scene and gets no messages; DinnerManager receives it
		// as NewBug.
		GameObject bug = Box (Engine.Prefab ("Bug"), 0.5f, 0.5f);
		bug.AddComponent<DraggableSelfDestroy> ().DragWithFinger = true;
		bug.AddComponent<BugEaten> ();
		foreach (float x in new[] { -3f, 3f }) {
			// Copies land at (-3, -2) and (3, -2); the copied scripts keep their fields, so both
			// copies drag with the finger.
			GameObject copy = UnityEngine.Object.Instantiate (bug, new Vector3 (x, -2), Quaternion.identity);
			copy.transform.parent = dinner.transform;
		}

		GameObject pop = Engine.Prefab ("Pop");
		pop.AddComponent<PopEm> ();
		// The spawner sits under PlayObjects, so it gets no frames in other rooms.
		SpawnBalloon balloons = Make ("BalloonSpawner", 3, -4, play).AddComponent<SpawnBalloon> ();
		balloons.Balloon = Enumerable.Range (1, 4).Select (i => Floater ("Balloon" + i, true, 1)).ToArray ();
		foreach (GameObject balloon in balloons.Balloon)
			balloon.AddComponent<PopBaloon> ().Pop = pop;
		Box (Make ("TopBar", 0, 4.5f, play), 12, 0.5f, "KillBar");

		HappyMouth happy = Make ("HappyMouth", 0, -1, bath).AddComponent<HappyMouth> ();
		happy.NormalMouth = mouthNormal;
		happy.SmilerMouth = grin;
		SpawnBalloon shower = Make ("Shower", -3, 3.5f, bath).AddComponent<SpawnBalloon> ();
		shower.Balloon = new[] { Floater ("Drop", false, 4) };
		shower.Balloon [0].AddComponent<KillDrop> ();
		shower.toprange = 1;
		Box (Make ("BottomBar", 0, -4.5f, bath), 12, 0.5f, "KillBar");

		// Both lamps share (3, 2); only LampOn starts active, so a click there meets whichever
		// lamp is visible.
		GameObject lampOn = Box (Make ("LampOn", 3, 2, bed), 1, 1), lampOff = Box (Make ("LampOff", 3, 2, bed, false), 1, 1), dark = Make ("Dark", 0, 0, bed, false);
		lampOn.AddComponent<ClickOn> ();
		lampOff.AddComponent<ClickOff> ();

		// Every field below is set before Run(1), the first frame, which is when Start reaches
		// these scripts.
		GameObject manager = Make ("Manager", 0, -3);
		DecreaseLevels levels = manager.AddComponent<DecreaseLevels> ();
		levels.FoodBar = bars [0].GetComponent<Slider> ();
		levels.BarColour = bars [0].GetComponent<Image> ();
		levels.HealthBar = bars [1].GetComponent<Slider> ();
		levels.HealthBarColour = bars [1].GetComponent<Image> ();
		levels.HappyBar = bars [2].GetComponent<Slider> ();
		levels.HappyBarColour = bars [2].GetComponent<Image> ();
		levels.EnergyBar = bars [3].GetComponent<Slider> ();
		levels.EnergyBarColour = bars [3].GetComponent<Image> ();
		RoomChecker rooms = manager.AddComponent<RoomChecker> ();
		rooms.DinnerObjects = dinner;
		rooms.PlayObjects = play;
		rooms.BathObjects = bath;
		rooms.BedObjects = bed;
		LampController lamp = manager.AddComponent<LampController> ();
		lamp.LampOn = lampOn;
		lamp.LampOff = lampOff;
		lamp.Dark = dark;
		lamp.EyesOpen = eyesOpen;
		lamp.Eye1 = eye1;
		lamp.Eye2 = eye2;
		lamp.EyesClosed = eyesClosed;
		manager.AddComponent<AudioSource> ().clip = new AudioClip { name = "NewBug" };
		DinnerManager meals = manager.AddComponent<DinnerManager> ();
		meals.NewBug = bug;
		meals.DinnerObjects = dinner;
		meals.Grin = grin;
		meals.MouthOpen = mouthOpen;
		meals.MouthNormal = mouthNormal;

		// Both arrows take the same fields under the same names.
		foreach (dynamic arrow in new object[] { Make ("RightArrow", 5, 5).AddComponent<ChangeRooms> (), Make ("LeftArrow", -5, 5).AddComponent<ChangeRoomsLeft> () }) {
			// dynamic binds each assignment at run time, so a field missing from either arrow type
			// throws here rather than at compile time.
			arrow.CamCol = cam;
			arrow.DinnerCol = DinnerCol;
			arrow.PlayCol = PlayCol;
			arrow.BathCol = BathCol;
			arrow.BedCol = BedCol;
			arrow.RoomsText = roomsText;
		}
		// One frame sends Start and Main to each active script, then one Update, so the scene is
		// settled before Show prints it.
		Run (1);
	}

	static void Run (int frames)
	{
		for (int i = 0; i < frames; i++)
			Engine.Frame (Step);
	}

	/// <summary>
	/// Moves the mouse to a world point, with its button held or not, for one frame.
	/// </summary>
	static void Mouse (Vector3 point, bool down)
	{
		// At 100 pixels a unit; the press acts in the next frame's Click, on the first active
		// collider that holds the point.
		Engine.Mouse (Camera.main.WorldToScreenPoint (point), down);
		Run (1);
	}

	/// <summary>
	/// Carries out one command; false, with a line saying why, where it is unknown or names no active object.
	/// </summary>
	public static bool Do (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// Find sees only active objects, so naming something in another room gives null and the
		// command fails.
		GameObject target = words.Length > 1 ? GameObject.Find (words [1]) : null;
		// Word k+1 is parsed in the invariant culture, NaN if it is not a number: 'drag Bug(Clone)
		// -3 0' gives NaN, -3, 0.
		float[] numbers = words.Skip (1).Select (w => float.TryParse (w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray ();
		// The switch keys on the first word and the word count, so 'right now' matches nothing and
		// an empty line gives '/0'.
		switch (words.FirstOrDefault () + "/" + words.Length) {
		case "right/1":
			GameObject.Find ("RightArrow").GetComponent<ChangeRooms> ().PressRight ();
			Run (1);
			return true;
		case "left/1":
			GameObject.Find ("LeftArrow").GetComponent<ChangeRoomsLeft> ().PressLeft ();
			Run (1);
			return true;
		// NaN >= 0 is false, so a non-numeric wait is rejected; 'wait 13.5' divides to about 135
		// and rounds to 135 frames.
		case "wait/2" when numbers [0] >= 0:
			Run ((int)Math.Round (numbers [0] / Step));
			return true;
		case "click/2" when target != null:
			Mouse (target.transform.position, true);
			Mouse (target.transform.position, false);
			return true;
		// The sum is NaN if either coordinate is, so one check covers both.
		case "drag/4" when target != null && !float.IsNaN (numbers [1] + numbers [2]):
			Vector3 from = target.transform.position, to = new Vector3 (numbers [1], numbers [2], from.z);
			// Six held frames at 0, 0.2, ... 1 of the way, the first pressing the object where it
			// stands and the rest dragging it: from (-3, -2) to (-3, 0), y goes -2, -1.6, ... 0;
			// one release frame follows.
			for (int i = 0; i <= 5; i++)
				Mouse (from + (to - from) * (i / 5f), true);
			Mouse (to, false);
			return true;
		}
		// The not-found message is only for click or drag whose second word matched no active
		// object; any other failure reports the trimmed line as unknown.
		Console.WriteLine (words.Length > 1 && target == null && "click drag".Split (' ').Contains (words [0]) ? "No active object is named " + words [1] : "Unknown command: " + line.Trim ());
		return false;
	}

	static string Name (Color colour)
	{
		return ColourNames.FirstOrDefault (c => c.Item1.Equals (colour)).Item2;
	}

	/// <summary>
	/// Prints what the player sees: the room, the camera colour, the bars and every active object.
	/// </summary>
	public static void Show ()
	{
		Console.WriteLine (GameObject.Find ("RoomsText").GetComponent<Text> ().text + ", camera " + Name (Camera.main.backgroundColor));
		Console.WriteLine (string.Join (", ", Bars.Select (name => GameObject.Find (name)).Select (bar => bar.name + " " + bar.GetComponent<Slider> ().value + " " + Name (bar.GetComponent<Image> ().color))));
		Console.WriteLine (string.Join (", ", Engine.Active.Select (o => string.Format (CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##})", o.name, o.transform.position.x, o.transform.position.y))));
	}
}
