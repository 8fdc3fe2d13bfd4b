/*
 * Checks that view settings (font size, colour toggle, full screen) apply to the shown question
 * and stay when moving on, and that each can be undone. It also checks that scrolling re-stacks
 * the options under the question and that the About and Register menu items only show messages.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace SimulationExam.Tests
{
	public class ViewTests : ExamFixture
	{
		[Fact]
		public void AFontSizeAppliesAndStaysOnTheNextQuestion()
		{
			frmexam exam = Start(90);
			exam.butfont14.PerformClick();
			Assert.Equal(14, modcon.lblmcsaans[3].Font.Size);
			// After a font change the options are laid out again, so they do not overlap.
			Assert.True(modcon.lblmcsaans[1].Top > modcon.lblmcsaans[0].Bottom);
			exam.butnext.PerformClick();
			Assert.Equal(14, modcon.lblmcsaques.Font.Size);

			exam.mnuincfont.PerformClick();
			Assert.True(exam.lstsize.Visible);
			exam.lstsize.SelectedItem = "10";
			// Picking a size hides the list.
			Assert.False(exam.lstsize.Visible);
			Assert.Equal(10, modcon.chkmcma[0].Font.Size);
			exam.mnusetdeffont.PerformClick();
			// The default font size is 12.
			Assert.Equal(12, modcon.lblmcsaans[0].Font.Size);

			// The drag-and-drop question's lines and slots, from the list and from a button.
			exam.butnext.PerformClick();
			exam.butnext.PerformClick();
			// From question 2, three clicks reach question 5, the drag-and-drop question.
			exam.butnext.PerformClick();
			// The size list works without being opened from the menu first.
			exam.lstsize.SelectedItem = "14";
			Assert.Equal(14, modcon.lbldragtypeques[1].Font.Size);
			exam.butfont10.PerformClick();
			Assert.Equal(10, modcon.lblplaceholder[0].Font.Size);
		}

		[Fact]
		public void TheColourToggleAppliesStaysAndUndoes()
		{
			frmexam exam = Start(90);
			Click(exam, "pictogglecolor_Click");
			Assert.Equal(Color.Black, exam.panelques.BackColor);
			Assert.Equal(Color.White, modcon.lblmcsaans[0].ForeColor);
			exam.butnext.PerformClick();
			// The toggled colours carry on to the next question.
			Assert.Equal(Color.White, modcon.lblmcsaans[0].ForeColor);

			exam.mnutogglescreen.PerformClick();
			// The menu item undoes the toggle: light back colour, black text.
			Assert.Equal(Color.Snow, exam.panelques.BackColor);
			Assert.Equal(Color.Black, modcon.lblmcsaques.ForeColor);
		}

		[Fact]
		public void FullScreenAppliesStaysAndUndoes()
		{
			frmexam exam = Start(90);
			Click(exam, "picfullscreen_Click");
			// With no window manager under Xvfb the window is not maximised; its border goes.
			Assert.Equal(FormBorderStyle.None, exam.FormBorderStyle);
			exam.butnext.PerformClick();
			Assert.Equal(FormBorderStyle.None, exam.FormBorderStyle);

			// A second click puts the border back and sets the mode to normalscreen.
			Click(exam, "picfullscreen_Click");
			Assert.Equal(FormBorderStyle.Sizable, exam.FormBorderStyle);
			Assert.Equal("normalscreen", modcon.gstrscreenmode);
		}

		[Fact]
		public void ScrollingKeepsTheOptionsUnderTheQuestion()
		{
			frmexam exam = Start(90);
			// One option moved out of place, to check that the scroll puts it back.
			modcon.lblmcsaans[2].Top = 500;

			Call(exam, "vscrques_Scroll", exam.panelques, new ScrollEventArgs(ScrollEventType.SmallIncrement, 10));

			// Each option sits 5 pixels under the one before, and its radio button 5 pixels below
			// the label's top.
			Assert.Equal(modcon.lblmcsaans[1].Bottom + 5, modcon.lblmcsaans[2].Top);
			Assert.Equal(modcon.lblmcsaans[2].Top + 5, modcon.rdomcsa[2].Top);
		}

		[Fact]
		public void AboutAndRegisterOpenAndClose()
		{
			frmexam exam = Start(90);
			exam.mnuabout.PerformClick();
			exam.mnureg.PerformClick();

			// Each menu item shows one message, and no About window is left open.
			Assert.Equal(new[] { "About", "Register" }, Messages);
			Assert.Null(Open<frmabout>());
		}
	}
}
