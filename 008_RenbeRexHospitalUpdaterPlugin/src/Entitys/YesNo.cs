namespace RenbeRex.Hospital.Updater.Plugin.Entitys
{
    /// <summary>
    /// 是/否，CheckRequest.IsAutoUpdate 与 IsForceUpdate 的取值
    /// </summary>
    public enum YesNo
    {
        No = 0,
        Yes = 1
    }
}
