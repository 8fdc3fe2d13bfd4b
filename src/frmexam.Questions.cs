using System;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SimulationExam
{
	public partial class frmexam
	{
		/// <summary>
		/// Shows question intqid: its number, its controls by type and, in review and result
		/// modes, its correct answers and explanation, in the colours and screen mode in force.
		/// </summary>
		public void procto_dispquesandansoption(short intqid)
		{
			modcon.gintqid = intqid;
			OleDbDataReader objRecset = modcon.sqlcommand("select QType,QName,QDesc,QPicture from Questions where QID=?", intqid).ExecuteReader();
			objRecset.Read();
			strQuestType = Conversions.ToString(objRecset["QType"]);
			string strques = Conversions.ToString(objRecset["QName"]);
			string strdesc = Conversions.ToString(objRecset["QDesc"]);
			string strpicture = Conversions.ToString(objRecset["QPicture"]);
			objRecset.Close();

			// While a review set is on, the number counts within that set.
			mintCurQuesInd = Conversions.ToShort(modcon.sqlvalue("select Index from QuestIds where QId=?", intqid));
			string strfilter = reviewfilter();
			int intposition = Conversions.ToInteger(modcon.sqlvalue("select count(*) from QuestIds where Index<=?" + strfilter, mintCurQuesInd));
			if (inttotrevqus > 0) {
				mintrevquessno = intposition;
			}
			lblselquesnum.Text = "Question " + intposition + " of " + Conversions.ToString(modcon.sqlvalue("select count(*) from QuestIds where Index>=0" + strfilter));
			lblqid.Text = Conversions.ToString(modcon.gintqid);

			TableLayoutPanel2.RowStyles[0].Height = 50;
			TableLayoutPanel2.RowStyles[1].Height = 50;
			pictestletques.Visible = false;
			butsimulator.Visible = (Operators.CompareString(strQuestType, "SIM", false) == 0) | (Operators.CompareString(strQuestType, "SML", false) == 0);
			butsimulator.Text = Operators.CompareString(strQuestType, "SML", false) == 0 ? "Simlet" : "Simulator";
			bool blnreview = modcon.gblnrevbutclk | modcon.gblnResOpen;
			if (blnreview) {
				string strexpln = checkforhtmlexpln(intqid);
				modcon.lblexplnrev = newlabel(panelques, string.IsNullOrEmpty(strexpln) ? "" : "Explanation: " + File.ReadAllText(Path.Combine(My.MyProject.Application.Info.DirectoryPath, strexpln)), 17, 0);
			}

			switch (strQuestType) {
				case "DT":
					displaydragtypeques();
					dispdragtypeansoption();
					if (modcon.gblnrevbutclk) {
						procto_unselectdrtypans();
						show_dragdroptypeans();
					}
					break;
				case "S":
				case "M":
					modcon.lblmcsaques = newlabel(panelques, strques, 17, 19);
					disp_mcsaansoptions(Operators.CompareString(strQuestType, "S", false) == 0);
					break;
				case "TL":
					modcon.lbltestletquesdes = newlabel(panelques, strdesc, 17, 13);
					modcon.lbltestletques = newlabel(panelques, strques, 17, modcon.lbltestletquesdes.Bottom);
					pictestletques.Top = modcon.lbltestletques.Bottom;
					if (Operators.CompareString(strpicture, "", false) != 0) {
						pictestletques.Load(Path.Combine(My.MyProject.Application.Info.DirectoryPath, strpicture));
						pictestletques.Visible = true;
					}
					create_subquesbuttons("Testlet_ScsubQus");
					populatetestletsubquesandans(Conversions.ToInteger(modcon.buttestsimques[0].Tag));
					break;
				case "SML":
					populatesimletques();
					create_subquesbuttons("Simlet_SubQus");
					populatesimletsubques(Conversions.ToInteger(modcon.buttestsimques[0].Tag));
					break;
				case "DT2":
				case "DT3":
					modcon.lblmcsaques = newlabel(panelques, strques, 17, 19);
					disp_dragtype2ques();
					break;
				default:
					modcon.lblmcsaques = newlabel(panelques, strques, 17, 19);
					break;
			}

			if (blnreview) {
				// The explanation goes under the lowest control of the question panel.
				int intbottom = 0;
				foreach (Control ctl in panelques.Controls) {
					if (ctl != modcon.lblexplnrev && ctl.Visible) {
						intbottom = Math.Max(intbottom, ctl.Bottom);
					}
				}
				modcon.lblexplnrev.Top = intbottom + 20;
			}
			disp_screencoloranddisplaymode();
		}

		/// <summary>
		/// The QuestIds condition of the review set that is on, or "" when none is.
		/// </summary>
		private string reviewfilter()
		{
			if (inttotrevqus == 0) {
				return "";
			}
			if (modcon.gblnrevbookmarkques) {
				return " and Bookmarked=Yes";
			}
			return modcon.gblnrevunans ? " and Attempted=No" : " and Incorrect=Yes";
		}

		/// <summary>
		/// An autosizing label in the question font, wrapped inside its panel.
		/// </summary>
		private Label newlabel(Control parent, string strtext, int intleft, int inttop)
		{
			Label lbl = new Label();
			lbl.AutoSize = true;
			lbl.MaximumSize = new Size(parent.Width - 50, 0);
			lbl.Font = new Font("Microsoft Sans Serif", strsize, FontStyle.Regular);
			lbl.Location = new Point(intleft, inttop);
			lbl.Text = strtext;
			parent.Controls.Add(lbl);
			return lbl;
		}

		/// <summary>
		/// One radio button (S) or check box (M) per AnsIds row, in that order, each with the
		/// option's text from Answers beside it and its AnsId in the Tag.
		/// </summary>
		private void disp_mcsaansoptions(bool blnsingle)
		{
			intansopt = 0;
			modcon.rdomcsa = new RadioButton[0];
			modcon.chkmcma = new CheckBox[0];
			modcon.lblmcsaans = new Label[0];
			OleDbDataReader objRecIdset = modcon.sqlcommand("select AnsId,AnsSel from AnsIds where Qid=?", modcon.gintqid).ExecuteReader();
			while (objRecIdset.Read()) {
				modcon.lblmcsaans = (Label[]) Utils.CopyArray(modcon.lblmcsaans, new Label[intansopt + 1]);
				modcon.lblmcsaans[intansopt] = newlabel(panelques, Conversions.ToString(modcon.sqlvalue("select Answer from Answers where QId=? and Index=?", modcon.gintqid, objRecIdset[0])), 37, 0);
				ButtonBase butoption;
				if (blnsingle) {
					modcon.rdomcsa = (RadioButton[]) Utils.CopyArray(modcon.rdomcsa, new RadioButton[intansopt + 1]);
					modcon.rdomcsa[intansopt] = new RadioButton();
					modcon.rdomcsa[intansopt].Checked = Conversions.ToBoolean(objRecIdset[1]);
					butoption = modcon.rdomcsa[intansopt];
				} else {
					modcon.chkmcma = (CheckBox[]) Utils.CopyArray(modcon.chkmcma, new CheckBox[intansopt + 1]);
					modcon.chkmcma[intansopt] = new CheckBox();
					modcon.chkmcma[intansopt].Checked = Conversions.ToBoolean(objRecIdset[1]);
					butoption = modcon.chkmcma[intansopt];
				}
				butoption.Tag = objRecIdset[0];
				butoption.SetBounds(17, 0, 18, 18);
				panelques.Controls.Add(butoption);
				intansopt = intansopt + 1;
			}
			objRecIdset.Close();

			if (blnsingle) {
				setfontsizeforsingtypeques();
			} else {
				setfontsizeformultipletypeques();
			}
		}

		/// <summary>
		/// The questions' and answers' columns of a DT2 or DT3 question from its DragNDrop rows;
		/// in review, and in results when the stored answer is wrong, the correct pairs under
		/// lblcoransrev.
		/// </summary>
		private void disp_dragtype2ques()
		{
			modcon.lbldragtype2qus = new Label[10];
			modcon.lbldragtype2ans = new Label[10];
			modcon.lbldragtype2qusrev = new Label[10];
			modcon.lbldragtype2ansrev = new Label[10];
			for (int intctlindex = 0; intctlindex <= 9; intctlindex++) {
				modcon.lbldragtype2qus[intctlindex] = newlabel(panelques, "", 17, 0);
				modcon.lbldragtype2ans[intctlindex] = newlabel(panelques, "", 17, 0);
				modcon.lbldragtype2qusrev[intctlindex] = newlabel(panelques, "", 17, 0);
				modcon.lbldragtype2ansrev[intctlindex] = newlabel(panelques, "", 17, 0);
				modcon.lbldragtype2qus[intctlindex].Visible = false;
				modcon.lbldragtype2ans[intctlindex].Visible = false;
				modcon.lbldragtype2qusrev[intctlindex].Visible = false;
				modcon.lbldragtype2ansrev[intctlindex].Visible = false;
				modcon.lbldragtype2ans[intctlindex].BorderStyle = BorderStyle.FixedSingle;
			}
			modcon.lblcoransrev = newlabel(panelques, "Correct answer:", 17, 0);
			modcon.lblcoransrev.Visible = false;

			int intrev = 0;
			OleDbDataReader objRecset = modcon.sqlcommand("select Question,Dispcoranssrno from DragNDrop where Qid=? and Ansctlvisible=Yes order by AnsSrno", modcon.gintqid).ExecuteReader();
			while (objRecset.Read()) {
				string strques = Conversions.ToString(objRecset[0]);
				if (Operators.CompareString(strques, "", false) != 0) {
					modcon.lbldragtype2qus[intrev].Text = strques;
					modcon.lbldragtype2qus[intrev].Visible = true;
					modcon.lbldragtype2qusrev[intrev].Text = strques;
					modcon.lbldragtype2ansrev[intrev].Text = Conversions.ToString(modcon.sqlvalue("select Answer from DragNDrop where Qid=? and AnsSrno=?", modcon.gintqid, objRecset[1]));
					intrev = intrev + 1;
				}
			}
			objRecset.Close();

			dispdefaultansfor_dragtype2ques();
			bool blnright;
			if (Operators.CompareString(strQuestType, "DT3", false) == 0) {
				dispdefaultansfor_dragtype3ques();
				blnright = checkansfor_dragdroptype3ques();
			} else {
				blnright = checkansfor_dragdroptype2ques();
			}
			if (modcon.gblnrevbutclk | (modcon.gblnResOpen & !blnright)) {
				modcon.lblcoransrev.Visible = true;
				for (int intctlindex = 0; intctlindex < intrev; intctlindex++) {
					modcon.lbldragtype2qusrev[intctlindex].Visible = true;
					modcon.lbldragtype2ansrev[intctlindex].Visible = true;
				}
			}
			setfontfor_dragtype2ques();
		}

		/// <summary>
		/// Each answer label's text as its tooltip.
		/// </summary>
		private void settooltipfordragtypeanswers()
		{
			for (int intctlindex = 0; intctlindex <= 9; intctlindex++) {
				ToolTip1.SetToolTip(modcon.lbldragtype2ans[intctlindex], modcon.lbldragtype2ans[intctlindex].Text);
			}
		}

		/// <summary>
		/// Sizes every visible label of each column to the column's longest text, stacks the
		/// questions under the question text and sets the answers' column to their right.
		/// </summary>
		private void assignwidthandheight_todragtype2ctls()
		{
			for (int intctlindex = 0; intctlindex <= 9; intctlindex++) {
				Label lblques = modcon.lbldragtype2qus[intctlindex];
				Label lblans = modcon.lbldragtype2ans[intctlindex];
				if (lblques.Visible && Strings.Len(lblques.Text) >= tmpmaxquslen) {
					tmpmaxquslen = Strings.Len(lblques.Text);
					mxquswt = lblques.PreferredWidth;
					mxqusht = lblques.PreferredHeight;
				}
				if (lblans.Visible && Strings.Len(lblans.Text) >= tmpmaxanslen) {
					tmpmaxanslen = Strings.Len(lblans.Text);
					mxanswt = lblans.PreferredWidth;
					mxansht = lblans.PreferredHeight;
				}
			}
			for (int intctlindex = 0; intctlindex <= 9; intctlindex++) {
				Label lblques = modcon.lbldragtype2qus[intctlindex];
				Label lblans = modcon.lbldragtype2ans[intctlindex];
				lblques.AutoSize = false;
				lblques.Size = new Size(mxquswt, mxqusht);
				lblques.Top = intctlindex == 0 ? modcon.lblmcsaques.Bottom + 20 : modcon.lbldragtype2qus[intctlindex - 1].Bottom + 10;
				lblans.AutoSize = false;
				lblans.Size = new Size(Math.Max(mxanswt, 100), Math.Max(mxansht, mxqusht));
				lblans.Left = lblques.Left + mxquswt + 100;
				lblans.Top = intctlindex == 0 ? lblques.Top : modcon.lbldragtype2ans[intctlindex - 1].Bottom + 10;
			}
		}

		/// <summary>
		/// A DT2 answer is right when every question row holds the answer that its Dispcoranssrno
		/// names.
		/// </summary>
		private bool checkansfor_dragdroptype2ques()
		{
			return Conversions.ToInteger(modcon.sqlvalue("select count(*) from DragNDrop where Qid=? and Dispcoranssrno<>0 and AnsSel<>Dispcoranssrno", modcon.gintqid)) == 0;
		}

		/// <summary>
		/// DT3 stores its answer as DT2 does, against the blanked answers' column.
		/// </summary>
		private bool checkansfor_dragdroptype3ques()
		{
			return checkansfor_dragdroptype2ques();
		}

		/// <summary>
		/// A tile text ending in a colon is a caption over the tiles, not a tile.
		/// </summary>
		private bool checkforcaption(ref string strChktext)
		{
			return Operators.CompareString(Strings.Right(Strings.Trim(strChktext), 1), ":", false) == 0;
		}

		/// <summary>
		/// In review and result modes, the options saved as chosen that are wrong turn red.
		/// </summary>
		private void checkfor_singleandmultipletypeans_forcolorchange()
		{
			if (!modcon.gblnrevbutclk & !modcon.gblnResOpen) {
				return;
			}
			bool blnsingle = Operators.CompareString(strQuestType, "S", false) == 0;
			for (int intctlindex = 0; intctlindex < intansopt; intctlindex++) {
				int intansid = Conversions.ToInteger(blnsingle ? modcon.rdomcsa[intctlindex].Tag : modcon.chkmcma[intctlindex].Tag);
				if (Conversions.ToBoolean(modcon.sqlvalue("select AnsSel from AnsIds where Qid=? and AnsId=?", modcon.gintqid, intansid))
					&& !(blnsingle ? checksingtypeansin_resmode(intansid) : checkmultipletypeansin_resmode(intansid))) {
					modcon.lblmcsaans[intctlindex].BackColor = Color.Red;
				}
			}
		}

		private void checkfor_testletansforsingletypeques_colorchange()
		{
			colourwrongsubquesoptions(modcon.rdotestsim);
		}

		private void checkfor_testletansformultipletypeques_colorchange()
		{
			colourwrongsubquesoptions(modcon.chktestsim);
		}

		/// <summary>
		/// A sub-question option saved as chosen whose Tag (its CorrectAns) is false turns red.
		/// </summary>
		private void colourwrongsubquesoptions(ButtonBase[] options)
		{
			bool blntestlet = Operators.CompareString(strQuestType, "TL", false) == 0;
			foreach (ButtonBase butoption in options) {
				if (Conversions.ToBoolean(modcon.sqlvalue("select AnsSel from " + (blntestlet ? "Testlet_ScAns" : "Simlet_Ans") + " where Qid=? and SubQid=? and Answer=?", modcon.gintqid, blntestlet ? scsubqid : simsubqid, butoption.Text))
					&& !Conversions.ToBoolean(butoption.Tag)) {
					butoption.BackColor = Color.Red;
				}
			}
		}

		private static bool ischecked(ButtonBase butoption)
		{
			return butoption is RadioButton ? ((RadioButton) butoption).Checked : ((CheckBox) butoption).Checked;
		}

		/// <summary>
		/// In review and result modes the marking comes with the colours, from
		/// disp_screencoloranddisplaymode.
		/// </summary>
		private void populatetestletsubquesansoption()
		{
			populatesubquesansoption("Testlet_ScAns", scsubqid, subqtype);
		}

		private void populatesimletsubquesansoption()
		{
			populatesubquesansoption("Simlet_Ans", simsubqid, simsubqtyp);
			if (modcon.gblnrevbutclk | modcon.gblnResOpen) {
				if (Operators.CompareString(simsubqtyp, "S", false) == 0) {
					checkfor_testletansforsingletypeques_colorchange();
				} else {
					checkfor_testletansformultipletypeques_colorchange();
				}
				show_simlettypequesans();
			}
		}

		/// <summary>
		/// One radio button (type S) or check box (M) per option row of the sub-question, under
		/// lbltestsimsubques, checked as saved, with its CorrectAns in the Tag.
		/// </summary>
		private void populatesubquesansoption(string strtable, int intsubqid, string strtype)
		{
			bool blnsingle = Operators.CompareString(strtype, "S", false) == 0;
			modcon.rdotestsim = new RadioButton[0];
			modcon.chktestsim = new CheckBox[0];
			int intcnt = 0;
			int inttop = modcon.lbltestsimsubques.Bottom + 10;
			OleDbDataReader objRecset = modcon.sqlcommand("select Answer,CorrectAns,AnsSel from " + strtable + " where Qid=? and SubQid=?", modcon.gintqid, intsubqid).ExecuteReader();
			while (objRecset.Read()) {
				ButtonBase butoption;
				if (blnsingle) {
					modcon.rdotestsim = (RadioButton[]) Utils.CopyArray(modcon.rdotestsim, new RadioButton[intcnt + 1]);
					modcon.rdotestsim[intcnt] = new RadioButton();
					modcon.rdotestsim[intcnt].Checked = Conversions.ToBoolean(objRecset["AnsSel"]);
					butoption = modcon.rdotestsim[intcnt];
				} else {
					modcon.chktestsim = (CheckBox[]) Utils.CopyArray(modcon.chktestsim, new CheckBox[intcnt + 1]);
					modcon.chktestsim[intcnt] = new CheckBox();
					modcon.chktestsim[intcnt].Checked = Conversions.ToBoolean(objRecset["AnsSel"]);
					butoption = modcon.chktestsim[intcnt];
				}
				butoption.Text = Conversions.ToString(objRecset["Answer"]);
				butoption.Tag = objRecset["CorrectAns"];
				butoption.AutoSize = true;
				butoption.Font = new Font("Microsoft Sans Serif", strsize, FontStyle.Regular);
				butoption.Location = new Point(modcon.lbltestsimsubques.Left, inttop);
				panelansoption.Controls.Add(butoption);
				inttop = butoption.Bottom + 5;
				intcnt = intcnt + 1;
			}
			objRecset.Close();
		}

		/// <summary>
		/// One button per sub-question row of the testlet or simlet, beside the question number,
		/// with the SubQid in its Tag. The array keeps one spare last entry, as VB's ReDim does.
		/// </summary>
		private void create_subquesbuttons(string strtable)
		{
			int intcnt = 0;
			modcon.buttestsimques = new Button[1];
			OleDbDataReader objRecset = modcon.sqlcommand("select SubQid from " + strtable + " where Qid=? order by SubQid", modcon.gintqid).ExecuteReader();
			while (objRecset.Read()) {
				modcon.buttestsimques = (Button[]) Utils.CopyArray(modcon.buttestsimques, new Button[intcnt + 2]);
				modcon.buttestsimques[intcnt] = new Button();
				modcon.buttestsimques[intcnt].Text = "Question " + (intcnt + 1);
				modcon.buttestsimques[intcnt].Tag = objRecset[0];
				modcon.buttestsimques[intcnt].AutoSize = true;
				modcon.buttestsimques[intcnt].Font = new Font("Microsoft Sans Serif", strsize, FontStyle.Regular);
				modcon.buttestsimques[intcnt].Location = new Point(lblselquesnum.Left + 160 + intcnt * 120, lblselquesnum.Top);
				modcon.buttestsimques[intcnt].Click += new EventHandler(buttestsimques_Click);
				panelansoption.Controls.Add(modcon.buttestsimques[intcnt]);
				intcnt = intcnt + 1;
			}
			objRecset.Close();
		}

		/// <summary>
		/// Saves the shown sub-question and shows the one of the button clicked.
		/// </summary>
		private void buttestsimques_Click(object sender, EventArgs e)
		{
			savequestion();
			int intsubqid = Conversions.ToInteger(((Button) sender).Tag);
			if (Operators.CompareString(strQuestType, "TL", false) == 0) {
				cleartestsimansoption_controls();
				populatetestletsubquesandans(intsubqid);
			} else {
				disposecontrols(modcon.rdotestsim, modcon.chktestsim, new Control[] { modcon.lbltestsimsubques });
				populatesimletsubques(intsubqid);
			}
			disp_screencoloranddisplaymode();
		}

		private static void disposecontrols(params Control[][] arrays)
		{
			foreach (Control[] ctls in arrays) {
				if (ctls != null) {
					foreach (Control ctl in ctls) {
						if (ctl != null) {
							ctl.Dispose();
						}
					}
				}
			}
		}

		/// <summary>
		/// Takes every control that question display made off the panels, so the next question
		/// starts on clean ones.
		/// </summary>
		private void remove_controls(string strtype)
		{
			if (Operators.CompareString(strtype, "TL", false) == 0) {
				cleartestsimansoption_controls();
			}
			disposecontrols(modcon.lbldragtypeques, modcon.lblplaceholder, modcon.lblseldragtypeans, modcon.lblmcsaans,
				modcon.lbldragtype2qus, modcon.lbldragtype2ans, modcon.lbldragtype2qusrev, modcon.lbldragtype2ansrev,
				modcon.rdomcsa, modcon.rdotestsim, modcon.chkmcma, modcon.chktestsim, modcon.buttestsimques,
				new Control[] { modcon.lblmcsaques, modcon.lblexplnrev, modcon.lblcoransrev, modcon.lbltestletques, modcon.lbltestletquesdes, modcon.lbltestsimsubques });
			pictestletques.Visible = false;
		}

		/// <summary>
		/// Saves the shown answer and bookmark, except in review and result modes.
		/// </summary>
		private void savequestion()
		{
			if (!modcon.gblnrevbutclk & !modcon.gblnResOpen) {
				insert_bookmarktable();
				insertupdatetables(strQuestType);
			}
		}

		/// <summary>
		/// Saves the shown answer of a question of type strtype and marks its QuestIds row:
		/// Attempted once anything is chosen, Incorrect when an attempted answer is wrong, and
		/// Bookmarked from chkbookmarkques.
		/// </summary>
		private void insertupdatetables(string strtype)
		{
			bool blnattempted = false;
			bool blnright = true;
			switch (strtype) {
				case "DT":
					save_dragdroptypeans();
					blnattempted = Conversions.ToInteger(modcon.sqlvalue("select count(*) from dragdroptype where QID=? and AnsSel<>0", modcon.gintqid)) > 0;
					blnright = Conversions.ToInteger(modcon.sqlvalue("select count(*) from dragdroptype where QID=? and Dispcoranssrno<>0 and AnsSel<>Dispcoranssrno", modcon.gintqid)) == 0;
					break;
				case "S":
				case "M":
					bool blnsingle = Operators.CompareString(strtype, "S", false) == 0;
					for (int intctlindex = 0; intctlindex < intansopt; intctlindex++) {
						ButtonBase butoption = blnsingle ? modcon.rdomcsa[intctlindex] : modcon.chkmcma[intctlindex];
						int intansid = Conversions.ToInteger(butoption.Tag);
						bool blnchecked = ischecked(butoption);
						modcon.sqlcommand("update AnsIds set AnsSel=? where Qid=? and AnsId=?", blnchecked, modcon.gintqid, intansid).ExecuteNonQuery();
						blnattempted = blnattempted | blnchecked;
						if (blnsingle ? blnchecked && !checksingtypeansin_resmode(intansid) : blnchecked != checkmultipletypeansin_resmode(intansid)) {
							blnright = false;
						}
					}
					break;
				case "TL":
				case "SML":
					string strtable = Operators.CompareString(strtype, "TL", false) == 0 ? "Testlet_ScAns" : "Simlet_Ans";
					int intsubqid = Operators.CompareString(strtype, "TL", false) == 0 ? scsubqid : simsubqid;
					foreach (ButtonBase[] options in new ButtonBase[][] { modcon.rdotestsim, modcon.chktestsim }) {
						foreach (ButtonBase butoption in options) {
							modcon.sqlcommand("update " + strtable + " set AnsSel=? where Qid=? and SubQid=? and Answer=?", ischecked(butoption), modcon.gintqid, intsubqid, butoption.Text).ExecuteNonQuery();
						}
					}
					blnattempted = Conversions.ToInteger(modcon.sqlvalue("select count(*) from " + strtable + " where Qid=? and AnsSel=Yes", modcon.gintqid)) > 0;
					blnright = Conversions.ToInteger(modcon.sqlvalue("select count(*) from " + strtable + " where Qid=? and AnsSel<>CorrectAns", modcon.gintqid)) == 0;
					break;
			}
			modcon.sqlcommand("update QuestIds set Attempted=?, Incorrect=?, Bookmarked=? where QId=?", blnattempted, blnattempted & !blnright, chkbookmarkques.Checked, modcon.gintqid).ExecuteNonQuery();
		}

		/// <summary>
		/// Ticks chkbookmarkques when BookMark_lmode holds the shown question.
		/// </summary>
		private void disp_bookmarkedques()
		{
			chkbookmarkques.Checked = Conversions.ToInteger(modcon.sqlvalue("select count(*) from BookMark_lmode where QId=?", modcon.gintqid)) > 0;
		}

		/// <summary>
		/// Loads the shown question's note into the notes window.
		/// </summary>
		private void fetch_usernotes()
		{
			My.MyProject.Forms.frmnotes.txtnotes.Text = Conversions.ToString(modcon.sqlvalue("select Notes from UserNotes where QId=?", modcon.gintqid));
		}

		/// <summary>
		/// Gives the shown question the colours and the screen mode in force.
		/// </summary>
		private void disp_screencoloranddisplaymode()
		{
			if (Operators.CompareString(modcon.gstrfontcolor, "black", false) == 0) {
				changefrom_whitetoblack();
			} else {
				changefrom_blacktowhite();
			}
			if (Operators.CompareString(modcon.gstrscreenmode, "fullscreen", false) == 0) {
				proctosetscreenforfullmode();
			}
		}

		/// <summary>
		/// Full screen: the window maximised without its border; the state it had is kept in
		/// modcon.mywindowstate.
		/// </summary>
		private void proctosetscreenforfullmode()
		{
			if (FormBorderStyle != FormBorderStyle.None) {
				modcon.mywindowstate = WindowState;
			}
			FormBorderStyle = FormBorderStyle.None;
			WindowState = FormWindowState.Maximized;
		}

		/// <summary>
		/// Back from full screen to the window as it was.
		/// </summary>
		private void proctosetdefvalues()
		{
			FormBorderStyle = FormBorderStyle.Sizable;
			WindowState = modcon.mywindowstate;
		}

		/// <summary>
		/// Moves to the next (intstep 1) or previous (-1) question, within the review set while
		/// one is on; at either end nothing happens.
		/// </summary>
		private void movetoquestion(int intstep)
		{
			string strsql = intstep > 0 ? "select Index,QId from QuestIds where Index>?" + reviewfilter() + " order by Index" : "select Index,QId from QuestIds where Index<?" + reviewfilter() + " order by Index desc";
			OleDbDataReader objRecset = modcon.sqlcommand(strsql, mintCurQuesInd).ExecuteReader();
			if (!objRecset.Read()) {
				objRecset.Close();
				return;
			}
			short intqid = Conversions.ToShort(objRecset[1]);
			objRecset.Close();
			savequestion();
			remove_controls(strQuestType);
			procto_dispquesandansoption(intqid);
			disp_bookmarkedques();
			fetch_usernotes();
		}

		private void butnext_Click(object sender, EventArgs e)
		{
			movetoquestion(1);
		}

		private void butprev_Click(object sender, EventArgs e)
		{
			movetoquestion(-1);
		}

		private void butreview_Click(object sender, EventArgs e)
		{
			savequestion();
			mblnRevClk = true;
			showsidewindow(My.MyProject.Forms.frmreview);
		}

		private void butexhibit_Click(object sender, EventArgs e)
		{
			mblnExhClk = true;
			showsidewindow(My.MyProject.Forms.frmexhibit);
		}

		private void butnotes_Click(object sender, EventArgs e)
		{
			mblnnotesclk = true;
			fetch_usernotes();
			showsidewindow(My.MyProject.Forms.frmnotes);
		}

		private void butflashcard_Click(object sender, EventArgs e)
		{
			mblnFlashClk = true;
			showsidewindow(My.MyProject.Forms.frmflashcard);
		}

		/// <summary>
		/// SIM questions open the simulator; SML ones the simlet, and their sub-questions show.
		/// </summary>
		private void butsimulator_Click(object sender, EventArgs e)
		{
			mblnsimclk = true;
			if (Operators.CompareString(strQuestType, "SML", false) == 0) {
				TableLayoutPanel2.RowStyles[0].Height = 50;
				TableLayoutPanel2.RowStyles[1].Height = 50;
				showsidewindow(My.MyProject.Forms.frmsimlet);
			} else {
				showsidewindow(My.MyProject.Forms.frmsimulator);
			}
		}

		private void showsidewindow(Form frm)
		{
			frm.FormClosed -= new FormClosedEventHandler(sidewindow_FormClosed);
			frm.FormClosed += new FormClosedEventHandler(sidewindow_FormClosed);
			frm.Show();
			frm.Activate();
		}

		/// <summary>
		/// A side window closing clears its flag, so the clock stops updating it.
		/// </summary>
		private void sidewindow_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (sender is frmexhibit) {
				mblnExhClk = false;
			} else if (sender is frmreview) {
				mblnRevClk = false;
			} else if (sender is frmnotes) {
				mblnnotesclk = false;
			} else if (sender is frmflashcard) {
				mblnFlashClk = false;
			} else {
				mblnsimclk = false;
			}
		}
	}
}
