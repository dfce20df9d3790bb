// Stand-in for the outside library RCWebViewDBLibrary.
namespace RCWebViewDBLibrary.Components.Logger
{
    using System;

    public interface IExceptionLogger
    {
        void Log(Exception exception);
    }
}
