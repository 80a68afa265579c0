/*
 * Steps the room forward on each right press through Dinner, Play, Bed, Bath and back to Dinner,
 * updating the label, the camera background colour and Globals.RoomName, which RoomChecker reads
 * each frame to show the matching objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeRooms:MonoBehaviour
{
		public Camera CamCol;
		public Color DinnerCol;
		public Color PlayCol;
		public Color BathCol;
		public Color BedCol;
		public Text RoomsText;




	public void PressRight(){ 

		// The else-if chain runs at most one step per press; a RoomName matching none of the four
		// strings changes nothing.
		if (Globals.RoomName == "Dinner Time") {
			RoomsText.text = "Play Time"; 
			CamCol.backgroundColor = PlayCol; 
			Globals.RoomName = "Play Time";
			// Each forward step raises AdCounter by one.
			Globals.AdCounter++;
		}


		else if (Globals.RoomName == "Play Time"){
			RoomsText.text = "Bed Time"; 
			CamCol.backgroundColor = BedCol; 
			Globals.RoomName = "Bed Time";
			Globals.AdCounter++;
		}

		else if (Globals.RoomName == "Bed Time"){
			RoomsText.text = "Shower Time"; 
			CamCol.backgroundColor = BathCol; 
			// The label reads Shower Time while the stored name stays Bath Time, the string the
			// other scripts compare against.
			Globals.RoomName = "Bath Time";
			Globals.AdCounter++;
		}
		else if (Globals.RoomName == "Bath Time"){

			RoomsText.text = "Dinner Time"; 
			CamCol.backgroundColor = DinnerCol; 
			Globals.RoomName = "Dinner Time";
			Globals.AdCounter++;
		}








	}
}
