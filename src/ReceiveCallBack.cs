namespace StationControl
{
    /// <summary>
    /// 接收数据时回调
    /// </summary>
    /// <param name="sender">通讯对象</param>
    /// <param name="bytes">接收到的数据</param>
    public delegate void ReceiveCallBack(ICommunication sender, byte[] bytes);
}
