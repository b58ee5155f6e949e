/*
 * Contract of a background service: its current AppServiceState with a StateChanged event, calls
 * to run, stop, pause and resume it, and logging at an NLog level.
 */
using System;
using NLog;

namespace RENBERIO.LannoZo.Core
{
    /// <summary>
    /// Фоновый сервис приложения
    /// </summary>
    public interface IAppService
    {
        AppServiceState State { get; }

        event EventHandler StateChanged;

        void Log(string message, LogLevel level);

        void RunService();

        void StopService();

        void PauseService();

        void ResumingService();
    }
}
