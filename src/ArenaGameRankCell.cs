/*
 * Holds a rank row's label and sprite references; Start does nothing.
 */
using UnityEngine;

public class ArenaGameRankCell : MonoBehaviour {

    public UILabel Label_Rank;
    public UILabel Label_Gang;
    public UILabel Label_Info;
    public UISprite Sprite_Crown;
    public UISprite Sprite_Head;

    void Start()
    {

    }
}
