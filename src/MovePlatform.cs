/*
 * Moves this platform back and forth between startPos and endPos at speed units per second. It
 * carries the player by parenting them to the platform while they touch.
 */
using UnityEngine;

public class MovePlatform : MonoBehaviour {

    public Transform startPos;
    public Transform endPos;
    public Transform desPos;
    public float speed;

    void Start () {
        transform.position = startPos.position;
        desPos = endPos;
	}
    
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.CompareTag("Player"))
        {
            collision.transform.SetParent(transform);
        }
    }
    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.transform.CompareTag("Player"))
        {
            // Setting parent to null returns the player to the scene root.
            collision.gameObject.transform.parent = null;
        }
    }
    void FixedUpdate () {
        transform.position = Vector2.MoveTowards(transform.position, desPos.position, Time.deltaTime * speed);
        // Within 0.05 units the target switches to the other end, so the platform turns around
        // there.
        if(Vector2.Distance(transform.position, desPos.position) <= 0.05f)
        {
            if(desPos == endPos)
            {
                desPos = startPos;
            }
            else
            {
                desPos = endPos;
            }
        }
	}
}
