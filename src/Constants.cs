using UnityEngine;

/// <summary>
/// Static fields outlive scene loads, so every Start of this component resets them; scenes without
/// it keep the previous values.
/// </summary>
public class Constants : MonoBehaviour
{
    public static int Activevehcilenum = -1;

    // Start is called before the first frame update
    void Start()
    {
        //at the start of the game everything will be reset
        gameplaynow = false;
        gamePause = false;
        rateuscounter = 0;
       
        // Reset to -1, matching its declared initial value.
        Activevehcilenum = -1;
        gameStart = false;
        parkingpointnumber = 0;
        Debug.Log("game start value in constants : "+ gameStart);
    }

    /// <summary>
    /// A static boolean is declared so that it remains the same throughout the game
    /// </summary>
    public static bool gamePause = false;
    public static int rateuscounter = 0;
    public static bool gameplaynow = false;
    public static bool gameStart = false;
    public static int parkingpointnumber = 0;
    // Update is called once per frame
    void Update()
    {
        
    }

    
}
