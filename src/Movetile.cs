/*
 * Slides this object horizontally in each LateUpdate at movePower × moveSpeed units per second,
 * while a coroutine flips the direction every two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Movetile : MonoBehaviour
{
    //타일 이동방향
    public int moveFlag = 1;
    //타일 이동속도
    public float moveSpeed = 12;
    //타일이 움직이는 힘
    float movePower = 0.12f;

    private void Start()
    {
        StartCoroutine("TileMove");
    }

    private void LateUpdate()
    {
        Move();
    }

    private void Move()
    {
        Vector3 moveVelocity = Vector3.zero;

        if (moveFlag == 1)
        {
            moveVelocity = new Vector3(movePower, 0, 0);
        }
        else
        {
            moveVelocity = new Vector3(-movePower, 0, 0);
        }

        transform.position += moveVelocity * moveSpeed * Time.deltaTime;
    }


    /// <summary>
    /// This runs once at Start, so the default moveFlag 1 becomes 2 and the first leg goes left.
    /// With the defaults, each leg covers 0.12 × 12 × 2 = 2.88 units.
    /// </summary>
    IEnumerator TileMove()
    {
        if (moveFlag == 1)
        {
            moveFlag = 2;
        }
        else
        {
            moveFlag = 1;
        }
        yield return new WaitForSeconds(2);

        StartCoroutine("TileMove");
    }
}
