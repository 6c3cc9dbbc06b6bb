using System;
using ObreDor.PelviVel.Common.CommonRule;

namespace ObreDor.PelviVel.Common.CommonAppI {
    /// <summary>
    /// 追踪日志应用接口
    /// </summary>
    public static class TraceAppI {
        /// <summary>
        /// One TraceRule, created on first use of this class, serves every Write call, including
        /// concurrent calls from different threads.
        /// </summary>
        private static TraceRule objTrace = new TraceRule();

        /// <summary>
        /// 写入追踪日志信息
        /// </summary>
        /// <param name="traceType">方法执行结果，
        /// 0：失败，
        /// 1：成功
        /// 2：警告
        /// 参见ObreDor.PelviVel.Common.CommonEnum.EnumTraceType</param>
        /// <param name="traceAction">追踪操作类型</param>
        /// <param name="description">描述</param>
        /// <param name="dataGuid">对象整体数据Guid Key</param>
        /// <param name="textData">对象整体数据</param>     
        /// <param name="startDateTime">方法被请求的时间</param>
        /// <param name="finishDateTime">方法执行完成的时间（不等于方法执行的结果）</param>
        /// <param name="extData">扩展数据，一般情况下用于把异常信息转为XML文本传入</param>          
        /// <param name="remark">其他数据</param>
        public static bool Write(int traceType, string traceAction, string description, Guid dataGuid, string textData, DateTime startDateTime, DateTime finishDateTime, string extData, string remark) {
            // traceType goes through unchecked, so values outside 0–2 reach the rule as given; the
            // caller gets InsertTraceRule's result unchanged.
            return objTrace.InsertTraceRule(traceType, traceAction, description, dataGuid, textData, startDateTime, finishDateTime, extData, remark);
        } 
    }
}
