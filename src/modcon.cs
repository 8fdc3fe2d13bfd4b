using System.Data.OleDb;
using System.Windows.Forms;

namespace SimulationExam
{
	/// <summary>
	/// The program's module: the database connection, the exam settings and flags shared by the
	/// windows, and the controls that question display creates at run time.
	/// </summary>
	internal static class modcon
	{
		public static OleDbConnection con;
		public static int gintqid;
		public static int gintExamTime;
		public static int gintfontsize = 12;
		public static FormWindowState mywindowstate;
		public static string gstrscreenmode = "normalscreen";
		public static string gstrfontcolor = "snow";

		public static bool gblnResOpen;
		public static bool gblnrevbutclk;
		public static bool gblnrevbookmarkques;
		public static bool gblnrevunans;
		public static bool gblnrevincorrectques;
		public static bool gblnmuser;

		public static Label lblmcsaques;
		public static Label lblexplnrev;
		public static Label lblcoransrev;
		public static Label lbltestletques;
		public static Label lbltestletquesdes;
		public static Label lbltestsimsubques;
		public static Label[] lbldragtypeques;
		public static Label[] lblplaceholder;
		public static Label[] lblseldragtypeans;
		public static Label[] lblmcsaans;
		public static Label[] lbldragtype2qus;
		public static Label[] lbldragtype2ans;
		public static Label[] lbldragtype2qusrev;
		public static Label[] lbldragtype2ansrev;
		public static RadioButton[] rdomcsa;
		public static RadioButton[] rdotestsim;
		public static CheckBox[] chkmcma;
		public static CheckBox[] chktestsim;
		public static Button[] buttestsimques;

		/// <summary>
		/// A command on con with the values bound to its "?" marks in order.
		/// </summary>
		public static OleDbCommand sqlcommand(string strsql, params object[] values)
		{
			OleDbCommand objCommand = new OleDbCommand(strsql, con);
			foreach (object value in values) {
				objCommand.Parameters.AddWithValue("?", value);
			}
			return objCommand;
		}

		/// <summary>
		/// The first column of the first row, or null when there is no row.
		/// </summary>
		public static object sqlvalue(string strsql, params object[] values)
		{
			OleDbDataReader objRecset = sqlcommand(strsql, values).ExecuteReader();
			object value = objRecset.Read() ? objRecset[0] : null;
			objRecset.Close();
			return value;
		}
	}
}
