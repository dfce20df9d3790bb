// Stand-in for the outside library RCWebViewDBLibrary.
namespace RCWebViewDBLibrary.Components.Logger
{
    using System;

    public class ConsoleExceptionLogger : IExceptionLogger
    {
        public void Log(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }
    }
}
