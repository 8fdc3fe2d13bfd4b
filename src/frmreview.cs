/*
 * Shows every exam question in a read-only grid with its answered and bookmarked state. On a row
 * double-click it hands that row's question Index to the shared frmexam instance through
 * procfor_datagrdreviewclk.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace SimulationExam
{
	/// <summary>
	/// The list of the exam's questions, answered and bookmarked; double-clicking a row shows
	/// that question in frmexam.
	/// </summary>
	public class frmreview : frmsidewindow
	{
		internal DataGridView datagrdreview = new DataGridView();

		public frmreview() : base("Review", "Close")
		{
			datagrdreview.Columns.Add("Question", "Question");
			datagrdreview.Columns.Add("Answered", "Answered");
			datagrdreview.Columns.Add("Bookmarked", "Bookmarked");
			datagrdreview.AllowUserToAddRows = false;
			datagrdreview.ReadOnly = true;
			datagrdreview.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			datagrdreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			datagrdreview.SetBounds(12, 40, 368, 180);
			datagrdreview.CellDoubleClick += new DataGridViewCellEventHandler(datagrdreview_CellDoubleClick);
			Controls.Add(datagrdreview);
			Load += new EventHandler(frmreview_Load);
		}

		private void frmreview_Load(object sender, EventArgs e)
		{
			// Rows follow Index order, and the two boolean columns are shown as Yes or No text.
			OleDbDataReader objRecset = modcon.sqlcommand("select Index,Attempted,Bookmarked from QuestIds order by Index").ExecuteReader();
			while (objRecset.Read()) {
				datagrdreview.Rows.Add(objRecset[0], Conversions.ToBoolean(objRecset[1]) ? "Yes" : "No", Conversions.ToBoolean(objRecset[2]) ? "Yes" : "No");
			}
			objRecset.Close();
		}

		internal void datagrdreview_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// RowIndex is -1 for the header row, which is ignored; column 0 holds the Index,
			// converted to short.
			if (e.RowIndex >= 0) {
				My.MyProject.Forms.frmexam.procfor_datagrdreviewclk(Conversions.ToShort(datagrdreview.Rows[e.RowIndex].Cells[0].Value));
			}
		}
	}
}
