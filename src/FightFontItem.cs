/*
 * Shows one floating combat number or status word at a screen point, then animates it and destroys
 * it. Start caches the UILabel, sets isStart and calls UpdateData. UpdateData returns early until
 * then, so data assigned before Start is drawn once Start runs. UpdateData reads a FightFontVo
 * from data and styles the label by damage type. It then moves the label to the hit position and
 * queues scale, rise and fade tweens before a timed Destroy.
 */
using System.Linq;
using UnityEngine;
using Game2D;

public class FightFontItem : ViewItem
{
    private bool init = false;
    UILabel label;
	public FightFontItem()
	{
	}
    public override void Start()
    {
        isStart = true;
        label = GetComponent<UILabel>();
        UpdateData();
    }
    
    public override void UpdateData()
    {
        if (!isStart)
            return;
        FightFontVo vo = (data as FightFontVo);
        // Resets x and y scale to 1 and keeps z. The same scale variable is reused below as the
        // tween target.
        Vector3 scale = gameObject.transform.localScale;
        scale.x = 1;
        scale.y = 1;
        gameObject.transform.localScale = scale;
        // The cast to long drops any fractional part before the value becomes text.
        long damage =   (long)vo.damage;
        // White is the default. Cases that set no colour keep it, such as MagicShield, Dodge, and
        // Normal when isLeft is false.
        label.color = Color.white;
        switch (vo.damagetype)
        {
            case FightDamageType.FDT_Normal:
                label.text = string.Empty + damage;
                if(vo.isLeft)
                    label.color = new Color(1,0.35f, 0.28f);
                break;
            case FightDamageType.FDT_Cure:
                label.text = string.Empty + damage;
                label.color = Color.green;
                break;
            // A critical hit shows the localized word on one line and the number on the next, in a
            // larger font. Nothing in this method resets trueTypeFont, fontSize or effect
            // settings.
            case FightDamageType.FDT_Critical:
                label.trueTypeFont = ResourceManager.Instance.LoadSync("Fonts/FZCuYuan-M03") as Font;
                label.text = Language.Lang(1570139) + "\n" + damage;
                label.color = Color.yellow;
                label.fontSize = 50;
                break;
            case FightDamageType.FDT_MagicShield:
                label.trueTypeFont = ResourceManager.Instance.LoadSync("Fonts/FZCuYuan-M03") as Font;
                label.text = Language.Lang(1570140);
                break;
            case FightDamageType.FDT_Dodge:
                label.trueTypeFont = ResourceManager.Instance.LoadSync("Fonts/FZCuYuan-M03") as Font;
                label.text = Language.Lang(1570138);
                break;
            case FightDamageType.FDT_Energe:
                label.text = string.Empty + damage;
                label.color = Color.blue;
                break;
            case FightDamageType.FDT_DamageOffset:
                label.trueTypeFont = ResourceManager.Instance.LoadSync("Fonts/FZCuYuan-M03") as Font;
                label.text = Language.Lang(1570141);
                label.color = vo.isLeft ? Color.red : Color.white;
                break;
            case FightDamageType.FDT_WuDi:
                label.trueTypeFont = ResourceManager.Instance.LoadSync("Fonts/FZCuYuan-M03") as Font;
                label.text = Language.Lang(1570142);
                label.color = vo.isLeft ? Color.red : Color.white;
                break;
            case FightDamageType.FDT_LevelUp:
                label.trueTypeFont = ResourceManager.Instance.LoadSync("Fonts/FZCuYuan-M03") as Font;
                label.text = "LEVEL UP!";
                label.color = Color.red;
                label.effectStyle = UILabel.Effect.Outline;
                label.effectColor = Color.white;

                break;
        }
        // vo.position is in screen space and is converted through the UI camera. The local offset
        // is then applied: z becomes 10 and y drops by 30.
        Vector3 pos = UIManager.Instance.uiCamera.ScreenToWorldPoint(vo.position);
        transform.position = pos;
        Vector3 localpos = transform.localPosition;
        localpos.z = 10;
        localpos.y -= 30;
        transform.localPosition = localpos;
        scale.x = 1.5f;
        scale.y = 1.5f;
        // The first tween pops x and y to 1.5 over 0.2 s. The second starts at 0.2 s and shrinks
        // from Vector3.one back to 1 over 0.16 s.
        TweenScale.Begin(gameObject, 0.2f, scale).method = UITweener.Method.BounceOut;
        TweenScale ts =  gameObject.AddComponent<TweenScale>();
        ts.from = Vector3.one;
        scale.x = 1f;
        scale.y = 1f;
        ts.to = scale;
        ts.duration = 0.16f;
        ts.delay = 0.2f;
        ts.method = UITweener.Method.BounceOut;
        // Level-up text stays in place. Every other kind rises 150 local units, linearly, from 0.2
        // s to 0.65 s.
        if (vo.damagetype != FightDamageType.FDT_LevelUp)
        {
            
            localpos.y += 150;
            var tp = TweenPosition.Begin(gameObject, 0.45f, localpos);
            tp.delay = 0.2f;
            tp.method = UITweener.Method.Linear;
        }
        // Alpha fades to 0.4 over 0.5 s starting at 0.2 s. A second tween takes it from 0.4 to 0
        // between 0.65 s and 1.05 s. The 2 s Destroy comes after every tween has ended.
        TweenAlpha.Begin(gameObject, 0.5f, 0.4f).delay = 0.2f;
        TweenAlpha ta = gameObject.AddComponent<TweenAlpha>();
        ta.duration = 0.4f;
        ta.delay = 0.65f;
        ta.from = 0.4f;
        ta.to = 0;
        Destroy(gameObject, 2f);
    }
}
