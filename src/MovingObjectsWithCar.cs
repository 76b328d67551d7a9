/*
 * While the game is playing, each physics step places this object, the camera and the background
 * 4.5 units ahead of the player on x, keeping their y and z. It also moves the car reset marker to
 * the player's local x.
 */
using UnityEngine;

public class MovingObjectsWithCar : MonoBehaviour
{
    public UniversalScript US;

    public GameObject player, camera, background;

    private void Start()
    {

    }

    private void FixedUpdate()
    {
        MoveWithCar_byUpdate();
    }

    #region Methods
    private void MoveWithCar_byUpdate()
    {
        if (US.gm.gamePlayingState == GameManager.GamePlayingState.gamePlaying)
        {
            // For example, a player at x 10 puts all three at x 14.5.
            float zoomingX = player.transform.position.x + 4.5f;

            transform.position = new Vector3(zoomingX, transform.position.y, transform.position.z);

            US.gm.resetCarPosHere.transform.localPosition = new Vector3(player.transform.localPosition.x , US.gm.resetCarPosHere.transform.localPosition.y , 0);
            camera.transform.position = new Vector3(zoomingX, camera.transform.position.y, camera.transform.position.z);
            background.transform.position = new Vector3(zoomingX, background.transform.position.y, background.transform.position.z);
        }
    }
    #endregion
}
