using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace SimulationExam
{
	public partial class frmexam
	{
		private int strsize;
		private int prevstrsize;
		private string strQuestType;
		private string subqtype;
		private string simsubqtyp;
		private int scsubqid;
		private int simsubqid;
		private string scsubqname;
		private string simsubqname;
		private int Intcountvbcrlf;
		private short IntDragNo;
		private short[] ArrayCtrlQuestion;
		private short[] ArrayCtrlsetans;
		private short[] ArrayCtrlsetansleft;
		private short[] ArrayCtrlsetansheight;
		private int intansopt;
		private short mintExamHrs;
		private short mintExamMins;
		private short mintExamSec;
		private bool mblnExhClk;
		private bool mblnRevClk;
		private bool mblnFlashClk;
		private bool mblnnotesclk;
		private bool mblnsimclk;
		private short mintCurQuesInd;
		private int mintrevquessno;
		private int inttotrevqus;
		private int tmpmaxquslen;
		private int tmpmaxanslen;
		private int mxansht;
		private int mxanswt;
		private int mxquswt;
		private int mxqusht;

		internal TableLayoutPanel TableLayoutPanel2;
		internal Panel panelques;
		internal Panel panelansoption;
		internal Label lblselquesnum;
		internal PictureBox pictestletques;
		internal Label lblqid;
		internal Label lbltime;
		internal Timer tmrexamtime;
		internal CheckBox chkbookmarkques;
		internal Button butprev;
		internal Button butnext;
		internal Button butreview;
		internal Button butexhibit;
		internal Button butnotes;
		internal Button butflashcard;
		internal Button butsimulator;
		internal Button butfont10;
		internal Button butfont12;
		internal Button butfont14;
		internal ListBox lstsize;
		internal PictureBox pictogglecolor;
		internal PictureBox picfullscreen;
		internal ToolTip ToolTip1;
		internal ToolStripMenuItem mnuincfont;
		internal ToolStripMenuItem mnusetdeffont;
		internal ToolStripMenuItem mnutogglescreen;
		internal ToolStripMenuItem mnufullscreen;
		internal ToolStripMenuItem mnucont;
		internal ToolStripMenuItem mnudiscl;
		internal ToolStripMenuItem mnureg;
		internal ToolStripMenuItem mnuabout;

		public frmexam()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			TableLayoutPanel2 = new TableLayoutPanel();
			panelques = new Panel();
			panelansoption = new Panel();
			lblselquesnum = new Label();
			pictestletques = new PictureBox();
			lblqid = new Label();
			lbltime = new Label();
			tmrexamtime = new Timer();
			chkbookmarkques = new CheckBox();
			butprev = new Button();
			butnext = new Button();
			butreview = new Button();
			butexhibit = new Button();
			butnotes = new Button();
			butflashcard = new Button();
			butsimulator = new Button();
			butfont10 = new Button();
			butfont12 = new Button();
			butfont14 = new Button();
			lstsize = new ListBox();
			pictogglecolor = new PictureBox();
			picfullscreen = new PictureBox();
			ToolTip1 = new ToolTip();
			mnuincfont = new ToolStripMenuItem("Increase Font Size", null, new EventHandler(mnuincfont_Click));
			mnusetdeffont = new ToolStripMenuItem("Default Font Size", null, new EventHandler(mnusetdeffont_Click));
			mnutogglescreen = new ToolStripMenuItem("Toggle Font Color", null, new EventHandler(mnutogglescreen_Click));
			mnufullscreen = new ToolStripMenuItem("Full Screen", null, new EventHandler(mnufullscreen_Click));
			mnucont = new ToolStripMenuItem("Contents", null, new EventHandler(mnucont_Click));
			mnudiscl = new ToolStripMenuItem("Disclaimer", null, new EventHandler(mnudiscl_Click));
			mnureg = new ToolStripMenuItem("Register", null, new EventHandler(mnureg_Click));
			mnuabout = new ToolStripMenuItem("About", null, new EventHandler(mnuabout_Click));
			MenuStrip MenuStrip1 = new MenuStrip();
			Panel paneltop = new Panel();
			Panel panelbottom = new Panel();

			MenuStrip1.Items.Add(new ToolStripMenuItem("View", null, mnuincfont, mnusetdeffont, mnutogglescreen, mnufullscreen));
			MenuStrip1.Items.Add(new ToolStripMenuItem("Help", null, mnucont, mnudiscl, mnureg, mnuabout));

			lblqid.Location = new Point(12, 12);
			lblqid.AutoSize = true;
			lbltime.Location = new Point(90, 12);
			lbltime.AutoSize = true;
			lbltime.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
			chkbookmarkques.Text = "Bookmark";
			chkbookmarkques.Location = new Point(190, 9);
			chkbookmarkques.AutoSize = true;
			butfont10.Text = "A10";
			butfont10.SetBounds(300, 6, 45, 26);
			butfont10.Click += new EventHandler(butfont10_Click);
			butfont12.Text = "A12";
			butfont12.SetBounds(350, 6, 45, 26);
			butfont12.Click += new EventHandler(butfont12_Click);
			butfont14.Text = "A14";
			butfont14.SetBounds(400, 6, 45, 26);
			butfont14.Click += new EventHandler(butfont14_Click);
			pictogglecolor.SetBounds(460, 6, 26, 26);
			pictogglecolor.SizeMode = PictureBoxSizeMode.StretchImage;
			pictogglecolor.Click += new EventHandler(pictogglecolor_Click);
			picfullscreen.SetBounds(495, 6, 26, 26);
			picfullscreen.SizeMode = PictureBoxSizeMode.StretchImage;
			picfullscreen.Click += new EventHandler(picfullscreen_Click);
			ToolTip1.SetToolTip(pictogglecolor, "Toggle Font Color");
			ToolTip1.SetToolTip(picfullscreen, "Full Screen Mode");
			paneltop.Dock = DockStyle.Top;
			paneltop.Height = 38;
			paneltop.Controls.AddRange(new Control[] { lblqid, lbltime, chkbookmarkques, butfont10, butfont12, butfont14, pictogglecolor, picfullscreen });

			lstsize.Items.AddRange(new object[] { "Select the Font size", "10", "12", "14", "16" });
			lstsize.SetBounds(300, 60, 140, 80);
			lstsize.Visible = false;
			lstsize.SelectedIndexChanged += new EventHandler(lstsize_SelectedIndexChanged);

			butprev.Text = "<< Previous";
			butnext.Text = "Next >>";
			butreview.Text = "Review";
			butexhibit.Text = "Exhibit";
			butnotes.Text = "Notes";
			butflashcard.Text = "Flash Card";
			butsimulator.Text = "Simulator";
			butprev.Click += new EventHandler(butprev_Click);
			butnext.Click += new EventHandler(butnext_Click);
			butreview.Click += new EventHandler(butreview_Click);
			butexhibit.Click += new EventHandler(butexhibit_Click);
			butnotes.Click += new EventHandler(butnotes_Click);
			butflashcard.Click += new EventHandler(butflashcard_Click);
			butsimulator.Click += new EventHandler(butsimulator_Click);
			panelbottom.Dock = DockStyle.Bottom;
			panelbottom.Height = 40;
			Button[] bottombuttons = { butprev, butnext, butreview, butexhibit, butnotes, butflashcard, butsimulator };
			for (int intctlindex = 0; intctlindex < bottombuttons.Length; intctlindex++) {
				bottombuttons[intctlindex].SetBounds(12 + intctlindex * 95, 7, 90, 26);
			}
			panelbottom.Controls.AddRange(bottombuttons);

			pictestletques.SizeMode = PictureBoxSizeMode.StretchImage;
			pictestletques.SetBounds(17, 0, 200, 120);
			pictestletques.Visible = false;
			panelques.Dock = DockStyle.Fill;
			panelques.AutoScroll = true;
			panelques.BackColor = Color.Snow;
			panelques.Controls.Add(pictestletques);
			panelques.Scroll += new ScrollEventHandler(vscrques_Scroll);
			lblselquesnum.Location = new Point(17, 5);
			lblselquesnum.AutoSize = true;
			panelansoption.Dock = DockStyle.Fill;
			panelansoption.AutoScroll = true;
			panelansoption.BackColor = Color.Snow;
			panelansoption.Controls.Add(lblselquesnum);
			TableLayoutPanel2.Dock = DockStyle.Fill;
			TableLayoutPanel2.ColumnCount = 1;
			TableLayoutPanel2.RowCount = 2;
			TableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			TableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
			TableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
			TableLayoutPanel2.Controls.Add(panelques, 0, 0);
			TableLayoutPanel2.Controls.Add(panelansoption, 0, 1);

			tmrexamtime.Interval = 1000;
			tmrexamtime.Tick += new EventHandler(tmrexamtime_Tick);

			ClientSize = new Size(800, 560);
			Text = "Simulation Exam";
			Controls.Add(lstsize);
			Controls.Add(TableLayoutPanel2);
			Controls.Add(panelbottom);
			Controls.Add(paneltop);
			Controls.Add(MenuStrip1);
			MainMenuStrip = MenuStrip1;
			Load += new EventHandler(frmexam_Load);
			FormClosing += new FormClosingEventHandler(frmexam_FormClosing);
		}

		/// <summary>
		/// Shows the first question of QuestIds in the colours and screen mode in force and starts
		/// the exam clock; review and result modes show the questions without it.
		/// </summary>
		private void frmexam_Load(object sender, EventArgs e)
		{
			strsize = modcon.gintfontsize;
			prevstrsize = strsize;
			string strimage = Operators.CompareString(modcon.gstrfontcolor, "black", false) == 0 ? "\\togglewhite.jpg" : "\\toggleblack.jpg";
			pictogglecolor.Tag = My.MyProject.Application.Info.DirectoryPath + strimage;
			pictogglecolor.Load(My.MyProject.Application.Info.DirectoryPath + strimage);
			strimage = Operators.CompareString(modcon.gstrscreenmode, "fullscreen", false) == 0 ? "\\normalscreen.jpg" : "\\fullscreen.jpg";
			picfullscreen.Tag = My.MyProject.Application.Info.DirectoryPath + strimage;
			picfullscreen.Load(My.MyProject.Application.Info.DirectoryPath + strimage);

			object objqid = modcon.sqlvalue("select QId from QuestIds order by Index");
			if (objqid != null) {
				procto_dispquesandansoption(Conversions.ToShort(objqid));
				disp_bookmarkedques();
				fetch_usernotes();
			}
			load_time();
			tmrexamtime.Enabled = !modcon.gblnResOpen & !modcon.gblnrevbutclk;
		}
	}
}
