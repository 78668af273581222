/*
 * Drives myPlayer's Rigidbody2D. Horizontal input adds speed each physics step up to maxSpeed, and
 * the up arrow spends one of jumpCount jumps as an upward force. Touching a collider named Square
 * refills the jumps to jumpCapacity.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public Player myPlayer;
    Transform myTF;
    Rigidbody2D myRB;
    private float moveSpeed = 0.5f;
    public float maxSpeed = 5f;
    private int jumpCount = 2;
    public int jumpCapacity = 2;
    float xInput;
    bool yInput;

    void Start()
    {
        myTF = myPlayer.GetComponent<Transform>();
        myRB = myPlayer.GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        xInput = Input.GetAxis("Horizontal");
        // A press is kept until the next physics step uses it, so each press spends one jump.
        if (Input.GetKeyDown(KeyCode.UpArrow))
            yInput = true;
    }

    private void FixedUpdate()
    {
        if(xInput!= 0)
        {
            // Example: an x velocity of 4.8 with full right input gives 4.8 + 0.5 = 5.3, which is
            // clamped to 5 with the default maxSpeed.
            myRB.velocity = new Vector2(Mathf.Clamp(myRB.velocity.x + moveSpeed * xInput, -maxSpeed, maxSpeed), myRB.velocity.y);
        }

        if(yInput == true && jumpCount > 0)
        {
            myRB.AddForce(new Vector2(0, 1000));
            jumpCount--;
        }
        // The flag is cleared even when no jumps remain, so a press made with none left is
        // dropped.
        yInput = false;
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.name == "Square")
        {
            jumpCount = jumpCapacity;
        }
    }
}
