/*
 * Parses one tab-separated row of the announcement table into an id, an enabled flag, a title, a
 * text-file path, the content read from that file, and a server filter. Column 4 holds server ids
 * wrapped in parentheses, which sets isIn to true, or in square brackets, which sets it to false.
 * Each item is either a single number or an inclusive range such as "3-5".
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AnnouncementData {
    private int         _id;
    private bool        _isTrue;
    private string      _title;
    private string      _filePath;
    private string      _content;
    private string[]    _serverIDsArray;
    private List<int>   _serverIDs  = new List<int>();
    private bool        _isIn;

    private AnnouncementData()
    {

    }

    public AnnouncementData(string row)
    {
        string[] columns = row.Replace("\r",string.Empty).Split('\t');
        _id             = Int32.Parse(columns[0]);
        // Any value other than "0" enables the row. A disabled row stops here, so its title,
        // content and server array stay null and its id list stays empty.
        _isTrue         = columns[1] == "0" ? false : true;
        if(!_isTrue)
        {
            return;
        }
        _title          = columns[2];
        _filePath       = columns[3];
        // The content comes from the file named in column 3, with ".txt" appended, under
        // Global.mPath_Asset.
        _content        = Util.ReadText(Global.mPath_Asset + _filePath + ".txt");
        string serverId = columns[4];
        // An empty column leaves no ids and isIn false. Under the manager's show rule, that
        // matches every server.
        if(!string.IsNullOrEmpty(serverId))
        {
            if(!string.IsNullOrEmpty(serverId) && serverId.Length >= 2)
            {
                // For example, "[1,2]" gives isIn false with ids 1 and 2.
                if(serverId.StartsWith("[") && serverId.EndsWith("]"))
                {
                    _isIn = false;
                }
                else if(serverId.StartsWith("(") && serverId.EndsWith(")"))
                {
                    _isIn = true;
                }
                else
                {
                    // On an unrecognised wrapper, the error is logged and the row keeps no ids,
                    // with isIn false.
                    Debug.LogError("Parse AnnouncementData error,the id is " + _id);
                    return;
                }
                // Strips the wrapper characters, so "(1,3-5)" splits into "1" and "3-5".
                _serverIDsArray         = serverId.Substring(1,serverId.Length - 2).Split(',');
                string[] strSerIDsArray = serverId.Substring(1,serverId.Length - 2).Split(',');
                foreach(string value in strSerIDsArray)
                {
                    if(!string.IsNullOrEmpty(value))
                    {
                        if(value.IndexOf('-') != -1)
                        {
                            string[] rangeValues = value.Split('-');
                            // A range needs exactly two parts, with the first number smaller than
                            // the second. "3-5" adds 3, 4 and 5, while "5-5" or "5-3" logs an
                            // error and stops, keeping any ids added before it. A non-numeric part
                            // throws from Int32.Parse.
                            if(rangeValues.Length == 2 && Int32.Parse(rangeValues[0]) < Int32.Parse(rangeValues[1]))
                            {
                                int  minValue  = Int32.Parse(rangeValues[0]);
                                int  maxValue  = Int32.Parse(rangeValues[1]);
                                for(int inIndex = minValue; inIndex <= maxValue;inIndex++)
                                {
                                    _serverIDs.Add(inIndex);
                                }
                            }
                            else
                            {
                                Debug.LogError("Parse AnnouncementData error,the id is " + _id);
                                return;
                            }
                        }
                        else
                        {
                            // A non-numeric item throws FormatException and aborts construction of
                            // the row.
                            _serverIDs.Add(Int32.Parse(value));
                        }
                    }
                }
            }
            else
            {
                // Reached when the column is a single character, which is too short to hold both
                // wrapper characters.
                Debug.LogError("Parse AnnouncementData error,the id is " + _id);
                return;
            }
        }
    }
    public  int      id
    {
        get
        {
            return _id;
        }
    }

    public  bool      isTrue
    {
        get
        {
            return _isTrue;
        }
    }

    public string   content
    {
        get
        {
            return _content;
        }
    }

    public  string  filePath
    {
        get
        {
            return _filePath;
        }
    }

    public  string[]    serverIDsArray
    {
        get
        {
            return _serverIDsArray;
        }
    }

    public  List<int>    serverIDs
    {
        get
        {
            return _serverIDs;
        }
    }

    public  bool        isIn
    {
        get
        {
            return _isIn;
        }
    }

}
