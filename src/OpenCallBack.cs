namespace StationControl
{
    /// <summary>
    /// 打开通讯时回调
    /// </summary>
    /// <param name="sender">通讯对象</param>
    /// <param name="isOpen">是否已打开</param>
    /// <param name="commName">通讯名称</param>
    public delegate void OpenCallBack(ICommunication sender, bool isOpen, string commName);
}
