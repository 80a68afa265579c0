/*
 * Steps the room backward on each left press, Dinner to Bath to Bed to Play to Dinner, setting the
 * label, camera colour and Globals.RoomName; unlike the right button it leaves AdCounter
 * unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeRoomsLeft:MonoBehaviour
{
		public Camera CamCol;
		public Color DinnerCol;
		public Color PlayCol;
		public Color BathCol;
		public Color BedCol;
		public Text RoomsText;


	
	
	public void PressLeft(){ 
		
		if (Globals.RoomName == "Dinner Time") {
			// The label shows Shower Time while RoomName becomes Bath Time, the name the other
			// scripts test for.
			RoomsText.text = "Shower Time"; 
			CamCol.backgroundColor = BathCol; 
			Globals.RoomName = "Bath Time";
		}
		
		
		else if (Globals.RoomName == "Play Time"){
			RoomsText.text = "Dinner Time"; 
			CamCol.backgroundColor = DinnerCol; 
			Globals.RoomName = "Dinner Time";
		}
		
		else if (Globals.RoomName == "Bed Time"){
			RoomsText.text = "Play Time"; 
			CamCol.backgroundColor = PlayCol; 
			Globals.RoomName = "Play Time";
		}

		else if (Globals.RoomName == "Bath Time"){
			RoomsText.text = "Bed Time"; 
			CamCol.backgroundColor = BedCol; 
			Globals.RoomName = "Bed Time";
		}
		
		
	}
}
