/*
 * Walks one exam through its ten questions, each of a different type, checking that each type
 * builds its own controls and removes those of the type before. Texts reads only visible, non-null
 * controls, so hidden leftovers and empty array entries never count. Control counts on the panels
 * show that the previous type's controls were replaced, not added to. The second test edits
 * question 5's data before starting, to check the text kept after a slot and that only visible
 * tiles are shuffled.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SimulationExam.Tests
{
	public class QuestionTypeTests : ExamFixture
	{
		private static string[] Texts(Control[] ctls)
		{
			// Keeps array order, so positions in an assert follow the controls' index order.
			return ctls.Where(ctl => ctl != null && ctl.Visible).Select(ctl => ctl.Text).ToArray();
		}

		[Fact]
		public void EveryTypeShowsItsControlsAndLeavesNothingOfTheLastOne()
		{
			frmexam exam = Start(90);
			// S: the options in AnsIds order, each under the one before.
			Assert.Equal(new[] { "Data Link", "Transport", "Network", "Physical" }, Texts(modcon.lblmcsaans));
			Assert.Equal(4, modcon.rdomcsa.Length);
			Assert.True(modcon.lblmcsaans[1].Top > modcon.lblmcsaans[0].Bottom);
			// The M question below gives the same total, so the S controls were removed rather
			// than left beside the new ones.
			Assert.Equal(1 + 1 + 4 + 4, exam.panelques.Controls.Count);

			exam.butnext.PerformClick();
			Assert.Equal("M", Field<string>(exam, "strQuestType"));
			Assert.Equal(new[] { "TCP", "IP", "UDP", "ARP" }, Texts(modcon.lblmcsaans));
			Assert.Equal(4, modcon.chkmcma.Length);
			Assert.Equal(1 + 1 + 4 + 4, exam.panelques.Controls.Count);

			exam.butnext.PerformClick();
			Assert.Equal("Case study: a company joins its two offices by a leased line.", modcon.lbltestletquesdes.Text);
			Assert.True(exam.pictestletques.Visible);
			Assert.Equal(new[] { "A router", "A hub", "A repeater" }, Texts(modcon.rdotestsim));
			modcon.buttestsimques[1].PerformClick();
			Assert.Equal("Which two services belong at the head office? (Choose two.)", modcon.lbltestsimsubques.Text);
			Assert.Equal(new[] { "DHCP", "DNS", "Telnet" }, Texts(modcon.chktestsim));
			// Seven controls on the answer panel after switching means the first sub-question's
			// three radio buttons are gone.
			Assert.Equal(1 + 2 + 1 + 3, exam.panelansoption.Controls.Count);

			exam.butnext.PerformClick();
			// Question 4, the simlet, leaves just two controls on the question panel.
			Assert.Equal(2, exam.panelques.Controls.Count);
			Assert.Equal("Simlet", exam.butsimulator.Text);
			Assert.Equal(new[] { "show ip interface brief", "show clock" }, Texts(modcon.rdotestsim));
			modcon.buttestsimques[1].PerformClick();
			Assert.Equal(new[] { "copy running-config startup-config", "write memory", "reload" }, Texts(modcon.chktestsim));
			Assert.Equal(1 + 2 + 1 + 3, exam.panelansoption.Controls.Count);

			exam.butnext.PerformClick();
			// DT: one slot per marker, and the tiles without the caption.
			Assert.Equal(new[] { "PlaceHolder", "PlaceHolder" }, Texts(modcon.lblplaceholder).Take(2));
			// Tiles come in shuffled order, so they are sorted before comparing.
			Assert.Equal(new[] { "25", "53", "80" }, Texts(modcon.lblseldragtypeans).OrderBy(text => text));
			Drop(exam, "80", 0);
			Assert.Equal("80", modcon.lblplaceholder[0].Text);
			// None of the testlet's sub-question buttons remain on the answer panel.
			Assert.Empty(exam.panelansoption.Controls.OfType<Button>());

			exam.butnext.PerformClick();
			Assert.Equal("DT1", Field<string>(exam, "strQuestType"));
			Assert.Equal(2, exam.panelques.Controls.Count);

			exam.butnext.PerformClick();
			// DT2: the questions' column, and the answers' column to its right, each label sized
			// to its column's longest text.
			Assert.Equal(new[] { "Hub", "Switch", "Router" }, Texts(modcon.lbldragtype2qus));
			Assert.Equal(new[] { "Network", "Physical", "Data Link", "Transport" }, Texts(modcon.lbldragtype2ans));
			Assert.True(modcon.lbldragtype2ans[0].Left >= modcon.lbldragtype2qus[0].Right);
			// Both labels in the question column share one width, the width of its longest text.
			Assert.Equal(modcon.lbldragtype2qus[0].Width, modcon.lbldragtype2qus[2].Width);
			// A tooltip carries an answer label's full text.
			Assert.Equal("Data Link", exam.ToolTip1.GetToolTip(modcon.lbldragtype2ans[2]));

			exam.butnext.PerformClick();
			// Question 8 keeps its answer column but with empty texts.
			Assert.Equal(new[] { "", "", "" }, Texts(modcon.lbldragtype2ans));

			exam.butnext.PerformClick();
			Assert.True(exam.butsimulator.Visible);
			// The same button reads "Simlet" on question 4 and "Simulator" here on question 9.
			Assert.Equal("Simulator", exam.butsimulator.Text);
			exam.butnext.PerformClick();
			Assert.Equal("SIM1", Field<string>(exam, "strQuestType"));
			Assert.Equal(2, exam.panelques.Controls.Count);
		}

		[Fact]
		public void ADragQuestionKeepsTheTextAfterASlotAndShufflesOnlyItsVisibleTiles()
		{
			// Adds a "." after the slot marker, so the text after a slot must survive.
			Value("update Questions set QName = replace(QName, '***************', '***************.') where QID = 5");
			// Hides the first tile, so only the other two should appear and be shuffled.
			Value("update dragdroptype set AnsCtlVisible = 0 where QID = 5 and AnsSrNo = 1");
			frmexam exam = Start(90);
			for (int intcnt = 1; intcnt <= 4; intcnt++) {
				exam.butnext.PerformClick();
			}

			// The marker becomes 25 spaces, and the "." after it is kept.
			Assert.Equal("HTTP listens on port " + new string(' ', 25) + ".", modcon.lbldragtypeques[1].Text);
			Assert.Equal(new[] { "25", "53" }, Texts(modcon.lblseldragtypeans).OrderBy(text => text));
		}
	}
}
