using System;

namespace RENBERIO.LannoZo.Core
{
    /// <summary>
    /// Описание ошибки потоковой операции
    /// </summary>
    public class B2Error
    {
        /// <summary>
        /// Сообщение об ошибке
        /// </summary>
        public String Message { get; set; }

        /// <summary>
        /// Конструктор
        /// </summary>
        public B2Error() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="message">сообщение об ошибке</param>
        public B2Error(String message)
        {
            // Message may stay null when the parameterless constructor is used.
            Message = message;
        }
    }
}
