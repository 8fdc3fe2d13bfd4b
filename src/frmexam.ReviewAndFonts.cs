/*
 * Drives the exam form's review modes and font-size changes. Three review methods query the
 * QuestIds table over modcon.con. Each counts the bookmarked, unanswered or incorrectly answered
 * questions and finds the first one. When none match, it falls back to the first question overall,
 * then clears the old controls and displays the chosen question. The font menu and size list set
 * strsize, copy it into prevstrsize and modcon.gintfontsize, and dispatch on strQuestType to a
 * per-type routine that reapplies the font and re-stacks the shared labels held in modcon. Closing
 * the form saves progress in a live exam and opens the grade form.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using SimulationExam.My;

namespace SimulationExam;

public partial class frmexam : Form
{
    /// <summary>
    /// Enters bookmark review. It counts bookmarked rows into inttotrevqus, makes the lowest-Index
    /// bookmarked question current with mintrevquessno at 1, and shows it with its bookmark box
    /// ticked. With no bookmarks it clears modcon.gblnrevbookmarkques and shows the exam's first
    /// question instead, leaving mintrevquessno at 0.
    /// </summary>
    public void review_bookmarkquesonly()
    {
        // Both counters restart at 0 so values from a previous review never carry over.
        inttotrevqus = 0;
        mintrevquessno = 0;
        OleDbCommand objCommand = new OleDbCommand("select count(*) from QuestIds where Bookmarked=Yes", modcon.con);
        OleDbDataReader oleDbDataReader = objCommand.ExecuteReader();
        if (oleDbDataReader.HasRows)
        {
            oleDbDataReader.Read();
            inttotrevqus = Conversions.ToInteger(oleDbDataReader[0]);
        }

        // The count reader is closed before the next ExecuteReader is run on the same connection.
        oleDbDataReader.Close();
        // Ordering by Index makes the first row read the earliest bookmarked question in exam
        // order; only that one row is read.
        OleDbCommand oleDbCommand = new OleDbCommand("select Index,Qid from QuestIds where Bookmarked=Yes order by Index ", modcon.con);
        oleDbDataReader = oleDbCommand.ExecuteReader();
        short intqid;
        if (oleDbDataReader.HasRows)
        {
            oleDbDataReader.Read();
            mintCurQuesInd = Conversions.ToShort(oleDbDataReader[0]);
            mintrevquessno = 1;
            intqid = Conversions.ToShort(oleDbDataReader[1]);
            // The current question is bookmarked by definition, so its check box is set to match.
            chkbookmarkques.CheckState = CheckState.Checked;
            oleDbDataReader.Close();
        }
        else
        {
            Interaction.MsgBox("Bookmarked questions are not available");
            modcon.gblnrevbookmarkques = false;
            // The select * result is read by position: column 0 is taken as Index and column 1 as
            // Qid, the same order the explicit query uses.
            objCommand = new OleDbCommand("select * from QuestIds order by Index ", modcon.con);
            oleDbDataReader = objCommand.ExecuteReader();
            if (oleDbDataReader.HasRows)
            {
                oleDbDataReader.Read();
                mintCurQuesInd = Conversions.ToShort(oleDbDataReader[0]);
                intqid = Conversions.ToShort(oleDbDataReader[1]);
                oleDbDataReader.Close();
            }
            else
            {
                // An empty QuestIds table leaves question id 0 to be displayed.
                intqid = 0;
            }
        }

        // The controls of the current strQuestType are passed to remove_controls before the chosen
        // question id goes to procto_dispquesandansoption.
        remove_controls(strQuestType);
        procto_dispquesandansoption(intqid);
    }

    /// <summary>
    /// Follows the same flow as bookmark review, filtered on Attempted=No. Here the fallback
    /// question is picked before the message box appears, and gblnrevunans is cleared afterwards.
    /// </summary>
    public void review_unansquesonly()
    {
        inttotrevqus = 0;
        mintrevquessno = 0;
        OleDbCommand objCommand = new OleDbCommand("select count(*) from QuestIds where Attempted=No", modcon.con);
        OleDbDataReader oleDbDataReader = objCommand.ExecuteReader();
        if (oleDbDataReader.HasRows)
        {
            oleDbDataReader.Read();
            inttotrevqus = Conversions.ToInteger(oleDbDataReader[0]);
        }

        oleDbDataReader.Close();
        OleDbCommand oleDbCommand = new OleDbCommand("select Index,Qid from QuestIds where Attempted = No order by Index ", modcon.con);
        oleDbDataReader = oleDbCommand.ExecuteReader();
        short intqid;
        if (oleDbDataReader.HasRows)
        {
            oleDbDataReader.Read();
            mintCurQuesInd = Conversions.ToShort(oleDbDataReader[0]);
            mintrevquessno = 1;
            intqid = Conversions.ToShort(oleDbDataReader[1]);
            oleDbDataReader.Close();
        }
        else
        {
            objCommand = new OleDbCommand("select * from QuestIds order by Index ", modcon.con);
            oleDbDataReader = objCommand.ExecuteReader();
            if (oleDbDataReader.HasRows)
            {
                oleDbDataReader.Read();
                mintCurQuesInd = Conversions.ToShort(oleDbDataReader[0]);
                intqid = Conversions.ToShort(oleDbDataReader[1]);
                oleDbDataReader.Close();
            }
            else
            {
                intqid = 0;
            }

            Interaction.MsgBox("Unanswered questions are not available");
            modcon.gblnrevunans = false;
        }

        remove_controls(strQuestType);
        procto_dispquesandansoption(intqid);
    }

    /// <summary>
    /// Acts only for type code TL. It takes the sub-question label and the option controls off
    /// panelansoption, using modcon.rdotestsim when subqtype is S and modcon.chktestsim when it is
    /// M. Other types and subtypes leave the panel unchanged.
    /// </summary>
    private void cleartestsimansoption_controls()
    {
        int num;
        string text = strQuestType;
        if (Operators.CompareString(text, "TL", TextCompare: false) == 0)
        {
            panelansoption.Controls.Remove(modcon.lbltestsimsubques);
            if (Operators.CompareString(subqtype, "S", TextCompare: false) == 0)
            {
                // UBound gives the last valid index, so the loop covers every element from 0
                // through UBound inclusive.
                int num2 = Information.UBound(modcon.rdotestsim, 1);
                for (num = 0; num <= num2; num = checked(num + 1))
                {
                    panelansoption.Controls.Remove(modcon.rdotestsim[num]);
                }
            }
            else if (Operators.CompareString(subqtype, "M", TextCompare: false) == 0)
            {
                int num2 = Information.UBound(modcon.chktestsim, 1);
                for (num = 0; num <= num2; num = checked(num + 1))
                {
                    panelansoption.Controls.Remove(modcon.chktestsim[num]);
                }
            }
        }
    }

    /// <summary>
    /// Follows the same flow filtered on Incorrect=Yes. When nothing matches, the outcome depends
    /// on the flags. If gblnrevincorrectques is set, it is cleared and the first question is shown.
    /// Otherwise, with gblnrevbutclk set, that flag is cleared, this form is disposed, and frmgrade
    /// is shown without any display here.
    /// </summary>
    public void review_incorrectquesonly()
    {
        inttotrevqus = 0;
        mintrevquessno = 0;
        OleDbCommand objCommand = new OleDbCommand("select count(*) from QuestIds where Incorrect=Yes", modcon.con);
        OleDbDataReader oleDbDataReader = objCommand.ExecuteReader();
        if (oleDbDataReader.HasRows)
        {
            oleDbDataReader.Read();
            inttotrevqus = Conversions.ToInteger(oleDbDataReader[0]);
        }

        oleDbDataReader.Close();
        OleDbCommand oleDbCommand = new OleDbCommand("select Index,Qid from QuestIds where Incorrect = Yes order by Index ", modcon.con);
        oleDbDataReader = oleDbCommand.ExecuteReader();
        short intqid;
        if (oleDbDataReader.HasRows)
        {
            oleDbDataReader.Read();
            mintCurQuesInd = Conversions.ToShort(oleDbDataReader[0]);
            mintrevquessno = 1;
            intqid = Conversions.ToShort(oleDbDataReader[1]);
            oleDbDataReader.Close();
        }
        else
        {
            Interaction.MsgBox("Incorrect answered questions are not available");
            objCommand = new OleDbCommand("select * from QuestIds order by Index ", modcon.con);
            oleDbDataReader = objCommand.ExecuteReader();
            if (oleDbDataReader.HasRows)
            {
                oleDbDataReader.Read();
                mintCurQuesInd = Conversions.ToShort(oleDbDataReader[0]);
                intqid = Conversions.ToShort(oleDbDataReader[1]);
                oleDbDataReader.Close();
            }
            else
            {
                intqid = 0;
            }

            // This flag is checked before gblnrevbutclk, so when both are set only this one is
            // cleared and the first question is still shown.
            if (modcon.gblnrevincorrectques)
            {
                modcon.gblnrevincorrectques = false;
            }
            else if (modcon.gblnrevbutclk)
            {
                modcon.gblnrevbutclk = false;
                Dispose(disposing: true);
                My.MyProject.Forms.frmgrade.Show();
                // Returning here skips remove_controls and the question display on the disposed
                // form.
                return;
            }
        }

        remove_controls(strQuestType);
        procto_dispquesandansoption(intqid);
        // Of the three review methods, only this one also calls disp_screencoloranddisplaymode
        // after showing the question.
        disp_screencoloranddisplaymode();
    }

    /// <summary>
    /// Only reveals the size list; the font change happens when an item is picked in
    /// lstsize_SelectedIndexChanged.
    /// </summary>
    private void mnuincfont_Click(object sender, EventArgs e)
    {
        lstsize.Visible = true;
        lstsize.BringToFront();
    }

    private void lstsize_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The prompt entry is skipped, so picking it changes nothing and the list stays open.
        if (!Operators.ConditionalCompareObjectEqual(lstsize.SelectedItem, "Select the Font size", TextCompare: false))
        {
            // The item is converted to an integer point size; for example, choosing 14 sets
            // strsize, prevstrsize and modcon.gintfontsize to 14.
            strsize = Conversions.ToInteger(lstsize.SelectedItem);
            prevstrsize = strsize;
            modcon.gintfontsize = strsize;
            // For these type codes modcon.lblmcsaques gets the new font before the per-type
            // routine runs; the | operator evaluates every comparison.
            if (Operators.CompareString(strQuestType, "S", TextCompare: false) == 0 | Operators.CompareString(strQuestType, "M", TextCompare: false) == 0 | Operators.CompareString(strQuestType, "SIM", TextCompare: false) == 0 | Operators.CompareString(strQuestType, "SML", TextCompare: false) == 0 | Operators.CompareString(strQuestType, "DT2", TextCompare: false) == 0 | Operators.CompareString(strQuestType, "DT3", TextCompare: false) == 0 | Operators.CompareString(strQuestType, "SIM1", TextCompare: false) == 0 | Operators.CompareString(strQuestType, "DT1", TextCompare: false) == 0)
            {
                modcon.lblmcsaques.Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
            }

            // Dispatches by type code: S and M go to the option re-layout routines, and TL,
            // DT2/DT3 and DT go to their own routines. SIM, SML, SIM1 and DT1 get only the label
            // change above, and any other code gets nothing.
            string text = strQuestType;
            if (Operators.CompareString(text, "S", TextCompare: false) != 0)
            {
                if (Operators.CompareString(text, "M", TextCompare: false) != 0)
                {
                    if (Operators.CompareString(text, "TL", TextCompare: false) == 0)
                    {
                        setfontfortestlettypeques();
                    }
                    else if (Operators.CompareString(text, "DT2", TextCompare: false) == 0 || Operators.CompareString(text, "DT3", TextCompare: false) == 0)
                    {
                        setfontfor_dragtype2ques();
                    }
                    else if (Operators.CompareString(text, "DT", TextCompare: false) == 0)
                    {
                        setfontfor_draganddropques();
                    }
                }
                else
                {
                    setfontsizeformultipletypeques();
                }
            }
            else
            {
                setfontsizeforsingtypeques();
            }

            // The list hides only after a real size has been applied.
            lstsize.Visible = false;
        }
    }

    /// <summary>
    /// Re-fonts each radio button in modcon.rdomcsa and its answer label in modcon.lblmcsaans, then
    /// re-stacks them from the top. Both arrays are walked by the bound of rdomcsa, so lblmcsaans
    /// needs at least as many elements.
    /// </summary>
    private void setfontsizeforsingtypeques()
    {
        int num = Information.UBound(modcon.rdomcsa, 1);
        for (int i = 0; i <= num; i = checked(i + 1))
        {
            modcon.rdomcsa[i].Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
            modcon.lblmcsaans[i].Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
            if (i == 0)
            {
                // The first option sits 10 pixels under the picture when it is visible, otherwise
                // under the question label. For example, a label at Top 20 with Height 40 puts the
                // first answer at 70, its radio button at 75, and the answer label 20 pixels right
                // of the radio button.
                if (pictestletques.Visible)
                {
                    modcon.lblmcsaans[i].Top = checked(pictestletques.Top + pictestletques.Height + 10);
                    modcon.rdomcsa[i].Top = checked(modcon.lblmcsaans[i].Top + 5);
                    modcon.lblmcsaans[i].Left = checked(modcon.rdomcsa[i].Left + 20);
                }
                else
                {
                    modcon.lblmcsaans[i].Top = checked(modcon.lblmcsaques.Top + modcon.lblmcsaques.Height + 10);
                    modcon.rdomcsa[i].Top = checked(modcon.lblmcsaans[i].Top + 5);
                    modcon.lblmcsaans[i].Left = checked(modcon.rdomcsa[i].Left + 20);
                }
            }
            else
            {
                // Each later option starts 5 pixels below the bottom of the previous answer label.
                modcon.lblmcsaans[i].Top = checked(modcon.lblmcsaans[checked(i - 1)].Top + modcon.lblmcsaans[checked(i - 1)].Height + 5);
                modcon.rdomcsa[i].Top = checked(modcon.lblmcsaans[i].Top + 5);
                modcon.lblmcsaans[i].Left = checked(modcon.rdomcsa[i].Left + 20);
            }
        }

        // In review mode the explanation label moves 20 pixels below the last answer. Its width is
        // capped at the panel width minus 50, and the 0 height leaves its height unlimited.
        if (modcon.gblnrevbutclk)
        {
            modcon.lblexplnrev.Top = checked(modcon.lblmcsaans[num].Top + modcon.lblmcsaans[num].Height + 20);
        }

        if (modcon.gblnrevbutclk)
        {
            modcon.lblexplnrev.MaximumSize = new Size(checked(panelques.Width - 50), 0);
            modcon.lblexplnrev.Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
        }
    }

    /// <summary>
    /// Mirrors the single-choice routine for the check boxes in modcon.chkmcma. It shares
    /// modcon.lblmcsaans for the answer texts and uses the same 10, 5 and 20 pixel spacing.
    /// </summary>
    private void setfontsizeformultipletypeques()
    {
        int num = Information.UBound(modcon.chkmcma, 1);
        for (int i = 0; i <= num; i = checked(i + 1))
        {
            modcon.chkmcma[i].Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
            modcon.lblmcsaans[i].Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
            if (i == 0)
            {
                if (pictestletques.Visible)
                {
                    modcon.lblmcsaans[i].Top = checked(pictestletques.Top + pictestletques.Height + 10);
                    modcon.chkmcma[i].Top = checked(modcon.lblmcsaans[i].Top + 5);
                    modcon.lblmcsaans[i].Left = checked(modcon.chkmcma[i].Left + 20);
                }
                else
                {
                    modcon.lblmcsaans[i].Top = checked(modcon.lblmcsaques.Top + modcon.lblmcsaques.Height + 10);
                    modcon.chkmcma[i].Top = checked(modcon.lblmcsaans[i].Top + 5);
                    modcon.lblmcsaans[i].Left = checked(modcon.chkmcma[i].Left + 20);
                }
            }
            else
            {
                modcon.lblmcsaans[i].Top = checked(modcon.lblmcsaans[checked(i - 1)].Top + modcon.lblmcsaans[checked(i - 1)].Height + 5);
                modcon.chkmcma[i].Top = checked(modcon.lblmcsaans[i].Top + 5);
                modcon.lblmcsaans[i].Left = checked(modcon.chkmcma[i].Left + 20);
            }
        }

        if (modcon.gblnrevbutclk)
        {
            modcon.lblexplnrev.Top = checked(modcon.lblmcsaans[num].Top + modcon.lblmcsaans[num].Height + 20);
        }

        if (modcon.gblnrevbutclk)
        {
            modcon.lblexplnrev.MaximumSize = new Size(checked(panelques.Width - 50), 0);
            modcon.lblexplnrev.Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
        }
    }

    /// <summary>
    /// Re-fonts the TL labels and stacks them with no gap: the question label goes directly under
    /// its description, and the picture directly under the question label. The option controls
    /// follow subqtype S or M, as in cleartestsimansoption_controls.
    /// </summary>
    private void setfontfortestlettypeques()
    {
        modcon.lbltestletques.Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
        modcon.lbltestletquesdes.Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
        modcon.lbltestsimsubques.Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
        modcon.lbltestletques.Top = checked(modcon.lbltestletquesdes.Top + modcon.lbltestletquesdes.Height);
        pictestletques.Top = checked(modcon.lbltestletques.Top + modcon.lbltestletques.Height);
        int num = checked(Information.UBound(modcon.buttestsimques, 1) - 1);
        for (int i = 0; i <= num; i = checked(i + 1))
        {
            modcon.buttestsimques[i].Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
        }

        if (Operators.CompareString(subqtype, "S", TextCompare: false) == 0)
        {
            int num2 = Information.UBound(modcon.rdotestsim, 1);
            for (int i = 0; i <= num2; i = checked(i + 1))
            {
                modcon.rdotestsim[i].Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
            }
        }
        else if (Operators.CompareString(subqtype, "M", TextCompare: false) == 0)
        {
            int num2 = Information.UBound(modcon.chktestsim, 1);
            for (int i = 0; i <= num2; i = checked(i + 1))
            {
                modcon.chktestsim[i].Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
            }
        }
    }

    /// <summary>
    /// Restores 12 points as the default. It hides the size list, stores 12 in the same three
    /// places a list choice does, and runs the same type dispatch, so both dispatches must be kept
    /// in step when a type code is added.
    /// </summary>
    private void mnusetdeffont_Click(object sender, EventArgs e)
    {
        lstsize.Visible = false;
        strsize = 12;
        prevstrsize = strsize;
        modcon.gintfontsize = strsize;
        if (Operators.CompareString(strQuestType, "S", TextCompare: false) == 0 | Operators.CompareString(strQuestType, "M", TextCompare: false) == 0 | Operators.CompareString(strQuestType, "SIM", TextCompare: false) == 0 | Operators.CompareString(strQuestType, "SML", TextCompare: false) == 0 | Operators.CompareString(strQuestType, "DT2", TextCompare: false) == 0 | Operators.CompareString(strQuestType, "DT3", TextCompare: false) == 0 | Operators.CompareString(strQuestType, "SIM1", TextCompare: false) == 0 | Operators.CompareString(strQuestType, "DT1", TextCompare: false) == 0)
        {
            modcon.lblmcsaques.Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
        }

        string text = strQuestType;
        if (Operators.CompareString(text, "S", TextCompare: false) != 0)
        {
            if (Operators.CompareString(text, "M", TextCompare: false) != 0)
            {
                if (Operators.CompareString(text, "TL", TextCompare: false) == 0)
                {
                    setfontfortestlettypeques();
                }
                else if (Operators.CompareString(text, "DT2", TextCompare: false) == 0 || Operators.CompareString(text, "DT3", TextCompare: false) == 0)
                {
                    setfontfor_dragtype2ques();
                }
                else if (Operators.CompareString(text, "DT", TextCompare: false) == 0)
                {
                    setfontfor_draganddropques();
                }
            }
            else
            {
                setfontsizeformultipletypeques();
            }
        }
        else
        {
            setfontsizeforsingtypeques();
        }
    }

    /// <summary>
    /// Re-fonts the visible question and answer labels of the DT2/DT3 layout, which has ten slots
    /// each at indices 0 to 9, and sizes them through assignwidthandheight_todragtype2ctls. In
    /// review or result mode it then re-stacks the correct-answer label, the two review columns and
    /// the explanation below whichever column is longer.
    /// </summary>
    private void setfontfor_dragtype2ques()
    {
        int intctlrevctr = 0;
        int intctlctr = 0;
        int intansrevctr = 0;
        int intansctr = 0;
        // The shared maximum-size fields are zeroed before assignwidthandheight_todragtype2ctls
        // runs; the review labels below take their Size from mxquswt and mxqusht.
        tmpmaxquslen = 0;
        tmpmaxanslen = 0;
        mxansht = 0;
        mxanswt = 0;
        mxquswt = 0;
        mxqusht = 0;
        int intctlindex = 0;
        do
        {
            // Only visible slots are counted. Each count is later used as the last label's index
            // plus one, which relies on the visible labels filling the lowest slots.
            if (modcon.lbldragtype2qus[intctlindex].Visible)
            {
                modcon.lbldragtype2qus[intctlindex].Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
                modcon.lbldragtype2qus[intctlindex].AutoSize = true;
                intctlctr = checked(intctlctr + 1);
            }

            intctlindex = checked(intctlindex + 1);
        }
        while (intctlindex <= 9);
        intctlindex = 0;
        do
        {
            if (modcon.lbldragtype2ans[intctlindex].Visible)
            {
                modcon.lbldragtype2ans[intctlindex].Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
                modcon.lbldragtype2ans[intctlindex].AutoSize = true;
                intansctr = checked(intansctr + 1);
            }

            intctlindex = checked(intctlindex + 1);
        }
        while (intctlindex <= 9);
        assignwidthandheight_todragtype2ctls();
        if (modcon.gblnrevbutclk)
        {
            modcon.lblcoransrev.Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
            // The correct-answer label goes 10 pixels below the bottom of the longer column. For
            // example, 4 visible answers against 3 questions puts it under lbldragtype2ans[3]; on
            // a tie the question column is used.
            if (intansctr > intctlctr)
            {
                modcon.lblcoransrev.Top = checked(modcon.lbldragtype2ans[checked(intansctr - 1)].Top + modcon.lbldragtype2ans[checked(intansctr - 1)].Height + 10);
            }
            else
            {
                modcon.lblcoransrev.Top = checked(modcon.lbldragtype2qus[checked(intctlctr - 1)].Top + modcon.lbldragtype2qus[checked(intctlctr - 1)].Height + 10);
            }

            intctlindex = 0;
            do
            {
                if (modcon.lbldragtype2qusrev[intctlindex].Visible)
                {
                    modcon.lbldragtype2qusrev[intctlindex].Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
                    // Both review columns get the same size from mxquswt and mxqusht, so with
                    // matching Tops their rows line up.
                    modcon.lbldragtype2qusrev[intctlindex].Size = new Size(mxquswt, mxqusht);
                    if (intctlindex == 0)
                    {
                        // The first review question label aligns left with the correct-answer
                        // label and sits 10 pixels below it; later ones stack 10 pixels apart at
                        // the same Left.
                        modcon.lbldragtype2qusrev[intctlindex].Left = modcon.lblcoransrev.Left;
                        modcon.lbldragtype2qusrev[intctlindex].Top = checked(modcon.lblcoransrev.Top + modcon.lblcoransrev.Height + 10);
                    }
                    else
                    {
                        modcon.lbldragtype2qusrev[intctlindex].Left = modcon.lbldragtype2qusrev[checked(intctlindex - 1)].Left;
                        modcon.lbldragtype2qusrev[intctlindex].Top = checked(modcon.lbldragtype2qusrev[checked(intctlindex - 1)].Top + modcon.lbldragtype2qusrev[checked(intctlindex - 1)].Height + 10);
                    }

                    intctlrevctr = checked(intctlrevctr + 1);
                }

                intctlindex = checked(intctlindex + 1);
            }
            while (intctlindex <= 9);
            intctlindex = 0;
            do
            {
                if (modcon.lbldragtype2ansrev[intctlindex].Visible)
                {
                    modcon.lbldragtype2ansrev[intctlindex].Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
                    modcon.lbldragtype2ansrev[intctlindex].Size = new Size(mxquswt, mxqusht);
                    if (intctlindex == 0)
                    {
                        // The answer column starts 100 pixels right of the first review question
                        // label, at the same Top; for example, Left 20 and Width 150 give 270.
                        modcon.lbldragtype2ansrev[intctlindex].Left = checked(modcon.lbldragtype2qusrev[0].Left + modcon.lbldragtype2qusrev[0].Width + 100);
                        modcon.lbldragtype2ansrev[intctlindex].Top = modcon.lbldragtype2qusrev[0].Top;
                    }
                    else
                    {
                        modcon.lbldragtype2ansrev[intctlindex].Left = modcon.lbldragtype2ansrev[checked(intctlindex - 1)].Left;
                        modcon.lbldragtype2ansrev[intctlindex].Top = checked(modcon.lbldragtype2ansrev[checked(intctlindex - 1)].Top + modcon.lbldragtype2ansrev[checked(intctlindex - 1)].Height + 10);
                    }

                    intansrevctr = checked(intansrevctr + 1);
                }

                intctlindex = checked(intctlindex + 1);
            }
            while (intctlindex <= 9);
            modcon.lblexplnrev.Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
            // The explanation goes 10 pixels below the last label of the longer review column; the
            // answer column wins ties.
            if (intctlrevctr > intansrevctr)
            {
                modcon.lblexplnrev.Top = checked(modcon.lbldragtype2qusrev[checked(intctlrevctr - 1)].Top + modcon.lbldragtype2qusrev[checked(intctlrevctr - 1)].Height + 10);
            }
            else
            {
                modcon.lblexplnrev.Top = checked(modcon.lbldragtype2ansrev[checked(intansrevctr - 1)].Top + modcon.lbldragtype2ansrev[checked(intansrevctr - 1)].Height + 10);
            }
        }
        else if (modcon.gblnResOpen)
        {
            // In result mode the layout depends on the answer check. A wrong DT2 or DT3 answer
            // gets the correct-answer label and the review columns through
            // setfontfordragtype2ctlsinresmode. A right answer gets only the explanation, placed
            // 10 pixels under the longer of the question and answer columns.
            intctlrevctr = 0;
            intansrevctr = 0;
            if (Operators.CompareString(strQuestType, "DT2", TextCompare: false) == 0)
            {
                if (!checkansfor_dragdroptype2ques())
                {
                    modcon.lblcoransrev.Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
                    if (intansctr > intctlctr)
                    {
                        modcon.lblcoransrev.Top = checked(modcon.lbldragtype2ans[checked(intansctr - 1)].Top + modcon.lbldragtype2ans[checked(intansctr - 1)].Height + 10);
                    }
                    else
                    {
                        modcon.lblcoransrev.Top = checked(modcon.lbldragtype2qus[checked(intctlctr - 1)].Top + modcon.lbldragtype2qus[checked(intctlctr - 1)].Height + 10);
                    }

                    // The helper stacks the review columns under the correct-answer label, so that
                    // label's Top has to be set before this call.
                    setfontfordragtype2ctlsinresmode();
                }
                else
                {
                    modcon.lblexplnrev.Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
                    if (intansctr > intctlctr)
                    {
                        modcon.lblexplnrev.Top = checked(modcon.lbldragtype2ans[checked(intansctr - 1)].Top + modcon.lbldragtype2ans[checked(intansctr - 1)].Height + 10);
                    }
                    else
                    {
                        modcon.lblexplnrev.Top = checked(modcon.lbldragtype2qus[checked(intctlctr - 1)].Top + modcon.lbldragtype2qus[checked(intctlctr - 1)].Height + 10);
                    }
                }
            }
            else if (Operators.CompareString(strQuestType, "DT3", TextCompare: false) == 0)
            {
                // DT3 uses its own answer check but the same DT2 label arrays and placement.
                if (!checkansfor_dragdroptype3ques())
                {
                    modcon.lblcoransrev.Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
                    if (intansctr > intctlctr)
                    {
                        modcon.lblcoransrev.Top = checked(modcon.lbldragtype2ans[checked(intansctr - 1)].Top + modcon.lbldragtype2ans[checked(intansctr - 1)].Height + 10);
                    }
                    else
                    {
                        modcon.lblcoransrev.Top = checked(modcon.lbldragtype2qus[checked(intctlctr - 1)].Top + modcon.lbldragtype2qus[checked(intctlctr - 1)].Height + 10);
                    }

                    setfontfordragtype2ctlsinresmode();
                }
                else
                {
                    modcon.lblexplnrev.Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
                    if (intansctr > intctlctr)
                    {
                        modcon.lblexplnrev.Top = checked(modcon.lbldragtype2ans[checked(intansctr - 1)].Top + modcon.lbldragtype2ans[checked(intansctr - 1)].Height + 10);
                    }
                    else
                    {
                        modcon.lblexplnrev.Top = checked(modcon.lbldragtype2qus[checked(intctlctr - 1)].Top + modcon.lbldragtype2qus[checked(intctlctr - 1)].Height + 10);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Lays out the two review columns and the explanation the same way as the review-mode branch
    /// of setfontfor_dragtype2ques, counting its own visible labels. It reads lblcoransrev's
    /// position and the mxquswt/mxqusht sizes, so those must already be set.
    /// </summary>
    private void setfontfordragtype2ctlsinresmode()
    {
        int intctlrevctr = 0;
        int intansrevctr = 0;
        int intctlindex = 0;
        do
        {
            if (modcon.lbldragtype2qusrev[intctlindex].Visible)
            {
                modcon.lbldragtype2qusrev[intctlindex].Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
                modcon.lbldragtype2qusrev[intctlindex].Size = new Size(mxquswt, mxqusht);
                if (intctlindex == 0)
                {
                    modcon.lbldragtype2qusrev[intctlindex].Left = modcon.lblcoransrev.Left;
                    modcon.lbldragtype2qusrev[intctlindex].Top = checked(modcon.lblcoransrev.Top + modcon.lblcoransrev.Height + 10);
                }
                else
                {
                    modcon.lbldragtype2qusrev[intctlindex].Left = modcon.lbldragtype2qusrev[checked(intctlindex - 1)].Left;
                    modcon.lbldragtype2qusrev[intctlindex].Top = checked(modcon.lbldragtype2qusrev[checked(intctlindex - 1)].Top + modcon.lbldragtype2qusrev[checked(intctlindex - 1)].Height + 10);
                }

                intctlrevctr = checked(intctlrevctr + 1);
            }

            intctlindex = checked(intctlindex + 1);
        }
        while (intctlindex <= 9);
        int intansindex = 0;
        do
        {
            if (modcon.lbldragtype2ansrev[intansindex].Visible)
            {
                modcon.lbldragtype2ansrev[intansindex].Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
                modcon.lbldragtype2ansrev[intansindex].Size = new Size(mxquswt, mxqusht);
                if (intansindex == 0)
                {
                    modcon.lbldragtype2ansrev[intansindex].Left = checked(modcon.lbldragtype2qusrev[0].Left + modcon.lbldragtype2qusrev[0].Width + 100);
                    modcon.lbldragtype2ansrev[intansindex].Top = modcon.lbldragtype2qusrev[0].Top;
                }
                else
                {
                    modcon.lbldragtype2ansrev[intansindex].Left = modcon.lbldragtype2ansrev[checked(intansindex - 1)].Left;
                    modcon.lbldragtype2ansrev[intansindex].Top = checked(modcon.lbldragtype2ansrev[checked(intansindex - 1)].Top + modcon.lbldragtype2ansrev[checked(intansindex - 1)].Height + 10);
                }

                intansrevctr = checked(intansrevctr + 1);
            }

            intansindex = checked(intansindex + 1);
        }
        while (intansindex <= 9);
        modcon.lblexplnrev.Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
        if (intctlrevctr > intansrevctr)
        {
            // The explanation goes under the longer column; on equal counts the answer column is
            // used.
            modcon.lblexplnrev.Top = checked(modcon.lbldragtype2qusrev[checked(intctlrevctr - 1)].Top + modcon.lbldragtype2qusrev[checked(intctlrevctr - 1)].Height + 10);
        }
        else
        {
            modcon.lblexplnrev.Top = checked(modcon.lbldragtype2ansrev[checked(intansrevctr - 1)].Top + modcon.lbldragtype2ansrev[checked(intansrevctr - 1)].Height + 10);
        }
    }

    /// <summary>
    /// Re-fonts the DT question lines and restacks them with no gap, starting from the Top stored
    /// in ArrayCtrlQuestion[0] at Left 17. It then re-fonts the placeholders and the twelve
    /// selected-answer labels and calls setthelocation last.
    /// </summary>
    private void setfontfor_draganddropques()
    {
        int num = 0;
        int num2 = Information.UBound(modcon.lbldragtypeques, 1);
        for (num = 0; num <= num2; num = checked(num + 1))
        {
            modcon.lbldragtypeques[num].Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
            if (num == 0)
            {
                // ArrayCtrlQuestion[0] is cast to int for the first line's Top; each later line
                // hangs from the bottom of the line above at the same Left.
                modcon.lbldragtypeques[num].Top = (int)ArrayCtrlQuestion[num];
                modcon.lbldragtypeques[num].Left = 17;
            }
            else
            {
                modcon.lbldragtypeques[num].Top = checked(modcon.lbldragtypeques[checked(num - 1)].Top + modcon.lbldragtypeques[checked(num - 1)].Height);
                modcon.lbldragtypeques[num].Left = modcon.lbldragtypeques[checked(num - 1)].Left;
            }
        }

        int num3 = Information.UBound(modcon.lblplaceholder, 1);
        for (num = 0; num <= num3; num = checked(num + 1))
        {
            modcon.lblplaceholder[num].Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
        }

        // In result or review mode the explanation is capped at the panel width minus 50. It is
        // placed right under the question line at index Intcountvbcrlf, which must be a valid
        // index of modcon.lbldragtypeques.
        if (modcon.gblnResOpen | modcon.gblnrevbutclk)
        {
            modcon.lblexplnrev.Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
            modcon.lblexplnrev.MaximumSize = new Size(checked(panelques.Width - 50), 0);
            modcon.lblexplnrev.Top = checked(modcon.lbldragtypeques[Intcountvbcrlf].Top + modcon.lbldragtypeques[Intcountvbcrlf].Height);
        }

        // The count is fixed: slots 0 to 11 of modcon.lblseldragtypeans are re-fonted however many
        // are in use.
        num = 0;
        do
        {
            modcon.lblseldragtypeans[num].Font = new Font("Microsoft Sans Serif", (float)strsize, FontStyle.Regular);
            num = checked(num + 1);
        }
        while (num <= 11);
        setthelocation();
    }

    /// <summary>
    /// Handles only closes started by the user. In a live exam (neither result nor review mode) it
    /// asks for confirmation, cancels on No, and otherwise saves the bookmarks and answers. In
    /// every mode it then clears the four review flags and opens a new frmgrade with the stored
    /// window state.
    /// </summary>
    private void frmexam_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (e.CloseReason == CloseReason.UserClosing)
        {
            if (!modcon.gblnResOpen && !modcon.gblnrevbutclk && Interaction.MsgBox("Do you want to end the exam?", MsgBoxStyle.YesNo) == MsgBoxResult.No)
            {
                e.Cancel = true;
                return;
            }

            if (modcon.gblnResOpen)
            {
                Dispose(disposing: true);
            }

            // Saving happens only in a live exam, so closing from review or result mode skips it.
            if (!modcon.gblnrevbutclk & !modcon.gblnResOpen)
            {
                insert_bookmarktable();
                insertupdatetables(strQuestType);
            }

            // The flags are cleared so the next exam form starts outside any review mode.
            modcon.gblnrevbookmarkques = false;
            modcon.gblnrevincorrectques = false;
            modcon.gblnrevunans = false;
            modcon.gblnrevbutclk = false;

            frmgrade f = new frmgrade();
            f.WindowState = modcon.mywindowstate;
            f.Show();
            Dispose(disposing: true);
        }
    }
}
