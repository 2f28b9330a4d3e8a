/*
 * Defines one communication link to an instrument that is opened and closed, writes text or byte
 * ranges, and hands received bytes to callbacks through a normal or a passive receive;
 * IsPassiveReceiveCallBack gets a complete reply with a flag marking which of the two it came
 * from. CommName and GUID name the link, and Method gives its transport.
 */
namespace StationControl
{
    /// <summary>
    /// 被动接受的回调
    /// </summary>
    /// <param name="sender">通讯对象</param>
    /// <param name="completeReply">一条完整的回复</param>
    /// <param name="isPassiveReceive">是否是被动接收</param>
    public delegate void IsPassiveReceiveCallBack(ICommunication sender, byte[] completeReply, bool isPassiveReceive);
    public interface ICommunication
    {
        IsPassiveReceiveCallBack IsPassiveReceiveCallBack { get; set; }
        string CommName { get; set; }
        CommType Method { get; }
        string GUID { get; set; }
        bool Open();
        bool Close();
        ReceiveBuffer ReceiveBuffer { get; set; }
        void BegainReceive(ReceiveCallBack receiveCallBack);
        void BeginReceive();
        bool IsConnect { get; set; }
        bool WriteString(string text);
        bool WriteBytes(byte[] bytes, int offset, int count);
        void BeginPassiveReceive(ReceiveCallBack passiveReceiveCallBack);
    }
}
