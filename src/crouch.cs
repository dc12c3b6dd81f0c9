/*
 * Pressing C lowers this object 0.5 units and squashes its y scale to 0.25. Releasing C raises it
 * 0.7 units and sets its y scale back to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class crouch : MonoBehaviour
{
    public crouch()
    {
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown("c"))
        {
            var vec = transform.position;
            vec.y -= 0.5f;
            transform.position = vec;

            var vecScale = transform.localScale;
            vecScale.y = 0.25f;
            transform.localScale = vecScale;
        }

        if (Input.GetKeyUp("c"))
        {
            var vec = transform.position;
            // The rise is 0.2 units larger than the drop, so one press and release leaves the
            // object 0.2 units higher.
            vec.y += 0.7f;
            transform.position = vec;

            var vecScale = transform.localScale;
            vecScale.y = 1.0f;
            transform.localScale = vecScale;
        }
    }

    public virtual void Main()
    {
    }
}
