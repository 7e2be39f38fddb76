/*
 * Callbacks every screen implements to show a message for each core exception type or a generic
 * error, or to handle cancellation.
 */
namespace PCRCore.Views
{
    public interface IBaseView
    {
        void OnCredencialException(string msg);

        void OnValidationException(string msg);

        void OnPCRException(string msg);

        void OnServidorException(string msg);

        void OnError(string msg);

        void OnCancel();
    }
}
