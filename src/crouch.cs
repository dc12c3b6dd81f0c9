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
        // Key down lowers by 0.5 and sets y scale to 0.25. Key up raises by 0.7 and sets it to 1,
        // so each full press leaves the object 0.2 higher.
        if (Input.GetKeyDown("c"))
        {
            var y = transform.position.y - 0.5f;
            var vec = transform.position;
            vec.y = y;
            transform.position = vec;

            var scalex = 0.25f;
            var vecScale = transform.localScale;
            vecScale.y = scalex;
            transform.localScale = vecScale;
        }

        if (Input.GetKeyUp("c"))
        {
            var y = transform.position.y + 0.7f;
            var vec = transform.position;
            vec.y = y;
            transform.position = vec;

            var scalex = 1.0f;
            var vecScale = transform.localScale;
            vecScale.y = scalex;
            transform.localScale = vecScale;
        }
    }

    public virtual void Main()
    {
    }
}
