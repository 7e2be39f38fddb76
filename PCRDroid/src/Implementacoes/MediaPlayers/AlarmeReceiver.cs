/*
 * Plays the PCR alarm sound. MediaPlayers holds a single static MediaPlayer and a Context. Carrega
 * must run first to supply the Context, because CriaAlertaSonoro creates the player from it and
 * raises the music stream volume. Each start releases any previous player and builds a fresh one,
 * while stopping only halts playback without releasing the player.
 */
using Android.Content;
using Android.Media;

namespace PCRDroid.Implementacoes.MediaPlayers
{
    [BroadcastReceiver(Enabled = true)]
    public class AlarmeReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
        }
    }

    public static class MediaPlayers
    {
        public static MediaPlayer Players { get; private set; }

        public static Context Ctx { get; private set; }



        public static void Carrega(MediaPlayer mp, Context ctx)
        {
            Players = mp;
            Ctx = ctx;
        }

        /// <summary>
        /// Stops without calling Release, so the player object stays allocated. It is returned so
        /// callers can store it back in Players, and with no player it returns null.
        /// </summary>
        static MediaPlayer InterrompeAlertaSonoro()
        {
            if (Players != null)
                Players.Stop();

            return Players;
        }



        private static MediaPlayer CriaAlertaSonoro(int resourceId, bool looping)
        {
            // The existing player is stopped and released before a new one is created, so at most
            // one player exists at a time.
            if (Players != null)
            {
                InterrompeAlertaSonoro();
                Players.Release();
                Players = null;
            }

            if (Players == null)
            {
                // MediaPlayer.Create needs the Context set by Carrega; if Carrega was never
                // called, Ctx is null.
                Players = MediaPlayer.Create(Ctx, resourceId);
                Players.Looping = looping;
            }
            Players.SetVolume(100, 100);
            AudioManager audioManager = (AudioManager)Ctx.GetSystemService(Context.AudioService);
            int maxVolume = audioManager.GetStreamMaxVolume(Stream.Music);
            // Besides the player's own volume, the device's music stream is set to its maximum
            // level with a sound cue, which changes the user's volume setting.
            audioManager.SetStreamVolume(Stream.Music, maxVolume, VolumeNotificationFlags.PlaySound);
            return Players;
        }
        /// <summary>
        /// O player deve se ao chamar este método a fim de evitar problemas com relação ao Looping do mesmo.
        /// </summary>
        public static object LigaAlarmeAtendePCR(bool loop)
        {
            try
            {
                // The player returned by CriaAlertaSonoro is already stored in Players; assigning
                // it again keeps the same reference.
                Players = CriaAlertaSonoro(Resource.Raw.pcr_an, loop);
                Players.Start();
                return Players;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }

        }




        /// <summary>
        /// Any exception raised while stopping is swallowed, and with no player the call has no
        /// effect.
        /// </summary>
        public static void DesligaAlarmeAtendePCR()
        {
            try
            {
                Players = InterrompeAlertaSonoro();
            }
            catch (System.Exception)
            {
            }
        }

    }
}
