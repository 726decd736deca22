/*
 * Abstract component base whose subclasses each define their action by overriding GoEvent.
 */
using UnityEngine;

public abstract class EventBase : MonoBehaviour
{
    public abstract void GoEvent();
}
