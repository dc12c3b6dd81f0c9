/*
 * Moves a Rigidbody platform endlessly between its starting position and height units above it,
 * starting as soon as Start runs. With up set to false, it starts at the top and moves down first.
 * At each end it flips direction and waits delayTime seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PolygonAutoAnimate : MonoBehaviour
{
    public float height;

    public bool up;

    public float speed;

    public float delayTime;

    private Vector3 pos1;

    private Vector3 pos2;

    public PolygonAutoAnimate()
    {
        height = 5;
        up = true;
        speed = 1;
        delayTime = 3;
    }

    public virtual void Start()
    {
        pos1 = transform.position;
        pos2 = transform.position + new Vector3(0, height, 0);

        if (!up)
            transform.position = pos2;

        StartCoroutine("Move");
    }

    public virtual IEnumerator Move()
    {
        while (true)
        {
            var direction = new Vector3();

            if (up)
            {
                direction = new Vector3(0, speed, 0);
                // The end is only detected after the body has passed pos2, and the step after the
                // pause still moves up, so the platform goes past the top before it descends.
                if (GetComponent<Rigidbody>().position.y > pos2.y)
                {
                    up = false;
                    yield return new WaitForSeconds(delayTime);
                }
            }
            else
            {
                direction = new Vector3(0, -speed, 0);
                if (GetComponent<Rigidbody>().position.y < pos1.y)
                {
                    up = true;
                    yield return new WaitForSeconds(delayTime);
                }
            }

            // With height 5 and speed 1, each leg takes about 5 seconds plus the pause.
            GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + direction * Time.deltaTime);

            yield return null; // Bắt buộc phải có
        }
    }

    public virtual void OnDrawGizmos()
    {
        if (!Application.isPlaying)
            Gizmos.DrawLine(transform.position, transform.position + new Vector3(0, height, 0));
        else
            Gizmos.DrawLine(pos1, pos2);
    }

    public virtual void Main()
    {
    }
}
