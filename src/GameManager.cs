using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public GameObject notificationPanel;
    public Text notificationText;

    public GamePlayingState gamePlayingState;
    public CarOrWheelIconToggle carOrWheelIconToggle;
    public CarPlayingState carPlayingState;



   

    //assign these phone holding variables wherver it is needed outside like cs scripts..
    public CameraShake cameraShake;
    public GamePlayRelated gamePlayRelated;
    public Instantiator instantiator;
    public GameObject resetCarPosHere;



    //indexes
    public int carSelectedIndex;
    public int wheelSelectedIndex;

    //arrays
    [Space(10)]
    public GameObject[] planetsAndRocks; //these where in planet
    [Space(10)]
    public GameObject[] planetsAndRocksInBg; //these are actually in the background as background planets


    public GameObject[] fuelPacks;
    public GameObject[] coins;
    public GameObject[] coinSets;

    public enum GamePlayingState
    {
        none, atMainMenu, gamePlaying, gamePaused, gameResumed, playerDied
    }

    public enum CarOrWheelIconToggle
    {
        carSelected, wheelSelected
    }

    public enum CarPlayingState
    {
        normalPlaying, collidedOnce, collidedTwice, carHasStuck, fuelOver
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    #region Methods.............


    public void DeactivateAndResetToInstantiator(Collider2D other)
    {
        other.gameObject.SetActive(false);
        other.transform.position = new Vector3(instantiator.transform.position.x , 0 , 0);
    }



    public void NotificationPanelActivate(string _notificationMessage)
    {
        notificationText.text = _notificationMessage;
        notificationPanel.SetActive(true);
    }

    public void ShakeCamera()
    {
        cameraShake.ShakeCamera(1);
    }


    #region Cars Methods

    public void ChangeCarPlayingState(int _giveIndexToSetState) //just for the reference you can write a method like this according to your game statements
    {
        if(_giveIndexToSetState == 0)
        {
            carPlayingState = CarPlayingState.normalPlaying;
        }
        else if (_giveIndexToSetState == 1)
        {
            carPlayingState = CarPlayingState.collidedOnce;
        }
        else if (_giveIndexToSetState == 2)
        {
            carPlayingState = CarPlayingState.collidedTwice;
        }
        else if (_giveIndexToSetState == 3)
        {
            carPlayingState = CarPlayingState.carHasStuck;
        }
        else if (_giveIndexToSetState == 4)
        {
            carPlayingState = CarPlayingState.fuelOver;
        }
    }


    #endregion

    #endregion



}
