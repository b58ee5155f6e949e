namespace RENBERIO.LannoZo.Core
{
    /// <summary>
    /// Параметры текущего запуска, которые задает приложение при старте
    /// </summary>
    public static class B2LocalContext
    {
        /// <summary>
        /// База данных на PostgreSQL
        /// </summary>
        public static bool IsPgSql { get; set; }
    }
}
