public enum eLanguageType
{
    en,            //英文
    zh_CN,         //简体中文
    zh_TW,         //繁体中文
    Korean,        //韩语
    Japanese,      //日本
    Thai,          //泰国
    /// <summary>
    /// End marks the number of languages and is not a language.
    /// </summary>
    End,
}
