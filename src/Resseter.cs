/*
 * Recycles objects that enter its trigger. With the flag set it catches obstacles, coin sets,
 * coins and fuel packs; otherwise it catches only background planets. Each caught object is
 * deactivated and moved to the instantiator's x at y 0, z 1.
 */
using UnityEngine;

public class Resseter : MonoBehaviour
{
    public UniversalScript US;
    public Transform instantiator;
    public bool normalPlanetTrueBgPlanetFalse;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(normalPlanetTrueBgPlanetFalse)
        {
            if (other.tag == "Obstacles" || other.tag == "CoinSet" || other.tag == "Coin" || other.tag == "FuelPack")
            {
                other.gameObject.SetActive(false);
                // The object is deactivated first, so it waits hidden at the instantiator's x
                // until something enables it again.
                other.transform.position = new Vector3(instantiator.position.x, 0, 1f);
            }
        }
        
        if(!normalPlanetTrueBgPlanetFalse)
        {
            if (other.tag == "BackPlanets")
            {
                other.gameObject.SetActive(false);
                other.transform.position = new Vector3(instantiator.position.x, 0, 1f);
            }
        }
    }
}
