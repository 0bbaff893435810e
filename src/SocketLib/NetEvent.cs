namespace SocketLib.Lib{
    //Socket 数据收发事件的委托
    public class NetEvent{
        // 收到数据时抛出，sender 为连接的名称
        public delegate void DataReceivedHandler(object sender, byte[] data);
        // 发送数据，发送成功时返回 True
        public delegate bool DataSendHandler(byte[] data);
    }
}
