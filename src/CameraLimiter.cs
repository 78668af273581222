/*
 * Follows the registered player like a camera, but clamps its position to one of two rectangles.
 * The rectangle is chosen by whether the player is below maxy, and x is always clamped to
 * -109..46.
 */
using UnityEngine;

public class CameraLimiter : MonoBehaviour
{
    private int minx, miny, maxx, maxy, miny2, maxy2;
    public Transform caTran;
    public int offset = 18;
    public int offset2 = 9;

    void Start()
    {
        //맵 바꾸려면 여기 좌표 변경하기
        minx = -109;
        miny = -63;
        maxx = 46;
        maxy = -8;
        miny2 = -8;
        maxy2 = 40;
        caTran = this.gameObject.GetComponent<Transform>();
    }

    void Update()
    {
        if (Manager.Instance.PlayerMovement != null)
        {
            var playerPosition = Manager.Instance.PlayerMovement.transform.position;

            // Below y -8, the view y is clamped to -63..-26 (maxy - offset = -8 - 18). At or above
            // it, y is clamped to 1..40 (miny2 + offset2 = -8 + 9). The offsets are inspector
            // values, so these ranges move with them.
            if (playerPosition.y < maxy)
            {
                float x = Mathf.Clamp(playerPosition.x, minx, maxx);
                float y = Mathf.Clamp(playerPosition.y, miny, maxy - offset);

                caTran.position = new Vector3(x, y, -10);
            }
            else
            {
                float x = Mathf.Clamp(playerPosition.x, minx, maxx);
                float y = Mathf.Clamp(playerPosition.y, miny2 + offset2, maxy2);

                caTran.position = new Vector3(x, y, -10);
            }
        }
    }
}
