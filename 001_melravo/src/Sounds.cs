/*
 * Plays four cached SoundPlayer sounds from static methods; each method calls LoadSounds first
 * when SoundsLoaded is false, so its player is used only after that load step.
 */
using System.Media;

namespace melravo
{
    public partial class Sounds
    {
        /// <summary>
        /// These players are static, so every caller shares the same four instances.
        /// </summary>
        private static SoundPlayer _sndCritStop;
        private static SoundPlayer _sndDing;
        private static SoundPlayer _sndError;
        private static SoundPlayer _sndExcl;

        public static void playError()
        {
            if (!SoundsLoaded)
            {
                LoadSounds();
            }

            // SoundPlayer.Play returns without waiting for the sound to finish.
            _sndError.Play();
        }

        public static void playExclaim()
        {
            if (!SoundsLoaded)
            {
                LoadSounds();
            }

            _sndExcl.Play();
        }

        public static void playDing()
        {
            if (!SoundsLoaded)
            {
                LoadSounds();
            }

            _sndDing.Play();
        }

        public static void playCritical()
        {
            if (!SoundsLoaded)
            {
                LoadSounds();
            }

            _sndCritStop.Play();
        }
    }
}
