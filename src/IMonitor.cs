using System;

namespace ObreDor.PelviVel.Common
{
    /// <summary>
    /// 监控服务接口
    /// </summary>
    public interface IMonitor
    {
        #region 状态
        /// <summary>
        /// 监控状态
        /// </summary>
        MonitorStateCode MonitorState { get; }

        /// <summary>
        /// 线程总数
        /// </summary>
        int TotalThreadCount { get; }

        /// <summary>
        /// 活动线程数
        /// </summary>
        int ActiveThreadCount { get; }

        /// <summary>
        /// 最近通讯时间
        /// </summary>
        DateTime LastedCommunicateTime { get; }

        /// <summary>
        /// 重启次数
        /// </summary>
        int TryTimes { get; }

        /// <summary>
        /// 扩展数据
        /// </summary>
        string ExtData { get; }
        #endregion

        #region 操作
        /// <summary>
        /// 启动
        /// </summary>
        void Start();

        /// <summary>
        /// 停止
        /// </summary>
        void Stop();

        /// <summary>
        /// 重启
        /// </summary>
        void ReStart();
        #endregion
    }
}
