using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace SimulationExam
{
	/// <summary>
	/// The end of the exam: its result from QuestIds, and the buttons that open frmexam in a
	/// review mode (correct answers shown, nothing saved) or in result mode.
	/// </summary>
	public class frmgrade : Form
	{
		internal Label lblresult = new Label();
		internal Button butreview = new Button();
		internal Button butbookmark = new Button();
		internal Button butunans = new Button();
		internal Button butincorrect = new Button();
		internal Button butresult = new Button();

		public frmgrade()
		{
			lblresult.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Regular);
			lblresult.SetBounds(20, 20, 300, 80);
			butreview.Text = "Review";
			butbookmark.Text = "Bookmarked";
			butunans.Text = "Unanswered";
			butincorrect.Text = "Incorrect";
			butresult.Text = "Results";
			butreview.Click += new EventHandler(butreview_Click);
			butbookmark.Click += new EventHandler(butbookmark_Click);
			butunans.Click += new EventHandler(butunans_Click);
			butincorrect.Click += new EventHandler(butincorrect_Click);
			butresult.Click += new EventHandler(butresult_Click);
			Button[] buttons = { butreview, butbookmark, butunans, butincorrect, butresult };
			for (int intctlindex = 0; intctlindex < buttons.Length; intctlindex++) {
				buttons[intctlindex].SetBounds(20 + intctlindex * 92, 110, 88, 26);
			}
			ClientSize = new Size(490, 150);
			Text = "Grade";
			Controls.Add(lblresult);
			Controls.AddRange(buttons);
			Load += new EventHandler(frmgrade_Load);
		}

		private void frmgrade_Load(object sender, EventArgs e)
		{
			lblresult.Text = "Questions: " + Conversions.ToString(modcon.sqlvalue("select count(*) from QuestIds"))
				+ "\r\nAnswered: " + Conversions.ToString(modcon.sqlvalue("select count(*) from QuestIds where Attempted=Yes"))
				+ "\r\nIncorrect: " + Conversions.ToString(modcon.sqlvalue("select count(*) from QuestIds where Incorrect=Yes"));
		}

		/// <summary>
		/// Opens the exam in review mode, or in result mode, in place of this window.
		/// </summary>
		private frmexam openexam(bool blnresult)
		{
			modcon.gblnResOpen = blnresult;
			modcon.gblnrevbutclk = !blnresult;
			frmexam objexam = My.MyProject.Forms.frmexam;
			objexam.Show();
			Close();
			return objexam;
		}

		// Review walks the incorrect answers and comes back here when there are none.
		internal void butreview_Click(object sender, EventArgs e)
		{
			openexam(false).review_incorrectquesonly();
		}

		internal void butbookmark_Click(object sender, EventArgs e)
		{
			modcon.gblnrevbookmarkques = true;
			openexam(false).review_bookmarkquesonly();
		}

		internal void butunans_Click(object sender, EventArgs e)
		{
			modcon.gblnrevunans = true;
			openexam(false).review_unansquesonly();
		}

		internal void butincorrect_Click(object sender, EventArgs e)
		{
			modcon.gblnrevincorrectques = true;
			openexam(false).review_incorrectquesonly();
		}

		internal void butresult_Click(object sender, EventArgs e)
		{
			openexam(true);
		}
	}
}
