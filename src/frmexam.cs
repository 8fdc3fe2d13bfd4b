/*
 * Builds a drag-and-drop question on the form from database rows for modcon.gintqid, read through
 * modcon.con. The question text becomes one label per line, with a pink slot wherever fifteen
 * asterisks mark a gap. Answer options become draggable tiles, three to a row, shown in an order
 * stored in the AnsRnd column. Dropping a tile on a slot copies the tile onto it.
 * dispdragtypeansselected fills slot labels that displaydragtypeques creates, so the question must
 * be displayed before its options. Simlet and testlet sub-questions get a single caption label
 * instead.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace SimulationExam
{
	public partial class frmexam : System.Windows.Forms.Form
	{
		/// <summary>
		/// Makes three passes over the question text: one counts line breaks, one counts gap
		/// markers, and one hands each line to displaythestring. Between the passes it creates the
		/// line labels and slot labels. Example: "A ***************.\r\nB" has one break and one
		/// marker, so it gets line labels 0 and 1 and slot labels 0 and 1, and slot 0 sits after "A
		/// ".
		/// </summary>
		private void displaydragtypeques()
		{
			OleDbCommand oledbcomm = new OleDbCommand("select QName from Questions where QID=" + modcon.gintqid + "and QType='DT'", modcon.con);
			OleDbDataReader drdques = oledbcomm.ExecuteReader();
			drdques.Read();
			string strQuestion = Convert.ToString(drdques[0]);
			drdques.Close();
			string strrest = strQuestion;
			short intCountdrg = 0;
			int intPlaceholderCount = 0;
			// These form fields are shared with displaythestring, so they are reset here before
			// each question.
			Intcountvbcrlf = 0;
			ArrayCtrlQuestion = new short[1];
			ArrayCtrlsetans = new short[1];
			ArrayCtrlsetansleft = new short[1];
			ArrayCtrlsetansheight = new short[1];
			while (Strings.InStr(1, strrest, "\r\n", CompareMethod.Binary) != 0) {
				short PosNo = (short) (Strings.InStr(1, strrest, "\r\n", CompareMethod.Text));
				if (PosNo > intCountdrg) {
					intCountdrg =  PosNo;
				}
				// PosNo is the 1-based position of the "\r", so Mid from PosNo + 1 leaves the
				// remainder starting at "\n". The next search then finds the following pair, which
				// counts each pair once.
				strrest =  Strings.Mid(strrest, PosNo + 1);
				Intcountvbcrlf =  Intcountvbcrlf + 1;
			}
			
			strrest =  strQuestion;
			// Count the answer slots marked in the question text
			while (Strings.InStr(1, strrest, "***************", CompareMethod.Binary) != 0) {
				short PosNo = (short) (Strings.InStr(1, strrest, "***************", CompareMethod.Text));
				// Skips the whole 15-character marker so the same marker is not found again.
				strrest = Strings.Mid(strrest, PosNo + 15);
				intPlaceholderCount = intPlaceholderCount + 1;
			}
			
			// Runs to the break count inclusive, so n line breaks give n + 1 labels.
			for (int Intcnt2 = 0; Intcnt2 <= Intcountvbcrlf; Intcnt2++) {
				// CopyArray keeps the labels already made while growing the array to hold index
				// Intcnt2.
				modcon.lbldragtypeques = (System.Windows.Forms.Label[]) Utils.CopyArray(modcon.lbldragtypeques, new System.Windows.Forms.Label[Intcnt2 + 1]);
				modcon.lbldragtypeques[Intcnt2] = new System.Windows.Forms.Label();
				modcon.lbldragtypeques[Intcnt2].AutoSize = true;
				
				modcon.lbldragtypeques[Intcnt2].Font = new Font("Microsoft Sans Serif", strsize, FontStyle.Regular);
				
				// Set position
				if (Intcnt2 == 0) {
					modcon.lbldragtypeques[Intcnt2].Top = 13;
					modcon.lbldragtypeques[Intcnt2].Left = 17;
					ArrayCtrlQuestion[0] = (short) (modcon.lbldragtypeques[0].Top);
					// The array grows by one after each store, so index Intcnt2 + 1 exists on the
					// next pass.
					ArrayCtrlQuestion = (short[]) Utils.CopyArray(ArrayCtrlQuestion, new short[Information.UBound(ArrayCtrlQuestion, 1) + 1 + 1]);
				} else {
					// Each later label is stacked directly under the previous one at the same
					// Left. The previous label's height at this point sets the spacing.
					modcon.lbldragtypeques[Intcnt2].Top = modcon.lbldragtypeques[Intcnt2 - 1].Top + modcon.lbldragtypeques[Intcnt2 - 1].Height;
					modcon.lbldragtypeques[Intcnt2].Left = modcon.lbldragtypeques[Intcnt2 - 1].Left;
					ArrayCtrlQuestion[Intcnt2] = (short) (modcon.lbldragtypeques[Intcnt2].Top);
					ArrayCtrlQuestion = (short[]) Utils.CopyArray(ArrayCtrlQuestion, new short[Information.UBound(ArrayCtrlQuestion, 1) + 1 + 1]);
				}
				
				// display on form
				panelques.Controls.Add(modcon.lbldragtypeques[Intcnt2]);
			}
			// Runs to the marker count inclusive. displaythestring positions and styles only the
			// slots it reaches through IntDragNo.
			for (int intCntr = 0; intCntr <= intPlaceholderCount; intCntr++) {
				modcon.lblplaceholder = (System.Windows.Forms.Label[]) Utils.CopyArray(modcon.lblplaceholder, new System.Windows.Forms.Label[intCntr + 1]);
				modcon.lblplaceholder[intCntr] = new System.Windows.Forms.Label();
				modcon.lblplaceholder[intCntr].AutoSize = true;
				
				
				// Create label with unique Name
				modcon.lblplaceholder[intCntr].Name = "lblplaceholder" + Convert.ToString(intCntr);
				modcon.lblplaceholder[intCntr].AllowDrop = true;
				//Properties of the drop label
				modcon.lblplaceholder[intCntr].DragDrop += new System.Windows.Forms.DragEventHandler(lblplaceholder_dragdrop);
				modcon.lblplaceholder[intCntr].DragEnter += new System.Windows.Forms.DragEventHandler(lblplaceholder_dragenter);
				
				// Display on form
				panelques.Controls.Add(modcon.lblplaceholder[intCntr]);
			}
			
			strrest = strQuestion;
			short ctrlindex = 0;
			// IntDragNo counts slots across all lines, so slot numbers follow marker order through
			// the whole text.
			IntDragNo = 0;
			while (strrest != "") {
				short PosNo = (short) (Strings.InStr(1, strrest, "\r\n", CompareMethod.Binary));
				// Takes the text before the "\r", or the whole remainder on the last line. From
				// the second line on, the remainder begins with the "\n" left by the Mid below.
				// Strings.Trim removes only spaces, so that "\n" reaches displaythestring.
				string strlineAPres = Strings.Mid(strrest, 1, Conversions.ToInteger(Interaction.IIf(PosNo == 0, Strings.Len(strrest), PosNo - 1)));
				string strline = Strings.Trim(strlineAPres);
				
				// ctrlindex advances once per line break, so each line appends to its own label.
				displaythestring(ref strline, ref ctrlindex);
				
				if (PosNo > 0) {
					strrest = Strings.Mid(strrest, PosNo + 1);
					ctrlindex =  (short) (ctrlindex + 1);
				} else {
					// Ends the loop after a last line that has no trailing break.
					strrest = "";
				}
			}
		}
		/// <summary>
		/// Accepts only drags whose data holds a Label, as the tiles supply. Any other drag gets
		/// the None effect, so no drop is raised.
		/// </summary>
		private void lblplaceholder_dragenter(System.Object sender, System.Windows.Forms.DragEventArgs e)
		{
			Label lblslot = (System.Windows.Forms.Label) sender;
			if (e.Data.GetDataPresent(typeof(Label))) {
				e.Effect = DragDropEffects.Copy;
				lblslot.BorderStyle = BorderStyle.FixedSingle;
			} else {
				e.Effect = DragDropEffects.None;
			}
		}
		
		/// <summary>
		/// Copies the dragged tile's Text, Tag (its AnsSrNo) and colour onto the slot. The tile
		/// stays where it is because the drag is a copy. This handler writes nothing to the table.
		/// </summary>
		private void lblplaceholder_dragdrop(System.Object sender, System.Windows.Forms.DragEventArgs e)
		{
			Label lbltile = (Label) e.Data.GetData(typeof(Label));
			Label lblslot = (System.Windows.Forms.Label) sender;
			lblslot.BorderStyle = BorderStyle.FixedSingle;
			lblslot.Text = lbltile.Text;
			lblslot.Tag = lbltile.Tag;
			lblslot.BackColor = lbltile.BackColor;
			lblslot.AutoSize = true;
		}
		
		
		/// <summary>
		/// Appends one line to label ctrlindex and places a slot at each marker, working from left
		/// to right. Example: "A ***************." finds the marker at position 3 and appends "A ".
		/// It then places slot IntDragNo at the label's right edge and pads the label. Next it cuts
		/// from position 18, past the marker, and appends "." on the next pass.
		/// </summary>
		private void displaythestring(ref string strline, ref short ctrlindex)
		{
			string strrest = strline;
			while (strrest != "") {
				short Intpos2 = (short) (Strings.InStr(1, strrest, "***************", CompareMethod.Text));
				if (Intpos2 == 0) {
					// With no marker left, the rest of the line is appended and the method
					// returns. A leading "\n" carried over from the line split is dropped rather
					// than shown.
					strrest = Strings.Replace(strrest, "\r\n", "", 1, -1,
						CompareMethod.Binary);
					strrest = Strings.Replace(strrest, "\r", "", 1, -1, CompareMethod.Binary);
					modcon.lbldragtypeques[ctrlindex].Text = Conversions.ToString(modcon.lbldragtypeques[ctrlindex].Text
						+ Interaction.IIf(Strings.Left(strrest, 1) != "\n", strrest, Strings.Mid(strrest, 2)));
					return;
				}
				string strlineAPres = Strings.Mid(strrest, 1, Conversions.ToInteger(Interaction.IIf(Intpos2 == 0,
					Strings.Len(strrest), Intpos2 - 1)));
				// Text before the marker is appended only when it is not blank. A leading "\n" is
				// cut here as well.
				if (Strings.Trim(strlineAPres) != "") {
					modcon.lbldragtypeques[ctrlindex].Text = Conversions.ToString(modcon.lbldragtypeques[ctrlindex].Text
						+ Interaction.IIf(Strings.Left(strrest, 1) != "\n", strlineAPres, Strings.Mid(strlineAPres, 2)));
				}
				
				//Place holder for placing the answers
				modcon.lblplaceholder[IntDragNo].Top = modcon.lbldragtypeques[ctrlindex].Top;
				// The slot takes the right edge of the text appended so far, so the text must be
				// added before the slot is placed. The 25 padding spaces make later text on this
				// line start past the slot rather than under it.
				modcon.lblplaceholder[IntDragNo].Left = modcon.lbldragtypeques[ctrlindex].Left + modcon.lbldragtypeques[ctrlindex].Width;
				modcon.lblplaceholder[IntDragNo].Height = modcon.lbldragtypeques[ctrlindex].Height;
				modcon.lblplaceholder[IntDragNo].Text = "PlaceHolder";
				modcon.lblplaceholder[IntDragNo].AutoSize = true;
				
				//ADD SPACES AT THE END OF THE LINE
				modcon.lbldragtypeques[ctrlindex].Text = modcon.lbldragtypeques[ctrlindex].Text + Strings.Space(25);
				
				modcon.lblplaceholder[IntDragNo].BackColor = Color.Pink;
				modcon.lblplaceholder[IntDragNo].ForeColor = SystemColors.ControlText;
				modcon.lblplaceholder[IntDragNo].BorderStyle = BorderStyle.FixedSingle;
				modcon.lblplaceholder[IntDragNo].Font = new Font("Microsoft Sans Serif", strsize, FontStyle.Regular);
				modcon.lblplaceholder[IntDragNo].BringToFront();
				
				// Stores this slot's Top, Left and Height at index IntDragNo. Each array then
				// grows by one so the next slot's index exists.
				ArrayCtrlsetans[IntDragNo] = (short) (modcon.lblplaceholder[IntDragNo].Top);
				ArrayCtrlsetansleft[IntDragNo] = (short) (modcon.lblplaceholder[IntDragNo].Left);
				ArrayCtrlsetansheight[IntDragNo] = (short) (modcon.lblplaceholder[IntDragNo].Height);
				ArrayCtrlsetans = (short[]) Utils.CopyArray(ArrayCtrlsetans, new short[Information.UBound(ArrayCtrlsetans, 1) + 1 + 1]);
				ArrayCtrlsetansleft = (short[]) Utils.CopyArray(ArrayCtrlsetansleft, new short[Information.UBound(ArrayCtrlsetansleft, 1) + 1 + 1]);
				ArrayCtrlsetansheight = (short[]) Utils.CopyArray(ArrayCtrlsetansheight, new short[Information.UBound(ArrayCtrlsetansheight, 1) + 1 + 1]);
				
				IntDragNo = (short) (IntDragNo + 1);
				
				// Intpos2 is positive here, because the zero case returned above.
				if (Intpos2 > 0) {
					strrest = Strings.Mid(strrest, Intpos2 + 15);
				} else {
					strrest = "";
				}
			}
		}
		
		/// <summary>
		/// Reads the smallest and largest visible AnsSrNo. If no display order is stored yet, it
		/// draws a permutation of that range into AnsRnd. It then builds the tiles.
		/// </summary>
		private void dispdragtypeansoption()
		{
			short intCntran = 0;
			OleDbDataReader mcqdr1 = default(OleDbDataReader);
			
			OleDbCommand mcqcomm1 = new OleDbCommand("select min(AnsSrNo),max(AnsSrNo) from dragdroptype where QID=" + modcon.gintqid + " and AnsCtlVisible=yes", modcon.con);
			mcqdr1 = mcqcomm1.ExecuteReader();
			mcqdr1.Read();
			short Minansno = Conversions.ToShort(mcqdr1[0]);
			short Maxansno = Conversions.ToShort(mcqdr1[1]);
			mcqdr1.Close();
			
			// Holds the drawn numbers, so the range from Minansno to Maxansno can cover at most 13
			// values. Entries not yet filled stay 0.
			short[] intRandomNum = new short[13];
			
			OleDbCommand oledbcomm = new OleDbCommand("select * from dragdroptype where QID=" + modcon.gintqid +
				" and AnsCtlVisible=yes", modcon.con);
			mcqdr1 = oledbcomm.ExecuteReader();
			if (mcqdr1.HasRows) {
				mcqdr1.Read();
				// Only the first row's AnsRnd is tested. Null or 0 triggers the shuffle. Otherwise
				// the order saved earlier is reused unchanged.
				if (Operators.ConditionalCompareObjectEqual(Interaction.IIf(Information.IsDBNull(mcqdr1["AnsRnd"]), 0, mcqdr1["AnsRnd"]), 0, false)) {
					// This draws one value for each AnsSrNo from Minansno to Maxansno.
					short anscount = (short) (Maxansno - Minansno);
					intCntran = 0;
					while (intCntran <= anscount) {
						short intRnd;
						bool blnDuplicate;
						do {
							Microsoft.VisualBasic.VBMath.Randomize();
							// Rnd returns a value in [0,1). With Min 1 and Max 4 the product stays
							// below 4, Int gives 0 to 3, and adding Min gives 1 to 4.
							intRnd = (short) (Conversion.Int((Maxansno - Minansno + 1) * Microsoft.VisualBasic.VBMath.Rnd()) + Minansno);
							
							blnDuplicate = false;
							// Redraws until the value is unused. The scan also covers entries
							// still 0, which no draw can equal when Min is 1 or more.
							for (short intcnt3 = 0; intcnt3 <= anscount; intcnt3++) {
								if (intRnd == intRandomNum[intcnt3]) {
									blnDuplicate = true;
									break;
								}
							}
						} while (blnDuplicate);
						intRandomNum[intCntran] = intRnd;
						//--assign the random no to ansrnd in dragdroptype table
						
						try {
                            // Row intCntran + Minansno gets the intCntran-th drawn number as its
                            // display position.
                            OleDbCommand cmdans = new OleDbCommand("Update dragdroptype set AnsRnd =" + intRandomNum[intCntran] + " where QID=" + modcon.gintqid + " and AnsSrNo=" + (intCntran + Minansno) + "and AnsCtlVisible=yes",
                                modcon.con);
							// Example with Min 1, Max 4 and draws 3, 1, 4, 2: rows 1 to 4 get
							// AnsRnd 3, 1, 4, 2. If an update fails, a message is shown and the
							// loop goes on.
							cmdans.ExecuteNonQuery();
						} catch (Exception) {
							Interaction.MsgBox("Error in opening the recorset objct", MsgBoxStyle.OkOnly, null);
						}
						intCntran =   (short) (intCntran + 1);
					}
				}
			}
			mcqdr1.Close();
			
			// Runs whether or not a shuffle happened.
			create_lblansoptionctlfordragtypeques();
		}
		
		/// <summary>
		/// In reader order, each visible row's AnsRnd names the AnsSrNo whose Answer fills the next
		/// tile. With AnsRnd 3, 1, 4, 2 the tiles show answers 3, 1, 4, 2. A row for which
		/// checkforcaption returns true is not shown and uses no tile, so the visible tiles stay
		/// packed from index 0.
		/// </summary>
		private void create_lblansoptionctlfordragtypeques()
		{
			create_labelforansoption();
			OleDbDataReader oledbans;
			short intrndans;
			short intCntr1 = 0;
			OleDbCommand oledbcmdans = new OleDbCommand("select * from dragdroptype where Qid=" + modcon.gintqid + " and AnsCtlVisible=yes", modcon.con);
			oledbans = oledbcmdans.ExecuteReader();
			while (oledbans.Read()) {
				intrndans = Conversions.ToShort(oledbans["AnsRnd"]);
				OleDbCommand oledbcmdans2 = new OleDbCommand("select AnsSrNo,Answer from dragdroptype where AnsSrNo=" + intrndans + "and QID="
					+ modcon.gintqid + " and AnsCtlVisible=yes", modcon.con);
				OleDbDataReader oledbans2 = oledbcmdans2.ExecuteReader();
				oledbans2.Read();
				string strChktext = Conversions.ToString(oledbans2[1]);
				
				//--this is to check and skip the captions from printing
				if (!checkforcaption(ref strChktext)) {
					modcon.lblseldragtypeans[intCntr1].Visible = true;
					modcon.lblseldragtypeans[intCntr1].Text = Conversions.ToString(oledbans2["Answer"]);
					// The drop handler copies this AnsSrNo onto the slot.
					modcon.lblseldragtypeans[intCntr1].Tag = oledbans2["AnsSrNo"];
					intCntr1 =  (short) (intCntr1 + 1);
				} else {
					modcon.lblseldragtypeans[intCntr1].Visible = false;
				}
				
				oledbans2.Close();
			}
			oledbans.Close();
			setthelocation();
			//--Populate the placeholders with the selected answers
			dispdragtypeansselected();
		}
		
		/// <summary>
		/// Places tiles 0 to 11 three to a row below lblselquesnum, hidden tiles included. An index
		/// divisible by 3 starts a new row 10 below the tile three back. Example: tile 4 shares
		/// tile 3's Top, and its Left is tile 3's Left + Width + 10.
		/// </summary>
		private void setthelocation()
		{
			int intleft = lblselquesnum.Left;
			int inttop = lblselquesnum.Top + lblselquesnum.Height + 5;
			
			int Intcnt = 0;
			do {
				if (Intcnt == 0) {
					modcon.lblseldragtypeans[Intcnt].Left = intleft;
					modcon.lblseldragtypeans[Intcnt].Top = inttop;
				} else if (Intcnt % 3 == 0) {
					// Division by 3 employed to display the options in a matrix
					inttop = modcon.lblseldragtypeans[Intcnt - 3].Top + modcon.lblseldragtypeans[Intcnt - 3].Height + 10;
					modcon.lblseldragtypeans[Intcnt].Left = intleft;
					modcon.lblseldragtypeans[Intcnt].Top = inttop;
				} else {
					modcon.lblseldragtypeans[Intcnt].Left = modcon.lblseldragtypeans[Intcnt - 1].Left + modcon.lblseldragtypeans[Intcnt - 1].Width + 10;
					modcon.lblseldragtypeans[Intcnt].Top = inttop;
				}
				Intcnt =  Intcnt + 1;
			} while (Intcnt <= 11);
		}

		/// <summary>
		/// Fills saved picks into the slots, for rows with a nonzero Dispcoranssrno, ordered by
		/// AnsSrNo. The slot index is AnsSrNo - 1, so AnsSrNo counts from 1 in marker order. In
		/// result or review mode a slot turns PaleGreen when AnsSel equals Dispcoranssrno.
		/// Otherwise it turns red, including when no row matches AnsSel.
		/// </summary>
		private void dispdragtypeansselected()
		{
			OleDbCommand cmdlblans = new OleDbCommand("select AnsSrNo,Answer,AnsSel,Dispcoranssrno from dragdroptype where QID=" + modcon.gintqid + " and Dispcoranssrno<>0" + " order by AnsSrNo", modcon.con);
			OleDbDataReader drdlblans = cmdlblans.ExecuteReader();
			while (drdlblans.Read()) {
				// drdlblans[2] is AnsSel. The Answer of the row with that AnsSrNo becomes the
				// slot's text.
				OleDbCommand cmdlblans1 = new OleDbCommand(Conversions.ToString(Operators.ConcatenateObject("select Answer,AnsSel from dragdroptype where QID=" + modcon.gintqid
					+ "and AnsSrNo= ", drdlblans[2])), modcon.con);
				OleDbDataReader drdlblans1 = cmdlblans1.ExecuteReader();
				if (drdlblans1.HasRows) {
					drdlblans1.Read();
					modcon.lblplaceholder[Conversions.ToInteger(Operators.SubtractObject(drdlblans["AnsSrNo"], 1))].Text = Conversions.ToString(drdlblans1["Answer"]);
					modcon.lblplaceholder[Conversions.ToInteger(Operators.SubtractObject(drdlblans["AnsSrNo"], 1))].Tag = drdlblans["AnsSel"];
					if (modcon.gblnResOpen | modcon.gblnrevbutclk) {
						if (Operators.ConditionalCompareObjectEqual(drdlblans["AnsSel"], drdlblans["Dispcoranssrno"], false)) {
							modcon.lblplaceholder[Conversions.ToInteger(Operators.SubtractObject(drdlblans["AnsSrNo"], 1))].BackColor = System.Drawing.Color.PaleGreen;
						} else {
							modcon.lblplaceholder[Conversions.ToInteger(Operators.SubtractObject(drdlblans["AnsSrNo"], 1))].BackColor = System.Drawing.Color.Red;
						}
					}
				} else if (modcon.gblnResOpen | modcon.gblnrevbutclk) {
					modcon.lblplaceholder[Conversions.ToInteger(Operators.SubtractObject(drdlblans["AnsSrNo"], 1))].BackColor = System.Drawing.Color.Red;
				}
				drdlblans1.Close();
			}
			drdlblans.Close();
		}
		
		/// <summary>
		/// Allocates 13 entries but creates, styles and wires tiles only at indexes 0 to 11. The
		/// tiles are named lblseldragtypeans1 to lblseldragtypeans12 and stay hidden until filled.
		/// </summary>
		private void create_labelforansoption()
		{
			modcon.lblseldragtypeans = new  System.Windows.Forms.Label[13];
			int intCntr = 0;
			
			do {
				modcon.lblseldragtypeans[intCntr] = new System.Windows.Forms.Label();
				modcon.lblseldragtypeans[intCntr].Name = "lblseldragtypeans"+Convert.ToString(intCntr+1);
				
				//Properties
				modcon.lblseldragtypeans[intCntr].Visible = false;
				modcon.lblseldragtypeans[intCntr].AutoSize = true;
				modcon.lblseldragtypeans[intCntr].BorderStyle = BorderStyle.FixedSingle;
				modcon.lblseldragtypeans[intCntr].Font = new Font("Microsoft Sans Serif", strsize, FontStyle.Regular);
				modcon.lblseldragtypeans[intCntr].BackColor = Color.Plum;
				panelansoption.Controls.Add(modcon.lblseldragtypeans[intCntr]);
				modcon.lblseldragtypeans[intCntr].MouseDown +=  new System.Windows.Forms.MouseEventHandler(lblseldragtypeans_mousedown);
				modcon.lblseldragtypeans[intCntr].GiveFeedback += new GiveFeedbackEventHandler(lblseldragtypeans_givefeedback);
             
                intCntr +=  1;
			} while (intCntr <= 11);
		}

		
		/// <summary>
		/// Passes the tile itself as the drag data, which the slots read back with
		/// GetData(typeof(Label)).
		/// </summary>
		private void lblseldragtypeans_mousedown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Label lbltile = (System.Windows.Forms.Label) sender;
			lbltile.DoDragDrop(lbltile, DragDropEffects.Copy);
		}
		
		private void lblseldragtypeans_givefeedback(System.Object sender, System.Windows.Forms.GiveFeedbackEventArgs e)
		{
			// A Move effect shows the form's icon as the cursor. Any other effect shows the hand.
			e.UseDefaultCursors = false;
			if ((e.Effect & DragDropEffects.Move) == DragDropEffects.Move) {
				Cursor.Current = new Cursor(Icon.Handle);
			} else {
				Cursor.Current = Cursors.Hand;
			}
		}

		/// <summary>
		/// Shows a fixed prompt instead of question text. Row 0 of TableLayoutPanel2 gets 99
		/// percent of the height and row 1 gets 1 percent.
		/// </summary>
		private void populatesimletques()
		{
			string strsimlet = null;
			short intcount = 0;
			
			strsimlet =  "Please click on the Simlet button to view the question and proceed with answering the question.";
			intcount = (short) (strsimlet.Length);
			
			modcon.lblmcsaques = new System.Windows.Forms.Label();
			modcon.lblmcsaques.Location = new System.Drawing.Point(17, 19);
			modcon.lblmcsaques.Size = new System.Drawing.Size(intcount, intcount);
			modcon.lblmcsaques.AutoSize = true;
			// A maximum height of 0 means no height limit, so the AutoSize label wraps at the
			// panel width minus 50.
			modcon.lblmcsaques.MaximumSize = new System.Drawing.Size(panelques.Width - 50, 0);
			modcon.lblmcsaques.Font = new Font("Microsoft Sans Serif", strsize, FontStyle.Regular);
			modcon.lblmcsaques.Text = "";
			TableLayoutPanel2.RowStyles[0].SizeType = System.Windows.Forms.SizeType.Percent;
			TableLayoutPanel2.RowStyles[0].Height = 99;
			TableLayoutPanel2.RowStyles[1].SizeType = System.Windows.Forms.SizeType.Percent;
			TableLayoutPanel2.RowStyles[1].Height = 1;
			modcon.lblmcsaques.Text = strsimlet;
			panelques.Controls.Add(modcon.lblmcsaques);
			panelques.Visible = true;
		}

		/// <summary>
		/// Stores sqid and reads the sub-question's name and type from columns 1 and 2 by ordinal.
		/// It shows the name 25 below lblselquesnum, then loads the options. When no row matches,
		/// scsubqname and subqtype keep their earlier values.
		/// </summary>
		private void populatetestletsubquesandans(int sqid)
		{
			scsubqid = sqid;
			OleDbCommand cmdscsubqus = new OleDbCommand("select  * from Testlet_ScsubQus where Qid=" + modcon.gintqid + " and SubQid=" + sqid, modcon.con);
			OleDbDataReader drdscsubqus = cmdscsubqus.ExecuteReader();
			if (drdscsubqus.HasRows) {
				drdscsubqus.Read();
				scsubqname = Convert.ToString(drdscsubqus[1]);
				subqtype = Convert.ToString(drdscsubqus[2]);
			}
			drdscsubqus.Close();
			
			modcon.lbltestsimsubques = new System.Windows.Forms.Label();
			modcon.lbltestsimsubques.AutoSize = true;
			modcon.lbltestsimsubques.Size = new System.Drawing.Size(39, 13);
			modcon.lbltestsimsubques.Top = lblselquesnum.Top + lblselquesnum.Height + 25;
			modcon.lbltestsimsubques.Left = lblselquesnum.Left;
			modcon.lbltestsimsubques.Font = new Font("Microsoft Sans Serif", strsize, FontStyle.Regular);
			modcon.lbltestsimsubques.Text = scsubqname;
			panelansoption.Controls.Add(modcon.lbltestsimsubques);
			modcon.lbltestsimsubques.MaximumSize = new Size(panelansoption.Width - 50, 0);
			
			populatetestletsubquesansoption();
		}

		/// <summary>
		/// Takes the same steps for a simlet sub-question, reading SubQname and SQtype by column
		/// name. No maximum width is set on this label.
		/// </summary>
		private void populatesimletsubques(int sqid)
		{
			simsubqid = sqid;
			OleDbCommand cmdsimletsubqus = new OleDbCommand("select * from Simlet_SubQus where Qid=" + modcon.gintqid + " and SubQid=" + sqid, modcon.con);
			OleDbDataReader drdsimletsubqus = cmdsimletsubqus.ExecuteReader();
			if (drdsimletsubqus.HasRows) {
				drdsimletsubqus.Read();
				simsubqname = Convert.ToString(drdsimletsubqus["SubQname"]);
				simsubqtyp = Convert.ToString(drdsimletsubqus["SQtype"]);
			}
			drdsimletsubqus.Close();
			
			modcon.lbltestsimsubques = new System.Windows.Forms.Label();
			modcon.lbltestsimsubques.AutoSize = true;
			modcon.lbltestsimsubques.Size = new System.Drawing.Size(39, 13);
			modcon.lbltestsimsubques.Top = lblselquesnum.Top + lblselquesnum.Height + 25;
			modcon.lbltestsimsubques.Left = lblselquesnum.Left;
			modcon.lbltestsimsubques.Font = new Font("Microsoft Sans Serif", strsize, FontStyle.Regular);
			modcon.lbltestsimsubques.Text = simsubqname;
			panelansoption.Controls.Add(modcon.lbltestsimsubques);
			
			populatesimletsubquesansoption();
		}
	}
}
