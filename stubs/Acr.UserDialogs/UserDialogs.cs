// Stand-in for Acr.UserDialogs (the package is not served here): the loading dialog and the alert
// print on the device's screen instead of showing a native dialog.
using System;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public class UserDialogs
    {
        public static UserDialogs Instance { get; } = new UserDialogs();

        public static void Init(object activity)
        {
        }

        public IDisposable Loading(string title)
        {
            Console.WriteLine("! loading: " + title);
            return new Closer();
        }

        public Task AlertAsync(string message)
        {
            Console.WriteLine("! alert: " + message);
            return Task.CompletedTask;
        }

        class Closer : IDisposable
        {
            bool closed;

            public void Dispose()
            {
                if (!closed)
                    Console.WriteLine("! loading: closed");
                closed = true;
            }
        }
    }
}
