/*
 * Drives the scoring display for hits on the target. Settings are read once in the constructor,
 * and Load fills the sound and image tables and can open a Form2 mirror and a TCP link to a
 * server. Each hit enters through Chakudan, which stores the zone and score in fields that the
 * sound, image and timer handlers read afterwards. The two timers turn themselves off on their
 * first tick: timMsgPlay plays the score voice after a wait, and timBackImage puts the base
 * background back on both windows. Text typed in txtSend is sent on a background thread through
 * WorkProce, and the reply comes back through SetTextC.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Media;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace St07Ap
{
    // WorkProce がサーバーの返事を画面に渡す
    public delegate void SamDelegateC( string str );

    public partial class frmMain : Form
    {
        /// <summary>
        /// Sized 17 so that zone numbers 1 to 16 index it directly.
        /// </summary>
        internal SoundPlayer[] sPlayerImpact = new SoundPlayer[ 17 ];  // 着弾音 ゾーン 1～16
        /// <summary>
        /// A score of 10.5 points uses index 105, and 30.9 gives the top index, 309.
        /// </summary>
        internal SoundPlayer[] sPlayerMsg = new SoundPlayer[ 310 ];    // 得点音声 0～20 または 0.0～30.9 (10倍)
        internal SoundPlayer playerStartSund;
        internal SoundPlayer playerStopSund;
        internal SoundPlayer playerWonderfulSound;
        internal SoundPlayer playerReadySound;

        internal FileStream[] hStreamScore = new FileStream[ 21 ];     // 得点 0～20 の画像
        internal int[] ImageIntervalScore = new int[ 21 ];
        /// <summary>
        /// Up to 100 images; the interval, front-flag and option arrays below are parallel to it
        /// and share its index.
        /// </summary>
        internal FileStream[] hStreamHighScore = new FileStream[ 100 ];  // Nice の画像
        internal int[] ImageIntervalHighScore = new int[ 100 ];
        internal bool[] ImageIsFrontHighScore = new bool[ 100 ];
        internal int[] ImageOptionHighScore = new int[ 100 ];
        internal int gHighScoreBackImageEnd;
        internal FileStream[] hStreamTotalScore = new FileStream[ 100 ];  // Total の画像
        internal int[] ImageIntervalTotalScore = new int[ 100 ];
        internal bool[] ImageIsFrontTotalScore = new bool[ 100 ];
        internal int[] ImageOptionTotalScore = new int[ 100 ];
        internal int gTotalScoreBackImageEnd;
        internal Image gBaseBackImage;                                  // 標的背景

        internal int gImpactZone;                                       // 着弾ゾーン
        internal int gScore;                                            // 読み上げる得点 (sPlayerMsg の添字)
        internal int gT_Select;                                         // 競技形式
        internal bool gChakudanOnFlag;                                  // 着弾音
        internal bool gScoreReadFlag;                                   // 得点読み上げ
        internal int gScoreReadDelay;                                   // 読み上げまでの待ち (ms)
        internal bool gFukushasiMode;                                   // 復唱モード
        internal bool gScoreDetail;                                     // 小数点得点

        internal Form2 fm2;                                             // 2画面目
        /// <summary>
        /// This is checked instead of fm2 itself, because fm2 still refers to the form after the
        /// user has closed it.
        /// </summary>
        internal bool fm2Stat;                                          // 2画面目が開いている
        internal WorkProce wp;                                          // サーバー送信

        public frmMain(){
            InitializeComponent();

            // 設定は起動時に一度だけ読む
            gT_Select = int.Parse( ConfigurationManager.AppSettings[ "T_Select" ] );
            // Parse throws when a key is absent or is not a valid value, so a bad setting stops
            // the form from being built at all.
            gChakudanOnFlag = bool.Parse( ConfigurationManager.AppSettings[ "ChakudanOnFlag" ] );
            gScoreReadFlag = bool.Parse( ConfigurationManager.AppSettings[ "ScoreReadFlag" ] );
            gScoreReadDelay = int.Parse( ConfigurationManager.AppSettings[ "ScoreReadDelay" ] );
            gFukushasiMode = bool.Parse( ConfigurationManager.AppSettings[ "FukushasiMode" ] );
            gScoreDetail = bool.Parse( ConfigurationManager.AppSettings[ "ScoreDetail" ] );
        }

        private void frmMain_Load( object sender, EventArgs e ){
            // This must run before ImageDataLoad, because it is the step that installs the data.
            ChakudanOnDataLoad();                   // データのインストールと着弾音データLoad
            ImageDataLoad();                        // 点数連動イメージ Load
            pictureBox0.Image = gBaseBackImage;

            if( bool.Parse( ConfigurationManager.AppSettings[ "SecondWindow" ] ) ){   // 2画面目を開く
                fm2 = new Form2();
                // Both windows hold the same Image object, so neither one may dispose of it while
                // the other is still showing it.
                fm2.pictureBox0.Image = gBaseBackImage;
                // Subscribed before Show, so a close at any time clears fm2Stat.
                fm2.FormClosed += fm2_FormClosed;
                fm2.Show();
                fm2Stat = true;
                }

            // サーバーに接続する。できなければ SR と SW は未設定のままで、送信は失敗を表示する
            wp = new WorkProce( this );
            // Only SocketException is caught here; a ServerPort that is missing or is not a number
            // still throws out of Load.
            try{
                TcpClient client = new TcpClient( ConfigurationManager.AppSettings[ "ServerHost" ],
                                                  int.Parse( ConfigurationManager.AppSettings[ "ServerPort" ] ) );
                wp.SR = new StreamReader( client.GetStream() );
                // The reader and the writer share the one network stream. AutoFlush sends each
                // write out at once instead of keeping it in the writer's buffer.
                wp.SW = new StreamWriter( client.GetStream() ) { AutoFlush = true };
                }
            catch( SocketException ){
                }
        }

        private void fm2_FormClosed( object sender, FormClosedEventArgs e ){
            fm2Stat = false;
        }

        //-----------------------------------------------
        // 着弾 (標的から)　score は sPlayerMsg の添字
        //-----------------------------------------------
        public void Chakudan( int zone, int score ){
            // These are stored first because the later steps and the timers read the fields, not
            // the arguments: TargetBackColor reads gImpactZone and timMsgPlay_Tick reads gScore.
            gImpactZone = zone;
            gScore = score;
            ChakudanOnNarase( score );
            TargetBackImageChg();
        }

        // 得点読み上げ
        private void timMsgPlay_Tick( object sender, EventArgs e ){
            // Turned off first, so each start of the timer plays at most once. gScore is read only
            // at the tick, so a newer hit before then changes which voice plays.
            timMsgPlay.Enabled = false;
            // A score with no loaded voice has a null slot and plays nothing.
            if( sPlayerMsg[ gScore ] != null ){
                sPlayerMsg[ gScore ].Play();
                }
        }

        // 標的背景を元に戻す
        private void timBackImage_Tick( object sender, EventArgs e ){
            timBackImage.Enabled = false;
            pictureBox0.Image = gBaseBackImage;
            pictureBox0.ResetBackColor();
            // Skips the second window once it has been closed, since its controls are disposed of
            // by then.
            if( fm2Stat ){
                fm2.pictureBox0.Image = gBaseBackImage;
                fm2.pictureBox0.ResetBackColor();
                }
        }

        // 着弾ゾーンの背景色 (設定 BackColor + ゾーン番号)。無ければ false
        private bool TargetBackColor( out Color clr ){
            // For zone 10 the key read is BackColor10.
            string s = ConfigurationManager.AppSettings[ "BackColor" + gImpactZone ];
            if( string.IsNullOrEmpty( s ) ){
                clr = Color.Empty;
                return false;
                }
            clr = Color.FromName( s );
            return true;
        }

        // サーバーの返事を表示
        public void SetTextC( string str ){
            lblReply.Text = str;
        }

        private void btnSend_Click( object sender, EventArgs e ){
            // ThreadStart passes no argument, so the text travels through wp.Data, which is set
            // before the thread starts.
            wp.Data = txtSend.Text;
            // SendToServer は Invoke で画面に戻るので別スレッドで動かす
            Thread th = new Thread( wp.SendToServer );
            // A background thread, so a send that is still waiting does not keep the process alive
            // after the form closes.
            th.IsBackground = true;
            th.Start();
        }

        // 得点 0～20 の画像、Image フォルダ (BackImage.jpg と同じ所)
        private void ImageDataLoadScore( string dpath, int ZoneNum, bool seiretsu ){
            int end = 0;
            // Asks for ZoneNum + 1 slots so that scores 0 to ZoneNum all fit. The flag array, the
            // option array and the end index are fresh locals, so only the streams and the
            // intervals are kept.
            ImageDataLoadNice( dpath, @"\Image", ZoneNum + 1, seiretsu, hStreamScore, ImageIntervalScore,
                               new bool[ ZoneNum + 1 ], new int[ ZoneNum + 1 ], ref end );
        }

        // TotalScoreWhiteout用の画像、Image\Total
        private void ImageDataLoadHighTotalScore( string dpath, int ZoneNum, bool seiretsu ){
            // Unlike the score images, the flags, options and end index here are all kept in the
            // Total fields.
            ImageDataLoadNice( dpath, @"\Image\Total", ZoneNum, seiretsu, hStreamTotalScore, ImageIntervalTotalScore,
                               ImageIsFrontTotalScore, ImageOptionTotalScore, ref gTotalScoreBackImageEnd );
        }
    }
}
