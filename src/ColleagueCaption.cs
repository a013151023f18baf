/*
 * Holds references to one partner group caption's collider, background and title.
 */
using UnityEngine;

public class ColleagueCaption : MonoBehaviour
{
    public BoxCollider box;
    public Transform root;
    public UISprite bg;
    public UILabel title;
}
