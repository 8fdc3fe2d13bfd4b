/*
 * A side window that edits the note of the question whose id is in modcon.gintqid, using the clock
 * and Cancel button it inherits from frmsidewindow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SimulationExam
{
	/// <summary>
	/// The note of the shown question: frmexam's fetch_usernotes loads it, Save keeps it in
	/// UserNotes and Cancel leaves without saving.
	/// </summary>
	public class frmnotes : frmsidewindow
	{
		internal TextBox txtnotes = new TextBox();
		internal Button butsave = new Button();

		public frmnotes() : base("Notes", "Cancel")
		{
			txtnotes.Multiline = true;
			txtnotes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			txtnotes.SetBounds(12, 40, 368, 180);
			butsave.Text = "Save";
			butsave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			// Sits left of the inherited Cancel button, and both are anchored bottom-right, so
			// they move together when the window is resized.
			butsave.SetBounds(210, 230, 80, 26);
			butsave.Click += new EventHandler(butsave_Click);
			Controls.AddRange(new Control[] { txtnotes, butsave });
		}

		internal void butsave_Click(object sender, EventArgs e)
		{
			// Deleting first means a save replaces the question's earlier note instead of adding a
			// second row, and an empty box is still stored as an empty note.
			modcon.sqlcommand("delete from UserNotes where QId=?", modcon.gintqid).ExecuteNonQuery();
			modcon.sqlcommand("insert into UserNotes (QId, Notes) values (?, ?)", modcon.gintqid, txtnotes.Text).ExecuteNonQuery();
			Close();
		}

		public void butcancel_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
