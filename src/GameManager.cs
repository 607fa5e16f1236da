/*
 * Holds game-wide flags and indexes in one lazily created object, so choices made in one scene,
 * such as the picked colour, ball or game mode, can still be read after the next scene loads.
 * Scripts set a value here, and later scenes branch on it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager
{

    static GameManager instance;

    public bool check, Anim;

    public int ColorVal, FlavColor, Topval;

    public bool checkhand, CheckHaloDots;

    public int topint;
    public bool CheckGli, CheckHalo;
    public string Name;
    public int CountRay;
    public bool HorseBool;

    public int GhoraNumber;
    public int HandActivityNumber;
    public bool HandActivityBool;

    public bool SceneShuffle;
    public bool MermaidSlime, ChoclateSlime;
    public int Background;
    public bool Mixbottles;
    public int CoinVal;
    public int SuperSlimeInt;
    public int JelloSpriteInt;
    public bool SquishyToy;
    public int Makeupint;
    public bool ToiletBool;

    public bool CosmeticSLime;

    public bool Football;

    public int Ballint;

    public bool Football1;

    public bool Footbalhit;

    public bool goolkeeper;

    public bool CharCash;

    public bool GliCheck, BottlesCheck;

    public bool FootballSlime;

    public bool CheckUnicorn;

    public bool FloralSlime;

    public bool Magnetrotate;

    public float Magnet;

    public bool MagnetRect;

    public bool MagnetMain;

    public bool WheelDeduction;
    public bool WaterMelon;

    public int countMaxPower;

    /// <summary>
    /// The constructor is private, so the Instance property is the only way to get the object.
    /// </summary>
    private GameManager() { }

    public static GameManager Instance
    {

        get
        {

            // The object is created on first access, and its fields start at false or 0 until some
            // scene sets them.
            if (instance == null)
            {

                instance = new GameManager();

            }



            return instance;
        }
    }


}
