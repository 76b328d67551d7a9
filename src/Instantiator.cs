using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Instantiator : MonoBehaviour
{
    public UniversalScript US;
    public bool normalPlanetBackgroundPlanet;

    private void OnEnable()
    {
        StartCoroutine("ActivateRandomPlanetsOrRocks");
    }

    private void OnDisable()
    {
        StopCoroutine("ActivateRandomPlanetsOrRocks");
    }

    // Update is called once per frame
    void Update()
    {

    }



    #region Methods...........

    public GameObject ChooseOneRandomFromTheArray(GameObject[] _arrayOfGameObjects)
    {
        if (System.Array.TrueForAll(_arrayOfGameObjects, _one => _one.activeInHierarchy)) // all of them are out, so none is chosen this time instead of searching forever
        {
            return null;
        }

        int _randomIndex = Random.Range(0, _arrayOfGameObjects.Length);
        while (_arrayOfGameObjects[_randomIndex].activeInHierarchy == true)
        {
            _randomIndex = Random.Range(0, _arrayOfGameObjects.Length);

        }


        return _arrayOfGameObjects[_randomIndex];
    }



    private bool CheckIfThereIsAnObjectAtThePositionAndRange(Vector3 _positionToCheckAt, float _radius) // this function takes in the position and radius and then check for colliders..if asny found ...returns true  and if no gameobjct at that place means empty spot...so return false rfrom within and out side we should set what to do with this spot
    {
        Vector2 point    = new Vector2(_positionToCheckAt.x, _positionToCheckAt.y);
        Vector2 cap      = new Vector2(_radius, 5);

        Collider2D[] _checkAtThisPosition = Physics2D.OverlapCapsuleAll(point, cap, CapsuleDirection2D.Vertical, 0);

        for (int i = 0; i < _checkAtThisPosition.Length; i++)
        {
            if (
                _checkAtThisPosition[i].tag == "Obstacles" ||
                _checkAtThisPosition[i].tag == "FuelPack" ||
                _checkAtThisPosition[i].tag == "Coin" ||
                _checkAtThisPosition[i].tag == "CoinSet"
               )
            { 
                return true;
            }

        }
        return false;
    }



    private Vector3 FindPositionOfInstantiation() //this will find the position where we can spawn game objects where there are no game objects at the moment
    {
        Vector3    _PositionOfInstantiation  = Vector3.zero;
        if (normalPlanetBackgroundPlanet)
        {
            _PositionOfInstantiation = new Vector3(transform.position.x, Random.Range(-5f, 5f), 0);
        }
        if (!normalPlanetBackgroundPlanet)
        {
            _PositionOfInstantiation = new Vector3(transform.position.x, Random.Range(-5f, 5f), 1);
        }


        
        //first find the postion at the current location....if there is not a object then we good to spawn at that spot...means there is an empty palce for new object..
        bool _foundObjectInSpawningSpot = CheckIfThereIsAnObjectAtThePositionAndRange(_PositionOfInstantiation, 100);
        if (_foundObjectInSpawningSpot)  //there is an object at that spot(true by the if statemnt), so we proceed to find another spot
        {
            for (int i = 0; i < 4; i++) //itrate for 4 tiems
            {
                if (normalPlanetBackgroundPlanet)
                {
                    _PositionOfInstantiation = new Vector3(transform.position.x, Random.Range(-5f, 5f), 0);
                }
                if (!normalPlanetBackgroundPlanet)
                {
                    _PositionOfInstantiation = new Vector3(transform.position.x, Random.Range(-5f, 5f), 1);
                }

                if (normalPlanetBackgroundPlanet)
                {
                    _foundObjectInSpawningSpot = CheckIfThereIsAnObjectAtThePositionAndRange(_PositionOfInstantiation, 10);
                }
                if (!normalPlanetBackgroundPlanet)
                {
                    _foundObjectInSpawningSpot = CheckIfThereIsAnObjectAtThePositionAndRange(_PositionOfInstantiation, 7);
                }
                if (_foundObjectInSpawningSpot == false) //if there is no object in the spwaning spot, we have a vacancy...so return that position
                {
                    return _PositionOfInstantiation;
                }

                
            }
        }
        else if (_foundObjectInSpawningSpot == false)
        {
            return _PositionOfInstantiation;
        }
        return Vector3.zero; // set zero so the gameobject wont be activated and there will be no object in that spot
    }



    private IEnumerator ActivateRandomPlanetsOrRocks()
    {
        yield return new WaitForSeconds(1);
        while (true)
        {
            GameObject randomOne = null;
            int random = Random.Range(0, 101);

            if (random <= 70)
            {
                if (normalPlanetBackgroundPlanet)
                {
                    randomOne = ChooseOneRandomFromTheArray(US.gm.planetsAndRocks);
                }
                if (!normalPlanetBackgroundPlanet)
                {
                    randomOne = ChooseOneRandomFromTheArray(US.gm.planetsAndRocksInBg);
                }
            }

            if (normalPlanetBackgroundPlanet)
            {
                if (random>70 && random <= 88)
                {
                    randomOne = ChooseOneRandomFromTheArray(US.gm.coins);
                }

                if (random > 88 && random <= 98)
                {
                    randomOne = ChooseOneRandomFromTheArray(US.gm.coinSets);
                }

                if (random > 98 && random <= 100)
                {
                    randomOne = ChooseOneRandomFromTheArray(US.gm.fuelPacks);
                }
            }


            Vector3 _thePosition = FindPositionOfInstantiation();
            if (_thePosition != Vector3.zero && randomOne != null) // a background instantiator picks nothing above 70
            {
                randomOne.transform.position = _thePosition;
                randomOne.SetActive(true);
            }


          



            yield return new WaitForSeconds(1);
        }
    }

    #endregion
}
