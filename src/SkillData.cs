/*
 * Holds the timing and effect configuration of one skill and builds it from a tab-separated table
 * row. NewData walks the row's columns in a fixed order with a single advancing index. It splits
 * sub-lists on commas, semicolons or parentheses, skips "-1" placeholders and parses numbers with
 * the invariant culture. Copy overwrites an existing instance field by field and refills its own
 * lists rather than swapping them, so references other code holds to those lists stay valid and
 * show the new contents.
 */
using System;
using System.Globalization;
using UnityEngine;
using System.Collections.Generic;

public class SkillData
{
    /// <summary>
    /// An effect entry: id is the raw string from the table, delayTime its start delay, and
    /// delayShow is filled only for release bullets.
    /// </summary>
    public struct Effect
    {
        public string id;
        public float delayTime;
        public float delayShow;
    }
	
    public struct SE
    {
        public string name;
        public float delayTime;
    }

	/// <summary>
	/// A shake entry; NewData files it under hitShake when delayTime is -1 and under shake
	/// otherwise.
	/// </summary>
	public struct Shake
	{
		public float duration;
		public float value;
		public float delayTime;
	}

    public int id;
    public string singAction;
    public List<Effect> singEffect = new List<Effect>();
    public float releaseTime;

    public ReleaseAction releaseAction = new ReleaseAction ();
    public List<Effect> releaseBulletEffect = new List<Effect>();
    public List<Effect> releaseEffect = new List<Effect> ();
    public List<Effect> releaseEffectHit = new List<Effect>();
    /// <summary>
    /// One float per comma-separated entry of the hit delay column; unlike the effect lists, "-1"
    /// entries are kept, not skipped.
    /// </summary>
    public List<float> hitDelay = new List<float>();
    public List<Effect> hitEffect = new List<Effect>();
    public List<Shake> shake = new List<Shake>();
    public List<Shake> hitShake = new List<Shake>();
    public float frameDelayTime;
    public bool isHitRed;
    public float endTime;
    public EndAction endAction = new EndAction ();
    public List<Effect> endEffect = new List<Effect> ();
    public bool bReleaseMovePos;
    public Vector3 releaseMovePos = Vector3.zero;
    public int skillSEId;

    public SkillStatus status;

    public SkillData()
    {
    }
	
    /// <summary>
    /// Overwrites this instance with the source's values and returns this so the call can be
    /// chained. Each list is cleared and refilled element by element; Effect and Shake are structs,
    /// so the copied entries are independent of the source's.
    /// </summary>
    public SkillData Copy(SkillData skillData)
    {
        id = skillData.id;
        singAction = skillData.singAction;
        singEffect.Clear();
        for (int l = 0; l != skillData.singEffect.Count; ++l)
        {
            singEffect.Add(skillData.singEffect[l]);
        }
        releaseTime = skillData.releaseTime;

        // releaseAction and endAction are assigned directly, not rebuilt entry by entry like the
        // lists.
        releaseAction = skillData.releaseAction;
        releaseBulletEffect.Clear();
        for (int l = 0; l != skillData.releaseBulletEffect.Count; ++l)
        {
            releaseBulletEffect.Add(skillData.releaseBulletEffect[l]);
        }

        releaseEffect.Clear();
        for (int l = 0; l != skillData.releaseEffect.Count; ++l)
        {
            releaseEffect.Add(skillData.releaseEffect[l]);
        }
        releaseEffectHit.Clear();
        for (int l = 0; l != skillData.releaseEffectHit.Count; ++l)
        {
            releaseEffectHit.Add(skillData.releaseEffectHit[l]);
        }
        hitDelay.Clear();
        for (int l = 0; l != skillData.hitDelay.Count; ++l)
        {
            hitDelay.Add(skillData.hitDelay[l]);
        }
        hitEffect.Clear();
        for (int l = 0; l != skillData.hitEffect.Count; ++l)
        {
            hitEffect.Add(skillData.hitEffect[l]);
        }
        shake.Clear();
        for (int l = 0; l != skillData.shake.Count; ++l)
        {
            shake.Add(skillData.shake[l]);
        }
        hitShake.Clear();
        for (int l = 0; l != skillData.hitShake.Count; ++l)
        {
            hitShake.Add(skillData.hitShake[l]);
        }
        frameDelayTime = skillData.frameDelayTime;
        isHitRed = skillData.isHitRed;
        endTime = skillData.endTime;

        endAction = skillData.endAction;
        endEffect.Clear();
        for (int l = 0; l != skillData.endEffect.Count; ++l)
        {
            endEffect.Add(skillData.endEffect[l]);
        }
        bReleaseMovePos = skillData.bReleaseMovePos;
        releaseMovePos = skillData.releaseMovePos;
        status = skillData.status;
        skillSEId = skillData.skillSEId;
		
        return this;
    }

    /// <summary>
    /// Parses one tab-separated row. Each read takes the next column through index++, so inserting
    /// or removing a column here shifts every later field. Any malformed number other than the id
    /// throws, as does a row with too few columns.
    /// </summary>
    public static SkillData NewData(string data)
    {
        SkillData result = new SkillData();
        string[] str_array = data.Split(new char[] { '\t' });
        //make sure the last string is with no \r
        str_array[str_array.Length - 1] = str_array[str_array.Length - 1].Replace("\r", string.Empty);
        int index = 0;
        // A non-numeric id is swallowed here and leaves id at 0, while every later parse is left
        // to throw.
        try
        {
            result.id = int.Parse(str_array[index++]);
        } catch
        {
        }
        result.singAction = str_array[index++];
        // Sing effect ids and their delays are parallel columns matched by position. A "-1" id is
        // skipped but still occupies its delay slot, and a missing or "-1" delay becomes 0. For
        // example, ids "a,-1,b" with delays "0.2,0.5" give a at 0.2 and b at 0.
        string[] view_effect_array = str_array[index++].Split(new char[] { ',' });
        string[] view_effect_delay_array = str_array[index++].Split(new char[] { ',' });
        for (int l = 0; l != view_effect_array.Length; ++l)
        {
            if (view_effect_array[l] == "-1")
                continue;
            Effect effect = new Effect();
            effect.id = view_effect_array[l];
            effect.delayTime = (view_effect_delay_array.Length > l && view_effect_delay_array[l] != "-1") ? float.Parse(view_effect_delay_array[l], CultureInfo.InvariantCulture) : 0.0f;
            result.singEffect.Add(effect);
        }
        result.releaseTime = float.Parse(str_array[index++], CultureInfo.InvariantCulture);
        result.releaseAction.action = str_array[index++];
        // The action detail column looks like "(type,stealth,delay,t1,t2...)"; the parentheses are
        // stripped in place before splitting on commas.
        str_array[index] = str_array[index].Replace("(",string.Empty);
        str_array[index] = str_array[index].Replace(")",string.Empty);
        string[] release_action_details = str_array[index++].Split(new char[]{','});
        // The first three details are required: an integer action type, a stealth flag that is
        // true only for 1, and a delay.
        result.releaseAction.type = (ReleaseActionType)int.Parse(release_action_details[0]);
        result.releaseAction.isStealth = int.Parse(release_action_details[1]) == 1 ? true : false;
        result.releaseAction.delayTime = float.Parse(release_action_details[2], CultureInfo.InvariantCulture);
        result.releaseAction.nodeTimeScale = new List<float>();
        // Any further details become nodeTimeScale entries divided by releaseTime. For example,
        // releaseTime 2 and detail 0.5 give 0.25. A releaseTime of 0 gives infinity or NaN through
        // float division rather than an exception.
        if (release_action_details.Length > 3)
        {
            for (int l = 3; l != release_action_details.Length; ++l)
            {
                result.releaseAction.nodeTimeScale.Add(float.Parse(release_action_details[l], CultureInfo.InvariantCulture) / result.releaseTime);
            }
        }
        // Bullet ids and optional show delays share one column as "ids(shows)". Splitting on '('
        // separates them, so "b1,b2(0.1,0.3)" gives ids b1 and b2 and, after ')' is removed, show
        // delays 0.1 and 0.3.
        string[] release_view_effect_array = str_array[index++].Split(new char[]{'('});
        string[] release_bullet_array = release_view_effect_array[0].Split(new char[]{','});
        string[] release_bullet_delay_array = str_array[index++].Split(new char[]{','});
        string[] release_bullet_show_array = null;
        if( release_view_effect_array.Length > 1)
        {
            release_bullet_show_array = release_view_effect_array[1].Replace(
                ")",string.Empty).Split(new char[]{','});
        }
        for (int l = 0; l != release_bullet_array.Length; ++l)
        {
            if (release_bullet_array[l] == "-1")
                continue;
            Effect effect = new Effect();
            effect.id = release_bullet_array[l];
            effect.delayTime = (release_bullet_delay_array.Length > l &&
                                release_bullet_delay_array[l] != "-1") ?
                float.Parse(release_bullet_delay_array[l], CultureInfo.InvariantCulture) : 0.0f;
            // Without a parenthesised part, or when it has fewer entries than there are ids,
            // delayShow is 0.
            if( release_bullet_show_array != null &&	release_bullet_show_array.Length > l)
            {
                effect.delayShow = float.Parse(release_bullet_show_array[l], CultureInfo.InvariantCulture);
            }
            else
            {
                effect.delayShow = 0.0f;
            }
            result.releaseBulletEffect.Add(effect);
        }

        string[] release_effect_array = str_array[index++].Split(new char[] { ',' });
        string[] release_effect_delay_array = str_array[index++].Split(new char[] { ',' });
        for (int l = 0; l != release_effect_array.Length; ++l)
        {
            if (release_effect_array[l] == "-1")
                continue;
            Effect effect = new Effect();
            effect.id = release_effect_array[l];
            effect.delayTime = (release_effect_delay_array.Length > l && release_effect_delay_array[l] != "-1") ? float.Parse(release_effect_delay_array[l], CultureInfo.InvariantCulture) : 0.0f;
            result.releaseEffect.Add(effect);
        }

        // Only the first two comma entries are read: an effect id and, if present, its delay. A
        // leading "-1" leaves releaseEffectHit empty.
        string[] release_effect_hit_array = str_array[index++].Split(new char[] { ',' });
        if (release_effect_hit_array[0] != "-1")
        {
            Effect effect = new Effect();
            effect.id = release_effect_hit_array[0];
            effect.delayTime = release_effect_hit_array.Length > 1 ? float.Parse(release_effect_hit_array[1], CultureInfo.InvariantCulture) : 0.0f;
            result.releaseEffectHit.Add(effect);
        }

        string[] hit_delay_array = str_array[index++].Split(new char[] { ',' });
        for (int l = 0; l != hit_delay_array.Length; ++l)
        {

            result.hitDelay.Add(float.Parse(hit_delay_array[l], CultureInfo.InvariantCulture));
        }
        // Hit effects have no delay column, so each gets delayTime 0.
        string[] hit_effect_array = str_array[index++].Split(new char[] { ',' });
        for (int l = 0; l != hit_effect_array.Length; ++l)
        {
            if (hit_effect_array[l] == "-1")
                continue;
            Effect effect = new Effect();
            effect.id = hit_effect_array[l];
            effect.delayTime = 0.0f;
            result.hitEffect.Add(effect);
        }

        // Shake entries are separated by semicolons, and each holds duration,value,delay. A delay
        // of exactly -1 marks a hit shake: "0.3,5,-1;0.2,3,0.1" puts the first entry in hitShake
        // and the second in shake.
        string[] shake_array = str_array[index++].Split(new char[] { ';' });
        for (int l = 0; l != shake_array.Length; ++l)
        {
            if (shake_array[l] == "-1")
                continue;
            string[] shake_string = shake_array[l].Split(new char[] { ',' });
            Shake shake = new Shake();
            shake.duration = float.Parse(shake_string[0], CultureInfo.InvariantCulture);
            shake.value = float.Parse(shake_string[1], CultureInfo.InvariantCulture);
            shake.delayTime = float.Parse(shake_string[2], CultureInfo.InvariantCulture);
            if (shake.delayTime == -1.0f)
            {
                result.hitShake.Add(shake);
            }
            else
            {
                result.shake.Add(shake);
            }
        }
        
        result.frameDelayTime = float.Parse(str_array[index++], CultureInfo.InvariantCulture);
        // Only the value 1 sets isHitRed; any other integer clears it.
        result.isHitRed = int.Parse(str_array[index++]) == 1 ? true : false;
        result.endTime = float.Parse(str_array[index++], CultureInfo.InvariantCulture);

        // The end action uses the same format as the release action, with nodeTimeScale divided by
        // endTime instead of releaseTime.
        result.endAction.action = str_array[index++];
        str_array[index] = str_array[index].Replace("(",string.Empty);
        str_array[index] = str_array[index].Replace(")",string.Empty);
        string[] end_action_details = str_array[index++].Split(new char[]{','});
        result.endAction.type = (EndActionType)int.Parse(end_action_details[0]);
        result.endAction.isStealth = int.Parse(end_action_details[1]) == 1 ? true : false;
        result.endAction.delayTime = float.Parse(end_action_details[2], CultureInfo.InvariantCulture);
        result.endAction.nodeTimeScale = new List<float>();
        if (end_action_details.Length > 3)
        {
            for (int l = 3; l != end_action_details.Length; ++l)
            {
                result.endAction.nodeTimeScale.Add(float.Parse(end_action_details[l], CultureInfo.InvariantCulture)/result.endTime);
            }
        }

        string[] end_effect_array = str_array[index++].Split(new char[] { ',' });
        string[] end_effect_delay_array = str_array[index++].Split(new char[] { ',' });
        for (int l = 0; l != end_effect_array.Length; ++l)
        {
            if (end_effect_array[l] == "-1")
                continue;
            Effect effect = new Effect();
            effect.id = end_effect_array[l];
            effect.delayTime = (end_effect_delay_array.Length > l && end_effect_delay_array[l] != "-1") ? float.Parse(end_effect_delay_array[l], CultureInfo.InvariantCulture) : 0.0f;
            result.endEffect.Add(effect);
        }

        // The move position is used only when the column has at least three comma entries. A
        // single placeholder therefore leaves bReleaseMovePos false and releaseMovePos at zero,
        // and entries beyond the third are ignored.
        string[] release_move_array = str_array[index++].Split(new char[]{','});
        if( release_move_array.Length >= 3)
        {
            result.bReleaseMovePos = true;
            Vector3 movePos = Vector3.zero;
            movePos.x = float.Parse(release_move_array[0], CultureInfo.InvariantCulture);
            movePos.y = float.Parse(release_move_array[1], CultureInfo.InvariantCulture);
            movePos.z = float.Parse(release_move_array[2], CultureInfo.InvariantCulture);
            result.releaseMovePos = movePos;
        }
        //小心，技能导表，换行在末尾有时会多导一个表格数字\r，有时不会有，需强制判断！
        result.skillSEId = int.Parse(str_array[index++]);
        return result;
    }
}
