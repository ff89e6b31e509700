/*
 * Checks the send path against a real loopback server on the configured ServerPort, which answers
 * each line with "got " followed by the line. It also checks the case where no server is
 * listening. Lines are typed into txtSend and sent by clicking btnSend, and each test pumps
 * messages until lblReply shows the expected text.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace St07Ap.Tests
{
    public class SendTests
    {
        [Fact]
        public void EachLineSent_TheServersReplyIsShown()
        {
            // Started before the form, so the connection made in frmMain_Load finds it listening.
            TcpListener server = new TcpListener(IPAddress.Loopback, int.Parse(ConfigurationManager.AppSettings["ServerPort"]));
            server.Start();
            Thread answer = new Thread(() =>
            {
                try
                {
                    // Accepts only one client, because the form connects once, at Load, and both
                    // lines travel over that connection.
                    TcpClient client = server.AcceptTcpClient();
                    StreamReader reader = new StreamReader(client.GetStream());
                    StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        writer.WriteLine("got " + line);
                }
                catch (Exception)
                {
                    // the listener stopped before the program connected: the test fails on its reply
                }
            });
            // A background thread, so the test process can exit while this thread is still blocked
            // reading.
            answer.IsBackground = true;
            answer.Start();

            try
            {
                App.Run(form =>
                {
                    foreach (string line in new[] { "first", "second" })
                    {
                        form.txtSend.Text = line;
                        form.btnSend.PerformClick();
                        // The second reply shows that the connection still works after the first
                        // line.
                        Assert.True(App.PumpUntil(() => form.lblReply.Text == "got " + line), form.lblReply.Text);
                    }
                });
            }
            finally
            {
                // Stopped in finally so the port is free for the next test, even when this one
                // fails.
                server.Stop();
            }
        }

        [Fact]
        public void WithNoServer_SendShowsTheFailure()
        {
            // No listener is started here, so connecting in Load fails and the send has no stream
            // to use.
            App.Run(form =>
            {
                form.txtSend.Text = "first";
                form.btnSend.PerformClick();
                Assert.True(App.PumpUntil(() => form.lblReply.Text == "Cannot送信できませんでした"), form.lblReply.Text);
            });
        }
    }
}
