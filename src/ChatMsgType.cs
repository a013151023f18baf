/*
 * Chat message types Txt, Btn, Icon and Root, implicitly numbered 0 to 3.
 */
using UnityEngine;

public enum ChatMsgType
{
    Txt,
    Btn,
    Icon,
    Root,
}
