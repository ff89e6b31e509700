/*
 * Checks what starting the form does to the data folder and what it then loads from it. The first
 * start installs every type, and later starts put back only a type that is missing. Zone sounds
 * are matched by a single number or a range, and score voices by a range or by tenths. Image file
 * names carry an interval and letters, which are read into the score, Nice and Total arrays. Each
 * test begins from a fresh folder made by App.Install and adds files with App.PutWav and
 * App.PutJpg before the form starts.
 */
using System.IO;
using Xunit;

namespace St07Ap.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartInstallsEveryType_ALaterStartRecreatesOnlyAMissingOne()
        {
            App.Install();
            string[] types = Directory.GetDirectories(App.Data);
            // The install makes 23 type folders, each holding its own Sound and Image folders.
            Assert.Equal(23, types.Length);
            foreach (string type in types)
            {
                Assert.True(File.Exists(Path.Combine(type, "Sound", "Wonderful.wav")), type);
                Assert.True(File.Exists(Path.Combine(type, "Image", "BackImage.jpg")), type);
            }

            // Deleting a whole type makes the next start install it again.
            Directory.Delete(Path.Combine(App.Data, "JSC"), true);
            string edited = Path.Combine(App.Data, "Bulls20", "Sound", "Wonderful.wav");
            // An edited file in a type that still exists must survive the restart, showing that an
            // existing type is left untouched.
            File.WriteAllText(edited, "edited");
            App.Stop(App.Start());
            Assert.True(File.Exists(Path.Combine(App.Data, "JSC", "Sound", "Wonderful.wav")));
            // 1-16.wav is among the files a reinstalled type gets.
            Assert.True(File.Exists(Path.Combine(App.Data, "JSC", "Sound", "1-16.wav")));
            Assert.True(File.Exists(Path.Combine(App.Data, "JSC", "Image", "BackImage.jpg")));
            Assert.Equal("edited", File.ReadAllText(edited));
        }

        [Fact]
        public void ZoneSoundsByNumberAndRange_ClampedToTheType_ThenScoreVoices()
        {
            App.Install();
            // Without the default 1-16.wav, only the files added below decide the zone sounds.
            File.Delete(Path.Combine(App.Data, "Standard", "Sound", "1-16.wav"));
            App.PutWav("Standard/Sound/7.wav");
            App.PutWav("Standard/Sound/3-5.wav");
            // The range 9-99 runs past the type's zones and is cut at the last one, which is 11
            // for Standard.
            App.PutWav("Standard/Sound/9-99.wav");
            App.PutWav("Standard/Sound/start.wav");

            App.Run(form =>
            {
                // Zone 1 is in no file's range, so its player stays null.
                Assert.Null(form.sPlayerImpact[1]);
                Assert.EndsWith("7.wav", form.sPlayerImpact[7].SoundLocation);
                for (int zone = 3; zone <= 5; zone++)
                    Assert.EndsWith("3-5.wav", form.sPlayerImpact[zone].SoundLocation);
                for (int zone = 9; zone <= 11; zone++)
                    Assert.EndsWith("9-99.wav", form.sPlayerImpact[zone].SoundLocation);
                Assert.Null(form.sPlayerImpact[12]);    // Standard has 11 zones
                Assert.NotNull(form.playerStartSund);
                Assert.NotNull(form.playerWonderfulSound);
                // Only start.wav was added, so the stop player stays null; the Wonderful player
                // comes from the installed Wonderful.wav.
                Assert.Null(form.playerStopSund);
                // The score voices 0 to 20 all come from the installed 0-20.wav.
                for (int score = 0; score <= 20; score++)
                    Assert.EndsWith("0-20.wav", form.sPlayerMsg[score].SoundLocation);
                // Index 21 lies outside that range.
                Assert.Null(form.sPlayerMsg[21]);
            });

            // ScoreDetail with a Detail folder: the tenths voices instead of the whole points
            App.PutWav("Standard/Voice/Detail/10.5.wav");
            App.Run(form =>
            {
                // 10.5.wav lands at index 105, ten times the score, and the whole-point slot 10 is
                // left empty.
                Assert.EndsWith("10.5.wav", form.sPlayerMsg[105].SoundLocation);
                Assert.Null(form.sPlayerMsg[10]);
            }, f => f.gScoreDetail = true);
        }

        [Fact]
        public void ScoreNiceAndTotalImagesLoad_AndTheBackgroundShowsOnBothWindows()
        {
            App.Install();
            // 2.jpg has no interval in its name, so it gets the default of 200.
            App.PutJpg("Standard/Image/2.jpg");
            App.PutJpg("Standard/Image/4_300.jpg");
            // Nice images are packed from slot 0 whatever their number: 3 and 8 take slots 0 and
            // 1.
            App.PutJpg("Standard/Image/Nice/3_250NF.jpg");
            App.PutJpg("Standard/Image/Nice/8_100.jpg");
            App.PutJpg("Standard/Image/Total/6_150Z.jpg");

            App.Run(form =>
            {
                Assert.NotNull(form.gBaseBackImage);
                Assert.Same(form.gBaseBackImage, form.pictureBox0.Image);
                Assert.Same(form.gBaseBackImage, form.fm2.pictureBox0.Image);

                // score images stay in their zone's slot
                Assert.Null(form.hStreamScore[0]);
                Assert.NotNull(form.hStreamScore[2]);
                Assert.Equal(200, form.ImageIntervalScore[2]);
                Assert.Null(form.hStreamScore[3]);
                Assert.NotNull(form.hStreamScore[4]);
                Assert.Equal(300, form.ImageIntervalScore[4]);

                // Nice images are packed to the front, with their interval and letters
                Assert.NotNull(form.hStreamHighScore[0]);
                Assert.Equal(250, form.ImageIntervalHighScore[0]);
                Assert.True(form.ImageIsFrontHighScore[0]);
                // With NF in its name the image is marked front and its option is 0. With no
                // letters, as with 8_100, it is not front and its option is 3.
                Assert.Equal(0, form.ImageOptionHighScore[0]);
                Assert.Equal(100, form.ImageIntervalHighScore[1]);
                Assert.False(form.ImageIsFrontHighScore[1]);
                Assert.Equal(3, form.ImageOptionHighScore[1]);
                Assert.Null(form.hStreamHighScore[2]);
                // The end index is the last filled slot, which is 1 with two Nice images.
                Assert.Equal(1, form.gHighScoreBackImageEnd);

                // Total images into arrays of their own
                Assert.NotNull(form.hStreamTotalScore[0]);
                Assert.Equal(150, form.ImageIntervalTotalScore[0]);
                // With Z in its name the option is 2.
                Assert.Equal(2, form.ImageOptionTotalScore[0]);
                // A single Total image gives an end index of 0.
                Assert.Equal(0, form.gTotalScoreBackImageEnd);
            });
        }

        [Fact]
        public void NiceNameWithALetterOrNothingAfterTheUnderscore_OrWithoutIt_GetsTheDefaults()
        {
            App.Install();
            // 5_F has a letter but no interval, so it keeps the default of 200 and is marked
            // front.
            App.PutJpg("Standard/Image/Nice/5_F.jpg");
            // 6_ and 7 get the same defaults as a name with no letters: 200, not front, and option
            // 3.
            App.PutJpg("Standard/Image/Nice/6_.jpg");
            App.PutJpg("Standard/Image/Nice/7.jpg");

            App.Run(form =>
            {
                Assert.Equal(200, form.ImageIntervalHighScore[0]);
                Assert.True(form.ImageIsFrontHighScore[0]);
                Assert.Equal(3, form.ImageOptionHighScore[0]);
                for (int slot = 1; slot <= 2; slot++)
                {
                    Assert.NotNull(form.hStreamHighScore[slot]);
                    Assert.Equal(200, form.ImageIntervalHighScore[slot]);
                    Assert.False(form.ImageIsFrontHighScore[slot]);
                    Assert.Equal(3, form.ImageOptionHighScore[slot]);
                }
            });
        }
    }
}
