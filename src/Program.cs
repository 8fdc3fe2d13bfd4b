using System;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace SimulationExam
{
	internal static class Program
	{
		/// <summary>
		/// Opens the exam database beside the program and shows the start screen; as a VB
		/// application does, the program ends when its last window closes.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			modcon.con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(My.MyProject.Application.Info.DirectoryPath, "Exam.mdb"));
			modcon.con.Open();
			Application.Idle += new EventHandler(Application_Idle);
			new frmsingleuser().Show();
			Application.Run();
			modcon.con.Close();
		}

		private static void Application_Idle(object sender, EventArgs e)
		{
			if (Application.OpenForms.Count == 0) {
				Application.ExitThread();
			}
		}
	}
}
