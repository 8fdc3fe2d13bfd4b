/*
 * Saves and displays the candidate's answers for several question types and runs the exam
 * countdown. Answer handling reads and writes an OleDb database through the shared connection
 * modcon.con, filtering on the current question id modcon.gintqid, and updates shared control
 * arrays held in modcon: placeholder labels, drag labels, radio buttons and checkboxes. The show_
 * methods mark correct answers in PaleGreen, and the save and bookmark methods write the
 * candidate's state back to the tables. load_time sets the hour, minute and second fields from the
 * exam length, and tmrexamtime_Tick counts them down; when time runs out, proctoclose_openedform
 * closes any open helper form and opens the grade form. The scroll handler restacks the current
 * question's controls according to strQuestType.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using OleDb = System.Data.OleDb;

namespace SimulationExam
{
	public partial class frmexam
	{
		
		/// <summary>
		/// Writes the candidate's drag-drop placements back to dragdroptype. Each visible answer
		/// row is paired with the placeholder label at the same position, and the row whose AnsSrNo
		/// equals that position plus one is updated. The AnsSel value depends on what was dropped
		/// there: 0 for an untouched placeholder, the row's own AnsSrNo when the label shows that
		/// row's answer, and otherwise the number stored in the label's Tag.
		/// </summary>
		private void save_dragdroptypeans()
		{
			OleDb.OleDbDataReader objRecset;
			short intplaceholder = 0;
			short shtlblplacenum;
			string strplacetext;
			string strdraggedans;
			// UBound returns the highest index, not the count. Because the loop below tests
			// intplaceholder < intanstot, only slots 0 through intanstot - 1 are written, and any
			// extra rows are read but ignored.
			int intanstot = Information.UBound(modcon.lblplaceholder, 1);
			
			// Conversion.Str puts a leading space before positive numbers, so the concatenated SQL
			// still has a space after the equals sign.
			OleDb.OleDbCommand objCommand = new OleDb.OleDbCommand("Select AnsSrNo,Answer from dragdroptype where QID=" + Conversion.Str(modcon.gintqid) + " and AnsCtlVisible=" + "yes", modcon.con);
			
			objRecset = objCommand.ExecuteReader();
			if (objRecset.HasRows) {
				while (objRecset.Read()) {
					if (intplaceholder < intanstot) {
						// The Tag holds the number of the answer dropped onto this placeholder.
						// Val turns it into a number and Round truncates it to a short; it is only
						// used in the last branch.
						shtlblplacenum = (short) Math.Round(Conversion.Val(modcon.lblplaceholder[intplaceholder].Tag));
						strplacetext = Strings.Trim(modcon.lblplaceholder[intplaceholder].Text);
						strdraggedans = Conversions.ToString(objRecset["Answer"]);
						// "PlaceHolder" is the text procto_unselectdrtypans puts on an empty slot.
						// This comparison uses the untrimmed text, while the next branch compares
						// the trimmed text.
						if (Operators.CompareString(modcon.lblplaceholder[intplaceholder].Text, "PlaceHolder", false) == 0) {
							// Trim removes the space that Str adds, so for slot index 2 the
							// condition reads AnsSrNo=3.
							new OleDb.OleDbCommand("update dragdroptype set AnsSel = 0" + " where QID=" + Conversion.Str(modcon.gintqid) + " and AnsSrNo=" + Strings.Trim(Conversion.Str(intplaceholder + 1)), modcon.con).ExecuteNonQuery();
						} else if (Operators.CompareString(strplacetext, strdraggedans, false) == 0) {
							// The label shows the answer text of the row read at this same
							// position, so that row's AnsSrNo is stored through a parameter
							// instead of the Tag.
							OleDb.OleDbCommand objUpdate = new OleDb.OleDbCommand("update dragdroptype set AnsSel=?" + " where QID=" + Conversion.Str(modcon.gintqid) + " and AnsSrNo=" + Strings.Trim(Conversion.Str(intplaceholder + 1)), modcon.con);
							objUpdate.Parameters.AddWithValue("@AnsSel", objRecset["AnsSrNo"]);
							objUpdate.ExecuteNonQuery();
						} else if (Operators.ConditionalCompareObjectNotEqual(strplacetext, objRecset["Answer"], false)) {
							// The slot holds some other answer, so the Tag number read above is
							// stored as AnsSel.
							new OleDb.OleDbCommand("update dragdroptype set AnsSel=" + Conversion.Str(shtlblplacenum) + " where QID=" + Conversion.Str(modcon.gintqid) + " and AnsSrNo=" + Strings.Trim(Conversion.Str(intplaceholder + 1)), modcon.con).ExecuteNonQuery();
						}
						// Advances only while slots remain, which keeps each reader row paired
						// with the next placeholder position.
						intplaceholder = (short) (intplaceholder + 1);
					}
				}
			}
			objRecset.Close();
		}
		
		/// <summary>
		/// Keeps BookMark_lmode in step with the bookmark checkbox. When checked, it inserts the
		/// question id only if no row exists yet, so repeated saves never create duplicates. When
		/// unchecked, it deletes the question's rows. The Indeterminate state changes nothing.
		/// </summary>
		private void insert_bookmarktable()
		{
			if (chkbookmarkques.CheckState == CheckState.Checked) {
				OleDb.OleDbCommand objCommand = new OleDb.OleDbCommand("SELECT count(*) FROM " + "BookMark_lmode" + " where QId = " + Conversion.Str(modcon.gintqid), modcon.con);
				OleDb.OleDbDataReader objRecset = objCommand.ExecuteReader();
				
				objRecset.Read();
				// count(*) returns one row, and a value of 0 means the question is not yet
				// bookmarked.
				if (Operators.ConditionalCompareObjectEqual(objRecset[0], 0, false)) {
					new OleDb.OleDbCommand("INSERT INTO " + "BookMark_lmode" + " (QId) VALUES (" + Conversion.Str(modcon.gintqid) + ")", modcon.con).ExecuteNonQuery();
				}
				objRecset.Close();
			} else if (chkbookmarkques.CheckState == CheckState.Unchecked) {
				new OleDb.OleDbCommand("Delete from " + "BookMark_lmode" + " where QId = " + Conversion.Str(modcon.gintqid), modcon.con).ExecuteNonQuery();
				chkbookmarkques.CheckState = CheckState.Unchecked;
			}
		}
		/// <summary>
		/// Resets a type 2 drag question to its starting state. The visible answers from DragNDrop
		/// are loaded in AnsSrno order into consecutive lbldragtype2ans labels starting at index 0.
		/// Each label gets Tag 0 and a gray background, every AnsSel for the question is set to 0,
		/// and the tooltips are refreshed last so they describe the new label text.
		/// </summary>
		private void dispdefaultansfor_dragtype2ques()
		{
			OleDb.OleDbCommand objCommand = new OleDb.OleDbCommand("select * from " + "DragNDrop" + " where Qid=" + Conversion.Str(modcon.gintqid) + " and " + "Ansctlvisible" + "=" + "yes" + " order by " + "AnsSrno", modcon.con);
			OleDb.OleDbDataReader objRecset = objCommand.ExecuteReader();
			string strcursrc;
			int intctlindex = 0;
			
			while (objRecset.Read()) {
				strcursrc = Conversions.ToString(objRecset["Answer"]);
				// A label that was hidden is made visible and emptied before the answer text is
				// written to it.
				if (! modcon.lbldragtype2ans[intctlindex].Visible) {
					modcon.lbldragtype2ans[intctlindex].Visible = true;
					modcon.lbldragtype2ans[intctlindex].Text = "";
				}
				modcon.lbldragtype2ans[intctlindex].Text = strcursrc;
				modcon.lbldragtype2ans[intctlindex].Tag = 0;
				modcon.lbldragtype2ans[intctlindex].BackColor = Color.LightGray;
				intctlindex = intctlindex + 1;
			}
			objRecset.Close();
			
			// Runs after the labels are filled and clears any earlier selection, so the stored
			// state matches the default display.
			new OleDb.OleDbCommand("update " + "DragnDrop" + " set " + "AnsSel" + "=" + "0" + " where Qid=" + Conversion.Str(modcon.gintqid) + " and " + "Ansctlvisible" + "=" + "yes", modcon.con).ExecuteNonQuery();
			settooltipfordragtypeanswers();
		}
		
		/// <summary>
		/// Clears the text and restores the gray background on whichever of the first ten drag
		/// answer labels (indices 0 to 9) are visible. Hidden labels are left as they are, and the
		/// database is not touched.
		/// </summary>
		private void dispdefaultansfor_dragtype3ques()
		{
			int intctlindex = 0;
			do {
				if (modcon.lbldragtype2ans[intctlindex].Visible) {
					modcon.lbldragtype2ans[intctlindex].Text = "";
					modcon.lbldragtype2ans[intctlindex].BackColor = Color.LightGray;
				}
				intctlindex = intctlindex + 1;
			} while (intctlindex <= 9);
		}
		
		/// <summary>
		/// Shows the correct drag-drop arrangement. It first counts the rows whose dispcoranssrno
		/// is non-zero, then fetches one answer per position: dispcoranssrno n fills placeholder n
		/// - 1, which is then coloured green. For example, a count of 3 runs three lookups for 1, 2
		/// and 3 and fills placeholders 0 to 2.
		/// </summary>
		private void show_dragdroptypeans()
		{
			// The count sets how many placeholders are filled. A question with no rows marked this
			// way gets a count of 0, and the loop below does not run.
			OleDb.OleDbCommand objCommand = new OleDb.OleDbCommand("select count(dispcoranssrno) from dragdroptype where QID= " + Conversion.Str(modcon.gintqid) + "and dispcoranssrno<>0", modcon.con);
			OleDb.OleDbDataReader objRecset = objCommand.ExecuteReader();
			
			objRecset.Read();
			int intanscount = Conversions.ToInteger(objRecset[0]);
			objRecset.Close();
			
			int intctlindex;
			int loopTo = intanscount - 1;
			for (intctlindex = 0; intctlindex <= loopTo; intctlindex++) {
				objCommand = new OleDb.OleDbCommand("select Answer from dragdroptype where QID=" + Conversion.Str(modcon.gintqid) + "and dispcoranssrno=" + Conversion.Str(intctlindex + 1), modcon.con);
				objRecset = objCommand.ExecuteReader();
				objRecset.Read();
				modcon.lblplaceholder[intctlindex].Text = Conversions.ToString(objRecset[0]);
				modcon.lblplaceholder[intctlindex].BackColor = Color.PaleGreen;
				objRecset.Close();
			}
		}
		
		/// <summary>
		/// Puts placeholders 0 through UBound - 1 back to their empty look: the text "PlaceHolder",
		/// automatic sizing and a pink background. That text is the marker save_dragdroptypeans
		/// treats as "nothing dropped".
		/// </summary>
		private void procto_unselectdrtypans()
		{
			//remove drag n drop dragged items in review mode
			int intanstot = Information.UBound(modcon.lblplaceholder, 1);
			int intplaceholder;
			int loopTo = intanstot - 1;
			for (intplaceholder = 0; intplaceholder <= loopTo; intplaceholder++) {
				modcon.lblplaceholder[intplaceholder].Text = "";
				modcon.lblplaceholder[intplaceholder].Text = "PlaceHolder";
				modcon.lblplaceholder[intplaceholder].AutoSize = true;
				modcon.lblplaceholder[intplaceholder].BackColor = Color.Pink;
			}
		}
		
		/// <summary>
		/// Marks the correct option of a single-answer question. It takes the Index of the first
		/// correct row from Answers and walks the AnsIds rows of the question, counting positions.
		/// When an AnsId matches that Index, the radio button and label at the counted position are
		/// checked and coloured. The position in AnsIds order is therefore the index into rdomcsa
		/// and lblmcsaans.
		/// </summary>
		private void show_singletypeans()
		{
			int intctlctr = 0;
			OleDb.OleDbCommand objCommand;
			OleDb.OleDbDataReader objRecset;
			OleDb.OleDbDataReader objRecIdset;
			
			//displaying the coorect answer
			objCommand = new OleDb.OleDbCommand("SELECT [Index] " + "FROM Answers WHERE " + "QId" + " = " + Conversion.Str(modcon.gintqid) + " and " + "CorrectAns" + " = " + "yes" + " ", modcon.con);
			
			objRecset = objCommand.ExecuteReader();
			while (objRecset.Read()) {
				objCommand = new OleDb.OleDbCommand("select AnsId FROM AnsIds WHERE Qid = " + Conversion.Str(modcon.gintqid), modcon.con);
				objRecIdset = objCommand.ExecuteReader();
				while (objRecIdset.Read()) {
					if (Operators.ConditionalCompareObjectEqual(objRecIdset[0], objRecset[0], false)) {
						modcon.rdomcsa[intctlctr].Checked = true;
						modcon.lblmcsaans[intctlctr].BackColor = Color.PaleGreen;
						// Scrolls the question panel to the bottom when the marked option lies
						// below the panel's height. This happens only when neither the result view
						// nor the review button is active.
						if ((modcon.rdomcsa[intctlctr].Top + modcon.rdomcsa[intctlctr].Height > panelques.Height) && (!modcon.gblnResOpen & !modcon.gblnrevbutclk)) {
							panelques.VerticalScroll.Value = panelques.VerticalScroll.Maximum;
						}
						break;
					}
					intctlctr = intctlctr + 1;
				}
				objRecIdset.Close();
				// Ends after the first correct row, because a single-answer question shows only
				// one checked option.
				break;
			}
			objRecset.Close();
		}
		
		/// <summary>
		/// Returns true when anssel equals the Index of the first correct row in Answers. Only one
		/// row is read, so it expects the question to have a correct-answer row.
		/// </summary>
		private bool checksingtypeansin_resmode(int anssel)
		{
			OleDb.OleDbCommand objCommand = new OleDb.OleDbCommand("SELECT Index FROM Answers where QId = " + Conversion.Str(modcon.gintqid) + " and CorrectAns = yes", modcon.con);
			OleDb.OleDbDataReader objRecset = objCommand.ExecuteReader();
			
			objRecset.Read();
			bool functionReturnValue;
			if (Operators.ConditionalCompareObjectEqual(objRecset[0], anssel, false)) {
				functionReturnValue = true;
			} else {
				functionReturnValue = false;
			}
			objRecset.Close();
			return functionReturnValue;
		}
		/// <summary>
		/// Returns true when anssel is one of the correct Index values. The query filters on both
		/// conditions, so the presence of any row is the answer.
		/// </summary>
		private bool checkmultipletypeansin_resmode(int anssel)
		{
			OleDb.OleDbCommand objCommand = new OleDb.OleDbCommand("SELECT Index from Answers where QId = " + Conversion.Str(modcon.gintqid) + " and CorrectAns = yes and Index=" + Conversion.Str(anssel), modcon.con);
			OleDb.OleDbDataReader objRecset = objCommand.ExecuteReader();
			
			bool functionReturnValue;
			if (objRecset.HasRows) {
				functionReturnValue = true;
			} else {
				functionReturnValue = false;
			}
			objRecset.Close();
			return functionReturnValue;
		}
		
		/// <summary>
		/// Marks every correct option of a multiple-answer question. It first unchecks all chkmcma
		/// boxes, from 0 through UBound inclusive. Then, for each correct Index, it scans AnsIds
		/// from the start, counting positions, and checks and colours the box at the matching
		/// position. For example, if the correct indices match the 2nd and 4th AnsIds rows, boxes 1
		/// and 3 are checked.
		/// </summary>
		private void show_multipletypeans()
		{
			int intctlindex;
			OleDb.OleDbCommand objCommand;
			OleDb.OleDbDataReader objRecset;
			OleDb.OleDbDataReader objRecIdset;
			int loopTo = Information.UBound(modcon.chkmcma, 1);
			
			//checking all the correct answer option which is correct to check as given in db
			for (intctlindex = 0; intctlindex <= loopTo; intctlindex++) {
				modcon.chkmcma[intctlindex].CheckState = CheckState.Unchecked;
			}
			objCommand = new OleDb.OleDbCommand("SELECT [Index] " + "FROM Answers WHERE " + "QId" + " = " + Conversion.Str(modcon.gintqid) + " and " + "CorrectAns" + " = " + "yes" + " ", modcon.con);
			objRecset = objCommand.ExecuteReader();
			while (objRecset.Read()) {
				// The position counter is reset for each correct row because the AnsIds scan
				// starts again from the first row.
				intctlindex = 0;
				objCommand = new OleDb.OleDbCommand("select AnsId FROM AnsIds WHERE Qid = " + Conversion.Str(modcon.gintqid), modcon.con);
				objRecIdset = objCommand.ExecuteReader();
				while (objRecIdset.Read()) {
					if (Operators.ConditionalCompareObjectEqual(objRecIdset[0], objRecset[0], false)) {
						modcon.chkmcma[intctlindex].CheckState = CheckState.Checked;
						modcon.lblmcsaans[intctlindex].BackColor = Color.PaleGreen;
						if ((modcon.chkmcma[intctlindex].Top + modcon.chkmcma[intctlindex].Height > panelques.Height) && (!modcon.gblnResOpen & !modcon.gblnrevbutclk)) {
							panelques.VerticalScroll.Value = panelques.VerticalScroll.Maximum;
						}
						break;
					}
					intctlindex = intctlindex + 1;
				}
				objRecIdset.Close();
			}
			objRecset.Close();
		}
		
		/// <summary>
		/// Marks the correct options of a testlet sub-question chosen by scsubqid, using the rows
		/// of Testlet_ScAns. The sub-question type subqtype selects the controls: "S" uses radio
		/// buttons and stops at the first correct row, while "M" uses checkboxes and goes through
		/// every row. For any other type no control is touched.
		/// </summary>
		private void show_testlettypequesans()
		{
			OleDb.OleDbDataReader objRecset;
			int intctlctr = 0;
			OleDb.OleDbCommand objCommand = new OleDb.OleDbCommand("select * from " + "Testlet_ScAns" + " where " + "Qid" + "=" + Conversion.Str(modcon.gintqid) + " and " + "SubQid" + "=" + Conversion.Str(scsubqid), modcon.con);
			
			objRecset = objCommand.ExecuteReader();
			while (objRecset.Read()) {
				if (Operators.CompareString(subqtype, "S", false) == 0) {
					// IIf yields true only when CorrectAns equals true, so a false or other value
					// leaves the radio button unchecked.
					modcon.rdotestsim[intctlctr].Checked = Conversions.ToBoolean(Interaction.IIf(Operators.ConditionalCompareObjectEqual(objRecset["CorrectAns"], true, false), true, false));
					if (modcon.rdotestsim[intctlctr].Checked) {
						modcon.rdotestsim[intctlctr].BackColor = Color.PaleGreen;
						break;
					} else {
						// In the "S" branch the position advances only past wrong rows, because a
						// correct row exits the loop.
						intctlctr = intctlctr + 1;
					}
				} else if (Operators.CompareString(subqtype, "M", false) == 0) {
					modcon.chktestsim[intctlctr].Checked = Conversions.ToBoolean(Interaction.IIf(Operators.ConditionalCompareObjectEqual(objRecset["CorrectAns"], true, false), true, false));
					if (modcon.chktestsim[intctlctr].Checked) {
						modcon.chktestsim[intctlctr].BackColor = Color.PaleGreen;
					}
					// In the "M" branch the position advances on every row, so row n always maps
					// to checkbox n - 1.
					intctlctr = intctlctr + 1;
				}
			}
			objRecset.Close();
		}
		
		/// <summary>
		/// Same marking as the testlet version, but it reads Simlet_Ans for simsubqid and chooses
		/// controls by simsubqtyp. The position counter advances after every row that does not exit
		/// the loop. Even when the type is neither "S" nor "M", rows still advance the position.
		/// </summary>
		private void show_simlettypequesans()
		{
			OleDb.OleDbDataReader objRecset;
			int intctlctr = 0;
			OleDb.OleDbCommand objCommand = new OleDb.OleDbCommand("select * from " + "Simlet_Ans" + " where " + "Qid" + "=" + Conversion.Str(modcon.gintqid) + " and " + "SubQid" + "=" + Conversion.Str(simsubqid), modcon.con);
			
			objRecset = objCommand.ExecuteReader();
			while (objRecset.Read()) {
				if (Operators.CompareString(simsubqtyp, "S", false) == 0) {
					modcon.rdotestsim[intctlctr].Checked = Conversions.ToBoolean(Interaction.IIf(Operators.ConditionalCompareObjectEqual(objRecset["CorrectAns"], true, false), true, false));
					if (modcon.rdotestsim[intctlctr].Checked) {
						modcon.rdotestsim[intctlctr].BackColor = Color.PaleGreen;
						break;
					}
				} else if (Operators.CompareString(simsubqtyp, "M", false) == 0) {
					modcon.chktestsim[intctlctr].Checked = Conversions.ToBoolean(Interaction.IIf(Operators.ConditionalCompareObjectEqual(objRecset["CorrectAns"], true, false), true, false));
					if (modcon.chktestsim[intctlctr].Checked) {
						modcon.chktestsim[intctlctr].BackColor = Color.PaleGreen;
					}
				}
				intctlctr = intctlctr + 1;
			}
			objRecset.Close();
		}
		
		/// <summary>
		/// Recomputes the vertical positions of the current question's controls when vscrques
		/// scrolls. Each label is placed below the one before it, so the order of the steps
		/// matters: questions first, then answers, then the review blocks that depend on them.
		/// Positions come from the current Top and Height of the controls.
		/// </summary>
		private void vscrques_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			int intctlindex;
			int intctlrevctr;
			int intctlctr;
			// "S" and "M" share the same answer label layout and differ only in which option
			// controls are moved.
			if ((Operators.CompareString(strQuestType, "S", false) == 0) | (Operators.CompareString(strQuestType, "M", false) == 0)) {
				if (modcon.gblnrevbutclk) {
					// In review mode the explanation label is placed 20 pixels below the last
					// answer label (index intansopt - 1), using that label's position before this
					// handler restacks the labels.
					modcon.lblexplnrev.Top = modcon.lblmcsaans[intansopt - 1].Top + modcon.lblmcsaans[intansopt - 1].Height + 20;
				}
				if (Operators.CompareString(strQuestType, "S", false) == 0) {
					int loopTo = intansopt - 1;
					for (intctlindex = 0; intctlindex <= loopTo; intctlindex++) {
						if (intctlindex == 0) {
							// The first answer sits 10 pixels below the question label, and later
							// answers sit 5 pixels below the one before.
							modcon.lblmcsaans[intctlindex].Top = modcon.lblmcsaques.Top + modcon.lblmcsaques.Height + 10;
							// For font sizes 12 and 14 the radio button is set 5 pixels below its
							// label's top instead of 2, to line up with the taller text.
							if ((strsize == 12 | strsize == 14))
								modcon.rdomcsa[intctlindex].Top = modcon.lblmcsaans[intctlindex].Top + 5;
							else
								modcon.rdomcsa[intctlindex].Top = modcon.lblmcsaans[intctlindex].Top + 2;
						} else {
							modcon.lblmcsaans[intctlindex].Top = modcon.lblmcsaans[intctlindex - 1].Top + modcon.lblmcsaans[intctlindex - 1].Height + 5;
							if ((strsize == 12 | strsize == 14))
								modcon.rdomcsa[intctlindex].Top = modcon.lblmcsaans[intctlindex].Top + 5;
							else
								modcon.rdomcsa[intctlindex].Top = modcon.lblmcsaans[intctlindex].Top + 2;
						}
					}
				}
				if (Operators.CompareString(strQuestType, "M", false) == 0) {
					int loopTo1 = intansopt - 1;
					for (intctlindex = 0; intctlindex <= loopTo1; intctlindex++) {
						if (intctlindex == 0) {
							modcon.lblmcsaans[intctlindex].Top = modcon.lblmcsaques.Top + modcon.lblmcsaques.Height + 10;
							if ((strsize == 12 | strsize == 14))
								modcon.chkmcma[intctlindex].Top = modcon.lblmcsaans[intctlindex].Top + 5;
							else
								modcon.chkmcma[intctlindex].Top = modcon.lblmcsaans[intctlindex].Top + 2;
						} else {
							modcon.lblmcsaans[intctlindex].Top = modcon.lblmcsaans[intctlindex - 1].Top + modcon.lblmcsaans[intctlindex - 1].Height + 5;
							if ((strsize == 12 | strsize == 14))
								modcon.chkmcma[intctlindex].Top = modcon.lblmcsaans[intctlindex].Top + 5;
							else
								modcon.chkmcma[intctlindex].Top = modcon.lblmcsaans[intctlindex].Top + 2;
						}
					}
				}
			} else if (Operators.CompareString(strQuestType, "TL", false) == 0) {
				// A testlet stacks its question directly under the description, then the picture
				// directly under the question, with no gaps.
				modcon.lbltestletques.Top = modcon.lbltestletquesdes.Top + modcon.lbltestletquesdes.Height;
				pictestletques.Top = modcon.lbltestletques.Top + modcon.lbltestletques.Height;
			} else if (Operators.CompareString(strQuestType, "DT2", false) == 0) {
				//give different scroll positions to question and answer labels
				intctlctr = 0;
				// Question labels 0 to 9 are stacked 10 pixels apart, starting 20 pixels under
				// lblmcsaques. The step uses the previous index even when that label is hidden.
				do {
					if (modcon.lbldragtype2qus[intctlctr].Visible) {
						if (intctlctr == 0) {
							modcon.lbldragtype2qus[intctlctr].Top = modcon.lblmcsaques.Top + modcon.lblmcsaques.Height + 20;
						} else {
							modcon.lbldragtype2qus[intctlctr].Top = modcon.lbldragtype2qus[intctlctr - 1].Top + modcon.lbldragtype2qus[intctlctr - 1].Height + 10;
						}
					}
					intctlctr = intctlctr + 1;
				} while (intctlctr <= 9);
				
				intctlctr = 0;
				do {
					if (modcon.lbldragtype2ans[intctlctr].Visible) {
						if (intctlctr == 0) {
							// The answer column starts level with the first question label, so
							// both columns begin at the same height.
							modcon.lbldragtype2ans[intctlctr].Top = modcon.lbldragtype2qus[0].Top;
						} else {
							modcon.lbldragtype2ans[intctlctr].Top = modcon.lbldragtype2ans[intctlctr - 1].Top + modcon.lbldragtype2ans[intctlctr - 1].Height + 10;
						}
					}
					intctlctr = intctlctr + 1;
				} while (intctlctr <= 9);
				
				if (modcon.gblnrevbutclk) {
					//review answer position reposition
					intctlrevctr = 0;
					intctlctr = 0;
					intctlindex = 0;
					// Counts the visible question labels. Using count - 1 as an index assumes the
					// visible labels run from index 0 without gaps. For example, 4 visible labels
					// place the correct-answer heading under lbldragtype2qus[3].
					do {
						if (modcon.lbldragtype2qus[intctlindex].Visible) {
							intctlctr = intctlctr + 1;
						}
						intctlindex = intctlindex + 1;
					} while (intctlindex <= 9);
					modcon.lblcoransrev.Top = modcon.lbldragtype2qus[intctlctr - 1].Top + modcon.lbldragtype2qus[intctlctr - 1].Height + 10;
					intctlindex = 0;
					do {
						if (modcon.lbldragtype2qusrev[intctlindex].Visible) {
							if (intctlindex == 0) {
								modcon.lbldragtype2qusrev[intctlindex].Top = modcon.lblcoransrev.Top + modcon.lblcoransrev.Height + 10;
							} else {
								modcon.lbldragtype2qusrev[intctlindex].Top = modcon.lbldragtype2qusrev[intctlindex - 1].Top + modcon.lbldragtype2qusrev[intctlindex - 1].Height + 10;
							}
							intctlrevctr = intctlrevctr + 1;
						}
						if (modcon.lbldragtype2ansrev[intctlindex].Visible) {
							if (intctlindex == 0) {
								modcon.lbldragtype2ansrev[intctlindex].Top = modcon.lbldragtype2qusrev[0].Top;
							} else {
								modcon.lbldragtype2ansrev[intctlindex].Top = modcon.lbldragtype2ansrev[intctlindex - 1].Top + modcon.lbldragtype2ansrev[intctlindex - 1].Height + 10;
							}
						}
						intctlindex = intctlindex + 1;
					} while (intctlindex <= 9);
					// intctlrevctr counts the visible review question labels, so the explanation
					// goes under the last of them.
					modcon.lblexplnrev.Top = modcon.lbldragtype2qusrev[intctlrevctr - 1].Top + modcon.lbldragtype2qusrev[intctlrevctr - 1].Height + 10;
				} else if (modcon.gblnResOpen) {
					intctlrevctr = 0;
					intctlctr = 0;
					// In result mode the correct-answer block is laid out only when
					// checkansfor_dragdroptype2ques returns false, and no explanation label is
					// placed.
					if (! checkansfor_dragdroptype2ques()) {
						intctlindex = 0;
						do {
							if (modcon.lbldragtype2qus[intctlindex].Visible) {
								intctlctr = intctlctr + 1;
							}
							intctlindex = intctlindex + 1;
						} while (intctlindex <= 9);
						
						//review answers - Setting the Ctops for the Reviech Answers
						modcon.lblcoransrev.Top = modcon.lbldragtype2qus[intctlctr - 1].Top + modcon.lbldragtype2qus[intctlctr - 1].Height + 10;
						intctlindex = 0;
						do {
							if (modcon.lbldragtype2qusrev[intctlindex].Visible) {
								if (intctlindex == 0) {
									modcon.lbldragtype2qusrev[intctlindex].Top = modcon.lblcoransrev.Top + modcon.lblcoransrev.Height + 10;
								} else {
									modcon.lbldragtype2qusrev[intctlindex].Top = modcon.lbldragtype2qusrev[intctlindex - 1].Top + modcon.lbldragtype2qusrev[intctlindex - 1].Height + 10;
								}
								intctlrevctr = intctlrevctr + 1;
							}
							if (modcon.lbldragtype2ansrev[intctlindex].Visible) {
								if (intctlindex == 0) {
									modcon.lbldragtype2ansrev[intctlindex].Top = modcon.lbldragtype2qusrev[0].Top;
								} else {
									modcon.lbldragtype2ansrev[intctlindex].Top = modcon.lbldragtype2ansrev[intctlindex - 1].Top + modcon.lbldragtype2ansrev[intctlindex - 1].Height + 10;
								}
							}
							intctlindex = intctlindex + 1;
						} while (intctlindex <= 9);
					}
				}
			}
		}
		
		/// <summary>
		/// Sets the starting countdown from modcon.gintExamTime in minutes. One minute is taken off
		/// because the seconds start at 59. For example, 90 gives 1 hour 30 minutes, then 1:29:59,
		/// shown as "01:29:59". For 60, the minutes drop to -1 and an hour is borrowed, giving
		/// 00:59:59.
		/// </summary>
		private void load_time()
		{
			//calculate hours and set then
			mintExamHrs = (short) (modcon.gintExamTime / 60);
			// Minutes are the remainder after whole hours are taken out.
			mintExamMins = (short) (modcon.gintExamTime % 60);
			mintExamSec = 59;
			
			mintExamMins = (short) (mintExamMins - 1);
			// The hour borrow happens only outside the result view, where gblnResOpen is false.
			if ((mintExamMins < 0 & !modcon.gblnResOpen)) {
				mintExamHrs = (short) (mintExamHrs - 1);
				// A length of 0 leaves no hour to borrow. The exam ends at once, the multi-user or
				// single-user login form opens according to gblnmuser, and this form is closed.
				if (mintExamHrs < 0) {
					Interaction.MsgBox("TIME UP", MsgBoxStyle.Information, "Exam Time");
					if (modcon.gblnmuser) {
						frmmultiuserlogin objmlogin = new frmmultiuserlogin();
						objmlogin.Show();
					} else {
						frmsingleuser objslogin = new frmsingleuser();
						objslogin.Show();
					}
					Close();
				} else {
					mintExamMins = 59;
				}
			} else {
				mintExamSec = 59;
			}
			
			string strHrs = Conversions.ToString(mintExamHrs);
			string strMin = Conversions.ToString(mintExamMins);
			string strSec = Conversions.ToString(mintExamSec);
			// Pads values below 10 with a leading zero, so 5 is shown as "05".
			if (Conversions.ToDouble(strHrs) < 10) {
				strHrs = "0" + strHrs;
			}
			if (Conversions.ToDouble(strMin) < 10) {
				strMin = "0" + strMin;
			}
			if (Conversions.ToDouble(strSec) < 10) {
				strSec = "0" + strSec;
			}
			
			lbltime.Text = strHrs + ":" + strMin + ":" + strSec;
		}
		
		/// <summary>
		/// Counts down one second per tick, borrowing from minutes and then hours in the same way
		/// as load_time. When the hours go negative, the timer is stopped before the message box,
		/// so no further tick can fire while it is open. proctoclose_openedform then ends the exam.
		/// </summary>
		private void tmrexamtime_Tick(object sender, System.EventArgs e)
		{
			mintExamSec = (short) (mintExamSec - 1);
			if (mintExamSec < 0) {
				mintExamMins = (short) (mintExamMins - 1);
				if (mintExamMins < 0) {
					mintExamHrs = (short) (mintExamHrs - 1);
					if (mintExamHrs < 0) {
						tmrexamtime.Enabled = false;
						Interaction.MsgBox("Sorry! You have exceeded the given time. The exam will end now", MsgBoxStyle.Information, "Exam Time...");
						//close opened forms and call grade form
						proctoclose_openedform();
					} else {
						mintExamMins = 59;
						mintExamSec = 59;
					}
				} else {
					mintExamSec = 59;
				}
			}
			
			string strHrs = Conversions.ToString(mintExamHrs);
			string strMin = Conversions.ToString(mintExamMins);
			string strSec = Conversions.ToString(mintExamSec);
			if (Conversions.ToDouble(strHrs) < 10) {
				strHrs = "0" + strHrs;
			}
			if (Conversions.ToDouble(strMin) < 10) {
				strMin = "0" + strMin;
			}
			if (Conversions.ToDouble(strSec) < 10) {
				strSec = "0" + strSec;
			}
			
			lbltime.Text = strHrs + ":" + strMin + ":" + strSec;
			//setting the time in different controls
			if (mblnExhClk) {
				// The same time text is copied to the helper form that is open. The flags are
				// tested in order, so only the first one set gets the update. The flash card form
				// gets none, and the simulation flag updates both the simulator and simlet forms.
				SimulationExam.My.MyProject.Forms.frmexhibit.lbltime.Text = lbltime.Text;
			} else if (mblnRevClk) {
				SimulationExam.My.MyProject.Forms.frmreview.lbltime.Text = lbltime.Text;
			} else if (mblnFlashClk) {
			} else if (mblnnotesclk) {
				SimulationExam.My.MyProject.Forms.frmnotes.lbltime.Text = lbltime.Text;
			} else if (mblnsimclk) {
				SimulationExam.My.MyProject.Forms.frmsimulator.lbltime.Text = lbltime.Text;
				SimulationExam.My.MyProject.Forms.frmsimlet.lbltime.Text = lbltime.Text;
			}
		}
		
		/// <summary>
		/// Ends the exam when time expires. Whichever helper form is flagged as open is closed by
		/// calling its close or cancel handler directly, with a null sender. Its flag is cleared
		/// first. Then a grade form opens in modcon.mywindowstate and this form is disposed. With
		/// no helper open, the prev and next buttons are disabled first.
		/// </summary>
		private void proctoclose_openedform()
		{
			if (mblnExhClk) {
				mblnExhClk = false;
				SimulationExam.My.MyProject.Forms.frmexhibit.butclose_Click(null, new System.EventArgs());
				{
					frmgrade objgrade = new frmgrade();
					objgrade.WindowState = modcon.mywindowstate;
					objgrade.Show();
				}
				Dispose();
			} else if (mblnFlashClk) {
				mblnFlashClk = false;
				SimulationExam.My.MyProject.Forms.frmflashcard.butclose_Click(null, new System.EventArgs());
				{
					frmgrade objgrade = new frmgrade();
					objgrade.WindowState = modcon.mywindowstate;
					objgrade.Show();
				}
				Dispose();
			} else if (mblnnotesclk) {
				mblnnotesclk = false;
				SimulationExam.My.MyProject.Forms.frmnotes.butcancel_Click(null, new System.EventArgs());
				{
					frmgrade objgrade = new frmgrade();
					objgrade.WindowState = modcon.mywindowstate;
					objgrade.Show();
				}
				Dispose();
			} else if (mblnRevClk) {
				mblnRevClk = false;
				SimulationExam.My.MyProject.Forms.frmreview.butclose_Click(null, new System.EventArgs());
				{
					frmgrade objgrade = new frmgrade();
					objgrade.WindowState = modcon.mywindowstate;
					objgrade.Show();
				}
				Dispose();
			} else if (mblnsimclk) {
				mblnsimclk = false;
				
				// The simulation flag covers two forms, and strQuestType picks which one to close:
				// "SIM" for the simulator, "SML" for the simlet.
				if (Operators.CompareString(strQuestType, "SIM", false) == 0) {
					SimulationExam.My.MyProject.Forms.frmsimulator.butcancel_Click(null, new System.EventArgs());
				} else if (Operators.CompareString(strQuestType, "SML", false) == 0) {
					SimulationExam.My.MyProject.Forms.frmsimlet.butclose_Click(null, new System.EventArgs());
				}
				
				{
					frmgrade objgrade = new frmgrade();
					objgrade.WindowState = modcon.mywindowstate;
					objgrade.Show();
				}
				Dispose();
			} else {
				butprev.Enabled = false;
				butnext.Enabled = false;
				{
					frmgrade objgrade = new frmgrade();
					objgrade.WindowState = modcon.mywindowstate;
					objgrade.Show();
				}
				Dispose();
			}
		}
		
		/// <summary>
		/// Jumps to the question chosen in the review grid. intcurqid is a position that
		/// QuestIds.Index maps to a QId. The current question's controls are removed by type before
		/// the new question is drawn. The id label, bookmark state and notes are refreshed after
		/// procto_dispquesandansoption, so they show whatever that call leaves in modcon.gintqid.
		/// </summary>
		public void procfor_datagrdreviewclk(short intcurqid)
		{
			remove_controls(strQuestType);
			OleDb.OleDbCommand objCommand = new OleDb.OleDbCommand("SELECT QId " + "FROM " + "QuestIds" + " where " + "Index" + " = " + Conversion.Str(intcurqid), modcon.con);
			OleDb.OleDbDataReader objRecset = objCommand.ExecuteReader();
			
			objRecset.Read();
			// Reads the first row only, so the index is expected to exist in QuestIds.
			short intqid = Conversions.ToShort(objRecset[0]);
			objRecset.Close();
			procto_dispquesandansoption(intqid);
			lblqid.Text = Conversions.ToString(modcon.gintqid);
			disp_bookmarkedques();
			fetch_usernotes();
		}
	}
	
}
