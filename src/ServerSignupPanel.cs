public delegate void SignupCallback();

public enum SignupStateEnum
{
    NotCheck,   //尚未检查
    CanCheck,   //可以签到
    Checked,    //已经签到
}
