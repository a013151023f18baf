/*
 * Game2D delegate signature for actor clicks, receiving one Actor.
 */
using UnityEngine;

namespace Game2D
{
    public delegate void ActorClickEvent(Actor actor);
}
