// Stand-in for Windows speech (System.Speech): Mono has no System.Speech, so this
// SpeechSynthesizer holds only the members main_form.sound() calls and hands the
// text to espeak-ng, which speaks it on the default audio device.
using System.Diagnostics;

namespace System.Speech.Synthesis
{
    public class SpeechSynthesizer : IDisposable
    {
        /// <summary>
        /// Empty here; the real one picks the default device.
        /// </summary>
        public void SetOutputToDefaultAudioDevice()
        {
        }

        public void Speak(string textToSpeak)
        {
            ProcessStartInfo info = new ProcessStartInfo("espeak-ng", "--stdin");
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            using (Process espeak = Process.Start(info))
            {
                espeak.StandardInput.Write(textToSpeak);
                espeak.StandardInput.Close();
                espeak.WaitForExit();
            }
        }

        // espeak-ng has ended when Speak returns: nothing is held
        public void Dispose()
        {
        }
    }
}
