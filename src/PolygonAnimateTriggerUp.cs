/*
 * Moves a Rigidbody platform up and down between its starting height and height units above it
 * while a Player-tagged object stays in its trigger. Entering starts the Move coroutine, and
 * leaving stops it and puts the platform back where it began. Move reverses at each end and pauses
 * delayTime seconds there.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PolygonAnimateTriggerUp : MonoBehaviour
{
    public float height;

    public bool up;

    public float speed;

    public float delayTime;

    private Vector3 pos1;

    private Vector3 pos2;

    private Vector3 startPos;

    public PolygonAnimateTriggerUp()
    {
        height = 5;
        up = true;
        speed = 1;
        delayTime = 1;
    }

    public virtual void Start()
    {
        pos1 = transform.position;
        pos2 = transform.position + new Vector3(0, height, 0);
        startPos = gameObject.transform.position;
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Entering starts the platform from its low end, so it rises from there.
            transform.position = pos1;
            // Started by name so that OnTriggerExit can stop it with StopCoroutine using the same
            // name.
            StartCoroutine("Move");
        }
    }

    public virtual void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            StopCoroutine("Move");
            gameObject.transform.position = startPos;
        }
    }

    public virtual IEnumerator Move()
    {
        while (true)
        {
            var direction = new Vector3();

            if (up)
            {
                direction = new Vector3(0, speed, 0);
                if (GetComponent<Rigidbody>().position.y > pos2.y)
                {
                    up = false;
                    // The MovePosition after this pause still uses the upward direction set above,
                    // so the descent begins on the next loop.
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

            // The step is speed times frame time: at speed 1 and 0.02 s per frame, the platform
            // moves 0.02 units.
            GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + direction * Time.deltaTime);

            yield return null; // Bắt buộc phải có
        }
    }

    public virtual void OnDrawGizmos()
    {
        // Before play, Start has not set pos1 and pos2, so the path is drawn from the current
        // position.
        if (!Application.isPlaying)
            Gizmos.DrawLine(transform.position, transform.position + new Vector3(0, height, 0));
        else
            Gizmos.DrawLine(pos1, pos2);
    }

    public virtual void Main()
    {
    }
}
