/*
 * Drives the exam form through its buttons and answer controls, then reads the QuestIds table to
 * check which questions were marked attempted, incorrect or bookmarked. Each test begins a fresh
 * exam with Start(90) and clicks next after its last answer before the marks are read. Marks turns
 * three flag columns into one short string, so one assert covers a question's whole state. Walking
 * back with prev then checks that every saved answer and bookmark is shown again on its question.
 */
using Microsoft.VisualBasic.CompilerServices;
using Xunit;

namespace SimulationExam.Tests
{
	public class AnswerTests : ExamFixture
	{
		/// <summary>
		/// The QuestIds marks of a question: A(ttempted), I(ncorrect), B(ookmarked).
		/// </summary>
		private static string Marks(int qid)
		{
			// Each flag is its own query, turned into a bool by Conversions.ToBoolean and appended
			// in the fixed order A, I, B: a question attempted and bookmarked but right gives
			// "AB", and one never touched gives "".
			return (Conversions.ToBoolean(Value("select Attempted from QuestIds where QId=?", qid)) ? "A" : "")
				+ (Conversions.ToBoolean(Value("select Incorrect from QuestIds where QId=?", qid)) ? "I" : "")
				+ (Conversions.ToBoolean(Value("select Bookmarked from QuestIds where QId=?", qid)) ? "B" : "");
		}

		[Fact]
		public void AnswersAndBookmarksAreSavedMarkedAndShownAgain()
		{
			frmexam exam = Start(90);
			// The exam is on question 3 after this, which is why the testlet controls come next.
			AnswerTheFirstTwo(exam);
			// Question 3 has two sub-questions: the first takes a radio button, and after
			// switching with the second sub-question button it takes two checkboxes; both parts
			// together give the single mark "A" asserted below.
			modcon.rdotestsim[0].Checked = true;
			modcon.buttestsimques[1].PerformClick();
			modcon.chktestsim[0].Checked = true;
			modcon.chktestsim[1].Checked = true;
			exam.butnext.PerformClick();
			modcon.rdotestsim[1].Checked = true;
			exam.butnext.PerformClick();
			Drop(exam, "80", 0);
			Drop(exam, "53", 1);
			exam.butnext.PerformClick();

			Assert.Equal("AIB", Marks(1));
			Assert.Equal("A", Marks(2));
			Assert.Equal("A", Marks(3));
			// Question 4 got the second testlet option, which is wrong, so it is attempted and
			// incorrect.
			Assert.Equal("AI", Marks(4));
			Assert.Equal("A", Marks(5));
			// Question 6 is never reached, so none of its flags are set.
			Assert.Equal("", Marks(6));

			// Each prev click reloads the saved answer: question 5 first, then 3 after two more
			// clicks, then 2 and 1.
			exam.butprev.PerformClick();
			Assert.Equal("80", modcon.lblplaceholder[0].Text);
			Assert.Equal("53", modcon.lblplaceholder[1].Text);
			exam.butprev.PerformClick();
			exam.butprev.PerformClick();
			Assert.True(modcon.rdotestsim[0].Checked);
			exam.butprev.PerformClick();
			// Question 2 gets back exactly the checkboxes AnswerTheFirstTwo set: the first and
			// third, not the second.
			Assert.True(modcon.chkmcma[0].Checked & !modcon.chkmcma[1].Checked & modcon.chkmcma[2].Checked);
			Assert.False(exam.chkbookmarkques.Checked);
			exam.butprev.PerformClick();
			Assert.True(modcon.rdomcsa[1].Checked);
			Assert.True(exam.chkbookmarkques.Checked);
		}

		[Fact]
		public void AnAnswerMissingARightOptionOrWithAWrongTileIsIncorrect()
		{
			frmexam exam = Start(90);
			// Only the first right option of question 2 is ticked, so the multi-answer question
			// counts as incorrect.
			exam.butnext.PerformClick();
			modcon.chkmcma[0].Checked = true;
			exam.butnext.PerformClick();
			exam.butnext.PerformClick();
			exam.butnext.PerformClick();
			// "53" in slot 0 is a wrong tile, and slot 1 stays empty.
			Drop(exam, "53", 0);
			exam.butnext.PerformClick();

			Assert.Equal("AI", Marks(2));
			// Passing a question with next and no answer leaves it unmarked.
			Assert.Equal("", Marks(3));
			Assert.Equal("AI", Marks(5));
		}

		[Fact]
		public void MovingStopsAtTheFirstAndTheLastQuestion()
		{
			frmexam exam = Start(90);
			// Prev on the first question keeps it there.
			exam.butprev.PerformClick();
			Assert.Equal("1", exam.lblqid.Text);
			// Ten clicks from question 1 would reach 11, so the label proves next stops at the
			// last question.
			for (int intclick = 0; intclick < 10; intclick++) {
				exam.butnext.PerformClick();
			}
			Assert.Equal("10", exam.lblqid.Text);
			Assert.Equal("Question 10 of 10", exam.lblselquesnum.Text);
		}
	}
}
