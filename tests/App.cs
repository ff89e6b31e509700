using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace St07Ap.Tests
{
    // Starts the program's main form as Program.Main does, and keeps its data folder.
    static class App
    {
        // The data folder under the documents folder ($HOME under Mono, a fresh one in the test command)
        public static readonly string Data =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ST32rTargetData");

        // Removes the data folder, so the next start installs it anew.
        public static void Fresh()
        {
            if (Directory.Exists(Data))
                Directory.Delete(Data, true);
        }

        // A fresh data folder, as the first start installs it.
        public static void Install()
        {
            Fresh();
            Stop(Start());
        }

        // set stands for the settings that the constructor read, before the form loads.
        public static frmMain Start(Action<frmMain> set = null)
        {
            frmMain form = new frmMain();
            if (set != null)
                set(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        // Starts the form, runs body on it, and stops it whatever body does.
        public static void Run(Action<frmMain> body, Action<frmMain> set = null)
        {
            frmMain form = Start(set);
            try
            {
                body(form);
            }
            finally
            {
                Stop(form);
            }
        }

        // Closes the windows and the image files that the form keeps open, as the program's exit would.
        public static void Stop(frmMain form)
        {
            foreach (FileStream[] streams in new[] { form.hStreamScore, form.hStreamHighScore, form.hStreamTotalScore })
                foreach (FileStream stream in streams)
                    if (stream != null)
                        stream.Close();
            if (form.fm2 != null)
                form.fm2.Close();
            form.Close();
            form.Dispose();
        }

        // Runs the form's message loop until done() holds, for at most ten seconds (with no sound device, Mono's players load slowly).
        public static bool PumpUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return done();
        }

        // A copy of the packaged blank wav at a path under the data folder.
        public static void PutWav(string path)
        {
            string to = Path.Combine(Data, path);
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(Path.Combine(Application.StartupPath, "Sound", "Wonderful.wav"), to, true);
        }

        // A small red jpg at a path under the data folder.
        public static void PutJpg(string path)
        {
            string to = Path.Combine(Data, path);
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            using (Bitmap image = new Bitmap(8, 8))
            {
                using (Graphics g = Graphics.FromImage(image))
                    g.Clear(Color.Red);
                image.Save(to, ImageFormat.Jpeg);
            }
        }
    }
}
