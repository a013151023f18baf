/*
 * Holds integer task values keyed by a packed group and id, with the server link left to
 * subclasses. ParseTaskValue reads a tab-separated config that says which keys exist and which
 * ones sync. Get and Set refuse keys missing from that config. Set stores the value locally and
 * calls C2S only for sync-flagged keys, while subclasses fill m_Tasks from server messages.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class TaskValue
{
	protected Dictionary<int, int> m_Tasks = new Dictionary<int, int>();
	Dictionary<int, bool> m_CanC2S = new Dictionary<int, bool>();

	public void ParseTaskValue(string tData)
	{
		string[] lineSplit = tData.Split('\n');
		if (lineSplit.Length <= 0)
			return;
		
		m_CanC2S.Clear();
		// The first two lines and the last line are skipped.
		for (int i = 2; i != lineSplit.Length; ++i) {
			if (i == lineSplit.Length - 1)
				continue;
			string[] dataSplit = lineSplit[i].Split('\t');
			int cur = 0;
			// Columns are group, first id, last id and a sync flag. "1\t3\t5\t1" marks keys 65539
			// to 65541 as syncing.
			int group = int.Parse(dataSplit[cur++]);
			int idFirst = int.Parse(dataSplit[cur++]);
			int idLast = int.Parse(dataSplit[cur++]);
			string sb = dataSplit[cur++];
			bool sync = false;
			if (!string.IsNullOrEmpty (sb)) {
				sync = int.Parse (sb) == 1;
			}
			
			int keyFirst = ToKey(group, idFirst);
			int keyLast = ToKey(group, idLast);
			for (int key = keyFirst; key <= keyLast; ++key) {
				if(m_CanC2S.ContainsKey(key)) {
					// Repeated keys across ranges are logged with the range that repeats them.
					Debug.LogError(GetType() + "repeat key:" + key +	"(group:" + group + ",idFirst:" + idFirst + ",idLast:" + idLast+")");
				}
				m_CanC2S.Add(key, sync);
			}
		}
	}

	public void SetTaskValue(int group, int id, int value, bool bTrySync = true)
    {
        int key = this.ToKey(group, id);
        if (m_CanC2S.ContainsKey(key) == false)
        {
            Debug.LogError("task value error!group:" + group + ", id:" + id + " not exist in config file\n");
            return;
        }
        m_Tasks[key] = value;
            
        // Passing bTrySync false stores the value without sending it.
        if (m_CanC2S[key] == false || !bTrySync)
            return;

        this.C2S(key, value);
    }

    public int GetTaskValue(int group, int id)
    {
        int key = this.ToKey(group, id);
        if (m_CanC2S.ContainsKey(key) == false)
        {
            Debug.LogError("task value error!group:" + group + ", id:" + id + " not exist in config file\n");
            return 0;
        }
            

        // A key that is configured but has never been set reads as 0.
        if (m_Tasks.ContainsKey(key) == false)
            return 0;

        return m_Tasks[key];
    }

	public delegate void OnHandleS2C(int group, int id, int value);

	public virtual void HandleS2C(object o)
	{

	}
	
	public virtual void HandleS2CList(object protoDB)
	{
		
	}
	
	protected virtual void C2S(int key, int value)
	{
		
	}

	int ToKey(int group, int id)
	{
		// The group goes in the high 16 bits and the id in the low 16: group 2, id 7 gives 131079.
		// An id above 0xFFFF would bleed into the group bits.
		int g1 = group << 16;
		int key = g1 | id;
		return key;
	}

	protected void ToGroupAndId(int key, out int group, out int id)
	{
		// This reverses ToKey: 131079 gives id 7 and group 2.
		id = key & 0x0000ffff;
		group = key >> 16;
	}
}
