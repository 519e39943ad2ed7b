/*
 * Wraps one log4net logger, found by name in this assembly's repository, and writes each error as
 * "class ===> method", with the exception attached or, in the other overload, " : message"
 * appended to the text.
 */
using System;
using log4net;

namespace Logger
{
    /// <summary>
    /// Writes the exceptions and error messages of one named component through log4net.
    /// </summary>
    public class ExceptionLogger
    {
        private readonly ILog m_objLog;

        public ExceptionLogger(string p_strName)
        {
            // A null name is turned into the empty string, so the lookup is always given a name.
            m_objLog = LogManager.GetLogger(typeof(ExceptionLogger).Assembly, p_strName ?? string.Empty);
        }

        public void LogError(string p_strClassName, string p_strMethodName, Exception p_objException)
        {
            m_objLog.Error(p_strClassName + " ===> " + p_strMethodName, p_objException);
        }

        public void LogError(string p_strClassName, string p_strMethodName, string p_strMessage)
        {
            m_objLog.Error(p_strClassName + " ===> " + p_strMethodName + " : " + p_strMessage);
        }
    }
}
