using System;

namespace PCRCore.Interfaces
{
    /// <summary>
    /// Lets core code hand an Action to the platform to run on its UI thread.
    /// </summary>
    public interface IRunUiThread
    {
        void ExecuteOnUiThread(Action execute);
    }
}
