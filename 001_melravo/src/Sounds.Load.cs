using System.Media;

namespace melravo
{
    public partial class Sounds
    {
        public static bool SoundsLoaded { get; private set; }

        /// <summary>
        /// Fills the four players from the WAV files embedded in this library.
        /// </summary>
        public static void LoadSounds()
        {
            _sndCritStop = LoadSound("CriticalStop");
            _sndDing = LoadSound("Ding");
            _sndError = LoadSound("Error");
            _sndExcl = LoadSound("Exclamation");
            SoundsLoaded = true;
        }

        private static SoundPlayer LoadSound(string name)
        {
            SoundPlayer player = new SoundPlayer(typeof(Sounds).Assembly.GetManifestResourceStream("melravo.Sounds." + name + ".wav"));
            player.Load();
            return player;
        }
    }
}
