/*
 * Routes every S2C_SendText reply through one multicast delegate to the marquee, barrage, world
 * boss and activity-rotor handlers, in that order. ToString also turns a message into display
 * text.
 */
using rpc;
using System;
using System.Collections.Generic;

public class OnS2C_SendText {
	/// <summary>
	/// This initialiser reads WorldBossManager.instance when OnS2C_SendText is first used.
	/// </summary>
	public static Action<S2C_SendText> dealMsg = (Action<S2C_SendText>)MarqueePanel.DealMsg + BarrageManager.DealMsg + WorldBossManager.instance.OnBarrageMsg + ActivityRotor.OnBarrageMsg;

   	public static void Handler(object o)
    {
        S2C_SendText msg = (S2C_SendText)o;

        if (dealMsg != null)
        {
            dealMsg(msg);
        }
    }

    /// <summary>
    /// A non-zero lang_id gives localised text, with the name placed before the arguments when one
    /// is present: name "A" with msgs ["x"] gives args ["A","x"]. Otherwise the first raw message
    /// is used, or an empty string when there is none.
    /// </summary>
    public static string ToString(rpc.S2C_SendText msg)
    {
        string result = string.Empty;

        if (msg.lang_id != 0)
        {
            if (!string.IsNullOrEmpty(msg.name))
            {
                string[] args = new string[msg.msgs.Count + 1];
                args[0] = msg.name;
                msg.msgs.CopyTo(args, 1);

                result = Language.Lang(msg.lang_id, args);
            }
            else
            {
                result = Language.Lang(msg.lang_id, msg.msgs.ToArray());
            }
        }
        else
        {
            if (msg.msgs != null && msg.msgs.Count > 0 && !string.IsNullOrEmpty(msg.msgs[0]))
            {
                result = msg.msgs[0];
            }
        }

        return result;
    }
}
