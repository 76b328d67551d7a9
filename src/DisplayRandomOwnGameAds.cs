using UnityEngine;
using UnityEngine.UI;

public class DisplayRandomOwnGameAds : MonoBehaviour
{
    [SerializeField]
    private Image oneGameAd;
    [SerializeField]
    private Sprite[] gamesAdOptionsSprites;
    [SerializeField]
    private string[] correspondingLinksOfGames;
    private int randomAd;

	// Use this for initialization
	void OnEnable()
    {
        // The int upper bound is exclusive, so the index runs from 0 to Length - 1. An empty array
        // throws on the next line.
        randomAd = Random.Range(0, gamesAdOptionsSprites.Length);
        oneGameAd.sprite = gamesAdOptionsSprites[randomAd];
	}

    // this method is for corresponding link to the ad of each game
    public void OpenCorrespondingGameLink()
    {
        // Uses the index kept from OnEnable, so links must be in the same order as the sprites and
        // at least as many.
        Application.OpenURL(correspondingLinksOfGames[randomAd]);
    }
}
