/*
 * A drag-and-destroy behaviour driven entirely by inspector flags. Update moves the object and
 * watches the shared destroyed count; mouse callbacks drag it or destroy it on touch; trigger
 * contacts destroy it or the other object by tag; a coroutine can destroy it after a delay. Each
 * destroy path ends with SpawningOnDestroy followed by Destroy, and depending on flags may also
 * play a clip, add score, raise Globals.CountDestroyed or load a scene. Drag state lives in
 * offset, set on press and reused on each drag frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class DraggableSelfDestroy : MonoBehaviour
{

	[Header ("****   Always Move Setting   ****")]
	public bool AlwaysMoveUp;
	public bool AlwaysMoveDown;
	public bool AlwaysMoveRight;
	public bool AlwaysMoveLeft;
	public float MovementSpeed = 1f;

	[Header ("****   Touch Drag Settings   ****")]
	[Header ("Note: Add a 2D Collider to the Object")]
	public bool DragWithFinger;
	public bool OnlyDragUpAndDown;
	public bool OnlyDragLeftAndRight;
	Vector3 screenPoint;
	/// <summary>
	/// Gap between the object and the pointer's world position at press time; adding it back while
	/// dragging keeps the grab point under the pointer instead of snapping the object's centre to
	/// it.
	/// </summary>
	Vector3 offset;
	Vector3 curScreenPoint;
	Vector3 curPosition;

	[Header ("Note: Add a Rigid Body 2D")]
	[Header ("****   Self Destroy Settings   ****")]
	public bool DestroyOnTouch;
	public bool DestroyOnCollide;
	public bool DestroyOnCollideWithTag;
	public string[] TriggerTagThatDestroysIt;

	public bool ScorePointsWhenDestroyed;
	public int PointsScoredWhenDestroyed;

	public bool CountAsDestroyedObject;
	public bool DestroyIfCountReachesBelowNumber;
	public int DestroyWhenCountReaches;
	public bool ResetCountWhenDestroyed;
	public bool ResetCountOnStart;



	[Header ("****   Timed Destroy   ****")]
	public bool TimedDestroy;
	public int SecondsTillDestroy;

	[Header ("****   Destroy Other Objects Settings   ****")]
	[Header ("Note: Add a Rigid Body 2D")]
	public bool DestoryObjectWithTag;
	public string[] TriggerTagOfObjectToDestroy;


	public bool DestroyingGivesPoints;
	public int PointsScoredWhenDestroying;

	[Header ("****   When to Change Scene   ****")]
	public bool IfDestroyedChangeScene;
	public bool ChangeSceneIfDestroyOthers;
	public string ChangeSceneName;


	[Header ("note: Save Pre-made object into Resource/Sprites folder")]
	[Header ("****   Spawn Object On Destroy   ****")]
	public bool SpawnOnDestroy;

	public bool SpawnAtSelfPosition;


	/// <summary>
	/// Prefab name loaded from Resources under Sprites/, so a value of Star loads
	/// Resources/Sprites/Star.
	/// </summary>
	public string NameOfObjectToSpawn;


	public bool SpawnInPosition;

	public Vector2 PositionToSpawnIn;


	public bool SpawnAtAnotherObjectsPositions;
		/// <summary>
		/// Looked up with GameObject.Find at spawn time; the spawn copies that object's position.
		/// </summary>
		public string SpawnAtPosOfObjectNamed;



	[Header ("****   Play Sounds   ****")]
	public AudioClip SoundClip;
	public bool PlaySoundOnAction;



	// Use this for initialization
	public void Start ()
	{
		bool destroyandcount = true;

		// Every instance with this flag clears the shared count when it starts, so one created
		// mid-game also resets progress counted for others.
		if (ResetCountOnStart)
			Globals.CountDestroyed = 0;

		// KillIt is started once here, so the delay runs from Start.
		if (TimedDestroy == destroyandcount)
			StartCoroutine (KillIt ());

	}

	// Update is called once per frame
	public void Update ()
	{
		bool go = true;

		// The test is equality: with a target of 3 the object goes on the frame the count becomes
		// 3, and with the target left at 0 and the count at 0 it goes on its first frame. This
		// path does not raise the count itself.
		if (DestroyWhenCountReaches == Globals.CountDestroyed && DestroyIfCountReachesBelowNumber == go) {
			if (ScorePointsWhenDestroyed == go) {
				Globals.Score += PointsScoredWhenDestroyed;
			}
			
			if (IfDestroyedChangeScene == go) {
				Application.LoadLevel (ChangeSceneName);
			}
			SpawningOnDestroy ();


			// Without this reset, every other instance with the same target also goes while the
			// count stays at that value.
			if (ResetCountWhenDestroyed == go)
				Globals.CountDestroyed = 0;	
			
			// Destroy comes after SpawningOnDestroy so the spawn can still read this object's
			// position.
			Destroy (gameObject);
		}

		// Each set flag adds its own translation, so Up and Down together cancel; Translate moves
		// in local space at MovementSpeed units per second, e.g. 2 units per second at speed 2.
		if (AlwaysMoveUp == go) {
			transform.Translate (Vector3.up * Time.deltaTime * MovementSpeed);
		}
		if (AlwaysMoveDown == go) {
			transform.Translate (Vector3.down * Time.deltaTime * MovementSpeed);
		}
		if (AlwaysMoveRight == go) {
			transform.Translate (Vector3.right * Time.deltaTime * MovementSpeed);
		}
		if (AlwaysMoveLeft == go) {
			transform.Translate (Vector3.left * Time.deltaTime * MovementSpeed);
		}
	}

	public void OnMouseDown ()
	{
		bool iscorrectsettings = true;
		// Each drag branch needs DragWithFinger plus one axis setting: neither OnlyDrag flag for
		// free movement, or exactly one of them; with both set, no drag branch runs.
		if (DragWithFinger == iscorrectsettings && !OnlyDragLeftAndRight && !OnlyDragUpAndDown) {
			if (PlaySoundOnAction == iscorrectsettings)
				AudioSource.PlayClipAtPoint (SoundClip, transform.position);
		
			screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, transform.position.z));
			// The cursor stays hidden until OnMouseUp shows it again.
			Cursor.visible = false;
		}

		if (DragWithFinger == iscorrectsettings && OnlyDragLeftAndRight == iscorrectsettings && !OnlyDragUpAndDown) {
			if (PlaySoundOnAction == iscorrectsettings)
				AudioSource.PlayClipAtPoint (SoundClip, transform.position);
			
			screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			// Only mouse x comes from the input here; the other coordinates come from the object,
			// and OnMouseDrag builds its point the same way so the offset lines up.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, transform.position.y, transform.position.z));
			Cursor.visible = false;
		}

		if (DragWithFinger == iscorrectsettings && !OnlyDragLeftAndRight && OnlyDragUpAndDown == iscorrectsettings) {
			if (PlaySoundOnAction == iscorrectsettings)
				AudioSource.PlayClipAtPoint (SoundClip, transform.position);
			
			screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (transform.position.x, Input.mousePosition.y, transform.position.z));
			Cursor.visible = false;
		}


		// Touch destruction is checked apart from dragging, so a press with both DragWithFinger
		// and DestroyOnTouch sets up a drag, removes the object and can play the clip twice.
		if (DestroyOnTouch == iscorrectsettings) {
			if (PlaySoundOnAction == iscorrectsettings)
				AudioSource.PlayClipAtPoint (SoundClip, transform.position);
			
			if (ScorePointsWhenDestroyed == iscorrectsettings) {
				Globals.Score += PointsScoredWhenDestroyed;
			}
			
			if (CountAsDestroyedObject == iscorrectsettings) {
				Globals.CountDestroyed++;
			}
			
			if (IfDestroyedChangeScene == iscorrectsettings) {
				Application.LoadLevel (ChangeSceneName);
			}
			SpawningOnDestroy (); 
			Destroy (gameObject);
			
		}
	}

	public void OnMouseDrag ()
	{
		bool iscorrectsettings = true;
		if (DragWithFinger == iscorrectsettings && !OnlyDragLeftAndRight && !OnlyDragUpAndDown) {
			curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, transform.position.z);
			curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
			transform.position = curPosition;
			// Only the free-drag branch raises BugGrabbed, which DinnerManager reads to open the
			// mouth; axis-limited drags leave it unchanged.
			Globals.BugGrabbed = 1;

		}

		if (DragWithFinger == iscorrectsettings && OnlyDragLeftAndRight == iscorrectsettings && !OnlyDragUpAndDown) {
			curScreenPoint = new Vector3 (Input.mousePosition.x, transform.position.y, transform.position.z);
			curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
			transform.position = curPosition;
			
		}

		if (DragWithFinger == iscorrectsettings && !OnlyDragLeftAndRight && OnlyDragUpAndDown == iscorrectsettings) {
			curScreenPoint = new Vector3 (transform.position.x, Input.mousePosition.y, transform.position.z);
			curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
			transform.position = curPosition;
		}

	}

	public void OnMouseUp ()
	{
		Cursor.visible = true;
		// Runs on every release, so BugGrabbed is cleared even when this object never set it.
		Globals.BugGrabbed = 0;

		
	}

	public void OnTriggerEnter2D (Collider2D thing)
	{
		bool iscorrectsettings = true;
		// DestroyOnCollide reacts to any collider, whatever its tag.
		if (DestroyOnCollide == iscorrectsettings) {
			if (PlaySoundOnAction == iscorrectsettings)
				AudioSource.PlayClipAtPoint (SoundClip, transform.position);
		
			if (CountAsDestroyedObject == iscorrectsettings) {
				Globals.CountDestroyed++;
			}

			if (ScorePointsWhenDestroyed == iscorrectsettings) {
				Globals.Score += PointsScoredWhenDestroyed;
			}

			if (IfDestroyedChangeScene == iscorrectsettings) {
				Application.LoadLevel (ChangeSceneName);
			}	
			SpawningOnDestroy ();

			// Destroy takes effect at the end of the frame, so the tag blocks below still run in
			// this same call and can score or count again.
			Destroy (gameObject);
			
		}		

		if (DestroyOnCollideWithTag == iscorrectsettings) {		
			// Each matching entry runs the whole block, so a tag listed twice scores and counts
			// twice.
			for (int i = 0; i < TriggerTagThatDestroysIt.Length; i++) {
				if (thing.tag == TriggerTagThatDestroysIt [i]) {
					if (PlaySoundOnAction == iscorrectsettings)
						AudioSource.PlayClipAtPoint (SoundClip, transform.position);
				
					if (ScorePointsWhenDestroyed == iscorrectsettings) {
						Globals.Score += PointsScoredWhenDestroyed;
					}
				
					if (CountAsDestroyedObject == iscorrectsettings) {
						Globals.CountDestroyed++;
					}
				
					if (IfDestroyedChangeScene == iscorrectsettings) {
						Application.LoadLevel (ChangeSceneName);
					}	
					SpawningOnDestroy ();
					Destroy (gameObject);
				}
			}
		}

		// Here the other collider's object is removed and this one stays; points use
		// PointsScoredWhenDestroying and the scene change uses ChangeSceneIfDestroyOthers, but the
		// spawn still follows this object's spawn settings and position.
		if (DestoryObjectWithTag == iscorrectsettings) {
				for (int j = 0; j < TriggerTagOfObjectToDestroy.Length; j++) {
					if (thing.tag == TriggerTagOfObjectToDestroy [j]) {
						if (PlaySoundOnAction == iscorrectsettings) 
							AudioSource.PlayClipAtPoint (SoundClip, transform.position);
				
						if (DestroyingGivesPoints == iscorrectsettings) {
							Globals.Score += PointsScoredWhenDestroying;
						}
				
						if (CountAsDestroyedObject == iscorrectsettings) {
							Globals.CountDestroyed++;
						}
				
						if (ChangeSceneIfDestroyOthers == iscorrectsettings) {
							Application.LoadLevel (ChangeSceneName);
						}	
						SpawningOnDestroy ();
						Destroy (thing.gameObject);
					}
				}
			}
	}

	public IEnumerator KillIt ()
	{
		bool iscorrectsettings = true;
		yield return new WaitForSeconds(SecondsTillDestroy);
		// The timed path applies only sound, count and spawn; no score is added and no scene
		// loads.
		if (PlaySoundOnAction == iscorrectsettings)
			AudioSource.PlayClipAtPoint (SoundClip, transform.position);
		
		if (CountAsDestroyedObject == iscorrectsettings) {
			Globals.CountDestroyed++;
		}
		SpawningOnDestroy (); 

		Destroy (gameObject);
	}

	public virtual void SpawningOnDestroy ()
	{
		bool iscorrectsettings = true;
		// Each spawn branch needs SpawnOnDestroy and at most one of the three position flags; with
		// two or more set nothing spawns, and with none the prefab keeps its own saved position.
		if (SpawnOnDestroy == iscorrectsettings && !SpawnInPosition && !SpawnAtAnotherObjectsPositions && !SpawnAtSelfPosition) {
			Instantiate (Resources.Load<GameObject> ("Sprites/" + NameOfObjectToSpawn));
		}
		
		if (SpawnOnDestroy == iscorrectsettings && SpawnInPosition == iscorrectsettings && !SpawnAtAnotherObjectsPositions && !SpawnAtSelfPosition) {
			GameObject spawned = Instantiate (Resources.Load<GameObject> ("Sprites/" + NameOfObjectToSpawn));
			spawned.transform.position = PositionToSpawnIn;
		}
		
		if (SpawnOnDestroy == iscorrectsettings && !SpawnInPosition && SpawnAtAnotherObjectsPositions == iscorrectsettings && !SpawnAtSelfPosition) {
			GameObject spawned = Instantiate (Resources.Load<GameObject> ("Sprites/" + NameOfObjectToSpawn));
			// GameObject.Find returns null when no active object has that name.
			spawned.transform.position = GameObject.Find (SpawnAtPosOfObjectNamed).transform.position;
		}
		
		if (SpawnOnDestroy == iscorrectsettings && !SpawnInPosition && !SpawnAtAnotherObjectsPositions && SpawnAtSelfPosition == iscorrectsettings) {
			// This object's position is still readable because Destroy has not yet taken effect.
			Instantiate (Resources.Load<GameObject> ("Sprites/" + NameOfObjectToSpawn), gameObject.transform.position, Quaternion.identity);
		}
	}

	}
