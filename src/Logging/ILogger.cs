/*
 * Declares the application's logging contract: one method for exceptions and one each for error,
 * warning and info messages.
 */
using System;

namespace TalnoLin.DB.Logging
{
    /// <summary>
    /// Logger for the application
    /// </summary>
    public interface ILogger
    {
        void LogException(Exception exception);
        void LogError(string message);
        void LogWarningMessage(string message);
        void LogInfoMessage(string message);
    }
}
