/*
 * Defines a fixed-size dialog that shows one message label and an OK button. Two dialogs reuse it,
 * each passing its own caption and text to the base constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimulationExam
{
	/// <summary>
	/// A dialog of one note and OK.
	/// </summary>
	public class frmnotedialog : Form
	{
		internal Label lblnote = new Label();

		public frmnotedialog(string strcaption, string strnote)
		{
			Button butok = new Button();
			lblnote.Text = strnote;
			lblnote.SetBounds(20, 20, 300, 60);
			butok.Text = "OK";
			// Setting DialogResult on the button makes a click close a modal dialog with OK, and
			// AcceptButton lets Enter do the same.
			butok.DialogResult = DialogResult.OK;
			butok.SetBounds(130, 90, 80, 26);
			ClientSize = new Size(340, 130);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Text = strcaption;
			Controls.AddRange(new Control[] { lblnote, butok });
			AcceptButton = butok;
		}
	}

	public class frmabout : frmnotedialog
	{
		public frmabout() : base("About", "Simulation Exam\r\nVersion " + Application.ProductVersion)
		{
		}
	}

	public class frmhelpregister : frmnotedialog
	{
		public frmhelpregister() : base("Register", "To register this copy of Simulation Exam, contact the vendor you bought it from.")
		{
		}
	}
}
