// Stand-in for the electronic target device, which this machine lacks: a small window where
// the zone and score of a hit are entered by hand; Hit hands them to frmMain.Chakudan as the
// device would.
using System;
using System.Windows.Forms;

namespace St07Ap
{
    public class TargetDevice : Form
    {
        frmMain _form;
        NumericUpDown numZone = new NumericUpDown();
        NumericUpDown numScore = new NumericUpDown();
        Button btnHit = new Button();

        public TargetDevice( frmMain form ){
            _form = form;
            Text = "Target (stand-in)";
            ClientSize = new System.Drawing.Size( 220, 100 );
            StartPosition = FormStartPosition.Manual;
            Location = new System.Drawing.Point( 500, 0 );

            Label lblZone = new Label { Text = "Zone", Location = new System.Drawing.Point( 8, 10 ), Width = 60 };
            Label lblScore = new Label { Text = "Score", Location = new System.Drawing.Point( 8, 40 ), Width = 60 };
            numZone.SetBounds( 80, 8, 80, 20 );
            numZone.Minimum = 1;
            numZone.Maximum = 16;
            numZone.Value = 10;
            numScore.SetBounds( 80, 38, 80, 20 );
            numScore.Maximum = 309;
            numScore.Value = 10;
            btnHit.SetBounds( 80, 68, 80, 24 );
            btnHit.Text = "Hit";
            btnHit.Click += ( s, e ) => _form.Chakudan( (int)numZone.Value, (int)numScore.Value );
            Controls.AddRange( new Control[] { lblZone, lblScore, numZone, numScore, btnHit } );
        }
    }
}
