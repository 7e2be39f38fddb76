/*
 * Starts and stops the case-accept alarm through untyped platform arguments.
 */
namespace PCRCore.Interfaces
{
    public interface IMediaPlayer
    {
        object LigaAlarmeAtendePCR(bool loop, object arg, object arg2);
        void DesligaAlarmeAtendePCR(object arg);
    }
}
