/*
 * Drives the car and wheel selection screen, keeping the menu preview images and the gameplay
 * sprite renderers in the same look. The shared GameManager on US holds the selected car index,
 * the selected wheel index, and whether the arrows and colour buttons act on cars or wheels. The
 * buttons here change that state and then repaint. Changing the car shows only that car's object,
 * sets its price, lock colour and PLAY or BUY text from the purchase flags in US.svg, and fills
 * the speed, acceleration and engine bars. Each time the screen is enabled, it waits 0.1 seconds,
 * resets to the first car, and picks a random wheel sprite and a random colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseCars : MonoBehaviour
{
    public UniversalScript US;


    public Text playOrBuyText;
    public GameObject carWheelsParticle;

    /// <summary>
    /// One object per car, indexed by carSelectedIndex; only the selected one is left active.
    /// </summary>
    public GameObject[] cars;




    public Image[] carsImage;
    public Image[] carsWheels;
    public Image lockIcon;
    public Text priceText;
    public Sprite[] wheesSprites;

    /// <summary>
    /// Gameplay renderers get the same colours and wheel sprites as the menu images, so the chosen
    /// look carries into play.
    /// </summary>
    public SpriteRenderer[] gamePlayCars;
    public SpriteRenderer[] gamePlayCarWheels;

    public Color[] carColorsOptions;
    public Color[] wheelsColorsOptions;


    public Image speedImg, accelerationImg, engineImg;



    #region Unity defult methods...

    void OnEnable()
    {
        // The string must match the method name exactly; SetOnEnable runs 0.1 s after enabling,
        // not within this call.
        Invoke("SetOnEnable", 0.1f);
    }

    #endregion


    #region Custom NON_BUILT IN Methods..

    public void PreviousCarOrWheel()
    {
        if (US.gm.carOrWheelIconToggle == GameManager.CarOrWheelIconToggle.carSelected)
        {
            US.gm.carSelectedIndex--;
            // Wraps left from the first car: 0 goes to -1, then to 4.
            if (US.gm.carSelectedIndex < 0)
            {
                US.gm.carSelectedIndex = 4;
            }
            ActDeactCars();
        }

        if (US.gm.carOrWheelIconToggle == GameManager.CarOrWheelIconToggle.wheelSelected)
        {
            US.gm.wheelSelectedIndex--;
            if (US.gm.wheelSelectedIndex < 0)
            {
                US.gm.wheelSelectedIndex = 6;
            }
            SetWheelsSprites();
        }
    }


    public void NextCarOrWheel()
    {
        if (US.gm.carOrWheelIconToggle == GameManager.CarOrWheelIconToggle.carSelected)
        {
            US.gm.carSelectedIndex++;
            if (US.gm.carSelectedIndex > 4)
            {
                US.gm.carSelectedIndex = 0;
            }
            ActDeactCars();
        }

        if (US.gm.carOrWheelIconToggle == GameManager.CarOrWheelIconToggle.wheelSelected)
        {
            US.gm.wheelSelectedIndex++;
            if (US.gm.wheelSelectedIndex > 6)
            {
                US.gm.wheelSelectedIndex = 0;
            }
            SetWheelsSprites();
        }
    }

    // The car icon and the wheel icon buttons call this, so the arrows and colours step cars or wheels.
    public void SetCarOrWheelIcon(int _0_Car_1_Wheel)
    {
        // Maps by enum order, so 0 is carSelected and 1 is wheelSelected; any other value matches
        // neither branch in the selection methods, so they do nothing.
        US.gm.carOrWheelIconToggle = (GameManager.CarOrWheelIconToggle)_0_Car_1_Wheel;
    }

    public void SetSpecificColors(int _colorIndex)
    {
        if (US.gm.carOrWheelIconToggle == GameManager.CarOrWheelIconToggle.carSelected)
        {
            CarsColorSet(_colorIndex);
        }

        if (US.gm.carOrWheelIconToggle == GameManager.CarOrWheelIconToggle.wheelSelected)
        {
            WheelsColorSet(_colorIndex);
        }
    }

    /// <summary>
    /// The same colour index is applied to every menu car image and every gameplay car renderer, so
    /// carColorsOptions must have an entry at that index.
    /// </summary>
    private void CarsColorSet(int _colorIndex)
    {
        foreach (var item in carsImage)
        {
            item.color = carColorsOptions[_colorIndex];
        }

        foreach (var item in gamePlayCars)
        {
            item.color = carColorsOptions[_colorIndex];
        }
    }
    private void WheelsColorSet(int _colorIndex)
    {
        foreach (var item in carsWheels)
        {
            item.color = wheelsColorsOptions[_colorIndex];
        }

        foreach (var item in gamePlayCarWheels)
        {
            item.color = wheelsColorsOptions[_colorIndex];
        }
    }

    private void ActDeactCars()
    {
        // Hides every car but the selected one, then refreshes the price, buy state and stat bars
        // for it; an index at or past cars.Length skips the switch.
        US.DeactivateAllAndActivateOnlyOneOfTheArray(cars, US.gm.carSelectedIndex);
        SetPlayOrBuyAccordingly(US.gm.carSelectedIndex);
        SetPropertiesOfCars(US.gm.carSelectedIndex);
    }

    private void SetPropertiesOfCars(int _carIndex)
    {
        // Image.fillAmount takes values from 0 to 1, and car 4 gets the fullest bars: 0.8, 0.7 and
        // 0.9. An index outside 0 to 4 leaves the bars as they were.
        if (_carIndex == 0)
        {
            SetFillAmountsOfCarsProperties(0.4f, 0.5f, 0.5f);
        }

        if (_carIndex == 1)
        {
            SetFillAmountsOfCarsProperties(0.5f, 0.6f, 0.5f);
        }
        if (_carIndex == 2)
        {
            SetFillAmountsOfCarsProperties(0.7f, 0.6f, 0.5f);
        }
        if (_carIndex == 3)
        {
            SetFillAmountsOfCarsProperties(0.7f, 0.7f, 0.8f);
        }
        if (_carIndex == 4)
        {
            SetFillAmountsOfCarsProperties(0.8f, 0.7f, 0.9f);
        }
    }

    private void SetFillAmountsOfCarsProperties(float _speedFillAmnt , float _accFillAmnt , float _engineFillAmnt)
    {
        speedImg.fillAmount = _speedFillAmnt;
        accelerationImg.fillAmount = _accFillAmnt;
        engineImg.fillAmount = _engineFillAmnt;
    }

    private void SetWheelsSprites()
    {
        SetWheelsSprites_Root(US.gm.wheelSelectedIndex);
    }

    private void SetWheelsSprites_Root(int _index)
    {
        foreach (var item in carsWheels)
        {
            item.sprite = wheesSprites[_index];
        }

        foreach (var item in gamePlayCarWheels)
        {
            item.sprite = wheesSprites[_index];
        }
    }

    public void SetPlayOrBuyAccordingly(int _carActiveIndex)
    {
        // The first car is never locked and needs no purchase flag; cars 1 to 4 read car_2 through
        // car_5 purchased from saved data.
        if (_carActiveIndex == 0)
        {
            priceText.text = "000";
            lockIcon.color = Color.green;
            playOrBuyText.text = "PLAY";
        }

        if (_carActiveIndex == 1)
        {
            priceText.text = 300.ToString();
            SetLockIconAndPlayOrBuy(US.svg.car_2_purchased);
        }

        if (_carActiveIndex == 2)
        {
            priceText.text = 500.ToString();
            SetLockIconAndPlayOrBuy(US.svg.car_3_purchased);
        }
        if (_carActiveIndex == 3)
        {
            priceText.text = 800.ToString();
            SetLockIconAndPlayOrBuy(US.svg.car_4_purchased);
        }
        if (_carActiveIndex == 4)
        {
            priceText.text = 1200.ToString();
            SetLockIconAndPlayOrBuy(US.svg.car_5_purchased);
        }
    }
    private void SetLockIconAndPlayOrBuy(bool _truePurchasedFalseNot)
    {
        if (_truePurchasedFalseNot == false)
        {
            lockIcon.color = Color.red;
            playOrBuyText.text = "BUY";
        }

        if (_truePurchasedFalseNot == true)
        {
            lockIcon.color = Color.green;
            playOrBuyText.text = "PLAY";
        }
    }


    /// <summary>
    /// Returns the screen to the first car and hides the wheel particle that SetOnEnable shows.
    /// </summary>
    public void ResetSomecars()
    {
        US.gm.carSelectedIndex = 0;
        ActDeactCars();
        SetPlayOrBuyAccordingly(0);
        carWheelsParticle.SetActive(false);
    }

    private void SetOnEnable()
    {
        US.gm.carSelectedIndex = 0;
        ActDeactCars();
        // Integer Random.Range excludes the upper bound, so this is any valid index of
        // wheesSprites.
        int _randomValue = Random.Range(0, wheesSprites.Length);
        SetWheelsSprites_Root(_randomValue);
        US.gm.wheelSelectedIndex = _randomValue;
        // Gives 0 to 4 and indexes both colour arrays, so each array needs at least five entries.
        int _randomValue2 = Random.Range(0, 5);
        CarsColorSet(_randomValue2);
        WheelsColorSet(_randomValue2);
        SetPlayOrBuyAccordingly(0);

        carWheelsParticle.SetActive(true);

    }
    #endregion
}
