using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimulationExam
{
	/// <summary>
	/// What the exam's side windows share: the running exam clock in lbltime, which frmexam's
	/// tick sets, and a button that closes the window (butclose_Click). Simulator and Simlet stand
	/// in for the device simulator that SIM and SML questions are worked on, which is not part of
	/// this program; Exhibit and Flash Card have no content to show. Flash Card's clock stays blank.
	/// </summary>
	public class frmsidewindow : Form
	{
		internal Label lbltime = new Label();
		protected Button butclose = new Button();

		public frmsidewindow(string strcaption, string strbutton)
		{
			lbltime.Location = new Point(12, 12);
			lbltime.AutoSize = true;
			lbltime.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
			butclose.Text = strbutton;
			butclose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			butclose.SetBounds(300, 230, 80, 26);
			ClientSize = new Size(392, 268);
			Text = strcaption;
			Controls.AddRange(new Control[] { lbltime, butclose });
			butclose.Click += new EventHandler(butclose_Click);
		}

		public void butclose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}

	public class frmexhibit : frmsidewindow
	{
		public frmexhibit() : base("Exhibit", "Close")
		{
		}
	}

	public class frmsimlet : frmsidewindow
	{
		public frmsimlet() : base("Simlet", "Close")
		{
		}
	}

	public class frmflashcard : frmsidewindow
	{
		public frmflashcard() : base("Flash Card", "Close")
		{
		}
	}

	public class frmsimulator : frmsidewindow
	{
		public frmsimulator() : base("Simulator", "Cancel")
		{
		}

		public void butcancel_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
