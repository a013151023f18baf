/*
 * Moves a decorative sprite in one of two modes, chosen by canAutoMove. Without auto move,
 * UpdateSprite places the sprite at its Awake position plus a map offset, scaled per axis by
 * speed. With auto move, Update adds step every frame in the direction from from to to, and
 * UpdateMovingSprite adds drag deltas scaled by speed. Both wrap an axis back to from once it
 * passes to, so the sprite drifts in a loop.
 */
using UnityEngine;

public class UISpriteMove : MonoBehaviour
{
    public Vector2 speed;
    public bool canAutoMove;

    public Vector2 from;
    public Vector2 to;

    public Vector2 step;

    public Vector2 beginPosition = new Vector2(0, 0);
    private Vector3 original;
    Vector2 delta;

    void Awake()
    {
        original = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
    }

    public void UpdateSprite(float xOffset, float yOffset)
    {
        if (canAutoMove) return;

        Vector3 pos = transform.localPosition;
        // The position is measured from original and is not cumulative, so repeated calls with the
        // same offsets give the same position.
        pos.x = original.x + xOffset * speed.x;
        pos.y = original.y + yOffset * speed.y;
        transform.localPosition = pos;
    }


    public void UpdateMovingSprite(Vector2 delta)
    {
        Vector3 pos = transform.localPosition;
        pos.x = pos.x + delta.x * speed.x;
        pos.y = pos.y + delta.y * speed.y;
       

        // The wrap works in either direction. With from.x 0 and to.x 100, a pos.x of 101 resets to
        // 0. With from.x 100 and to.x 0, a pos.x below 0 resets to 100. An axis whose from and to
        // are equal never wraps.
        if (from.x > to.x && pos.x < to.x || from.x < to.x && pos.x > to.x)
        {
            pos.x = from.x;
        }
        if (from.y > to.y && pos.y < to.y || from.y < to.y && pos.y > to.y)
        {
            pos.y = from.y;
        }
        
        // On the axis that does not drift, from and to are then set to the current position; the
        // drifting axes keep their bounds.
        if(from.x != to.x && from.y == to.y)
        {
            from.y = pos.y;
            to.y = pos.y;
        }
        else if (from.x == to.x && from.y != to.y)
        {
            from.x = pos.x;
            to.x = pos.x;
        }
        
        transform.localPosition = pos;
    }

    void Update()
    {
        if (!canAutoMove) return;


        Vector3 pos = transform.localPosition;

        // The sign of each step follows the direction from from to to. Step is added once per
        // frame, so it is measured in local units per frame.
        if (from.x != to.x && from.y == to.y)
        {
            pos.x = pos.x + step.x * (from.x < to.x ? 1 : -1);
        }
        else if (from.x == to.x && from.y != to.y)
        {
            pos.y = pos.y + step.y * (from.y < to.y ? 1 : -1);
        }
        else if (from.x != to.x && from.y != to.y)
        {
            pos.x = pos.x + step.x * (from.x < to.x ? 1 : -1);
            pos.y = pos.y + step.y * (from.y < to.y ? 1 : -1);
        }

        if (from.x > to.x && pos.x < to.x || from.x < to.x && pos.x > to.x)
        {
            pos.x = from.x;
        }
        if (from.y > to.y && pos.y < to.y || from.y < to.y && pos.y > to.y)
        {
            pos.y = from.y;
        }

        transform.localPosition = pos;

    }
}
