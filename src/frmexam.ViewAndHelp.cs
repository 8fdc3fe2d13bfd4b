/*
 * Handles the exam form's view and help actions: the font size buttons, the help, about and
 * register menu items, the font colour toggle, the full-screen toggle, and a lookup of a
 * question's HTML explanation path. The font and colour handlers branch on strQuestType, restyle
 * the shared controls held in modcon, and pass type-specific work to helper methods. Each toggle
 * keeps its state in a picture box's Tag, stored as a full image path under the application
 * directory; a click compares the Tag, then swaps both the Tag and the loaded image. The chosen
 * size, colour and screen mode are also stored in modcon.gintfontsize, gstrfontcolor and
 * gstrscreenmode.
 */
#pragma warning disable CS0162, CS0618, CS0108
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace SimulationExam
{
	public partial class frmexam : Form
	{
		/// <summary>
		/// Returns the second column of the first tblhtmlfilepath row whose Qid matches, or null
		/// when no row matches. It runs on the shared modcon.con connection, which must already be
		/// open before ExecuteReader is called.
		/// </summary>
		private string checkforhtmlexpln(int intqqid)
		{
			string query = "select * from tblhtmlfilepath where Qid=?";
			OleDbCommand command = new OleDbCommand(query, modcon.con);
			// OleDb binds parameters by position, not by name, so the "?" name is only a
			// placeholder; this one value fills the single ? in the query.
			command.Parameters.AddWithValue("?", intqqid);
			OleDbDataReader reader = command.ExecuteReader();
			// A null result means no row was found, so callers can tell a missing row apart from a
			// row whose path column is empty.
			string result = null;
			if (reader.HasRows)
			{
				reader.Read();
				// Column index 1 is read by position, so this depends on the table's column order;
				// Convert.ToString turns a DBNull into an empty string rather than null.
				result = Convert.ToString(reader[1]);
			}
			// Closing the reader frees the shared connection, so the next command run on
			// modcon.con can open its own reader.
			reader.Close();
			return result;
		}

		/// <summary>
		/// Sets a 10-point font and stores the size in strsize, prevstrsize and the shared
		/// modcon.gintfontsize, so code elsewhere can reuse the current size. For example, with
		/// strQuestType "DT2" the question label becomes 10-point Microsoft Sans Serif, then
		/// setfontfor_dragtype2ques runs and the method returns. With "TL" the label step is
		/// skipped and setfontfortestlettypeques runs.
		/// </summary>
		private void butfont10_Click(object sender, EventArgs e)
		{
			strsize = 10;
			prevstrsize = strsize;
			modcon.gintfontsize = strsize;
			string text = strQuestType;
			// Only these eight types resize lblmcsaques here; TL and DT are left out, so their
			// fonts are set only by their helpers. CompareString with false is a binary,
			// case-sensitive match, so "s" matches nothing, and a null type also matches none of
			// the codes.
			if (Operators.CompareString(text, "S", false) == 0 || Operators.CompareString(text, "M", false) == 0 || Operators.CompareString(text, "SIM", false) == 0 || Operators.CompareString(text, "SML", false) == 0 || Operators.CompareString(text, "DT2", false) == 0 || Operators.CompareString(text, "DT3", false) == 0 || Operators.CompareString(text, "SIM1", false) == 0 || Operators.CompareString(text, "DT1", false) == 0)
			{
				modcon.lblmcsaques.Font = new Font("Microsoft Sans Serif", strsize, FontStyle.Regular);
			}
			text = strQuestType;
			// Dispatch on question type: S and M go to their own helpers, TL goes to the testlet
			// helper, DT2/DT3 go to the drag helper and DT to the drag-and-drop helper. Any other
			// type (SIM, SML, SIM1, DT1) gets only the label change above.
			if (Operators.CompareString(text, "S", false) != 0)
			{
				if (Operators.CompareString(text, "M", false) != 0)
				{
					if (Operators.CompareString(text, "TL", false) != 0)
					{
						if (Operators.CompareString(text, "DT2", false) == 0 || Operators.CompareString(text, "DT3", false) == 0)
						{
							setfontfor_dragtype2ques();
						}
						else if (Operators.CompareString(text, "DT", false) == 0)
						{
							setfontfor_draganddropques();
						}
						return;
					}
					setfontfortestlettypeques();
					return;
				}
			}
			else
			{
				setfontsizeforsingtypeques();
				return;
			}
			// Reached only when the type is exactly "M": every other value has either returned or
			// taken the "S" branch above.
			setfontsizeformultipletypeques();
		}
		/// <summary>
		/// Works exactly like butfont10_Click, with a size of 12. A type that matches no listed
		/// code, null included, updates only the three size fields.
		/// </summary>
		private void butfont12_Click(object sender, EventArgs e)
		{
			strsize = 12;
			prevstrsize = strsize;
			modcon.gintfontsize = strsize;
			string text = strQuestType;
			if (Operators.CompareString(text, "S", false) == 0 || Operators.CompareString(text, "M", false) == 0 || Operators.CompareString(text, "SIM", false) == 0 || Operators.CompareString(text, "SML", false) == 0 || Operators.CompareString(text, "DT2", false) == 0 || Operators.CompareString(text, "DT3", false) == 0 || Operators.CompareString(text, "SIM1", false) == 0 || Operators.CompareString(text, "DT1", false) == 0)
			{
				modcon.lblmcsaques.Font = new Font("Microsoft Sans Serif", strsize, FontStyle.Regular);
			}
			text = strQuestType;
			if (Operators.CompareString(text, "S", false) != 0)
			{
				if (Operators.CompareString(text, "M", false) != 0)
				{
					if (Operators.CompareString(text, "TL", false) != 0)
					{
						if (Operators.CompareString(text, "DT2", false) == 0 || Operators.CompareString(text, "DT3", false) == 0)
						{
							setfontfor_dragtype2ques();
						}
						else if (Operators.CompareString(text, "DT", false) == 0)
						{
							setfontfor_draganddropques();
						}
						return;
					}
					setfontfortestlettypeques();
					return;
				}
			}
			else
			{
				setfontsizeforsingtypeques();
				return;
			}
			setfontsizeformultipletypeques();
		}
		/// <summary>
		/// Works exactly like butfont10_Click, with a size of 14; the same question types reach the
		/// same helpers.
		/// </summary>
		private void butfont14_Click(object sender, EventArgs e)
		{
			strsize = 14;
			prevstrsize = strsize;
			modcon.gintfontsize = strsize;
			string text = strQuestType;
			if (Operators.CompareString(text, "S", false) == 0 || Operators.CompareString(text, "M", false) == 0 || Operators.CompareString(text, "SIM", false) == 0 || Operators.CompareString(text, "SML", false) == 0 || Operators.CompareString(text, "DT2", false) == 0 || Operators.CompareString(text, "DT3", false) == 0 || Operators.CompareString(text, "SIM1", false) == 0 || Operators.CompareString(text, "DT1", false) == 0)
			{
				modcon.lblmcsaques.Font = new Font("Microsoft Sans Serif", strsize, FontStyle.Regular);
			}
			text = strQuestType;
			if (Operators.CompareString(text, "S", false) != 0)
			{
				if (Operators.CompareString(text, "M", false) != 0)
				{
					if (Operators.CompareString(text, "TL", false) != 0)
					{
						if (Operators.CompareString(text, "DT2", false) == 0 || Operators.CompareString(text, "DT3", false) == 0)
						{
							setfontfor_dragtype2ques();
						}
						else if (Operators.CompareString(text, "DT", false) == 0)
						{
							setfontfor_draganddropques();
						}
						return;
					}
					setfontfortestlettypeques();
					return;
				}
			}
			else
			{
				setfontsizeforsingtypeques();
				return;
			}
			setfontsizeformultipletypeques();
		}

		/// <summary>
		/// ShowDialog blocks this form until the about window is closed.
		/// </summary>
		private void mnuabout_Click(object sender, EventArgs e)
		{
			frmabout frmabout = new frmabout();
			frmabout.ShowDialog();
		}

		/// <summary>
		/// Builds the path to Examsim.chm in the application's directory and opens its table of
		/// contents, with ParentForm as the owner.
		/// </summary>
		private void mnucont_Click(object sender, EventArgs e)
		{
			string helpfile = My.MyProject.Application.Info.DirectoryPath + "\\Examsim.chm";
			Help.ShowHelp(ParentForm, helpfile, HelpNavigator.TableOfContents);
		}

		private void mnudiscl_Click(object sender, EventArgs e)
		{
			string helpfile = My.MyProject.Application.Info.DirectoryPath + "\\Examsim.chm";
			// Opens the named license topic inside the same help file, not its table of contents.
			Help.ShowHelp(ParentForm, helpfile, HelpNavigator.Topic, "software_license_agreement.htm");
		}

		private void mnureg_Click(object sender, EventArgs e)
		{
			frmhelpregister frmhelpregister = new frmhelpregister();
			frmhelpregister.ShowDialog();
		}

		/// <summary>
		/// When the Tag holds the togglewhite path, the panels switch to a Snow background with
		/// black text, and the Tag and image become toggleblack. The toggleblack path switches back
		/// to a black background. A Tag that matches neither path, such as one set elsewhere or
		/// null, makes the click do nothing.
		/// </summary>
		private void pictogglecolor_Click(object sender, EventArgs e)
		{
			if (Operators.ConditionalCompareObjectEqual(pictogglecolor.Tag, My.MyProject.Application.Info.DirectoryPath + "\\togglewhite.jpg", false))
			{
				pictogglecolor.Tag = My.MyProject.Application.Info.DirectoryPath + "\\toggleblack.jpg";
				pictogglecolor.Load(My.MyProject.Application.Info.DirectoryPath + "\\toggleblack.jpg");
				// This branch recolours before setting the tooltip, and the other branch does the
				// reverse; both end in the same state, because the tooltip text is identical.
				changefrom_blacktowhite();
				ToolTip1.SetToolTip(pictogglecolor, "Toggle Font Color");
				return;
			}
			if (Operators.ConditionalCompareObjectEqual(pictogglecolor.Tag, My.MyProject.Application.Info.DirectoryPath + "\\toggleblack.jpg", false))
			{
				pictogglecolor.Tag = My.MyProject.Application.Info.DirectoryPath + "\\togglewhite.jpg";
				pictogglecolor.Load(My.MyProject.Application.Info.DirectoryPath + "\\togglewhite.jpg");
				ToolTip1.SetToolTip(pictogglecolor, "Toggle Font Color");
				changefrom_whitetoblack();
			}
		}

		/// <summary>
		/// The Tag holds the image for the mode the next click will enter. The normalscreen path
		/// restores the normal layout and records "normalscreen". The fullscreen path switches into
		/// full screen and records "fullscreen".
		/// </summary>
		private void picfullscreen_Click(object sender, EventArgs e)
		{
			if (Operators.ConditionalCompareObjectEqual(picfullscreen.Tag, My.MyProject.Application.Info.DirectoryPath + "\\normalscreen.jpg", false))
			{
				picfullscreen.Tag = My.MyProject.Application.Info.DirectoryPath + "\\fullscreen.jpg";
				picfullscreen.Load(My.MyProject.Application.Info.DirectoryPath + "\\fullscreen.jpg");
				proctosetdefvalues();
				modcon.gstrscreenmode = "normalscreen";
				ToolTip1.SetToolTip(picfullscreen, "Full Screen Mode");
				return;
			}
			if (Operators.ConditionalCompareObjectEqual(picfullscreen.Tag, My.MyProject.Application.Info.DirectoryPath + "\\fullscreen.jpg", false))
			{
				picfullscreen.Tag = My.MyProject.Application.Info.DirectoryPath + "\\normalscreen.jpg";
				picfullscreen.Load(My.MyProject.Application.Info.DirectoryPath + "\\normalscreen.jpg");
				// The form's caption is copied into simsubqtyp before the full-screen routine
				// runs; mnufullscreen_Click does the same, in the same order.
				simsubqtyp = Text;
				proctosetscreenforfullmode();
				modcon.gstrscreenmode = "fullscreen";
				ToolTip1.SetToolTip(picfullscreen, "Normal Screen Mode");
			}
		}

		/// <summary>
		/// Repeats pictogglecolor_Click step for step. Because the state lives in
		/// pictogglecolor.Tag, the menu item and the picture box stay in step whichever one is
		/// used.
		/// </summary>
		private void mnutogglescreen_Click(object sender, EventArgs e)
		{
			if (Operators.ConditionalCompareObjectEqual(pictogglecolor.Tag, My.MyProject.Application.Info.DirectoryPath + "\\togglewhite.jpg", false))
			{
				pictogglecolor.Tag = My.MyProject.Application.Info.DirectoryPath + "\\toggleblack.jpg";
				pictogglecolor.Load(My.MyProject.Application.Info.DirectoryPath + "\\toggleblack.jpg");
				changefrom_blacktowhite();
				ToolTip1.SetToolTip(pictogglecolor, "Toggle Font Color");
				return;
			}
			if (Operators.ConditionalCompareObjectEqual(pictogglecolor.Tag, My.MyProject.Application.Info.DirectoryPath + "\\toggleblack.jpg", false))
			{
				pictogglecolor.Tag = My.MyProject.Application.Info.DirectoryPath + "\\togglewhite.jpg";
				pictogglecolor.Load(My.MyProject.Application.Info.DirectoryPath + "\\togglewhite.jpg");
				ToolTip1.SetToolTip(pictogglecolor, "Toggle Font Color");
				changefrom_whitetoblack();
			}
		}

		/// <summary>
		/// Always enters full screen, with no check of the Tag, so it reruns the full-screen setup
		/// even when that mode is already on. Setting the Tag to normalscreen lets the next picture
		/// click return to the normal layout.
		/// </summary>
		private void mnufullscreen_Click(object sender, EventArgs e)
		{
			picfullscreen.Tag = My.MyProject.Application.Info.DirectoryPath + "\\normalscreen.jpg";
			picfullscreen.Load(My.MyProject.Application.Info.DirectoryPath + "\\normalscreen.jpg");
			simsubqtyp = Text;
			proctosetscreenforfullmode();
			modcon.gstrscreenmode = "fullscreen";
			ToolTip1.SetToolTip(picfullscreen, "Normal Screen Mode");
		}

		/// <summary>
		/// Gives the question and answer panels a Snow background with black text and records
		/// "snow" in gstrfontcolor. The controls recoloured depend on strQuestType. A type that
		/// matches no code, null included, changes only the two panels and the stored colour.
		/// </summary>
		private void changefrom_blacktowhite()
		{
			panelques.BackColor = Color.Snow;
			panelansoption.BackColor = Color.Snow;
			modcon.gstrfontcolor = "snow";
			string text = strQuestType;
			if (Operators.CompareString(text, "S", false) == 0)
			{
				modcon.lblmcsaques.ForeColor = Color.Black;
				// UBound returns the last index, so four options give 3 and the loop runs i =
				// 0..3; an empty array gives -1 and the loop is skipped. The same index is used
				// for lblmcsaans, so that array needs at least as many elements as rdomcsa.
				int num = Information.UBound(modcon.rdomcsa, 1);
				for (int i = 0; i <= num; i = checked(i + 1))
				{
					modcon.rdomcsa[i].ForeColor = Color.Black;
					modcon.rdomcsa[i].BackColor = Color.Snow;
					modcon.lblmcsaans[i].BackColor = Color.Snow;
					modcon.lblmcsaans[i].ForeColor = Color.Black;
				}
				// The non-short-circuit | reads both flags; either one marks review or results
				// mode. In that mode the answer markings are recoloured, the answers are redrawn,
				// and then the explanation label is restyled.
				if (modcon.gblnrevbutclk | modcon.gblnResOpen)
				{
					checkfor_singleandmultipletypeans_forcolorchange();
					show_singletypeans();
					modcon.lblexplnrev.BackColor = Color.Snow;
					modcon.lblexplnrev.ForeColor = Color.Black;
				}
			}
			else
			{
				text = strQuestType;
				if (Operators.CompareString(text, "M", false) == 0)
				{
					modcon.lblmcsaques.ForeColor = Color.Black;
					// Multiple-answer questions use the chkmcma checkboxes but share lblmcsaans
					// with single-answer questions, so lblmcsaans must be as long as chkmcma.
					int num2 = Information.UBound(modcon.chkmcma, 1);
					for (int j = 0; j <= num2; j = checked(j + 1))
					{
						modcon.chkmcma[j].ForeColor = Color.Black;
						modcon.chkmcma[j].BackColor = Color.Snow;
						modcon.lblmcsaans[j].BackColor = Color.Snow;
						modcon.lblmcsaans[j].ForeColor = Color.Black;
					}
					if (modcon.gblnrevbutclk | modcon.gblnResOpen)
					{
						checkfor_singleandmultipletypeans_forcolorchange();
						show_multipletypeans();
						modcon.lblexplnrev.BackColor = Color.Snow;
						modcon.lblexplnrev.ForeColor = Color.Black;
					}
				}
				else
				{
					text = strQuestType;
					if (Operators.CompareString(text, "TL", false) == 0)
					{
						lblselquesnum.BackColor = Color.Snow;
						lblselquesnum.ForeColor = Color.Black;
						modcon.lbltestletquesdes.ForeColor = Color.Black;
						modcon.lbltestletquesdes.BackColor = Color.Snow;
						modcon.lbltestletques.ForeColor = Color.Black;
						modcon.lbltestletques.BackColor = Color.Snow;
						modcon.lbltestsimsubques.ForeColor = Color.Black;
						modcon.lbltestsimsubques.BackColor = Color.Snow;
						// The testlet sub-question type in subqtype chooses which control array to
						// recolour: radio buttons for "S" and checkboxes for "M". Any other value
						// leaves the option controls unchanged.
						if (Operators.CompareString(subqtype, "S", false) == 0)
						{
							int num3 = Information.UBound(modcon.rdotestsim, 1);
							for (int k = 0; k <= num3; k = checked(k + 1))
							{
								modcon.rdotestsim[k].ForeColor = Color.Black;
								modcon.rdotestsim[k].BackColor = Color.Snow;
							}
						}
						else if (Operators.CompareString(subqtype, "M", false) == 0)
						{
							int num4 = Information.UBound(modcon.chktestsim, 1);
							for (int l = 0; l <= num4; l = checked(l + 1))
							{
								modcon.chktestsim[l].ForeColor = Color.Black;
								modcon.chktestsim[l].BackColor = Color.Snow;
							}
						}
						if (modcon.gblnrevbutclk | modcon.gblnResOpen)
						{
							if (Operators.CompareString(subqtype, "S", false) == 0)
							{
								checkfor_testletansforsingletypeques_colorchange();
							}
							else if (Operators.CompareString(subqtype, "M", false) == 0)
							{
								checkfor_testletansformultipletypeques_colorchange();
							}
							// Runs for every subqtype in review mode, after any sub-type-specific
							// marking step.
							show_testlettypequesans();
						}
					}
					else
					{
						text = strQuestType;
						// DT1, SIM, SML and SIM1 recolour only the question label. DT2 and DT3
						// also recolour lblcoransrev in review mode.
						if (Operators.CompareString(text, "DT1", false) == 0)
						{
							modcon.lblmcsaques.ForeColor = Color.Black;
							modcon.lblmcsaques.BackColor = Color.Snow;
						}
						else
						{
							text = strQuestType;
							if (Operators.CompareString(text, "DT2", false) == 0)
							{
								modcon.lblmcsaques.ForeColor = Color.Black;
								modcon.lblmcsaques.BackColor = Color.Snow;
								if (modcon.gblnrevbutclk | modcon.gblnResOpen)
								{
									modcon.lblcoransrev.ForeColor = Color.Black;
									modcon.lblcoransrev.BackColor = Color.Snow;
								}
							}
							else
							{
								text = strQuestType;
								if (Operators.CompareString(text, "DT3", false) == 0)
								{
									modcon.lblmcsaques.ForeColor = Color.Black;
									modcon.lblmcsaques.BackColor = Color.Snow;
									if (modcon.gblnrevbutclk | modcon.gblnResOpen)
									{
										modcon.lblcoransrev.ForeColor = Color.Black;
										modcon.lblcoransrev.BackColor = Color.Snow;
									}
								}
								else
								{
									text = strQuestType;
									if (Operators.CompareString(text, "SIM", false) == 0)
									{
										modcon.lblmcsaques.ForeColor = Color.Black;
										modcon.lblmcsaques.BackColor = Color.Snow;
									}
									else
									{
										text = strQuestType;
										if (Operators.CompareString(text, "SML", false) == 0)
										{
											modcon.lblmcsaques.ForeColor = Color.Black;
											modcon.lblmcsaques.BackColor = Color.Snow;
										}
										else
										{
											text = strQuestType;
											if (Operators.CompareString(text, "SIM1", false) == 0)
											{
												modcon.lblmcsaques.ForeColor = Color.Black;
												modcon.lblmcsaques.BackColor = Color.Snow;
											}
											else
											{
												text = strQuestType;
												// For DT, every drag label up to UBound is
												// recoloured, along with the question-number label;
												// the explanation label changes only in review mode.
												if (Operators.CompareString(text, "DT", false) == 0)
												{
													int num5 = Information.UBound(modcon.lbldragtypeques, 1);
													for (int m = 0; m <= num5; m = checked(m + 1))
													{
														modcon.lbldragtypeques[m].ForeColor = Color.Black;
														modcon.lbldragtypeques[m].BackColor = Color.Snow;
													}
													lblselquesnum.BackColor = Color.Snow;
													lblselquesnum.ForeColor = Color.Black;
													if (modcon.gblnrevbutclk | modcon.gblnResOpen)
													{
														modcon.lblexplnrev.BackColor = Color.Snow;
														modcon.lblexplnrev.ForeColor = Color.Black;
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Mirrors changefrom_blacktowhite with a black background and white text, and records
		/// "black" in gstrfontcolor. It differs in two places: the single-answer marking step and
		/// the review-mode testlet option colours.
		/// </summary>
		private void changefrom_whitetoblack()
		{
			panelques.BackColor = Color.Black;
			panelansoption.BackColor = Color.Black;
			modcon.gstrfontcolor = "black";
			string text = strQuestType;
			if (Operators.CompareString(text, "S", false) == 0)
			{
				modcon.lblmcsaques.ForeColor = Color.White;
				// As in the Snow direction, lblmcsaans is indexed with the same bound as rdomcsa.
				int num = Information.UBound(modcon.rdomcsa, 1);
				for (int i = 0; i <= num; i = checked(i + 1))
				{
					modcon.rdomcsa[i].ForeColor = Color.White;
					modcon.rdomcsa[i].BackColor = Color.Black;
					modcon.lblmcsaans[i].BackColor = Color.Black;
					modcon.lblmcsaans[i].ForeColor = Color.White;
				}
				// This call sits outside the review check, so for "S" the answer markings are
				// recoloured during the exam too. The Snow direction makes this call only in
				// review mode.
				checkfor_singleandmultipletypeans_forcolorchange();
				if (modcon.gblnrevbutclk | modcon.gblnResOpen)
				{
					show_singletypeans();
					modcon.lblexplnrev.BackColor = Color.Black;
					modcon.lblexplnrev.ForeColor = Color.White;
				}
			}
			else
			{
				text = strQuestType;
				if (Operators.CompareString(text, "M", false) == 0)
				{
					modcon.lblmcsaques.ForeColor = Color.White;
					int num2 = Information.UBound(modcon.chkmcma, 1);
					for (int j = 0; j <= num2; j = checked(j + 1))
					{
						modcon.chkmcma[j].ForeColor = Color.White;
						modcon.chkmcma[j].BackColor = Color.Black;
						modcon.lblmcsaans[j].BackColor = Color.Black;
						modcon.lblmcsaans[j].ForeColor = Color.White;
					}
					if (modcon.gblnrevbutclk | modcon.gblnResOpen)
					{
						checkfor_singleandmultipletypeans_forcolorchange();
						show_multipletypeans();
						modcon.lblexplnrev.BackColor = Color.Black;
						modcon.lblexplnrev.ForeColor = Color.White;
					}
				}
				else
				{
					text = strQuestType;
					if (Operators.CompareString(text, "TL", false) == 0)
					{
						lblselquesnum.BackColor = Color.Black;
						lblselquesnum.ForeColor = Color.White;
						modcon.lbltestletquesdes.BackColor = Color.Black;
						modcon.lbltestletquesdes.ForeColor = Color.White;
						modcon.lbltestletques.BackColor = Color.Black;
						modcon.lbltestletques.ForeColor = Color.White;
						modcon.lbltestsimsubques.BackColor = Color.Black;
						modcon.lbltestsimsubques.ForeColor = Color.White;
						if (Operators.CompareString(subqtype, "S", false) == 0)
						{
							int num3 = Information.UBound(modcon.rdotestsim, 1);
							for (int k = 0; k <= num3; k = checked(k + 1))
							{
								modcon.rdotestsim[k].ForeColor = Color.White;
								modcon.rdotestsim[k].BackColor = Color.Black;
							}
						}
						else if (Operators.CompareString(subqtype, "M", false) == 0)
						{
							int num4 = Information.UBound(modcon.chktestsim, 1);
							for (int l = 0; l <= num4; l = checked(l + 1))
							{
								modcon.chktestsim[l].ForeColor = Color.White;
								modcon.chktestsim[l].BackColor = Color.Black;
							}
						}
						// Same flags as before, read in reverse order. In review mode the testlet
						// options first get a DimGray background, replacing the black set just
						// above, and then the answer-check routine recolours the markings.
						if (modcon.gblnResOpen | modcon.gblnrevbutclk)
						{
							if (Operators.CompareString(subqtype, "S", false) == 0)
							{
								int num5 = Information.UBound(modcon.rdotestsim, 1);
								for (int m = 0; m <= num5; m = checked(m + 1))
								{
									modcon.rdotestsim[m].ForeColor = Color.White;
									modcon.rdotestsim[m].BackColor = Color.DimGray;
								}
								checkfor_testletansforsingletypeques_colorchange();
							}
							else if (Operators.CompareString(subqtype, "M", false) == 0)
							{
								int num6 = Information.UBound(modcon.chktestsim, 1);
								for (int n = 0; n <= num6; n = checked(n + 1))
								{
									modcon.chktestsim[n].ForeColor = Color.White;
									modcon.chktestsim[n].BackColor = Color.DimGray;
								}
								checkfor_testletansformultipletypeques_colorchange();
							}
							// Redraws the testlet answers after the markings are recoloured,
							// whatever the sub-type.
							show_testlettypequesans();
						}
					}
					else
					{
						text = strQuestType;
						// As in the Snow direction, DT1, SIM, SML and SIM1 recolour only
						// lblmcsaques. DT2 and DT3 add lblcoransrev in review mode.
						if (Operators.CompareString(text, "DT1", false) == 0)
						{
							modcon.lblmcsaques.ForeColor = Color.White;
							modcon.lblmcsaques.BackColor = Color.Black;
						}
						else
						{
							text = strQuestType;
							if (Operators.CompareString(text, "DT2", false) == 0)
							{
								modcon.lblmcsaques.ForeColor = Color.White;
								modcon.lblmcsaques.BackColor = Color.Black;
								if (modcon.gblnrevbutclk | modcon.gblnResOpen)
								{
									modcon.lblcoransrev.ForeColor = Color.White;
									modcon.lblcoransrev.BackColor = Color.Black;
								}
							}
							else
							{
								text = strQuestType;
								if (Operators.CompareString(text, "DT3", false) == 0)
								{
									modcon.lblmcsaques.ForeColor = Color.White;
									modcon.lblmcsaques.BackColor = Color.Black;
									if (modcon.gblnrevbutclk | modcon.gblnResOpen)
									{
										modcon.lblcoransrev.ForeColor = Color.White;
										modcon.lblcoransrev.BackColor = Color.Black;
									}
								}
								else
								{
									text = strQuestType;
									if (Operators.CompareString(text, "SIM", false) == 0)
									{
										modcon.lblmcsaques.ForeColor = Color.White;
										modcon.lblmcsaques.BackColor = Color.Black;
									}
									else
									{
										text = strQuestType;
										if (Operators.CompareString(text, "SML", false) == 0)
										{
											modcon.lblmcsaques.ForeColor = Color.White;
											modcon.lblmcsaques.BackColor = Color.Black;
										}
										else
										{
											text = strQuestType;
											if (Operators.CompareString(text, "SIM1", false) == 0)
											{
												modcon.lblmcsaques.ForeColor = Color.White;
												modcon.lblmcsaques.BackColor = Color.Black;
											}
											else
											{
												text = strQuestType;
												if (Operators.CompareString(text, "DT", false) == 0)
												{
													// An empty lbldragtypeques array gives a UBound of
													// -1, so only the question-number label and, in
													// review mode, the explanation label change.
													int num7 = Information.UBound(modcon.lbldragtypeques, 1);
													for (int num8 = 0; num8 <= num7; num8 = checked(num8 + 1))
													{
														modcon.lbldragtypeques[num8].ForeColor = Color.White;
														modcon.lbldragtypeques[num8].BackColor = Color.Black;
													}
													lblselquesnum.BackColor = Color.Black;
													lblselquesnum.ForeColor = Color.White;
													if (modcon.gblnrevbutclk | modcon.gblnResOpen)
													{
														modcon.lblexplnrev.BackColor = Color.Black;
														modcon.lblexplnrev.ForeColor = Color.White;
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
