// Stand-in for Prism (no registry serves it): only the members that B2Bootstrapper calls,
// handing on to the Unity container and CommonServiceLocator.
using System;
using System.Collections.Generic;
using CommonServiceLocator;
using Unity;
using Unity.Extension;

namespace Prism.Events
{
    public interface IEventAggregator
    {
    }

    /// <summary>
    /// Has no members here, while Prism's EventAggregator offers GetEvent for publishing and
    /// subscribing.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
    }
}

namespace Prism.Unity
{
    public class UnityBootstrapperExtension : UnityContainerExtension
    {
        protected override void Initialize()
        {
        }
    }

    public class UnityServiceLocatorAdapter : ServiceLocatorImplBase
    {
        private readonly IUnityContainer _container;

        public UnityServiceLocatorAdapter(IUnityContainer container)
        {
            _container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key) => _container.Resolve(serviceType, key);

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType) => _container.ResolveAll(serviceType);
    }

    public static class UnityExtensions
    {
        public static bool IsTypeRegistered(this IUnityContainer container, Type type) => container.IsRegistered(type);
    }

    public static class ExceptionExtensions
    {
        private static readonly List<Type> FrameworkExceptionTypes = new List<Type>();

        public static void RegisterFrameworkExceptionType(Type frameworkExceptionType)
        {
            if (!FrameworkExceptionTypes.Contains(frameworkExceptionType))
                FrameworkExceptionTypes.Add(frameworkExceptionType);
        }
    }
}
