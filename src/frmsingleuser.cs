using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimulationExam
{
	/// <summary>
	/// The start screen: the exam time in minutes, and Start, which opens the exam.
	/// </summary>
	public class frmsingleuser : Form
	{
		internal NumericUpDown nudexamtime = new NumericUpDown();
		internal Button butstart = new Button();

		public frmsingleuser()
		{
			Label lblexamtime = new Label();
			lblexamtime.Text = "Exam time (minutes):";
			lblexamtime.SetBounds(20, 24, 130, 20);
			nudexamtime.Maximum = 600;
			nudexamtime.Value = 90;
			nudexamtime.SetBounds(155, 22, 70, 20);
			butstart.Text = "Start";
			butstart.SetBounds(155, 60, 70, 26);
			butstart.Click += new EventHandler(butstart_Click);
			ClientSize = new Size(260, 110);
			Text = "Simulation Exam";
			Controls.AddRange(new Control[] { lblexamtime, nudexamtime, butstart });
			AcceptButton = butstart;
		}

		internal void butstart_Click(object sender, EventArgs e)
		{
			modcon.gintExamTime = (int) nudexamtime.Value;
			My.MyProject.Forms.frmexam.Show();
			Close();
		}
	}

	/// <summary>
	/// The multi-user login window: nothing sets modcon.gblnmuser, so it is only a plain form.
	/// </summary>
	public class frmmultiuserlogin : Form
	{
		public frmmultiuserlogin()
		{
			Text = "Multi User Login";
		}
	}
}
