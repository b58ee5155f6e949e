namespace RENBERIO.LannoZo.Core
{
    /// <summary>
    /// Состояние фонового сервиса
    /// </summary>
    public enum AppServiceState
    {
        Stopped,
        Running,
        Run,
        Stopping,
        Pausing,
        Pause,
        Resuming
    }
}
