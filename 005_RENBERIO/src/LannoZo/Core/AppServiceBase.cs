/*
 * Gives background services a common lifecycle of start, stop, pause and resume. Each transition
 * moves State through an intermediate value to a final one and calls overridable hooks that
 * subclasses fill in. All four transitions run under one private lock, so two lifecycle calls on
 * the same instance never interleave. Each State assignment raises StateChanged synchronously
 * while that lock is held. Nothing checks the current state first, so any transition is accepted
 * from any state, and progress goes to an NLog logger.
 */
using System;
using System.ComponentModel;
using NLog;

namespace RENBERIO.LannoZo.Core
{
    /// <summary>
    /// /// Базовый класс для фоновых сервисов приложения
    /// </summary>
    public class AppServiceBase : IAppService
    {
        /// <summary>
        /// Guards all four lifecycle methods; it is private, so subclasses cannot take part in this
        /// locking.
        /// </summary>
        private readonly object _lock = new object();

        private readonly Logger _logger;

        /// <summary>
        /// The constructor sets this directly, which raises no event; after that it is written only
        /// through State, so each change raises StateChanged.
        /// </summary>
        private AppServiceState _state;

        protected AppServiceBase()
        {
            _state = AppServiceState.Stopped;
            _logger = LogManager.GetCurrentClassLogger();
        }

        /// <summary>
        /// The attribute only informs designers and serializers; the Stopped value actually comes
        /// from the constructor.
        /// </summary>
        [DefaultValue(AppServiceState.Stopped)]
        public AppServiceState State
        {
            get { return _state; }
            private set
            {
                _state = value;
                OnStateChanged();
            }
        }

        public void Log(string message, LogLevel level)
        {
            _logger.Log(level, message);
        }


        /// <summary>
        /// The delegate is copied to a local first, so a handler that unsubscribes on another
        /// thread between the check and the call cannot leave a null to invoke.
        /// </summary>
        protected virtual void OnStateChanged()
        {
            var handler = StateChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }


        #region Запуск сервиса

        protected virtual void OnServiceRuning()
        {
        }

        protected virtual void OnServiceRun()
        {
            
        }

        public void RunService()
        {
            lock (_lock)
            {
                // If a hook throws, the exception leaves the lock and State stays at the
                // intermediate value set here.
                State = AppServiceState.Running;

                Log(string.Format("Сервис {0} запускается", GetType().Name), LogLevel.Info);

                OnServiceRuning();

                // Run is set before OnServiceRun, so subscribers already see the service as
                // running while that hook executes.
                State = AppServiceState.Run;

                OnServiceRun();

                Log(string.Format("Сервис {0} запущен", GetType().Name), LogLevel.Info);
            }
        }

        #endregion

        //______________________________________________________________________

        #region Остановка сервиса

        protected virtual void OnServiceStoping()
        {
        }

        protected virtual void OnServiceStop()
        {
        }

        public void StopService()
        {
            lock (_lock)
            {
                State = AppServiceState.Stopping;

                Log(string.Format("Сервис {0} останавливается", GetType().Name), LogLevel.Info);

                OnServiceStoping();

                // As with start, the final state is raised before OnServiceStop runs.
                State = AppServiceState.Stopped;

                OnServiceStop();

                Log(string.Format("Сервис {0} остановлен", GetType().Name), LogLevel.Info);
            }
        }

        #endregion

        //______________________________________________________________________

        #region Приостановка сервиса

        protected virtual void OnServicePausing()
        {
            
        }

        protected virtual void OnServicePause()
        {
            
        }

        public void PauseService()
        {
            lock (_lock)
            {
                State = AppServiceState.Pausing;

                Log(string.Format("Сервис {0} приостанавливается", GetType().Name), LogLevel.Info);

                OnServicePausing();
                
                // Unlike start and stop, both pause hooks run before the final state is set.
                OnServicePause();

                State = AppServiceState.Pause;

                Log(string.Format("Сервис {0} приостановлен", GetType().Name), LogLevel.Info);
            }
        }

        #endregion

        //______________________________________________________________________

        #region Возобновление работы сервиса

        protected virtual void OnServiceResuming()
        {
            
        }
        
        public void ResumingService()
        {
            lock (_lock)
            {
                State = AppServiceState.Resuming;

                Log(string.Format("Сервис {0} возобновляет работу", GetType().Name), LogLevel.Info);

                OnServiceResuming();

                // Resuming reuses the start hook OnServiceRun, so an override of it runs on every
                // resume as well as on the first start.
                OnServiceRun();

                State = AppServiceState.Run;

                Log(string.Format("Сервис {0} работает", GetType().Name), LogLevel.Info);
            }
        }

        #endregion

        //______________________________________________________________________

        #region Событие изменения текущего состояния

        public event EventHandler StateChanged;

        #endregion

        //______________________________________________________________________
    }
}
