using System.IO;
using UnityEngine;

public class SavingGameData : MonoBehaviour
{

    public static SavingGameData masterGameController;


    // data to be saved
    public bool adsRemovedPurchased;
    public bool car_2_purchased, car_3_purchased, car_4_purchased, car_5_purchased;
    public bool musicIsOn, sfxIsOn, vibrationIsOn;
    public int highScore, coinsLeft;
    public float musicSliderValue, sfxSliderValue, vibrationSliderValue;



    private void Awake()
    {
        LoadSavedData();
        SaveData();
    }


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void SaveData()
    {
        //the data is written as json into "DataFile.dat" inside Application.persistentDataPath
        string dataFilePath = Application.persistentDataPath + "/DataFile.dat";
        Debug.Log(Application.persistentDataPath);
        GameData currentData = new GameData();


        currentData.adsRemovedOrPurchased = adsRemovedPurchased;
        currentData.car_2_purchased = car_2_purchased;
        currentData.car_3_purchased = car_3_purchased;
        currentData.car_4_purchased = car_4_purchased;
        currentData.car_5_purchased = car_5_purchased;
        
        currentData.musicIsOn = musicIsOn;
        currentData.sfxIsOn = sfxIsOn;
        currentData.vibrationIsOn = vibrationIsOn;
        currentData.highScore = highScore;
        currentData.coinsLeft = coinsLeft;
        
        currentData.musicSliderValue = musicSliderValue;
        currentData.sfxSliderValue = sfxSliderValue;
        currentData.vibrationSliderValue = vibrationSliderValue;


        File.WriteAllText(dataFilePath, JsonUtility.ToJson(currentData));
    }


    //this block will load data if the actual file is saved..
    //else first time of gaming , no loading happens and default value remains given on the variables itself
    public void LoadSavedData()
    {
        if (File.Exists(Application.persistentDataPath + "/DataFile.dat"))
        {
            GameData currentData;
            try
            {
                currentData = JsonUtility.FromJson<GameData>(File.ReadAllText(Application.persistentDataPath + "/DataFile.dat"));
            }
            catch (System.ArgumentException)
            {
                return;
            }

            if (currentData == null)
            {
                return;
            }


            adsRemovedPurchased = currentData.adsRemovedOrPurchased;
            car_2_purchased = currentData.car_2_purchased;
            car_3_purchased = currentData.car_3_purchased;
            car_4_purchased = currentData.car_4_purchased;
            car_5_purchased = currentData.car_5_purchased;
            
            musicIsOn = currentData.musicIsOn;
            sfxIsOn = currentData.sfxIsOn;
            vibrationIsOn = currentData.vibrationIsOn;
            highScore = currentData.highScore;
            coinsLeft = currentData.coinsLeft;
            
            musicSliderValue = currentData.musicSliderValue;
            sfxSliderValue = currentData.sfxSliderValue;
            vibrationSliderValue = currentData.vibrationSliderValue;
        }
    }




}



//this class holds all the variables and data to be saved in the file...so "serializable"
[System.Serializable]
class GameData
{

   // these data are to be saved
    public bool adsRemovedOrPurchased;
    public bool car_2_purchased, car_3_purchased, car_4_purchased, car_5_purchased;
    public bool musicIsOn, sfxIsOn, vibrationIsOn;
    public int highScore, coinsLeft;
    public float musicSliderValue, sfxSliderValue, vibrationSliderValue;

}
