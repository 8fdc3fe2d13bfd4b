/*
 * Opens the exam's side windows from its buttons and checks how each one works with the exam. The
 * exhibit and simlet windows show the same clock as the exam while it ticks, and closing a window
 * clears the exam's flag for it. The review list jumps to a chosen question, notes are kept per
 * question, and running out of time closes any open window and shows the grade.
 */
using System.Windows.Forms;
using Xunit;

namespace SimulationExam.Tests
{
	public class SideWindowTests : ExamFixture
	{
		[Fact]
		public void EachWindowOpensFromItsButtonWithTheClockRunningInIt()
		{
			frmexam exam = Start(90);
			exam.butexhibit.PerformClick();
			Click(exam, "tmrexamtime_Tick");
			Assert.Equal(exam.lbltime.Text, Open<frmexhibit>().lbltime.Text);
			Open<frmexhibit>().butclose_Click(null, null);
			// Closing the exhibit clears the exam's flag for it; the flashcard below does the same
			// with its own flag.
			Assert.False(Field<bool>(exam, "mblnExhClk"));
			exam.butflashcard.PerformClick();
			Open<frmflashcard>().butclose_Click(null, null);
			Assert.False(Field<bool>(exam, "mblnFlashClk"));

			exam.butnext.PerformClick();
			exam.butnext.PerformClick();
			exam.butnext.PerformClick();
			// Three clicks from question 1 reach question 4, the simlet one.
			exam.butsimulator.PerformClick();
			Click(exam, "tmrexamtime_Tick");

			Assert.Equal(exam.lbltime.Text, Open<frmsimlet>().lbltime.Text);
			// The start shows 01:29:59 and each of the two ticks takes one second, giving
			// 01:29:57.
			Assert.Equal("01:29:57", exam.lbltime.Text);
		}

		[Fact]
		public void AReviewListRowBringsUpThatQuestion()
		{
			frmexam exam = Start(90);
			exam.butreview.PerformClick();
			frmreview review = Open<frmreview>();
			Assert.Equal(10, review.datagrdreview.Rows.Count);

			// Row 4 of the zero-based grid is question 5.
			review.datagrdreview_CellDoubleClick(review.datagrdreview, new DataGridViewCellEventArgs(0, 4));

			Assert.Equal("5", exam.lblqid.Text);
			Assert.Equal("Question 5 of 10", exam.lblselquesnum.Text);
			// Next carries on in normal order from the question picked in the list.
			exam.butnext.PerformClick();
			Assert.Equal("6", exam.lblqid.Text);
		}

		[Fact]
		public void ANoteSavedForAQuestionComesBackWithIt()
		{
			frmexam exam = Start(90);
			exam.butnotes.PerformClick();
			Open<frmnotes>().txtnotes.Text = "remember the OSI layers";
			Open<frmnotes>().butsave_Click(null, null);
			exam.butnext.PerformClick();
			exam.butnotes.PerformClick();
			// A question without a saved note opens with an empty box.
			Assert.Equal("", Open<frmnotes>().txtnotes.Text);
			Open<frmnotes>().txtnotes.Text = "not kept";
			// Cancel drops the text, so question 2 keeps no note.
			Open<frmnotes>().butcancel_Click(null, null);

			exam.butprev.PerformClick();
			exam.butnotes.PerformClick();

			Assert.Equal("remember the OSI layers", Open<frmnotes>().txtnotes.Text);
			Assert.Null(Value("select Notes from UserNotes where QId=2"));
		}

		[Fact]
		public void RunningOutOfTimeClosesTheOpenWindowAndShowsTheGrade()
		{
			frmexam exam = Start(90);
			exam.butnotes.PerformClick();
			// All three parts of the clock at zero make the next tick run out of time.
			SetField(exam, "mintExamHrs", (short) 0);
			SetField(exam, "mintExamMins", (short) 0);
			SetField(exam, "mintExamSec", (short) 0);

			Click(exam, "tmrexamtime_Tick");

			Assert.Equal("Sorry! You have exceeded the given time. The exam will end now", Messages[0]);
			// The notes window is closed before the grade window opens.
			Assert.Null(Open<frmnotes>());
			Assert.False(exam.Visible);
			Assert.NotNull(Open<frmgrade>());
		}
	}
}
