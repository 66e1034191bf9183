#region 命名空间引用
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
#endregion

namespace SOLRINEX.Framework.Protocol.App.Interface.Exceptions
{
    /// <summary>
    /// 协议应用层异常的基类
    /// </summary>
    public class SOLRINEXProtocolAppException : SOLRINEXProtocolException
    {
        /// <summary>
        /// 协议应用层异常类构造函数
        /// </summary>
        /// <param name="sMsg">异常消息</param>
        public SOLRINEXProtocolAppException(string sMsg)
            : base(sMsg)
        {
        }
    }
}
