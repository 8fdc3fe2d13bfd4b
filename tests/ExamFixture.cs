using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SimulationExam.Tests
{
	/// <summary>
	/// Each test gets a fresh copy of the sample database on modcon.con and the program's state as
	/// at its start. Modal windows (message boxes, About, Register) are answered with Answer and
	/// what they said is kept in Messages. Every window is closed at the end.
	/// </summary>
	public abstract class ExamFixture : IDisposable
	{
		protected readonly List<string> Messages = new List<string>();
		protected DialogResult Answer = DialogResult.Yes;
		private readonly Timer dialogs = new Timer();
		private readonly string database = Path.GetTempFileName();

		protected ExamFixture()
		{
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Exam.mdb"), database, true);
			// The stand-in's connection type, as the program sees it, by reflection: System.Data's
			// own OleDbConnection would be the one named here.
			FieldInfo con = typeof(modcon).GetField("con");
			con.SetValue(null, Activator.CreateInstance(con.FieldType, "Data Source=" + database));
			modcon.con.Open();
			modcon.gblnResOpen = modcon.gblnrevbutclk = modcon.gblnrevbookmarkques = modcon.gblnrevunans = modcon.gblnrevincorrectques = false;
			modcon.gintfontsize = 12;
			modcon.gstrfontcolor = "snow";
			modcon.gstrscreenmode = "normalscreen";
			modcon.mywindowstate = 0;
			dialogs.Interval = 20;
			dialogs.Tick += (sender, e) => {
				foreach (Form form in new ArrayList(Application.OpenForms)) {
					if (form.Modal) {
						FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
						Messages.Add(text == null ? form.Text : (string) text.GetValue(form));
						form.DialogResult = text == null ? DialogResult.OK : Answer;
					}
				}
			};
			dialogs.Start();
		}

		public void Dispose()
		{
			dialogs.Dispose();
			foreach (Form form in new ArrayList(Application.OpenForms)) {
				form.Dispose();
			}
			modcon.con.Close();
			File.Delete(database);
		}

		/// <summary>
		/// The start screen with the given minutes, and Start.
		/// </summary>
		protected static frmexam Start(int minutes)
		{
			frmsingleuser start = new frmsingleuser();
			start.Show();
			start.nudexamtime.Value = minutes;
			start.butstart.PerformClick();
			Application.DoEvents();
			return My.MyProject.Forms.frmexam;
		}

		/// <summary>
		/// Question 1 answered wrong and bookmarked, question 2 right; on to question 3.
		/// </summary>
		protected static void AnswerTheFirstTwo(frmexam exam)
		{
			modcon.rdomcsa[1].Checked = true;
			exam.chkbookmarkques.Checked = true;
			exam.butnext.PerformClick();
			modcon.chkmcma[0].Checked = true;
			modcon.chkmcma[2].Checked = true;
			exam.butnext.PerformClick();
		}

		/// <summary>
		/// Raises a handler the window wires to a control that has no PerformClick.
		/// </summary>
		protected static object Call(object target, string method, params object[] args)
		{
			try {
				return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
			} catch (TargetInvocationException e) {
				throw e.InnerException;
			}
		}

		protected static void Click(object target, string handler)
		{
			Call(target, handler, null, EventArgs.Empty);
		}

		protected static T Field<T>(object target, string name)
		{
			return (T) target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
		}

		protected static void SetField(object target, string name, object value)
		{
			target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
		}

		protected static object Value(string sql, params object[] values)
		{
			return modcon.sqlvalue(sql, values);
		}

		/// <summary>
		/// Drops the answer tile with the given text on slot intslot, as a drag from the tile does.
		/// </summary>
		protected static void Drop(frmexam exam, string tile, int intslot)
		{
			Label lbltile = Array.Find(modcon.lblseldragtypeans, lbl => lbl != null && lbl.Visible && lbl.Text == tile);
			Call(exam, "lblplaceholder_dragdrop", modcon.lblplaceholder[intslot], new DragEventArgs(new DataObject(lbltile), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
		}

		/// <summary>
		/// The window of type T that is open, or null.
		/// </summary>
		protected static T Open<T>() where T : Form
		{
			foreach (Form form in Application.OpenForms) {
				if (form is T && !form.IsDisposed && form.Visible) {
					return (T) form;
				}
			}
			return null;
		}
	}
}
