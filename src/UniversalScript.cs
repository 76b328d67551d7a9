using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class UniversalScript : MonoBehaviour
{
    [Space(20)]
    public RectTransform rootBgAsAReference;


    public GameManager gm;
    public ButtonAndPanelFunctions bsf;
    public SavingGameData svg;
    public SoundMusicAndVibToggle sm;
    public IAPManager iapManager;
    public UnityAds unityAds;



    private int exitCount;     // this is for the universal script that is to be used in all the games 


    private void Awake()
    {
       
    }





    #region Methods...UNIVERSAL FUNCTIONS............

    //activate or deactivate entire array on one shot
    public void ForEachActivateDeactivate(GameObject[] _arrayOfGameObjects, bool _trueActivateAllFalseDeactivateAll)
    {
        foreach (GameObject gameObjectsOfArray in _arrayOfGameObjects)
        {
            gameObjectsOfArray.SetActive(_trueActivateAllFalseDeactivateAll);

        }
    }



    public void DeactivateAllAndActivateOnlyOneOfTheArray(GameObject[] _arrayOfGameObjects, int _indexToActivate)
    {
        if (_indexToActivate < _arrayOfGameObjects.Length) //these array comparisons should be present before writing any operation into an array...s o that we don't get error and our unity and android don't get critical damage
        {
            foreach (GameObject gameObjectsOfArray in _arrayOfGameObjects)
            {
                gameObjectsOfArray.SetActive(false);

            }

            _arrayOfGameObjects[_indexToActivate].SetActive(true);
        }

    }





    public void ActivateGameObjectsOneByOneAndLoopsThroughTheArray(GameObject[] _arrayOfGameObjects, bool _truePreviouFalseNext, ref int _toTrackThisArray)
    {
        if (_truePreviouFalseNext)
        {
            if (_toTrackThisArray < _arrayOfGameObjects.Length)
            {
                _toTrackThisArray = (_toTrackThisArray + _arrayOfGameObjects.Length - 1) % _arrayOfGameObjects.Length; // from the first it loops to the last
                DeactivateAllAndActivateOnlyOneOfTheArray(_arrayOfGameObjects, _toTrackThisArray);
            }
        }


        if (!_truePreviouFalseNext)
        {
            if (_toTrackThisArray < _arrayOfGameObjects.Length)
            {
                _toTrackThisArray = (_toTrackThisArray + 1) % _arrayOfGameObjects.Length; // from the last it loops to the first
                DeactivateAllAndActivateOnlyOneOfTheArray(_arrayOfGameObjects, _toTrackThisArray);
            }

        }
    }




    public void ActivateOneRandomGameObjectOfAnArray(GameObject[] _arrayOfGameObjects)
    {
        if (System.Array.TrueForAll(_arrayOfGameObjects, _one => _one.activeInHierarchy)) // all of them are active, so there is none to activate instead of searching forever
        {
            return;
        }
        int _randomValue = Random.Range(0, _arrayOfGameObjects.Length);
        while (_arrayOfGameObjects[_randomValue].activeInHierarchy == true)
        {
            _randomValue = Random.Range(0, _arrayOfGameObjects.Length);
        }
        _arrayOfGameObjects[_randomValue].SetActive(true);
    }




    public void InvertTheBoolAfterSpecifiedTime(bool _theBoolToBeInverted, float _timeToWait, System.Action<bool> _setTheBool)
    {
        StartCoroutine(InvertTheBoolCoroutine(_theBoolToBeInverted, _timeToWait, _setTheBool));
    }



    public void ResetAllGameObjectsPositionOfanArryToSpecifiedPos(GameObject[] _arrayOfObjects, Vector3 _resetHere)
    {
        foreach (GameObject gameObjectsOfArray in _arrayOfObjects)
        {
            gameObjectsOfArray.SetActive(false);
            gameObjectsOfArray.transform.localPosition = _resetHere;
        }
    }



    public void SetTextToEachTextOfTextArray(Text[] _textArray, string _text)
    {
        foreach (Text texts in _textArray)
        {
            texts.text = _text;
        }
    }



    public void QuitGameAfterBackPressedTwice()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            exitCount = exitCount + 1;

            if (!IsInvoking("disableDoubleClick"))
            {
                Invoke("disableDoubleClick", 0.3f);
            }
        }

        if (exitCount == 2)
        {
            CancelInvoke("disableDoubleClick");
            Application.Quit();
        }
    }






    public void DeactivateAllGameObjectsOfOneArrayAndActivateAllOfOtherArray(GameObject[] _arrayToBeDeactivatedAll, GameObject[] _arrayToBeActivatedAll)
    {

        foreach (GameObject gameObjectsOfArray in _arrayToBeDeactivatedAll)
        {
            if (gameObjectsOfArray != null)
            {
                gameObjectsOfArray.SetActive(false);
            }

        }


        foreach (GameObject gameObjectsOfArray in _arrayToBeActivatedAll)
        {
            if (gameObjectsOfArray != null)
            {
                gameObjectsOfArray.SetActive(true);
            }

        }
    }




    public void OpenURL(string _URL)
    {
        if (_URL != null)
        {
            Application.OpenURL(_URL);
        }
    }





    public void DeactivateOneGameObjectActivateAnotherGameObject(GameObject _toBeDeactibated, GameObject _toBeActivated)
    {
        if (_toBeDeactibated != null)
        {
            _toBeDeactibated.SetActive(false);
        }

        if (_toBeActivated != null)
        {
            _toBeActivated.SetActive(true);
        }
    }



    public void ResetAndDeactivateAGAmeObject(Transform _other)
    {
        _other.transform.localPosition = new Vector3(_other.transform.localPosition.x, _other.transform.localPosition.y, 0);
        _other.gameObject.SetActive(false);
    }



    #region Share and Currency Related Stuffes
    public string body;
    public string subject = "Neon Run";

    public void ShareGameNormal()
    {
        body = "Get this Awesome game at this link and play to make your day awesome.  https://play.google.com/store/apps/details?id=com.obbelor.galaxydrawrun";
        ShareTheGame();
    }

    public void ShareAndChallenge()
    {
        body = "Hi, I Bet You, You Can't Beat My High Score " + svg.highScore.ToString() + " In This Game. Let's Play This Awesome Game. https://play.google.com/store/apps/details?id=com.obbelor.galaxydrawrun";
        ShareTheGame();
    }

    public void SaveLoadData()
    {
        svg.SaveData();
        svg.LoadSavedData(); //this is to pull data once same as the highscore to be saved if someone clicks early share
    }


    private void ShareTheGame()
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }


    public void FeeedbackEmail()
    {
        string email = "feedback@galaxydrawrun.example";
        string subject = MyEscapeURL("Feedback/Suggestion\nGALAXY DRAW RUN\n");
        string body = MyEscapeURL("Please Enter your message here\n\n\n\n\n\n\n*********\n\nPlease Don't Modify This\n\nModel: " + SystemInfo.deviceModel + "\n\nOS: " + SystemInfo.operatingSystem + "\n\n*********");
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);

    }

    string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    #endregion


    #endregion

    #region Ienumerator Universal Functions

    public IEnumerator ButtonFunctionAfterButtonAnim(System.Action _action, IEnumerator _ienum, float _buttonAnimPlayTime)
    {
        yield return new WaitForSeconds(_buttonAnimPlayTime);


        if (_action != null)
        {
            _action();

        }


        if (_ienum != null)
        {
            StartCoroutine(_ienum);
        }

        yield return null;
    }




    private IEnumerator ContollingPanels(GameObject deactivatingPanel, GameObject activatingPanel, Animation deactivatingPanelAnim,
        Animation activatingPanelAnim, string deactivatingAnimString, string activatingAnimString, float timeForDeactivationToActivation, IEnumerator callAgainEnum)
    {



        if (deactivatingPanel != null)
        {
            deactivatingPanel.GetComponent<RectTransform>().position = rootBgAsAReference.position;
            //the above two lanes of and script makes the deactivating panel go to center ie,at a spot calles rootBg as reference...else one panel is in center and one is at bottom-left
        }


        if (activatingPanel != null)
        {
            activatingPanel.GetComponent<RectTransform>().position = rootBgAsAReference.position;
        }


        if (deactivatingPanelAnim != null) // deactivating anim is made by using -1 as animation's play property so we can set it to deactivate by using the same animation by simply putting the activeing panel anim into (-1) value
        {
            deactivatingPanelAnim[deactivatingAnimString].speed = 1;
            deactivatingPanelAnim.Play(deactivatingAnimString);
        }



        yield return new WaitForSeconds(timeForDeactivationToActivation);


        if (activatingPanel != null)
        {
            activatingPanel.SetActive(true);
        }


        if (activatingPanelAnim != null)
        {
            activatingPanelAnim[activatingAnimString].speed = -1;
            activatingPanelAnim[activatingAnimString].time = activatingPanelAnim[activatingAnimString].length; // we should also set the anim time to the length of the anim so that backward animation doesn't miss frame from start which is not exactly 0
            activatingPanelAnim.Play(activatingAnimString);
        }

        if (deactivatingPanel != null)
        {
            deactivatingPanel.SetActive(false);
        }


        if (callAgainEnum != null)
        {
            StartCoroutine(callAgainEnum);
        }


        yield return null;
    }




    private IEnumerator InvertTheBoolCoroutine(bool _theBoolToBeInverted, float _timeToWait, System.Action<bool> _setTheBool)
    {
        yield return new WaitForSeconds(_timeToWait);
        _theBoolToBeInverted = !_theBoolToBeInverted; // toggling the bool into its negetive bool instantly using Not(!)  
        _setTheBool(_theBoolToBeInverted); // a bool comes in as a copy, so the caller's flag is set through this
        yield return null;
    }




    #endregion




    #region UNIVERSAL PRIVATE FUNCTION

    private void disableDoubleClick()
    {
        exitCount = 0;
    }


    #endregion

}
