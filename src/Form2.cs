/*
 * A plain second window whose one public picture box fills it and zooms its image to fit, so the
 * main form can show the target there too.
 */
using System.Windows.Forms;

namespace St07Ap
{
    // 2画面目：メイン画面の標的を映す
    public class Form2 : Form
    {
        public PictureBox pictureBox0;

        public Form2(){
            pictureBox0 = new PictureBox();
            pictureBox0.Dock = DockStyle.Fill;
            pictureBox0.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add( pictureBox0 );
            ClientSize = new System.Drawing.Size( 480, 400 );
            Text = "St07Ap 2";
        }
    }
}
