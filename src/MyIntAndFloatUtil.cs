using UnityEngine;


/// <summary>
/// Stores an int as a float with a random fraction below 1 added, and flooring gets the int back.
/// Large magnitudes lose the fraction to float precision.
/// </summary>
public class MyIntAndFloatUtil
{

    public MyIntAndFloatUtil()
	{
    }
	private static float[] myFloat = { 
		                 0.12358f, 0.45612f, 0.78966f,0.25406f   };
    
    	private static System.Random rm = new  System.Random ();

    	/// <summary>
    	/// Sets the int to float.
    	/// </summary>
    	/// <returns>The int to float.</returns>
    	/// <param name="oldFloat">Old float.</param>
    	/// <param name="input">Input.</param>
    	public static float SetIntToFloat(float oldFloat, int input)
    	{
            // For example, oldFloat 7.45612 and input 3 give 7 + 3 + a fraction such as 0.25406,
            // which is 10.25406. GetFloatToInt then returns 10.
            float floatByRandom = myFloat[rm.Next(0, myFloat.Length)];
            float floatToInt = Mathf.Floor(oldFloat);
            floatByRandom = floatByRandom + floatToInt + input;
            return floatByRandom;
    	}

    	/// <summary>
    	/// Sets the int to float.
    	/// </summary>
    	/// <returns>The int to float.</returns>
    	/// <param name="oldFloat">Old float.</param>
    	public static float SetIntToFloat(float oldFloat)
    	{
            float floatByRandom = myFloat[rm.Next(0, myFloat.Length)];
            float floatToInt = Mathf.Floor(oldFloat);

            floatByRandom += floatToInt;

            return floatByRandom;
    
    	}

    	/// <summary>
    	/// Gets the float to int.
    	/// </summary>
    	/// <returns>The float to int.</returns>
    	/// <param name="input">Input.</param>
    	public static int GetFloatToInt(float input)
    	{
            // Flooring also holds for negatives, because the fraction is always positive: -2.87642
            // floors to -3.
            int oldFloat = Mathf.FloorToInt(input);
            return oldFloat;
    	}


    }
