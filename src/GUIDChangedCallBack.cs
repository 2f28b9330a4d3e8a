namespace StationControl
{
    /// <summary>
    /// 标识发生更改时回调
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="commName"></param>
    /// <param name="newGuid"></param>
    /// <param name="oldGuid"></param>
    public delegate void GUIDChangedCallBack(ICommunication sender, string commName, string newGuid, string oldGuid);
}
