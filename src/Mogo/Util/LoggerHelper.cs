/*
 * Filters log calls through a bit-flag mask and forwards the ones that pass to Unity's Debug
 * console, prefixed with a level tag. Each level is a single bit, so CurrentLogLevels can hold any
 * combination. ERROR and EXCEPT both go to LogError.
 */
using System;

namespace Mogo.Util
{
    public enum LogLevel
    {
        NONE = 0,
        DEBUG = 1,
        INFO = 2,
        WARNING = 4,
        ERROR = 8,
        EXCEPT = 16,
        /// <summary>
        /// ALL is 1|2|4|8|16 = 31, every non-zero level bit.
        /// </summary>
        ALL = DEBUG | INFO | WARNING | ERROR | EXCEPT
    }

    /// <summary>
    /// 日志输出：按 CurrentLogLevels 过滤后写到引擎的 Debug
    /// </summary>
    public static class LoggerHelper
    {
        /// <summary>
        /// This field is public and writable, so changing it affects every later call. For example,
        /// ALL &amp; ~LogLevel.DEBUG turns off only Debug output.
        /// </summary>
        public static LogLevel CurrentLogLevels = LogLevel.ALL;

        public static void Debug(object message, bool isShowStack = false)
        {
            if ((CurrentLogLevels & LogLevel.DEBUG) != 0)
                UnityEngine.Debug.Log("[DEBUG] " + message);
        }

        public static void Info(object message, bool isShowStack = false)
        {
            if ((CurrentLogLevels & LogLevel.INFO) != 0)
                UnityEngine.Debug.Log("[INFO] " + message);
        }

        public static void Warning(object message, bool isShowStack = false)
        {
            if ((CurrentLogLevels & LogLevel.WARNING) != 0)
                UnityEngine.Debug.LogWarning("[WARNING] " + message);
        }

        public static void Error(object message, bool isShowStack = true)
        {
            if ((CurrentLogLevels & LogLevel.ERROR) != 0)
                UnityEngine.Debug.LogError("[ERROR] " + message);
        }

        public static void Except(Exception ex, object message = null)
        {
            if ((CurrentLogLevels & LogLevel.EXCEPT) != 0)
                UnityEngine.Debug.LogError("[EXCEPT] " + (message == null ? "" : message + " ") + ex);
        }
    }
}
