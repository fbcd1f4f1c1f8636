using System;
using System.Net;
using System.Net.Sockets;

namespace WELROFEN.UdpLib {
    /// <summary>
    /// UDP数据接收RRG
    /// </summary>
    public class UdpReceiveArgs : System.EventArgs {
        /// <summary>
        /// 请求的微端
        /// </summary>
        public EndPoint EndPoint { get; internal set; }
        /// <summary>
        /// 数据byte[]
        /// </summary>
        public byte[] Data { get; internal set; }
        /// <summary>
        /// 数据开始位置
        /// </summary>
        public int Offset { get; internal set; }
        /// <summary>
        /// 数据总长度
        /// </summary>
        public int Count { get; internal set; }
        /// <summary>
        /// 转换为byte[]
        /// </summary>
        /// <returns></returns>
        public byte[] ToArray() {
            byte[] data = new byte[this.Count];
            Buffer.BlockCopy(this.Data, this.Offset, data, 0, Count);
            return data;
        }
        /// <summary>
        /// 提供指定的byte[] start开始位置
        /// </summary>
        /// <param name="data"></param>
        public void CopyTo(byte[] data, int start = 0) {
            Buffer.BlockCopy(this.Data, this.Offset, data, start, Count);
        }
    }
}
