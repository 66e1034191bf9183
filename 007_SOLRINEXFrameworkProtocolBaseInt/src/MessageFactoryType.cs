namespace SOLRINEX.Framework.Protocol.Base.Interface
{
    /// <summary>
    /// Message processor type enumerator API
    /// </summary>
    public enum MessageFactoryType
    {
        /// <summary>
        /// Central (0x30000000) equals App | Unit, and MASK is 0x70000000. Match a group by
        /// equality after masking, not by a single flag bit.
        /// </summary>
        NONE = 0,
        /// <summary>
        /// Component type enum of Client/Server.
        /// </summary>
        App = 1 << 28,
        /// <summary>
        /// 점유 단말기 구분그룹.
        /// </summary>
        Unit = 1 << 29,
        /// <summary>
        /// 통제잔치 장비로부터 유입되는 정보 구분 그룹.
        /// </summary>
        Central = 3 << 28,
        /// <summary>
        /// 외부 시스템으로부터 유입되는 정보 구분 그룹
        /// </summary>
        Factory = 3 << 29,
        /// <summary>
        /// Messages that belong to no protocol version (e.g. the unit bulk message); used only
        /// through ToString() to build type names, not for routing.
        /// </summary>
        General = 1 << 30,
        /// <summary>
        /// 팩토리 메시지 종류 구분.
        /// </summary>
        MASK = 7 << 28
    }
}
