/*
 * Parses a tab-separated resource list into an sResTable through a shared instance that is created
 * on first access.
 */
using System;


public class ResEdition
{
    private static ResEdition m_Instance = null;
    public ResEdition()
    {
    }
    public static ResEdition Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new ResEdition();
            }
            return m_Instance;
        }
    }
    public sResTable InitEditionInfoEx(string strInfo)
    {
        sResTable table = new sResTable();
        string[] strLines = strInfo.Split('\n');
        for (int i = 0; i < strLines.Length; i++)
        {
            string caLine = strLines[i].Replace("\r", "");
            if (string.IsNullOrEmpty(caLine))
            {
                continue;
            }
            string[] strBlocks = caLine.Split('\t');
            // Lines with fewer than four fields are skipped, and extra fields are ignored; a line
            // "a.png<TAB>ui/a.png<TAB>m<TAB>1024" gives name a.png, path ui/a.png and size 1024.
            if (strBlocks.Length < 4)
            {
                continue;
            }
            sResStruct res = new sResStruct();
            res.name = strBlocks[0];
            res.path = strBlocks[1];
            res.md5 = strBlocks[2];
            res.size = long.Parse(strBlocks[3]);
            // Line index 0 becomes zipRes only if it parses; later entries go into library keyed
            // by name, where a duplicate name throws, as does a non-numeric size.
            if (i == 0)
            {
                table.zipRes = res;
            }
            else
            {
                table.library.Add(res.name, res);
            }
        }
        return table;
    }
}
