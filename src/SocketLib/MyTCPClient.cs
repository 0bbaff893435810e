using System.Net.Sockets;

namespace SocketLib.Model{
    //一个 TCP 连接及其接收缓冲
    public class MyTCPClient{
        public TcpClient NetWork;
        // BeginRead 填充的接收缓冲
        public byte[] buffer = new byte[4096];
        public string Name = "";
        //以连接的远端地址命名
        public void SetName(){
            Name = NetWork.Client.RemoteEndPoint.ToString();
        }
        /// <summary>
        /// The socket is closed before the TcpClient, so a pending read's callback sees
        /// Connected false and does not call EndRead.
        /// </summary>
        public void DisConnect(){
            if (NetWork == null) return;
            if (NetWork.Client != null) NetWork.Client.Close();
            NetWork.Close();
        }
    }
}
