/*
 * Plays a zone's impact sound and schedules the score read-out, seeds a per-user documents folder
 * with target data from the application folder, and loads that target type's sounds and images.
 * The selected type index gT_Select picks one subfolder under that documents folder.
 * ChakudanOnDataLoad copies any missing folders and then calls SoundDataLoad, which fills the
 * impact and voice player arrays by parsing file names. ChakudanOnNarase later plays the slot for
 * gImpactZone. ImageDataLoad runs three passes that each open image FileStreams into shared arrays
 * and load the base background. TargetBackImageChg rewinds and decodes the streamed image for
 * gImpactZone on each impact, or falls back to a background colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.IO;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace St07Ap
{
    partial class frmMain
    {
    //-----------------------------------------------
    // 着弾音出力（シーケンス）
    //-----------------------------------------------
    private void ChakudanOnNarase( int score ){

        // 2016/07/01 復唱モードで設定されるモードで着弾音停止する

        if(gFukushasiMode) return;

        // SoundPlayer.Play returns without waiting for the sound to end, so the read-out timer
        // runs alongside the impact sound. gScoreReadDelay sets how long after the sound starts
        // the timer first fires.
        if( gChakudanOnFlag ){      // 着弾音がオンなら
            // A slot is null when no matching file was ever loaded for it. SoundDataLoad only
            // assigns impact slots and never clears them, so a slot can still hold a player from
            // an earlier load.
            if( sPlayerImpact[ gImpactZone ] != null ) {
                sPlayerImpact[ gImpactZone ].Play();    // 音出力
                }

            // The timer is only started here. What it plays when it fires is handled by its Tick
            // handler, and the score argument is not read in this method.
            if( gScoreReadFlag ){   // 得点読み上げ
                timMsgPlay.Interval = gScoreReadDelay;
                timMsgPlay.Enabled = true;              // Timerスタート
                }
            }
        else if( gScoreReadFlag ){
            // With the impact sound off there is nothing to wait for, so the read-out starts after
            // a fixed 200 ms.
            timMsgPlay.Interval = 200;
            timMsgPlay.Enabled  = true;              // Timerスタート
            }
    }
    //-----------------------------------------------
    // 着弾音データLoad
    //-----------------------------------------------
        private void ChakudanOnDataLoad(){
            string p2 = Application.StartupPath;                        // アプリケーション　ディレクトリ

            // Sounds from the application folder are loaded first with 11 zones. The per-type call
            // at the end of this method then replaces only the slots its own folder provides.
            // Impact slots it does not match keep these players, while start, stop, Wonderful and
            // Ready are set again, or set to null, whenever that type has a Sound folder.
            SoundDataLoad( p2, 11 );                                    // JSC　とりあえずの対応

            // SpecialFolder.Personal is the user's documents folder, so every target type's data
            // lives under the ST32rTargetData folder there.
            string appDataPath = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            appDataPath = appDataPath + @"\ST32rTargetData";

            // This first-run branch runs only when the whole documents folder is missing. It
            // copies the full target data tree and then puts the shared Image folder and
            // Wonderful.wav into each of the 16 type folders listed below.
            if(!Directory.Exists( appDataPath ) ){                       // マイドキュメント内に無ければコピー

                // CopyDirectory merges and overwrites, so the Image copies that follow replace
                // same-named files brought in by this tree copy.
                CopyDirectory( p2 + @"\ST32rTargetData", appDataPath );

                CopyDirectory(p2 + @"\Image", appDataPath + @"\Standard\Image");
                CopyDirectory(p2 + @"\Image", appDataPath + @"\Small\Image");
                CopyDirectory(p2 + @"\Image", appDataPath + @"\Bulls5\Image");
                CopyDirectory(p2 + @"\Image", appDataPath + @"\TimeFire\Image");
                CopyDirectory(p2 + @"\Image", appDataPath + @"\Moving\Image");
                CopyDirectory(p2 + @"\Image", appDataPath + @"\TimedMoving\Image");
                CopyDirectory(p2 + @"\Image", appDataPath + @"\Square\Image");
                CopyDirectory(p2 + @"\Image", appDataPath + @"\Oval5\Image");
                CopyDirectory(p2 + @"\Image", appDataPath + @"\Oval15\Image");
                CopyDirectory(p2 + @"\Image", appDataPath + @"\Bulls20\Image");
            
                CopyDirectory(p2 + @"\Image", appDataPath + @"\FukiyaStd\Image");
                CopyDirectory(p2 + @"\Image", appDataPath + @"\SmallBoreRifle\Image");
                CopyDirectory(p2 + @"\Image", appDataPath + @"\AirRifle\Image");
                CopyDirectory(p2 + @"\Image", appDataPath + @"\AirPistol\Image");
                CopyDirectory(p2 + @"\Image", appDataPath + @"\Tactical1\Image");
                CopyDirectory(p2 + @"\Image", appDataPath + @"\LargeBore100\Image");

                // File.Copy does not create folders, so each Sound subfolder has to come from the
                // tree copy above. Passing true replaces any Wonderful.wav that the tree copy
                // already put there.
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\Standard\Sound\Wonderful.wav", true );
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\Small\Sound\Wonderful.wav", true );
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\Bulls5\Sound\Wonderful.wav", true );
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\TimeFire\Sound\Wonderful.wav", true );
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\Moving\Sound\Wonderful.wav", true );
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\TimedMoving\Sound\Wonderful.wav", true );
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\Square\Sound\Wonderful.wav", true );
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\Oval5\Sound\Wonderful.wav", true );
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\Oval15\Sound\Wonderful.wav", true );
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\Bulls20\Sound\Wonderful.wav", true );
            
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\FukiyaStd\Sound\Wonderful.wav", true );
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\SmallBoreRifle\Sound\Wonderful.wav", true );
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\AirRifle\Sound\Wonderful.wav", true );
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\AirPistol\Sound\Wonderful.wav", true );
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\Tactical1\Sound\Wonderful.wav", true );
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\LargeBore100\Sound\Wonderful.wav", true );

                }

            // 2016/06/17 プロ競100TestRifle用

            string dh = appDataPath + @"\FukiyaStd";
            // Each block like this one runs whenever its own type folder is missing, even when the
            // documents folder already exists. That is how an existing folder still gets this
            // type. On a first run the branch above has already created FukiyaStd, so this block
            // is skipped.
            if(!Directory.Exists( dh ) ){                       // マイドキュメント内に無ければコピー
                Directory.CreateDirectory( dh );

                CopyDirectory(p2 + @"\Image", appDataPath + @"\FukiyaStd\Image");
                // FukiyaStd takes its sounds and voices from the Bulls20 set, not from a folder of
                // its own.
                CopyDirectory(p2 + @"\ST32rTargetData\Bulls20\Sound", appDataPath + @"\FukiyaStd\Sound");
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\FukiyaStd\Sound\Wonderful.wav");
                CopyDirectory(p2 + @"\ST32rTargetData\Bulls20\Voice", appDataPath + @"\FukiyaStd\Voice");
                }
            
            // 2016/07/30 小口径ライフル用

            dh = appDataPath + @"\SmallBoreRifle";
            if(!Directory.Exists( dh ) ){                       // マイドキュメント内に無ければコピー
                Directory.CreateDirectory( dh );

                CopyDirectory(p2 + @"\Image", appDataPath + @"\SmallBoreRifle\Image");
                // SmallBoreRifle, AirRifle, AirPistol and LargeBore100 all reuse the Standard
                // sound and voice sets.
                CopyDirectory(p2 + @"\ST32rTargetData\Standard\Sound", appDataPath + @"\SmallBoreRifle\Sound");
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\SmallBoreRifle\Sound\Wonderful.wav");
                CopyDirectory(p2 + @"\ST32rTargetData\Standard\Voice", appDataPath + @"\SmallBoreRifle\Voice");
                }

            // 2016/07/30 エアライフル用

            dh = appDataPath + @"\AirRifle";
            if(!Directory.Exists( dh ) ){                       // マイドキュメント内に無ければコピー
                Directory.CreateDirectory( dh );

                CopyDirectory(p2 + @"\Image", appDataPath + @"\AirRifle\Image");
                CopyDirectory(p2 + @"\ST32rTargetData\Standard\Sound", appDataPath + @"\AirRifle\Sound");
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\AirRifle\Sound\Wonderful.wav");
                CopyDirectory(p2 + @"\ST32rTargetData\Standard\Voice", appDataPath + @"\AirRifle\Voice");
                }

            // 2016/07/30 エアピストル用

            dh = appDataPath + @"\AirPistol";
            if(!Directory.Exists( dh ) ){                       // マイドキュメント内に無ければコピー
                Directory.CreateDirectory( dh );

                CopyDirectory(p2 + @"\Image", appDataPath + @"\AirPistol\Image");
                CopyDirectory(p2 + @"\ST32rTargetData\Standard\Sound", appDataPath + @"\AirPistol\Sound");
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\AirPistol\Sound\Wonderful.wav");
                CopyDirectory(p2 + @"\ST32rTargetData\Standard\Voice", appDataPath + @"\AirPistol\Voice");
                }

            // 2016/07/30 戦術訓練用に公開する

            dh = appDataPath + @"\Tactical1";
            if(!Directory.Exists( dh ) ){                       // マイドキュメント内に無ければコピー
                Directory.CreateDirectory( dh );

                CopyDirectory(p2 + @"\Image", appDataPath + @"\Tactical1\Image");
                // Tactical1 has its own sound folder but reuses the Standard voices.
                CopyDirectory(p2 + @"\ST32rTargetData\Tactical1\Sound", appDataPath + @"\Tactical1\Sound");
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\Tactical1\Sound\Wonderful.wav");
                CopyDirectory(p2 + @"\ST32rTargetData\Standard\Voice", appDataPath + @"\Tactical1\Voice");
                }

            // 2016/07/30 大口径　100m用

            dh = appDataPath + @"\LargeBore100";
            if(!Directory.Exists( dh ) ){                       // マイドキュメント内に無ければコピー
                Directory.CreateDirectory( dh );

                CopyDirectory(p2 + @"\Image", appDataPath + @"\LargeBore100\Image");
                CopyDirectory(p2 + @"\ST32rTargetData\Standard\Sound", appDataPath + @"\LargeBore100\Sound");
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\LargeBore100\Sound\Wonderful.wav");
                CopyDirectory(p2 + @"\ST32rTargetData\Standard\Voice", appDataPath + @"\LargeBore100\Voice");
                }

            // 2016/09/05 スタンダードピストル用

            dh = appDataPath + @"\JSC";
            if(!Directory.Exists( dh ) ){                       // マイドキュメント内に無ければコピー
                Directory.CreateDirectory( dh );

                CopyDirectory(p2 + @"\Image", appDataPath + @"\JSC\Image");
                CopyDirectory(p2 + @"\ST32rTargetData\Standard\Sound", appDataPath + @"\JSC\Sound");
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\JSC\Sound\Wonderful.wav");
                // The whole source JSC folder is merged over the destination last. Any same-named
                // file in it replaces the Standard sound or shared image copied just above,
                // because CopyDirectory overwrites.
                CopyDirectory(p2 + @"\ST32rTargetData\JSC", appDataPath + @"\JSC");
                }

            // 2016/09/20 アプスライフルムーバ用

            dh = appDataPath + @"\ApsRifleMover";
            if(!Directory.Exists( dh ) ){                       // マイドキュメント内に無ければコピー
                Directory.CreateDirectory( dh );

                CopyDirectory(p2 + @"\Image", appDataPath + @"\ApsRifleMover\Image");
                CopyDirectory(p2 + @"\ST32rTargetData\Bulls20\Sound", appDataPath + @"\ApsRifleMover\Sound");
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\ApsRifleMover\Sound\Wonderful.wav");
                // ApsRifleMover, ApsRiflePlate, UnLimited, RapidFirePistol and Std25mPistol follow
                // the same pattern: Bulls20 sounds first, then the type's own source folder merged
                // on top.
                CopyDirectory(p2 + @"\ST32rTargetData\ApsRifleMover", appDataPath + @"\ApsRifleMover");
                }

            // 2016/09/20 アプスライフルプレート用

            dh = appDataPath + @"\ApsRiflePlate";
            if(!Directory.Exists( dh ) ){                       // マイドキュメント内に無ければコピー
                Directory.CreateDirectory( dh );

                CopyDirectory(p2 + @"\Image", appDataPath + @"\ApsRiflePlate\Image");
                CopyDirectory(p2 + @"\ST32rTargetData\Bulls20\Sound", appDataPath + @"\ApsRiflePlate\Sound");
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\ApsRiflePlate\Sound\Wonderful.wav");
                CopyDirectory(p2 + @"\ST32rTargetData\ApsRiflePlate", appDataPath + @"\ApsRiflePlate");
                }

            // 2016/09/21 無制限用

            dh = appDataPath + @"\UnLimited";
            if(!Directory.Exists( dh ) ){                       // マイドキュメント内に無ければコピー
                Directory.CreateDirectory( dh );

                CopyDirectory(p2 + @"\Image", appDataPath + @"\UnLimited\Image");
                CopyDirectory(p2 + @"\ST32rTargetData\Bulls20\Sound", appDataPath + @"\UnLimited\Sound");
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\UnLimited\Sound\Wonderful.wav");
                CopyDirectory(p2 + @"\ST32rTargetData\UnLimited", appDataPath + @"\UnLimited");
                }

            // 2016/09/21 ラピッドファイアピストル用

            dh = appDataPath + @"\RapidFirePistol";
            if(!Directory.Exists( dh ) ){                       // マイドキュメント内に無ければコピー
                Directory.CreateDirectory( dh );

                CopyDirectory(p2 + @"\Image", appDataPath + @"\RapidFirePistol\Image");
                CopyDirectory(p2 + @"\ST32rTargetData\Bulls20\Sound", appDataPath + @"\RapidFirePistol\Sound");
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\RapidFirePistol\Sound\Wonderful.wav");
                CopyDirectory(p2 + @"\ST32rTargetData\RapidFirePistol", appDataPath + @"\RapidFirePistol");
                }

            // 2016/10/04 競技名 25m ・ 50mという学校が居たので

            dh = appDataPath + @"\Std25mPistol";
            if(!Directory.Exists( dh ) ){                       // マイドキュメント内に無ければコピー
                Directory.CreateDirectory( dh );

                CopyDirectory(p2 + @"\Image", appDataPath + @"\Std25mPistol\Image");
                CopyDirectory(p2 + @"\ST32rTargetData\Bulls20\Sound", appDataPath + @"\Std25mPistol\Sound");
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\Std25mPistol\Sound\Wonderful.wav" );
                CopyDirectory(p2 + @"\ST32rTargetData\Std25mPistol", appDataPath + @"\Std25mPistol");
                }

            // 2016/10/14 ビーム標的　20160908仕様

            dh = appDataPath + @"\AccuLavoBls";
            if(!Directory.Exists( dh ) ){                       // マイドキュメント内に無ければコピー
                Directory.CreateDirectory( dh );

                CopyDirectory(p2 + @"\Image", appDataPath + @"\AccuLavoBls\Image");
                // AccuLavoBls has no source folder of its own here. It is built only from Standard
                // sound and voice plus the shared images.
                CopyDirectory(p2 + @"\ST32rTargetData\Standard\Sound", appDataPath + @"\AccuLavoBls\Sound");
                File.Copy(p2 + @"\Sound\Wonderful.wav", appDataPath + @"\AccuLavoBls\Sound\Wonderful.wav" );
                CopyDirectory(p2 + @"\ST32rTargetData\Standard\Voice", appDataPath + @"\AccuLavoBls\Voice");
                }

            // The index picks the type folder and the number of impact sound slots to fill. For
            // example, 0 loads Standard with slots 1 to 11, and 8 loads Oval15 with slots 1 to 16.
            // An index outside 0 to 22 matches no branch, so only the application-folder sounds
            // loaded at the top stay in use.
            if( gT_Select == 0 ) { //STANDARD
                string p = appDataPath + @"\Standard";
                SoundDataLoad( p, 11 );
                return;
                }
            if( gT_Select == 1 ) { //SMALL
                string p = appDataPath + @"\Small";
                SoundDataLoad( p, 5 );
                return;
                }
            if( gT_Select == 2 ) { //Bulls5
                string p = appDataPath + @"\Bulls5";
                SoundDataLoad( p, 5 );
                return;
                }
            if( gT_Select == 3 ) { //TimeFire
                string p = appDataPath + @"\TimeFire";
                SoundDataLoad( p, 5 );
                return;
                }
            if( gT_Select == 4 ) { //Moving
                string p = appDataPath + @"\Moving";
                SoundDataLoad( p, 5 );
                return;
                }
            if( gT_Select == 5 ) { //TimedMoving
                string p = appDataPath + @"\TimedMoving";
                SoundDataLoad( p, 5 );
                return;
                }
            if( gT_Select == 6 ) { //Square
                string p = appDataPath + @"\Square";
                SoundDataLoad( p, 6 );
                return;
                }
            if( gT_Select == 7 ) { //Oval5
                string p = appDataPath + @"\Oval5";
                SoundDataLoad( p, 6 );
                return;
                }
            if( gT_Select == 8 ) { //Oval15
                string p = appDataPath + @"\Oval15";
                // Oval15 is the only type that fills 16 impact slots, so sPlayerImpact must have
                // at least 17 entries for this call.
                SoundDataLoad( p, 16 );
                return;
                }
            if( gT_Select == 9 ) { //Bulls20
                string p = appDataPath + @"\Bulls20";
                SoundDataLoad( p, 5 );
                return;
                }
            if( gT_Select == 10 ) { //FukiyaStd
                string p = appDataPath + @"\FukiyaStd";
                SoundDataLoad( p, 5 );
                return;
                }
            if( gT_Select == 11 ) { //SmallBore
                string p = appDataPath + @"\SmallBoreRifle";
                SoundDataLoad( p, 11 );
                return;
                }
            if( gT_Select == 12 ) { //AirRifle
                string p = appDataPath + @"\AirRifle";
                SoundDataLoad( p, 11 );
                return;
                }
            if( gT_Select == 13 ) { //AirPistol
                string p = appDataPath + @"\AirPistol";
                SoundDataLoad( p, 11 );
                return;
                }
            if( gT_Select == 14 ) { //Tactical1
                string p = appDataPath + @"\Tactical1";
                SoundDataLoad( p, 11 );
                return;
                }
            if( gT_Select == 15 ) { //LargeBore100
                string p = appDataPath + @"\LargeBore100";
                SoundDataLoad( p, 11 );
                return;
                }
            if( gT_Select == 16 ) { //JSC
                string p = appDataPath + @"\JSC";
                SoundDataLoad( p, 11 );
                return;
                }
            if( gT_Select == 17 ) { //ApsRifleMover
                string p = appDataPath + @"\ApsRifleMover";
                SoundDataLoad( p, 11 );
                return;
                }
            if( gT_Select == 18 ) { //ApsRiflePlate
                string p = appDataPath + @"\ApsRiflePlate";
                SoundDataLoad( p, 11 );
                return;
                }
            if( gT_Select == 19 ) { //UnLimited
                string p = appDataPath + @"\UnLimited";
                SoundDataLoad( p, 11 );
                return;
                }
            if( gT_Select == 20 ) { //RapidFirePistol
                string p = appDataPath + @"\RapidFirePistol";
                SoundDataLoad( p, 11 );
                return;
                }
            if( gT_Select == 21 ) { //Std25mPistol
                string p = appDataPath + @"\Std25mPistol";
                SoundDataLoad( p, 11 );
                return;
                }
            if( gT_Select == 22 ) { //AccuLavoBls
                string p = appDataPath + @"\AccuLavoBls";
                SoundDataLoad( p, 11 );
                return;
                }
        }
        /// <summary>
        /// Recursively copies a folder tree into another one, creating the destination when needed
        /// and overwriting files of the same name. Files already in the destination that are not in
        /// the source are left in place, so repeated calls merge trees.
        /// </summary>
        public static void CopyDirectory(string sourceDirName, string destDirName) {
            if (!Directory.Exists(destDirName)) {
                Directory.CreateDirectory(destDirName);
                // The source folder's attributes are copied only when the destination is newly
                // created. An existing destination keeps its own attributes.
                File.SetAttributes(destDirName, File.GetAttributes(sourceDirName));
                }

            // A trailing separator is added so that plain string concatenation below builds valid
            // child paths, whether or not the caller ended the path with one.
            if (destDirName[destDirName.Length - 1] != Path.DirectorySeparatorChar)
                destDirName = destDirName + Path.DirectorySeparatorChar;
        
            string[] files = Directory.GetFiles(sourceDirName);
            foreach (string file in files) {
                // The third argument, true, lets a later copy replace a file with the same name,
                // which the merge steps in ChakudanOnDataLoad depend on.
                File.Copy(file, destDirName + Path.GetFileName(file), true);
                }

            string[] dirs = Directory.GetDirectories(sourceDirName);
            foreach (string dir in dirs) {
                // Each subfolder is copied by a recursive call, so the recursion is as deep as the
                // source tree.
                CopyDirectory(dir, destDirName + Path.GetFileName(dir));
                }
            }

        // 着弾音のWavデータのLoad処理
        private void SoundDataLoad( string dpath, int ZoneNum ){
            // A missing type folder leaves every player untouched, so the sounds from an earlier
            // load stay active.
            if( Directory.Exists(dpath) ){                              // ある場合

                string p1 = dpath + @"\Sound";
                if(Directory.Exists(p1)){
                    string ss = "";
                    string ss1 = "";
                    string ss2 = "";
                    string strT = "";

                    // These four named players are reset to null when their file is missing.
                    // Impact and voice slots work differently: they are only ever assigned.
                    strT = p1 + @"\start.wav";          // スタート音とストップ音のロード
                    if( File.Exists( strT ) ){
                        playerStartSund = new SoundPlayer( strT );  //スタート音セット
                        }
                    else{
                        playerStartSund = null;             // 未セット
                        }
                    strT = p1 + @"\stop.wav";
                    if( File.Exists( strT ) ){
                        playerStopSund = new SoundPlayer( strT );  //ストップ音セット
                        }
                    else{
                        playerStopSund = null;              // 未セット
                        }
                    strT = p1 + @"\Wonderful.wav";      // ワンダホ音のロード
                    if( File.Exists( strT ) ){
                        playerWonderfulSound = new SoundPlayer( strT );
                        }
                    else{
                        playerWonderfulSound = null;        // 未セット
                        }
                    strT = p1 + @"\Ready.wav";          // レディー音のロード
                    if( File.Exists( strT ) ){
                        playerReadySound = new SoundPlayer( strT );
                        }
                    else{
                        playerReadySound = null;            // 未セット
                        }
                    // Impact files use two name forms, checked case-insensitively because the name
                    // is uppercased. "N.WAV" fills slot N. "N-M.WAV" fills slots N to M, with M
                    // capped at ZoneNum. Numbers start at 1, so a file named "0.WAV" is never
                    // matched.
                    foreach (string name in Directory.GetFiles(p1)){ // すべての音ファイルを

                        for( int i = 1; i <= ZoneNum; i++ ){         // ゾーン分取得
                            ss = Path.GetFileName(name);
                            ss = ss.ToUpper();
                            // The shortest valid name, "1.WAV", has five characters. Shorter names
                            // are skipped, which also keeps the Substring calls below within
                            // range.
                            if( ss.Length < 5 ){
                                break;
                                }
                            ss1 = i.ToString();

                            // This is only a prefix test. For "12.WAV" at i = 1, "1" matches, but
                            // the exact and range tests both fail, so the loop goes on until i =
                            // 12 matches exactly.
                            ss2 = ss.Substring( 0, ss1.Length );    // 数値部分の文字を取得
                            if( ss1 == ss2 ){                       // 数値部分が一致した場合

                                ss2 = i.ToString() + ".WAV";       // 数値部分に拡張子を加えて
                                // The break ends the search for this file only. The outer loop
                                // still goes on to the next file, so a later file with the same
                                // number replaces this player.
                                if( ss == ss2 ){                    // 正確に一致したなら
                                    sPlayerImpact[ i ] = new SoundPlayer( name );  // プレーヤーにセット
                                    break;
                                    }

                                // The dash has to follow the number directly. In "3-7.WAV", the
                                // dash at index 1 matches at i = 3, the length of "3".
                                int p = ss.IndexOf( "-" );          // 数値の直後に　'-' があるか
                                if( p == ss1.Length ){              // 有った場合
                                    int dot = ss.IndexOf( "." );    // 拡張子の'.'の位置

                                    // This needs a dot after the dash. "3-7" with no extension, or
                                    // a name whose first dot comes before the dash, is ignored.
                                    if( dot == -1 || dot <= p ){    // '.'が無いか'.'が'-'以前
                                        break;
                                        }

                                    // The range end is the text between the dash and the dot. For
                                    // "3-7.WAV" this gives "7".
                                    ss2 = ss.Substring( p + 1, dot - p - 1 );    // ゾーン範囲を数値文字で切り出す

                                    if( ss2 == "" ){    // 何も無し
                                        break;
                                        }
                                    int i1 = 0;

                                    // A non-numeric end such as "3-7A.WAV" makes the whole file be
                                    // ignored.
                                    if( !int.TryParse( ss2, out i1 ) ){  // 数値変換できないなら
                                        break;
                                        }

                                    // For example, "3-99.WAV" with ZoneNum 11 fills slots 3 to 11.
                                    if( i1 > ZoneNum ){                 // 上限を越えていたら
                                        i1 = ZoneNum;
                                        }

                                    // Only the three characters after the first dot are compared,
                                    // so the test looks at the start of the extension.
                                    ss2 = ss.Substring(dot + 1, 3);     // 拡張子(3文字) 切り出し
                                    ss2 = ss2.ToUpper();
                                    if( ss2 == "WAV"){                  // Wav ファイルの場合
                                        // Each slot in the range gets its own player for the same
                                        // file. An end below the start, as in "5-2.WAV", fills
                                        // nothing.
                                        for( int i2 = i; i2 <= i1; i2++ ){  // 対象すべてのサウンドプレーヤーに同じwavデータをセット
                                            sPlayerImpact[ i2 ] = new SoundPlayer( name );
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                // Voice files fill sPlayerMsg, the players used for the score read-out. Unlike the
                // impact names, these names are not uppercased, so the exact forms need a
                // lowercase ".wav".
                p1 = dpath + @"\Voice";
                if(Directory.Exists(p1)){
                    string ss = "";
                    string ss1 = "";
                    string ss2 = "";

                    // Detail mode takes over only when it is switched on and the Detail subfolder
                    // exists. Otherwise the whole-score voices below are loaded instead.
                    if( gScoreDetail && Directory.Exists( dpath + @"\Voice\Detail" ) ){
                        p1 = dpath + @"\Voice\Detail";
                        foreach (string name in Directory.GetFiles(p1)){ // すべての音ファイルを

                            // Slot i stands for the score i / 10, so slots 0 to 309 cover scores
                            // 0.0 to 30.9. For example, "9.5.wav" fills slot 95.
                            for( int i = 0; i <= 309; i++ ){              // Var 310個 分の配列
                                ss = Path.GetFileName(name);
                                if( ss.Length < 5 ){
                                    break;
                                    }

                                // ToString("0.0") uses the current culture's decimal separator,
                                // and the file name has to contain that same separator to match.
                                double ff = i / 10.0;                     // 得点に変換　
                                ss1 = ff.ToString("0.0");                           // ファイル名の文字列に変換
                                // The prefix is three or four characters. For "10.5.wav" at i =
                                // 10, the prefix "10." differs from "1.0", so only i = 105
                                // matches.
                                ss2 = ss.Substring( 0, ss1.Length );    // 数値部分の文字を取得
                                if( ss1 == ss2 ){                       // 数値部分が一致した場合

                                    ss2 = ss1 + ".wav";                 // 拡張子を付けて
                                    if( ss == ss2 ){                    // 正確に一致したなら

                                        sPlayerMsg[ i ] = new SoundPlayer( name );  // プレーヤーにセット
                                        break;
                                        }
                                    }
                                }
                            }

                        // Returning here means the whole-score files in the plain Voice folder are
                        // not loaded at all in detail mode.
                        return;                                         // 以下の処理はやらない
                        }

                    // Whole-score voices use the same "N.wav" and "N-M.wav" forms as the impact
                    // sounds, but numbers start at 0 and are capped at 20. The range form compares
                    // an uppercased extension, so it accepts any case.
                    foreach (string name in Directory.GetFiles(p1)){ // すべての音ファイルを

                        // Starting at 0 lets "0.wav" fill slot 0, which the impact loop above
                        // never does.
                        for( int i = 0; i <= 20; i++ ){              // Var 21個 分の配列
                            ss = Path.GetFileName(name);
                            if( ss.Length < 5 ){
                                break;
                                }
                            ss1 = i.ToString();

                            // As with impact sounds, "15.wav" first passes the prefix test at i =
                            // 1 and is only assigned when i reaches 15.
                            ss2 = ss.Substring( 0, ss1.Length );    // 数値部分の文字を取得
                            if( ss1 == ss2 ){                       // 数値部分が一致した場合

                                ss2 = i.ToString() + ".wav";       // 数値部分に拡張子を加えて
                                if( ss == ss2 ){                    // 正確に一致したなら

                                    sPlayerMsg[ i ] = new SoundPlayer( name );  // プレーヤーにセット
                                    break;
                                    }

                                int p = ss.IndexOf( "-" );          // 数値の直後に　'-' があるか
                                if( p == ss1.Length ){              // 有った場合
                                    int dot = ss.IndexOf( "." );    // 拡張子の'.'の位置

                                    if( dot == -1 || dot <= p ){    // '.'が無いか'.'が'-'以前
                                        break;
                                        }

                                    ss2 = ss.Substring( p + 1, dot - p - 1 );    // ゾーン範囲を数値文字で切り出す

                                    if( ss2 == "" ){    // 何も無し
                                        break;
                                        }
                                    int i1 = 0;

                                    if( !int.TryParse( ss2, out i1 ) ){  // 数値変換できないなら
                                        break;
                                        }

                                    // For example, "18-25.wav" fills slots 18 to 20.
                                    if( i1 > 20 ){                  // 上限を越えていたら
                                        i1 = 20;
                                        }

                                    ss2 = ss.Substring(dot + 1, 3);     // 拡張子(3文字) 切り出し
                                    ss2 = ss2.ToUpper();
                                    if( ss2 == "WAV"){                  // Wav ファイルの場合
                                        for( int i2 = i; i2 <= i1; i2++ ){  // 対象すべてのサウンドプレーヤーに同じwavデータをセット
                                            sPlayerMsg[ i2 ] = new SoundPlayer( name );
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

        // 競技形式ごとの標的背景Jpgデータのロード
        private void BaseBaseImageLoad( string path ){
            // 形式標準の標的背景のJpgファイルを取得する

            string strT = path + @"\Image\BackImage.jpg";      // 標的のベースイメージのJpgロード
            // Without BackImage.jpg the base image is cleared, so a type with no base image does
            // not keep the previous type's image.
            if( File.Exists( strT ) ){
                gBaseBackImage = CreateImage(strT);
                }
            else{
                gBaseBackImage = null;          // 未セット
                }
            }

        // メモリエラー防止のCreate処理

        public static Image CreateImage(string filename)
            {
                    // The file is opened read-only through a FileStream and not through
                    // Image.FromFile, copied to memory and closed. The image keeps the
                    // memory copy, which it needs for its whole lifetime.
                    FileStream fs = new FileStream(filename,
                            FileMode.Open, FileAccess.Read);
                    // FileMode.Open fails on a missing file. BaseBaseImageLoad checks File.Exists
                    // before calling this.
                    MemoryStream ms = new MemoryStream();
                    try{ fs.CopyTo(ms); } finally{ fs.Close(); }
                    Image image = Image.FromStream(ms);
                    return image;
            }

        // 標的背景の画像を変更 着弾時の得点によって
        private void TargetBackImageChg(){
            // The streamed image for the current zone wins. The colour from TargetBackColor is
            // used only when that zone has no stream, and when neither exists nothing changes and
            // the timer is not started.
            if( hStreamScore[ gImpactZone ] != null) {
                hStreamScore[ gImpactZone ].Position = 0;       // 前回の読み込みで末尾にあるので先頭へ
                pictureBox0.Image = Image.FromStream( hStreamScore[ gImpactZone ] );

                if( fm2Stat ){
                    // The first decode moved the stream position again, so it is rewound once more
                    // before the second form decodes its own Image from the same FileStream.
                    hStreamScore[ gImpactZone ].Position = 0;
                    fm2.pictureBox0.Image = Image.FromStream( hStreamScore[ gImpactZone ] );
                    }
                // An interval of 0 counts as unset and is replaced by 200 ms.
                if( ImageIntervalScore[ gImpactZone ] != 0 ) {
                    timBackImage.Interval = ImageIntervalScore[ gImpactZone ];
                    }
                else{
                    timBackImage.Interval =200;
                    }
                timBackImage.Enabled  = true;              // Timerスタート
                return;
                }
            Color clr;
            // TargetBackColor decides through its return value whether there is a colour for this
            // impact. Its rules are not in this file.
            if( TargetBackColor( out clr ) ){
                pictureBox0.BackColor = clr;
                if( fm2Stat ){
                    fm2.pictureBox0.BackColor = clr;
                    }
                timBackImage.Interval =200;
                timBackImage.Enabled  = true;              // Timerスタート
                return;
                }
            }
        //--------------------------------------------------------------------
        // 標的背景　点数連動イメージ　Load
        //--------------------------------------------------------------------
        private void ImageDataLoad(){
            // Three passes, each choosing the type folder again, filling one set of image arrays
            // and reloading BackImage.jpg. After the three calls the base image has been loaded
            // three times from the same path.
            ImageDataLoadSub(1);    // 0～20
            ImageDataLoadSub(2);    // ExcellentとProEx用
            ImageDataLoadSub(3);    // TotalScoreWhiteout用
            }
        // 用途と取込み内容が複数あるのでサブルーチン化する
        private void ImageDataLoadSub( int DistNum ){
            string p = null;	// パスの文字バッファ
            string appDataPath = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            appDataPath = appDataPath + @"\ST32rTargetData";

            // When the documents folder is missing, every image array and gBaseBackImage keep
            // their previous contents.
            if(!Directory.Exists( appDataPath ) ) {                      // マイドキュメント内に無ければ何もしない
                return;
                }
            // 現在選択されている標的形式のパスを取り出す

            if( gT_Select == 0 ) { //STANDARD
                // The index-to-folder mapping here must match the one in ChakudanOnDataLoad, or
                // the images and sounds would come from different types. Indexes outside 0 to 22
                // load nothing.
                p = appDataPath + @"\Standard";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
            if( gT_Select == 1 ) { //SMALL
                p = appDataPath + @"\Small";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
            if( gT_Select == 2 ) { //BULLS5
                p = appDataPath + @"\Bulls5";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
            if( gT_Select == 3 ) { //TIMEFIRE
                p = appDataPath + @"\TimeFire";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
            if( gT_Select == 4 ) { //MOVING
                p = appDataPath + @"\Moving";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
            if( gT_Select == 5 ) { //TimedMoving
                p = appDataPath + @"\TimedMoving";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
            if( gT_Select == 6 ) { //Square
                p = appDataPath + @"\Square";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
            if( gT_Select == 7 ) { //Oval5
                p = appDataPath + @"\Oval5";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
            if( gT_Select == 8 ) { //Oval15
                p = appDataPath + @"\Oval15";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
           if( gT_Select == 9 ) { //Bulls20
                p = appDataPath + @"\Bulls20";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
            if( gT_Select == 10 ) { //FukiyaStd
                p = appDataPath + @"\FukiyaStd";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
            if( gT_Select == 11 ) { //SmallBore
                p = appDataPath + @"\SmallBoreRifle";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
            if( gT_Select == 12 ) { //Airrifle
                p = appDataPath + @"\AirRifle";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
            if( gT_Select == 13 ) { //AirPistol
                p = appDataPath + @"\AirPistol";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
            if( gT_Select == 14 ) { //Tactical1
                p = appDataPath + @"\Tactical1";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
            if( gT_Select == 15 ) { //LargeBore100
                p = appDataPath + @"\LargeBore100";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
            if( gT_Select == 16 ) { //JSC
                p = appDataPath + @"\JSC";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
            if( gT_Select == 17 ) { //ApsRifleMover
                p = appDataPath + @"\ApsRifleMover";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
            if( gT_Select == 18 ) { //ApsRiflePlate
                p = appDataPath + @"\ApsRiflePlate";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
            if( gT_Select == 19 ) { //UnLimited
                p = appDataPath + @"\UnLimited";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
            if( gT_Select == 20 ) { //RapidFirePistol
                p = appDataPath + @"\RapidFirePistol";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
            if( gT_Select == 21 ) { //Std25mPistol
                p = appDataPath + @"\Std25mPistol";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
            if( gT_Select == 22 ) { //AccuLavoBls
                p = appDataPath + @"\AccuLavoBls";
                ImageDataLoadSubJob( p, DistNum );
                BaseBaseImageLoad(p);
                return;
                }
        }

        private void ImageDataLoadSubJob( string path, int DistNum ){
            // Pass 1 fills 20 score slots kept at their own numbers, without packing. Passes 2 and
            // 3 look at up to 100 numbered images and pack the ones found to the front.
            if( DistNum == 1 ){                     // 0～20
                ImageDataLoadScore( path, 20, false );
                return;
                }
            if( DistNum == 2 ){                     // ExcellentとProEx用
                ImageDataLoadHighScore( path, 100, true );
                return;
                }
            if( DistNum == 3 ){                     // TotalScoreWhiteout用
                ImageDataLoadHighTotalScore( path, 100, true );
                return;
                }
        }
        //
        //ハイスコアの時の演出標的の伝達、標的のサブフォルダは　Niceを使う
        //
        private void ImageDataLoadHighScore( string dpath, int ZoneNum, bool seiretsu ){
            // The Nice subfolder and the high-score arrays are passed in. gHighScoreBackImageEnd
            // receives the index of the last filled slot.
            ImageDataLoadNice( dpath, @"\Image\Nice", ZoneNum, seiretsu, hStreamHighScore, ImageIntervalHighScore,
                               ImageIsFrontHighScore, ImageOptionHighScore, ref gHighScoreBackImageEnd );
            }
        // Nice の名前付けで dpath + sub の画像を読む (得点・Nice・Total 共通、配列は引数で受け取る)
        private void ImageDataLoadNice( string dpath, string sub, int ZoneNum, bool seiretsu, FileStream[] hStream,
                                        int[] ImageInterval, bool[] ImageIsFront, int[] ImageOption, ref int BackImageEnd ){
            // Only the stream slots are closed and cleared here. Interval, front and option entries
            // of unused slots keep their old values, and are read only where a stream exists.
            int i = 0;
            // Closing first releases the files held by the previous load before the folder is read
            // again. It also leaves every slot null if the folders below turn out to be missing.
            for( i = 0; i < hStream.Length; i++ ) {
                if( hStream[ i ] != null ){
                    hStream[ i ].Close();
                    }
                hStream[ i ] = null;
                }
            // The arrays are indexed by image number up to ZoneNum - 1, so hStream, ImageInterval,
            // ImageIsFront and ImageOption must each hold at least ZoneNum entries.
            string[] strFi = new string[ ZoneNum ];
            // When either folder is missing, the streams stay closed and null and BackImageEnd
            // keeps its old value.
            if( Directory.Exists(dpath) ){                              // ある場合

                string p1 = dpath + sub;
                if(Directory.Exists(p1)){
                    string ss = "";
                    string ss1 = "";
                    string ss2;
                    int i1;
                    // Image names are "N.ext" or "N_opts.ext". Here ext is JPG, BMP, PNG or JPEG,
                    // and opts is an optional interval in milliseconds followed by up to two
                    // option letters. The name is uppercased, so lowercase letters work too.
                    foreach (string name in Directory.GetFiles(p1)){ // すべての画像ファイルを

                        for( i = 0; i < ZoneNum; i++ ){         // ゾーン分取得
                            ss = Path.GetFileName(name);
                            ss = ss.ToUpper();
                            if( ss.Length < 5 ){
                                break;
                                }
                            i1 = ss.IndexOf("_");

                            int fileNum;
                            // The extension is everything after the first dot, so a name such as
                            // "5.BACK.JPG" gives "BACK.JPG" and is never accepted.
                            int p = ss.IndexOf( "." );          // 拡張子の'.'の位置
                            if( p == -1 ){
                                break;
                                }
                            // Without "_" the file gets the defaults: shown behind the target, 200
                            // ms interval, option 3 (a plain target).
                            if( i1 == -1 ){                     // _ が見付からなけば指定最大以下の数値の画像ということ
                                // A name without "_" that does not start with a plain number, such
                                // as "A.JPG", is dropped at once.
                                if( !int.TryParse( ss.Substring( 0, p ), out fileNum ) ){     // 数値変換不成功
                                    break;                      // 終わる
                                    }

                                // Numbers that do not match the current i are skipped until the
                                // loop reaches them. Numbers of ZoneNum or more never match and
                                // are ignored.
                                if( i != fileNum ){                  // iの値より少ない数値の画像ファイル
                                    continue;                   // 次のiの値の時参照する
                                    }

                                // The extension must be exactly one of the four listed, so "5.GIF"
                                // is never stored.
                                ss1 = ss.Substring(p + 1);      // 拡張子 切り出し
                                if( ss1 == "JPG" || ss1 == "BMP"|| ss1 == "PNG"|| ss1 == "JPEG"){     // 画像ファイルの場合
                                    strFi[ i ] = name;          // ファイル名を保存
                                    ImageIsFront[ i ] = false;
                                    ImageInterval[ i ] = 200;
                                    ImageOption[ i ] = 3;
                                    break;                      // 名前をセットしたら終わり
                                    }
                                // A numbered file that is not an image keeps being checked at
                                // later values of i, but is never stored.
                                continue;
                                }

                            int iTemp;                          // 数値変換用の一時変数

                            // For "12_500F.JPG" the number is 12, the text before the first
                            // underscore.
                            if( !int.TryParse( ss.Substring( 0, i1 ), out fileNum ) ){     // 数値変換不成功
                                break;                      // 終わる
                                }

                            if( i == fileNum ) {                 // iが　標的のゾーンと最小の一致

                                ss1 = ss.Substring( p + 1 );  // 拡張子 切り出し

                                if( ss1 == "JPG" || ss1 == "BMP"|| ss1 == "PNG"|| ss1 == "JPEG"){     // 画像ファイルの場合
                                    strFi[ i ] = name;          // ファイル名を保存

                                    // The option text lies between the underscore and the dot:
                                    // "500F" in "12_500F.JPG".
                                    ss1 = ss.Substring( i1 + 1, p - i1 - 1 );   // オプション部分を取り出す

                                    // Letters are read from the right, and at most two are
                                    // removed. For "12_300FZ.JPG", Z sets option 2, then F marks
                                    // the image as front, leaving an interval of 300. With "NZ", Z
                                    // is applied first and N last, so option 0 wins.
                                    ss2 = ss1 == "" ? "" : ss1.Substring( ss1.Length - 1, 1 );   // 最後の一文字
                                    ImageIsFront[ i ] = false;                  // 初期化
                                    ImageOption[ i ] = 3;              // 初期化
                                    if( OptionSetHighScore( ss2, i, ImageIsFront, ImageOption ) ){         // 文字判定
                                        ss1 = ss1.Substring( 0, ss1.Length - 1 );   // 取り出した文字削って
                                        // Once the letters are removed the text may be empty. An
                                        // empty last character matches no letter, so no second
                                        // strip happens.
                                        ss2 = ss1 == "" ? "" : ss1.Substring( ss1.Length - 1, 1 );   // 最後の一文字
                                        if( OptionSetHighScore( ss2, i, ImageIsFront, ImageOption ) ){     // 文字判定
                                            ss1 = ss1.Substring( 0, ss1.Length - 1 );   // 取り出した文字削って
                                            }
                                        }

                                    iTemp = 0;
                                    // The leftover text must be a plain number. A third letter, as
                                    // in "5_300FZS.JPG", leaves "300F", which fails to parse, so
                                    // the interval becomes 200.
                                    if( int.TryParse( ss1, out iTemp ) ){   // 数値変換成功
                                        ImageInterval[ i ] = iTemp;
                                        break;                      // 名前をセットしたら終わり
                                        }
                                    // When the remainder is not a number, for example "5_F.JPG"
                                    // or "5_.JPG" leaves an empty string, the interval falls back
                                    // to 200 ms.
                                    ImageInterval[ i ] = 200;

                                    break;                      // 名前をセットしたら終わり
                                    }
                                }
                            }
                        }

                    // With seiretsu true, the found images are packed to the front in number
                    // order. For example, files 2 and 7 go to slots 0 and 1, and
                    // BackImageEnd becomes 1. Since j never passes i, no entry is
                    // overwritten before it is read.
                    int j = 0;
                    for( i = 0; i < ZoneNum; i++ ){
                        if( !seiretsu ){
                            // Without packing, each image stays at its own number and empty
                            // numbers leave their stream slot null.
                            j = i;
                            }
                        if( strFi[ i ] != null ){
                            // Each stream is opened with FileMode.Open and kept open in
                            // hStream.
                            hStream[ j ] = new System.IO.FileStream( strFi[ i ], FileMode.Open);
                            ImageInterval[ j ] = ImageInterval[ i ];
                            ImageIsFront[ j ] = ImageIsFront[ i ];
                            ImageOption[ j ] = ImageOption[ i ];
                            j++;
                            }
                        }
                    // When no image is found, BackImageEnd keeps its previous value.
                    if( j > 0 ){
                        // With seiretsu false, j is reset to i on each pass. After the loop, j is
                        // ZoneNum when the last number has an image and ZoneNum - 1 otherwise.
                        // BackImageEnd then becomes ZoneNum - 1 or ZoneNum - 2, whatever the
                        // number of images found.
                        BackImageEnd = j - 1;
                        }
                    }
                }
            }

        /// <summary>
        /// Applies one option letter to slot i. It returns true only for a known letter, which
        /// tells the caller to strip that letter and try the next one to its left.
        /// </summary>
        private bool OptionSetHighScore( string strop1, int i, bool[] ImageIsFront, int[] ImageOption ){
            bool fg = true;

            // F only sets the front flag, and N, C, Z and S only set the option value, so one
            // letter of each kind can be combined in a name.
            switch( strop1 ){
                case "F":                                       // 標的最前のイメージ
                    ImageIsFront[ i ] = true;
                    break;
                case "N":                                       // 波図形　通常
                    ImageOption[ i ] = 0;
                    break;
                case "C":                                       // 波図形　中間
                    ImageOption[ i ] = 1;
                    break;
                case "Z":                                       // 波図形　高密度
                    ImageOption[ i ] = 2;
                    break;
                case "S":                                       // 波図形でない　標的
                    ImageOption[ i ] = 3;
                    break;
                // An unknown character, a digit or an empty string changes nothing, and the false
                // result stops the caller from stripping it.
                default:
                    fg = false;
                    break;
                }
            return fg;
            }
   }
}
