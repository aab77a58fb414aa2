// Stand-in for the host framework's application contract (Autodesk.Bcg), which can't be had here.
// Written from how src/ calls it: an execution context around a Unity container.
using System;
using System.Collections.Generic;
using System.Net;
using Autodesk.Bcg.Configuration;
using Unity;

namespace Autodesk.Bcg
{
    /// <summary>An application that the host loads and hands an execution context.</summary>
    public interface IApplication
    {
        void Initialize(IExecutionContext context, IDictionary<string, object> properties);
    }

    /// <summary>The context the host shares with its applications.</summary>
    public interface IExecutionContext
    {
        IUnityContainer Container { get; }

        /// <summary>Registers the client configuration of a section under the registration name.</summary>
        void AddClientSideClientConfig(string sectionName, string registrationName);
    }

    /// <summary>The execution context that the host part creates.</summary>
    public class DefaultExecutionContext : IExecutionContext
    {
        public IUnityContainer Container { get; } = new UnityContainer();

        /// <summary>The stand-in has no configuration file: every section gets a default configuration.</summary>
        public void AddClientSideClientConfig(string sectionName, string registrationName)
        {
            Container.RegisterInstance<IWebServiceClientConfig>(registrationName, new WebServiceClientConfig());
        }
    }

    public static class Guard
    {
        /// <summary>Throws ArgumentNullException when the value is null.</summary>
        public static void IsNull(object value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }

    /// <summary>A failed service call, carrying the status and the response read from the reply.</summary>
    public class AutodeskClientException : Exception
    {
        public AutodeskClientException(HttpStatusCode statusCode, object response)
            : base($"The service answered {(int)statusCode} {statusCode}.")
        {
            StatusCode = statusCode;
            Response = response;
        }

        public HttpStatusCode StatusCode { get; }

        public object Response { get; }
    }
}
