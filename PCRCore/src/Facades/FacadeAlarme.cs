/*
 * Static pass-through to the alarm player. Carrega must run first to store the IMediaPlayer, and
 * the other two calls forward their arguments to it unchanged.
 */
using PCRCore.Interfaces;

namespace PCRCore.Facades
{
    public static class FacadeAlarme
    {
	    static IMediaPlayer mediaPlayer;

	    public static void Carrega(IMediaPlayer mediaPlayer)
	    {
		    FacadeAlarme.mediaPlayer = mediaPlayer;
	    }

	    public static void LigaAlarmeAtendePCR(bool loop, object arg, object arg1)
	    {
		    mediaPlayer.LigaAlarmeAtendePCR(loop, arg, arg1);
	    }

	    public static void DesligaAlarmeAtendePCR(object arg)
	    {
		    mediaPlayer.DesligaAlarmeAtendePCR(arg);
	    }
    }
}
