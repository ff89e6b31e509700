/*
 * Sends Data as one line through SW, reads one reply line from SR, and passes the reply to the
 * form's SetTextC via Invoke; all three setters must run before SendToServer.
 */
using System.IO;

namespace St07Ap
{
    public class WorkProce
    {
        frmMain _form;
        System.IO.StreamReader _sr;
        System.IO.StreamWriter _sw;
        string _data;

        public System.IO.StreamReader SR
        {
            set
            {
                _sr = value;
            }
        }
        public System.IO.StreamWriter SW
        {
            set
            {
                _sw = value;
            }
        }
        public string Data
        {
            set
            {
                _data = value;
            }
        }

        public  WorkProce(frmMain form)
        {
            _form = form;
        }

        public void SendToServer()
        {
            try
            {
                _sw.WriteLine(_data);
                // ReadLine blocks until a reply line arrives.
                string ret = _sr.ReadLine();
                // Invoke runs SetTextC on the form's UI thread.
                _form.Invoke(new SamDelegateC(_form.SetTextC), new object[] { ret });
            }
            catch
            {
                // Any exception, including unset streams, shows a fixed failure message instead.
                _form.Invoke(new SamDelegateC(_form.SetTextC), new object[] { "Cannot送信できませんでした" });
            }
        }
    }
}
