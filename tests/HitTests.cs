/*
 * Calls frmMain.Chakudan directly, then checks the picture boxes, background colours, timers and
 * sound players to see what a hit shows and plays. Each test starts its own form through App,
 * using the installed Standard data and the test settings. App.PumpUntil runs the message loop, so
 * the timers can fire while the test waits for them.
 */
using System.Diagnostics;
using System.Drawing;
using Xunit;

namespace St07Ap.Tests
{
    // A hit as the target device's stand-in hands it on: frmMain.Chakudan(zone, score)
    public class HitTests
    {
        /// <summary>
        /// Samples one pixel, which is enough for the 8 by 8 red jpg made by App.PutJpg. The wide
        /// limits allow for jpeg compression shifting the colour.
        /// </summary>
        static bool IsRed(Image image)
        {
            Color pixel = ((Bitmap)image).GetPixel(1, 1);
            return pixel.R > 200 && pixel.G < 60 && pixel.B < 60;
        }

        [Fact]
        public void AZoneWithAScoreImage_ShowsItOnBothWindowsForItsInterval()
        {
            App.Install();
            // The name 10_300 gives the score 10 image a 300 ms interval; the elapsed-time check
            // below uses 250, which stays under that.
            App.PutJpg("Standard/Image/10_300.jpg");

            App.Run(form =>
            {
                Stopwatch watch = Stopwatch.StartNew();
                form.Chakudan(10, 10);
                Assert.True(IsRed(form.pictureBox0.Image));
                Assert.True(IsRed(form.fm2.pictureBox0.Image));

                // This returns once timBackImage_Tick has turned the timer off, which is the
                // moment the base image is put back.
                Assert.True(App.PumpUntil(() => !form.timBackImage.Enabled));
                Assert.True(watch.ElapsedMilliseconds >= 250, watch.ElapsedMilliseconds + " ms");
                // Assert.Same checks for the very same object, not just an equal picture.
                Assert.Same(form.gBaseBackImage, form.pictureBox0.Image);
                Assert.Same(form.gBaseBackImage, form.fm2.pictureBox0.Image);
            });
        }

        [Fact]
        public void AZoneWithOnlyAColour_TakesItFor200ms_AZoneWithNeither_StaysAsItIs()
        {
            App.Fresh();
            App.Run(form =>
            {
                // Captured before any hit, because this is the colour ResetBackColor returns to.
                Color normal = form.pictureBox0.BackColor;
                form.Chakudan(3, 3);        // no image, no BackColor3 in the settings
                // With neither an image nor a colour, the timer is never started.
                Assert.False(form.timBackImage.Enabled);
                Assert.Equal(normal, form.pictureBox0.BackColor);

                form.Chakudan(10, 10);      // BackColor10 is Gold in the settings
                Assert.Equal(Color.Gold, form.pictureBox0.BackColor);
                Assert.Equal(Color.Gold, form.fm2.pictureBox0.BackColor);
                // A colour on its own is shown for a fixed 200 ms.
                Assert.Equal(200, form.timBackImage.Interval);
                Assert.True(App.PumpUntil(() => !form.timBackImage.Enabled));
                Assert.Equal(normal, form.pictureBox0.BackColor);
                Assert.Equal(normal, form.fm2.pictureBox0.BackColor);
            });
        }

        // SoundPlayer.Play loads the player, so IsLoadCompleted tells which sounds were played.
        [Fact]
        public void HitSoundThenTheVoice_OrTheVoiceAlone_OrNone()
        {
            App.Fresh();
            App.Run(form =>
            {
                form.Chakudan(10, 10);
                // Still not loaded straight after the hit, so the voice waits for the timer
                // instead of playing inside Chakudan.
                Assert.False(form.sPlayerMsg[10].IsLoadCompleted);
                Assert.True(form.timMsgPlay.Enabled);
                // While the hit sound is on, the wait comes from the ScoreReadDelay setting.
                Assert.Equal(form.gScoreReadDelay, form.timMsgPlay.Interval);
                Assert.True(App.PumpUntil(() => form.sPlayerMsg[10].IsLoadCompleted));
                Assert.True(App.PumpUntil(() => form.sPlayerImpact[10].IsLoadCompleted));
                Assert.False(form.timMsgPlay.Enabled);
                // Only the voice for the hit's own score plays; the one next to it stays unloaded.
                Assert.False(form.sPlayerMsg[9].IsLoadCompleted);
            });

            // hit sound off, reading on: the voice alone after 200 ms
            App.Run(form =>
            {
                form.Chakudan(10, 10);
                // With no hit sound to wait for, the delay is a fixed 200 ms whatever
                // ScoreReadDelay holds.
                Assert.Equal(200, form.timMsgPlay.Interval);
                Assert.True(App.PumpUntil(() => form.sPlayerMsg[10].IsLoadCompleted));
                Assert.False(form.sPlayerImpact[10].IsLoadCompleted);
            }, f => f.gChakudanOnFlag = false);

            // reading off: the hit sound alone
            App.Run(form =>
            {
                form.Chakudan(10, 10);
                // With reading off, the voice timer is never started.
                Assert.False(form.timMsgPlay.Enabled);
                Assert.True(App.PumpUntil(() => form.sPlayerImpact[10].IsLoadCompleted));
            }, f => f.gScoreReadFlag = false);

            // FukushasiMode: neither
            App.Run(form =>
            {
                form.Chakudan(10, 10);
                Assert.False(form.timMsgPlay.Enabled);
            }, f => f.gFukushasiMode = true);
        }
    }
}
