/*
 * Tests three groups of helpers: MessageBoxForm's choice of button panel and icon,
 * DataGridViewExt's selection cap and its report callback, and the path, exception and timestamp
 * helpers of LocalPCStorage and CloudStorage. The form and grid tests show real windows, because
 * Windows Forms reports a child control as visible only while its parent is shown.
 */
using System;
using System.Net;
using System.Windows.Forms;
using TalreTix;
using TelriRa;
using Xunit;

namespace NasTools.Tests.TelriRa
{
    public class ControlsTests
    {
        /// <summary>
        /// Creates a dialog with fixed texts and an empty third argument, gives it an owner and
        /// shows it modelessly, so the caller can inspect its panels and must dispose it.
        /// </summary>
        static MessageBoxForm Shown(MessageBoxFormButtons buttons, MessageBoxIcon icon)
        {
            var form = new MessageBoxForm("message", "title", "", buttons, icon) { Owner = new Form() };
            form.Show();
            return form;
        }

        [Fact]
        public void MessageBoxShowsOneButtonSetAndTheIconsPicture()
        {
            using (var form = Shown(MessageBoxFormButtons.YesNo, MessageBoxIcon.Question))
            {
                Assert.True(form.tableLayoutPanelButtonsYesNo.Visible);
                // Exactly one of the four button panels is visible for a given button set; here
                // that panel is YesNo.
                Assert.False(form.tableLayoutPanelButtonsOK.Visible || form.tableLayoutPanelButtonsOKCancel.Visible || form.tableLayoutPanelButtonsCancel.Visible);
                Assert.True(form.pictureBoxIcon.Visible);
                Assert.NotNull(form.pictureBoxIcon.Image);
            }
            using (var form = Shown(MessageBoxFormButtons.NoButton, MessageBoxIcon.None))
            {
                Assert.False(form.tableLayoutPanelButtonsOK.Visible);
                Assert.False(form.pictureBoxIcon.Visible);
            }
            // With a task driving it, OK/Cancel's cancel goes to the click handler and closes nothing.
            var clicked = new System.Collections.Generic.List<string>();
            // The click handler records the Text of the button that sent the click, so the
            // assertion can tell which button reached it.
            using (var form = new MessageBoxForm("message", "title", "", MessageBoxFormButtons.OKCancel, MessageBoxIcon.None, true, (sender, e) => clicked.Add(((Button)sender).Text), f => { }) { Owner = new Form() })
            {
                form.Show();
                ((Button)form.tableLayoutPanelButtonsOKCancel.Controls.Find("buttonCancel2", false)[0]).PerformClick();
                // Only the cancel button's label is recorded. DialogResult stays None because the
                // form did not close itself.
                Assert.Equal(new[] { "キャンセル" }, clicked);
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
        }

        [Fact]
        public void DataGridSelectionIsCappedAndReported()
        {
            // Counts calls of the callback given to SetMaxSelection.
            int reported = 0;
            using (var window = new Form())
            using (var grid = new DataGridViewExt() { SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = true })
            {
                window.Controls.Add(grid);
                grid.Columns.Add("name", "name");
                grid.Rows.Add(5);
                window.Show();
                // Showing the window can select a row, so the selection is cleared before the cap
                // is set, and counting starts from zero.
                grid.ClearSelection();
                grid.SetMaxSelection(2, () => reported++);
                grid.Rows[0].Selected = true;
                grid.Rows[1].Selected = true;
                // A third selected row would exceed the cap of 2, so only two rows stay selected.
                grid.Rows[2].Selected = true;
                Assert.Equal(2, grid.SelectedRows.Count);
                grid.CurrentCell = grid[0, 3];
                // Across the rejected third selection and the move of the current cell, the
                // callback has fired exactly once.
                Assert.Equal(1, reported);
            }
        }

        [Fact]
        public void PathAndDateHelpersFollowTheDelimiter()
        {
            var storage = new LocalPCStorage();
            // PathCombine adds a backslash only when the first part lacks one. With an empty first
            // part it returns the second part unchanged.
            Assert.Equal(@"a\b", storage.PathCombine("a", "b"));
            Assert.Equal(@"a\b", storage.PathCombine(@"a\", "b"));
            Assert.Equal("b", storage.PathCombine("", "b"));
            Assert.Equal(@"a\b", storage.GetDirectoryName(@"a\b\c"));
            // A bare name has no directory, so the result is empty rather than null.
            Assert.Equal("", storage.GetDirectoryName("c"));
            // A trailing delimiter is ignored, so the last real name is returned.
            Assert.Equal("b", storage.GetFileName(@"a\b\"));
            Assert.Equal(@"a\", storage.PathAddDelimiter("a"));
            var root = new StorageFolderInfo(null, "root");
            // Names are joined from the top folder down, without the root folder's own name: the
            // result is x\y, not root\x\y.
            Assert.Equal(@"x\y", storage.GetFullPath(new StorageFolderInfo(new StorageFolderInfo(root, "x"), "y")));
            var inner = new WebException("lost");
            // The returned object is the inner instance of the requested type, not a copy and not
            // the outer exception.
            Assert.Same(inner, storage.IsInnerException(new Exception("outer", inner), typeof(WebException)));

            var date = new DateTime(2024, 1, 31, 23, 59, 58);
            // Timestamps are written as twelve digits with no separators: a two-digit year, then
            // month, day, hour, minute and second. Any fraction of a second is lost.
            Assert.Equal("240131235958", CloudStorage.DateTimeToText(date));
            Assert.Equal(date, CloudStorage.TextToDateTime("240131235958"));
            // A month of 13 and a text that is too short both give null instead of throwing.
            Assert.Null(CloudStorage.TextToDateTime("241331235958"));
            Assert.Null(CloudStorage.TextToDateTime("2401"));
        }
    }
}
