/*
 * Loads the scene named by myLevel when an object tagged Player enters this object's trigger
 * collider.
 */
using System;
using UnityEngine;

[Serializable]
public class systemCrash : MonoBehaviour
{
    public string myLevel;

    public systemCrash()
    {
    }

    public virtual void Start()
    {
        // Start replaces whatever myLevel held before it ran, including a value set in the
        // Inspector.
        myLevel = "scene2";
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            Application.LoadLevel(myLevel);
        }
    }

    public virtual void Main()
    {
    }
}
