/*
 * A component with an empty Start, so adding it changes nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class MobileAlphaScript : MonoBehaviour {
public virtual void Start()
{
}
}
