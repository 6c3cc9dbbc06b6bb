namespace ObreDor.PelviVel.SystemFramework
{
    /// <summary>
    /// 用户信息
    /// </summary>
    public class UserInfo
    {
        #region 属性
        /// <summary>
        /// 帐号
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public int UserID { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }
        #endregion
    }
}
