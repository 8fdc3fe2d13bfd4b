/*
 * Ends an exam, opens the grade window and checks its count and each review mode that reopens the
 * exam form. EndAnExam answers questions 1, 2 and 5, closes the exam after its confirmation and
 * returns the grade window. The review modes (incorrect, bookmarked, unanswered, results) each
 * walk only their own set of questions, and results colour the given answers red and the right
 * ones pale green. The last test shows what a mode does when its set is empty.
 */
using System.Drawing;
using Xunit;

namespace SimulationExam.Tests
{
	public class GradeReviewTests : ExamFixture
	{
		/// <summary>
		/// The exam form EndAnExam started, kept so a test can check it once the grade window is
		/// open.
		/// </summary>
		private frmexam ended;

		/// <summary>
		/// The first two questions answered, the DT question half right, then the end.
		/// </summary>
		private frmgrade EndAnExam()
		{
			frmexam exam = ended = Start(90);
			AnswerTheFirstTwo(exam);
			// Two clicks move from question 3 to question 5, the drag-and-drop one.
			exam.butnext.PerformClick();
			exam.butnext.PerformClick();
			Drop(exam, "80", 0);
			// "25" in slot 1 is wrong, so question 5 is answered but incorrect.
			Drop(exam, "25", 1);
			exam.Close();
			// Closing the exam first asks to confirm, and that prompt is the first message
			// recorded.
			Assert.Equal("Do you want to end the exam?", Messages[0]);
			return Open<frmgrade>();
		}

		[Fact]
		public void TheGradeWindowCountsTheAnswers()
		{
			frmgrade grade = EndAnExam();

			Assert.False(ended.Visible);
			// Answered 3 are questions 1, 2 and 5; incorrect 2 are question 1 (wrong option) and
			// question 5 (wrong tile).
			Assert.Equal("Questions: 10\r\nAnswered: 3\r\nIncorrect: 2", grade.lblresult.Text);
		}

		[Fact]
		public void ReviewingTheIncorrectShowsJustThemWithTheRightAnswersAndTheExplanation()
		{
			// With a tblhtmlfilepath row for question 5, its review shows an empty explanation
			// line, unlike question 1.
			Value("insert into tblhtmlfilepath (Qid) values (5)");
			EndAnExam().butincorrect_Click(null, null);
			frmexam exam = Open<frmexam>();

			Assert.Equal("Question 1 of 2", exam.lblselquesnum.Text);
			// On question 1 the chosen option is red, and the right one is pale green and checked.
			Assert.Equal(Color.Red, modcon.lblmcsaans[1].BackColor);
			Assert.Equal(Color.PaleGreen, modcon.lblmcsaans[2].BackColor);
			Assert.True(modcon.rdomcsa[2].Checked);
			Assert.Equal("Explanation: Routers work at the network layer and route packets between networks.\n", modcon.lblexplnrev.Text);
			exam.butnext.PerformClick();
			Assert.Equal("5", exam.lblqid.Text);
			Assert.Equal("Question 2 of 2", exam.lblselquesnum.Text);
			Assert.Equal("", modcon.lblexplnrev.Text);
			Assert.Equal(new[] { "80", "53" }, new[] { modcon.lblplaceholder[0].Text, modcon.lblplaceholder[1].Text });
			// Next on the last question of the set stays on it.
			exam.butnext.PerformClick();
			Assert.Equal("5", exam.lblqid.Text);
			// After the review walk the stored selection for question 5's second slot is still the
			// one saved during the exam.
			Assert.Equal(3L, Value("select AnsSel from dragdroptype where QID=5 and AnsSrNo=2"));
		}

		[Fact]
		public void TheBookmarkedAndTheUnansweredModesWalkTheirOwnSets()
		{
			EndAnExam().butbookmark_Click(null, null);
			frmexam exam = Open<frmexam>();
			// Only question 1 is bookmarked, so the set has one question and next stays on it.
			Assert.Equal("Question 1 of 1", exam.lblselquesnum.Text);
			exam.butnext.PerformClick();
			Assert.Equal("1", exam.lblqid.Text);
			exam.Close();

			Open<frmgrade>().butunans_Click(null, null);
			exam = Open<frmexam>();
			Assert.Equal("3", exam.lblqid.Text);
			exam.butnext.PerformClick();
			Assert.Equal("4", exam.lblqid.Text);
			// Ten questions less the three answered leave 7 unanswered, starting at question 3;
			// next goes to 4, the second of 7.
			Assert.Equal("Question 2 of 7", exam.lblselquesnum.Text);
		}

		[Fact]
		public void ResultsColourTheGivenAnswersRightAndWrong()
		{
			EndAnExam().butresult_Click(null, null);
			frmexam exam = Open<frmexam>();
			for (int intclick = 0; intclick < 4; intclick++) {
				exam.butnext.PerformClick();
			}

			// The results mode walks all ten questions, and four clicks from question 1 reach
			// question 5.
			Assert.Equal("Question 5 of 10", exam.lblselquesnum.Text);
			Assert.Equal(Color.PaleGreen, modcon.lblplaceholder[0].BackColor);
			// The wrong tile is still shown in its slot, coloured red.
			Assert.Equal("25", modcon.lblplaceholder[1].Text);
			Assert.Equal(Color.Red, modcon.lblplaceholder[1].BackColor);
		}

		[Fact]
		public void ResultsMarkTheSubQuestionsAndShowTheRightPairsOfAWrongMatch()
		{
			frmexam exam = Start(90);
			exam.butnext.PerformClick();
			exam.butnext.PerformClick();
			// Only the first sub-question of question 3 is answered, with its wrong second option,
			// before the exam is closed.
			modcon.rdotestsim[1].Checked = true;
			exam.Close();
			Open<frmgrade>().butresult_Click(null, null);
			exam = Open<frmexam>();
			exam.butnext.PerformClick();
			exam.butnext.PerformClick();

			// The given wrong option is red and the right one pale green.
			Assert.Equal(Color.Red, modcon.rdotestsim[1].BackColor);
			Assert.Equal(Color.PaleGreen, modcon.rdotestsim[0].BackColor);
			for (int intclick = 0; intclick < 4; intclick++) {
				exam.butnext.PerformClick();
			}
			// Four more clicks from question 3 reach question 7, a DT2 match question.
			Assert.Equal("DT2", Field<string>(exam, "strQuestType"));
			Assert.True(modcon.lblcoransrev.Visible);
			Assert.Equal(new[] { "Hub", "Physical" }, new[] { modcon.lbldragtype2qusrev[0].Text, modcon.lbldragtype2ansrev[0].Text });
			// The right pairs are listed under their caption.
			Assert.True(modcon.lbldragtype2qusrev[0].Top > modcon.lblcoransrev.Top);
		}

		[Fact]
		public void AModeWithAnEmptySetSaysSo()
		{
			// Nothing is answered, so no question is incorrect and none is bookmarked.
			Start(90).Close();
			// The default exam form instance, held so its visibility can be checked after the
			// grade window acts.
			frmexam review = My.MyProject.Forms.frmexam;
			Open<frmgrade>().butreview_Click(null, null);
			// Message 0 is the end confirmation, so the notice is message 1, and the exam form is
			// not shown again.
			Assert.Equal("Incorrect answered questions are not available", Messages[1]);
			Assert.False(review.Visible);

			Open<frmgrade>().butbookmark_Click(null, null);
			Assert.Equal("Bookmarked questions are not available", Messages[2]);
			// With no bookmarks the exam opens on all ten questions after the notice.
			Assert.Equal("Question 1 of 10", Open<frmexam>().lblselquesnum.Text);
		}
	}
}
