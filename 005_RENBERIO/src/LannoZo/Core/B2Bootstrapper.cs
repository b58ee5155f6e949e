using System;
using CommonServiceLocator;
using Unity;
using Unity.Lifetime;
using NLog;
using RENBERIO.LannoZo.Core;
using Prism.Events;
using Prism.Unity;

namespace RENBERIO.LannoZo.Core
{
    /// <summary>
    ///     Базовый класс для всех мостовых классов, которые используются для настройки окружения приложений в
    ///     машину отображения (MVVM) определенного типа для WPF, WinForms, Console, WinRT и других технологий.
    /// </summary>
    /// <remarks>
    ///     Для больших информации об EnterpriseLibrary Unity Container и его языке конфигурации
    ///     смотрите <a href="http://go.microsoft.com/fwlink/?LinkID=238404">эту страницу</a>.
    /// </remarks>
    public abstract class B2Bootstrapper
    {
        /// <summary>
        /// Static, so every bootstrapper subclass writes through the same logger.
        /// </summary>
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public IUnityContainer Container { get; protected set; }

        /// <summary>
        ///     Отвечает за создание экземпляра <see cref="IUnityContainer"/> контейнера,
        ///     который будет передан <see cref="ConfigureContainer"/>
        /// </summary>
        /// <returns>Новый экземпляр <see cref="IUnityContainer"/></returns>
        protected IUnityContainer CreateContainer()
        {
            return new UnityContainer();
        }

        protected abstract void ConfigureModules();

        /// <summary>
        /// The order matters: the container must exist before registrations, and the service
        /// locator provider resolves IServiceLocator from it, so ConfigureContainer has to register
        /// that type first. Modules come last, once both are in place.
        /// </summary>
        public virtual void Run()
        {
            Container = CreateContainer();
            // CreateContainer as written never returns null; the check guards a container creation
            // that yields nothing.
            if (Container == null)
            {
                throw new InvalidOperationException("Не удалось создать контейнер Unity");
            }

            ConfigureContainer();
            ConfigureServiceLocator();
            RegisterFrameworkExceptionTypes();

            ConfigureModules();
        }

        #region Конфигурирование

        // регистрация типов
        protected void ConfigureContainer()
        {
            // The extension is added before any registration so IsTypeRegistered in
            // RegisterTypeIfMissing can see registrations made from now on.
            Container.AddNewExtension<UnityBootstrapperExtension>();

            // Both are singletons: the whole application shares one locator and one event
            // aggregator.
            RegisterTypeIfMissing(typeof(IServiceLocator), typeof(UnityServiceLocatorAdapter), true);
            RegisterTypeIfMissing(typeof(IEventAggregator), typeof(EventAggregator), true);
        }

        // метод, который определит, требуется ли тип для регистрации. Взято из исходников Prism MvvmHelpers
        protected void RegisterTypeIfMissing(Type fromType, Type toType, bool registerAsSingleton)
        {
            if (fromType == null) throw new ArgumentNullException("fromType");
            if (toType == null) throw new ArgumentNullException("toType");

            // An existing registration is kept, so a type registered earlier is never replaced.
            if (!Container.IsTypeRegistered(fromType))
            {
                if (registerAsSingleton)
                    Container.RegisterType(fromType, toType, new ContainerControlledLifetimeManager());
                else
                    Container.RegisterType(fromType, toType);
            }
        }

        // должен определить, правильный ли ServiceLocator должен быть использован.
        protected void ConfigureServiceLocator()
        {
            // The lambda reads Container at each call, so the locator follows a later change of
            // Container rather than the one seen now.
            ServiceLocator.SetLocatorProvider(() => Container.Resolve<IServiceLocator>());
        }

        // Microsoft Unity не регистрирует ExceptionTypes.
        protected void RegisterFrameworkExceptionTypes()
        {
            // Marking these as framework exceptions lets the root cause beneath them be reported
            // instead of the wrapper.
            ExceptionExtensions.RegisterFrameworkExceptionType(
                typeof(CommonServiceLocator.ActivationException));
            ExceptionExtensions.RegisterFrameworkExceptionType(
                typeof(Unity.ResolutionFailedException));
        }

        #endregion
    }
}
