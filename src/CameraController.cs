/*
 * Each frame, once a PlayerMovement has registered with Manager, moves the camera onto the
 * player's x and y at z -10.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
        if (Manager.Instance.PlayerMovement != null)
        {
            var playerPosition = Manager.Instance.PlayerMovement.transform.position;

            transform.position = new Vector3(playerPosition.x, playerPosition.y, -10);
        }
    }
}
