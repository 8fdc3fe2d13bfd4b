/*
 * Checks how an exam starts: the first question shown, and a countdown that borrows across
 * seconds, minutes and hours. It also checks that zero minutes ends at once and goes back to the
 * start window.
 */
using System.Windows.Forms;
using Xunit;

namespace SimulationExam.Tests
{
	public class StartTests : ExamFixture
	{
		[Fact]
		public void StartShowsTheFirstQuestionWithTheClockCountingDown()
		{
			frmexam exam = Start(90);

			Assert.Equal("Question 1 of 10", exam.lblselquesnum.Text);
			Assert.Equal("1", exam.lblqid.Text);
			Assert.Equal("Which layer of the OSI model routes packets between networks?", modcon.lblmcsaques.Text);
			// Starting with 90 minutes already shows one second gone, and each tick takes another.
			Assert.Equal("01:29:59", exam.lbltime.Text);
			Assert.True(exam.tmrexamtime.Enabled);
			Click(exam, "tmrexamtime_Tick");
			Assert.Equal("01:29:58", exam.lbltime.Text);
			// A whole hour left: both the seconds and the minutes borrow.
			SetField(exam, "mintExamHrs", (short) 1);
			SetField(exam, "mintExamMins", (short) 0);
			SetField(exam, "mintExamSec", (short) 0);
			Click(exam, "tmrexamtime_Tick");
			// 01:00:00 less one second borrows twice to 00:59:59.
			Assert.Equal("00:59:59", exam.lbltime.Text);
		}

		[Fact]
		public void NoMinutesGiveTimeUpAndTheStartScreenAgain()
		{
			frmexam exam = Start(0);

			// A zero-minute exam shows TIME UP, hides the exam form and opens the start window.
			Assert.Equal("TIME UP", Messages[0]);
			Assert.NotNull(Open<frmsingleuser>());
			Assert.False(exam.Visible);
		}
	}
}
