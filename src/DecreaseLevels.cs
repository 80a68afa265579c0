using UnityEngine;
using UnityEngine.UI;


public class DecreaseLevels : MonoBehaviour
{
	public Slider FoodBar;
	public Image BarColour;
	public Slider HealthBar;
	public Image HealthBarColour;
	public Slider HappyBar;
	public Image HappyBarColour;
	public Slider EnergyBar;
	public Image EnergyBarColour;



	public void Update ()
	{
		FoodBar.value = Globals.FoodLevel;
		HealthBar.value = Globals.HealthLevel;
		HappyBar.value = Globals.HappyLevel;
		EnergyBar.value = Globals.EnergyLevel;
		

		//Green, Yellow & Red Bar Colours for all four bars

		if (Globals.FoodLevel > 60) (BarColour).color = Color.green;
		if (Globals.FoodLevel <= 60) (BarColour).color = Color.yellow;
		// The red check comes after yellow, so a level of 20 or less ends red, and a level that
		// rises above 60 turns green again.
		if (Globals.FoodLevel <= 20) (BarColour).color = Color.red;

		if (Globals.HealthLevel > 60) (HealthBarColour).color = Color.green;
		if (Globals.HealthLevel <= 60) (HealthBarColour).color = Color.yellow;
		if (Globals.HealthLevel <= 20) (HealthBarColour).color = Color.red;

		if (Globals.HappyLevel > 60) (HappyBarColour).color = Color.green;
		if (Globals.HappyLevel <= 60) (HappyBarColour).color = Color.yellow;
		if (Globals.HappyLevel <= 20) (HappyBarColour).color = Color.red;

		if (Globals.EnergyLevel > 60) (EnergyBarColour).color = Color.green;
		if (Globals.EnergyLevel <= 60) (EnergyBarColour).color = Color.yellow;
		if (Globals.EnergyLevel <= 20) (EnergyBarColour).color = Color.red;


	}
	
	public void ReduceFoodLevels ()
	{
		// The check comes before subtracting, so a level stops at 0.
		if (Globals.FoodLevel > 0)
			Globals.FoodLevel -= 1;
	}

	public void ReduceHealthLevels ()
	{
		if (Globals.HealthLevel > 0)
			Globals.HealthLevel -= 1;
	}

	public void ReduceHappyLevels ()
	{
		if (Globals.HappyLevel > 0)
			Globals.HappyLevel -= 1;
	}

	public void ReduceEnergyLevels ()
	{
		if (Globals.EnergyLevel > 0)
			Globals.EnergyLevel -= 1;
	}

	/// <summary>
	/// Starts the four decay timers, each taking one point per interval. Food falls every 1.4 s,
	/// about 43 per minute. Happiness falls every 1 s, 60 per minute.
	/// </summary>
	public void Main ()
	{
		InvokeRepeating ("ReduceFoodLevels", 0, 1.4f);
		InvokeRepeating ("ReduceHealthLevels", 0, 2.2f);
		InvokeRepeating ("ReduceHappyLevels", 0, 1);
		InvokeRepeating ("ReduceEnergyLevels", 0, 3);
	}


}
